using UnityEngine;

[System.Serializable]
public class GameUI1 : MonoBehaviour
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
		
		if(GUI.Button(new Rect(Screen.width*0.25f, Screen.height*0.05f, Screen.height*0.3f, Screen.height*0.05f),"Restart")){
			// timeScale carries across scene loads, so it is restored first or a paused game would
			// load frozen.
			Time.timeScale = 1;
			Application.LoadLevel(0);
		}

		
	}
	
		
	
}
