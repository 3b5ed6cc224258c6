/*
 * Plays a pop-in scale effect on a given object through the static Instance. The object's x scale
 * is taken as its resting size; scaling starts at half of it, overshoots and settles back, each
 * step running as a new coroutine.
 */
using UnityEngine;
using System.Collections;

public class EffectObject : MonoBehaviour
{

	public static EffectObject Instance;
	public GameObject _Object;
	public float _Scale;
	
	void Awake()
	{
		Instance = this;	
	}
	
	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{	
    }
    
    public void EffectZoom(GameObject g)
    {
    	BeginZoom(g);
    }
    
    
    void BeginZoom(GameObject g)
    {    	
    	float scale = g.transform.localScale.x;
    	StartCoroutine(ZoomGrow(g, scale /2, scale));
    }
    
    IEnumerator ZoomGrow(GameObject g, float scale, float origin)
    {
    	// Example with origin 1: steps of 0.1 from 0.5 continue until 1.2, past the 1.125 limit;
    	// shrinking then steps down by 0.05 and finally snaps to exactly 1.
    	if(scale < origin + origin / 8)
    	{
    		scale += 0.1f;
    		g.transform.localScale = new Vector3(scale, scale, 1);
    		yield return new WaitForSeconds(0.005f * Time.deltaTime);
    		StartCoroutine(ZoomGrow(g, scale, origin));
    	}
    	else
    	   StartCoroutine(ZoomShrink(g, scale, origin));
    }
    
    IEnumerator ZoomShrink(GameObject g, float scale, float origin)
    {
    	if(scale > origin)
    	{
    		scale -= 0.05f;
    		g.transform.localScale = new Vector3(scale, scale, 1);
    		yield return new WaitForSeconds(0.005f * Time.deltaTime);
    		StartCoroutine(ZoomShrink(g, scale, origin));    		
    	}
    	else
    	{
    		scale = origin;
    		g.transform.localScale = new Vector3(scale, scale, 1);
    	}
    }
}
