/*
 * Clicking this object swaps its GUI texture to the hover image and starts the round through the
 * game controller.
 */
using UnityEngine;

public class HT_StartGame : MonoBehaviour {
    public HT_GameController gameController;
    public Texture2D texStartHover;    

    void OnMouseDown()
    {
        Debug.Log( "start on mouse down" );        
        guiTexture.texture = texStartHover;        
        gameController.StartGame();                        
    }

}
