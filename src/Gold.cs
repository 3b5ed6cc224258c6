/*
 * Draws a green "ZOMBIES : n" label centred at the top of the screen, with n taken from
 * PoolMC.current.GetCountMC().
 */
using UnityEngine;

public class Gold : MonoBehaviour {

	public GUIStyle smallFontHeartZombie;
    public float hight, width;
    public int type, num;
    public Font f;
    private Texture2D t; 
    
    private Vector2 size;
    public bool setUp = true;
    
	// Use this for initialization
	void Start () {
   
	}
	
	// Update is called once per frame
	void Update () {

			
	}
    
	void OnGUI()
	{
    	// The style is built once, on the first OnGUI call, where GUI.skin is available; setting
    	// setUp back to true rebuilds it. This also changes the shared skin's label alignment.
    	if (setUp) {
    		setUp = false;
		   	smallFontHeartZombie = new GUIStyle(GUI.skin.label);
	        smallFontHeartZombie.font = f;
	        smallFontHeartZombie.fontSize = Screen.height/15;
	        GUI.skin.label.alignment = TextAnchor.MiddleCenter;
	     smallFontHeartZombie.normal.textColor = Color.green;   
    	} 	                        
        string s = "ZOMBIES : " + PoolMC.current.GetCountMC();                      
        

	    size = smallFontHeartZombie.CalcSize(new GUIContent(s));
	    GUI.Label(new Rect(Screen.width/2 - size.x/2, 10, size.x, size.y), s, smallFontHeartZombie);
	}	
}
