/*
 * While enabled, it shows the cursor and draws a menu on every GUI pass. The menu has a logo and
 * buttons to reload the current scene, load scene 0 or quit.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {

public GUISkin newSkin ; 
public Texture2D logoTexture ; 


void thePauseMenu() {
	// A left edge of width/2 - 150 centers the 300-pixel group, and the rects inside it are
	// relative to the group.
	GUI.BeginGroup(new Rect(Screen.width / 2 - 150, 50, 300, 250)); 
		
			GUI.Box(new Rect(0, 0, 300, 250), ""); 
			GUI.Label(new Rect(15, 10, 300, 68), logoTexture); 
			
			if(GUI.Button(new Rect(55, 100, 180, 40), "Retry")){
				Application.LoadLevel(Application.loadedLevel); 

					((Behaviour)GetComponent("PauseMenuScript")).enabled = false; 
				((Behaviour)GetComponent("HideCursorScript")).enabled = true; 

			}

			if(GUI.Button(new Rect(55, 150, 180, 40), "Main Menu")){
				Application.LoadLevel(0); 
		
	  		}

			if(GUI.Button(new Rect(55, 200, 180, 40), "Quit")){
				Application.Quit(); 
	  		}

	GUI.EndGroup();

}

void OnGUI() {
	
	// Applies the custom skin before the menu draws, so its buttons and box take that style.
	GUI.skin = newSkin; 

	
		Screen.showCursor = true; 
	
	
	
	thePauseMenu(); 
	
}
}
