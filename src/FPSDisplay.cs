/*
 * Shows a smoothed frame time and frame rate in an on-screen label.
 */
using UnityEngine;
 
public class FPSDisplay : MonoBehaviour {
	
	private float deltaTime = 0.0f; 
 
	void Update(){
		// Exponential moving average: each frame moves 10% toward the latest delta, so a steady
		// 0.0167 s settles near 16.7 ms (60 fps).
		deltaTime += (Time.deltaTime - deltaTime ) * 0.1f;
	}
	
	void OnGUI(){
		 
		int w = Screen.width, h = Screen.height;
 
		GUIStyle style = new GUIStyle();
 
		Rect rect = new Rect(50, 0, w, h / 20);
		style.alignment = TextAnchor.MiddleCenter;
		style.fontSize = h / 20;
		style.normal.textColor = new Color (0.0f, 0.0f, 0.5f, 1.0f);
		float msec = deltaTime * 1000.0f;
		float fps = 1.0f / deltaTime;
		string text = string.Format("{0:0.0} ms ({1:0.} fps)", msec, fps);
		GUI.Label(rect, text, style);
	}
}
