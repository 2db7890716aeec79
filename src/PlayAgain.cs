/*
 * Clicking this object shows the restart hover texture and reloads the currently loaded scene to
 * start over.
 */
using UnityEngine;

public class PlayAgain : MonoBehaviour {    
    public Texture2D texRestartHover;    

    void OnMouseDown()
    {
        Debug.Log( "play again on mouse down" );        
        guiTexture.texture = texRestartHover;        
        Application.LoadLevel(Application.loadedLevel);                        
    }
}
