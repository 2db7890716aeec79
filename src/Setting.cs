/*
 * Stores the music and sound on/off choices in the PlayerPrefs keys "Music" and "Sound", with 1
 * meaning on and 0 meaning off. Start gives each key a value of 1 on first run, then SetCheckbox
 * shows the stored values as checked or unchecked textures and starts the music if it is on. Each
 * frame, Update starts or stops goAudio to match the "Music" key, unless PauseScript.paused is
 * set. A touch that begins on a checkbox flips its texture and stored value. Here the "Sound"
 * value is only stored and shown.
 */
using UnityEngine;

public class Setting : MonoBehaviour {
    public GameObject goSound;
    public GameObject goMusic;
    public Texture2D texChecked;
    public Texture2D texUnchecked;
    public GameObject goAudio;
    private void Start() {
        // Both keys default to on, so the first run starts with the music playing and both boxes
        // checked.
        if (!PlayerPrefs.HasKey("Sound")) {
            Debug.Log("first time and now setting sound key");
            PlayerPrefs.SetInt("Sound", 1);
        }
        if (!PlayerPrefs.HasKey("Music")) {
            Debug.Log("first time and now setting music key");
            PlayerPrefs.SetInt("Music", 1);
        }
        SetCheckbox();
    }

    /// <summary>
    /// Only 0 and 1 are handled, so any other stored value leaves that checkbox texture unchanged
    /// and the music is not started.
    /// </summary>
    private void SetCheckbox() {
        if (PlayerPrefs.GetInt("Music") == 0) {
            goMusic.guiTexture.texture = texUnchecked;
        } else if (PlayerPrefs.GetInt("Music") == 1) {
            goMusic.guiTexture.texture = texChecked;
            if (!goAudio.audio.isPlaying) {
                goAudio.audio.Play();
            }
        }
        if (PlayerPrefs.GetInt("Sound") == 0) {
            goSound.guiTexture.texture = texUnchecked;
        } else if (PlayerPrefs.GetInt("Sound") == 1) {
            goSound.guiTexture.texture = texChecked;
        }
    }

    /// <summary>
    /// Playback is checked every frame, so a change made by touch below takes effect on the next
    /// frame's check.
    /// </summary>
    private void Update() {
        if (!PauseScript.paused) {
            if (PlayerPrefs.GetInt("Music") == 0) {
                if (goAudio.audio.isPlaying) {
                    goAudio.audio.Stop();
                }
            } else if (PlayerPrefs.GetInt("Music") == 1 && !goAudio.audio.isPlaying) {
                goAudio.audio.Play();
            }
        }
        if (Input.touches.Length > 0) {
            for (int i = 0; i < Input.touchCount; i++) {
                if (goMusic.activeInHierarchy) {
                    if (goMusic.guiTexture.HitTest(Input.GetTouch(i).position)) {
                        // Only the Began phase counts, so a held finger toggles once rather than
                        // on every frame.
                        if (Input.GetTouch(i).phase == TouchPhase.Began) {
                            if (goMusic.guiTexture.texture == texChecked) {
                                goMusic.guiTexture.texture = texUnchecked;
                                PlayerPrefs.SetInt("Music", 0);
                            } else {
                                goMusic.guiTexture.texture = texUnchecked;
                                if (texUnchecked) {
                                    goMusic.guiTexture.texture = texChecked;
                                    PlayerPrefs.SetInt("Music", 1);
                                }
                            }
                        }
                    }
                }
                if (goSound.activeInHierarchy) {
                    if (goSound.guiTexture.HitTest(Input.GetTouch(i).position)) {
                        if (Input.GetTouch(i).phase == TouchPhase.Began) {
                            if (goSound.guiTexture.texture == texChecked) {
                                goSound.guiTexture.texture = texUnchecked;
                                PlayerPrefs.SetInt("Sound", 0);
                            } else {
                                goSound.guiTexture.texture = texUnchecked;
                                if (texUnchecked) {
                                    goSound.guiTexture.texture = texChecked;
                                    PlayerPrefs.SetInt("Sound", 1);
                                }
                            }
                        }
                    }
                }
            }
        }
    }

}
