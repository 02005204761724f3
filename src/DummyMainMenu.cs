/*
 * Draws a level-select menu with the immediate-mode GUI, each button loading a scene by its build
 * index (Intro loads 5, the others 1 to 4).
 */
using UnityEngine;

[System.Serializable]
public class DummyMainMenu : MonoBehaviour
{

	// Use this for initialization
	public virtual void Start ()
	{
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
	
	}
	
	
	public virtual void OnGUI(){
		
		// Positions scale with screen width and height, but sizes use height only, so each button
		// is 0.25 by 0.2 screen heights, e.g. 270 by 216 pixels on a 1080-high screen.
		if(GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.25f, Screen.height*0.25f, Screen.height*0.2f),"Intro")){
			Application.LoadLevel(5);
		}
		
		if(GUI.Button(new Rect(Screen.width*0.15f, Screen.height*0.535f, Screen.height*0.25f, Screen.height*0.2f),"FIRST WOLF LEVEL")){
			Application.LoadLevel(1);
		}
		
		if(GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.535f, Screen.height*0.25f, Screen.height*0.2f),"SECOND ARCHER LEVEL")){
			Application.LoadLevel(2);
		}
		
			if(GUI.Button(new Rect(Screen.width*0.75f, Screen.height*0.535f, Screen.height*0.25f, Screen.height*0.2f),"THIRD MEDEVIAL LEVEL")){
				Application.LoadLevel(3);
			}
			if(GUI.Button(new Rect(Screen.width*0.45f, Screen.height*0.75f, Screen.height*0.25f, Screen.height*0.2f),"FOURTH HORSE LEVEL")){
				Application.LoadLevel(4);
			}
	}
	
	
}
