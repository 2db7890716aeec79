/*
 * Acts as the start button. A mouse click on it, or a touch that begins inside its GUITexture,
 * swaps in the hover texture and calls gameController.StartGame. Neither path checks for pause.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {
    public GameController gameController;
    public Texture2D texStartHover;
    private void OnMouseDown() {
        Debug.Log("start on mouse down");
        guiTexture.texture = texStartHover;
        gameController.StartGame();
    }

    private void Update() {
        if (Input.touches.Length > 0) {
            for (int i = 0; i < Input.touchCount; i++) {
                if (guiTexture.HitTest(Input.GetTouch(i).position)) {
                    if (Input.GetTouch(i).phase == TouchPhase.Began) {
                        Debug.Log("Start Game");
                        guiTexture.texture = texStartHover;
                        gameController.StartGame();
                    }
                }
            }
        }
    }

}
