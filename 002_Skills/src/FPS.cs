/*
 * Draws a green frames-per-second label near the top-left corner and recomputes it about once a
 * second. Only the first instance is kept, and only when the controller's log level is above zero.
 */
using UnityEngine;

public class FPS : CaramelBehaviour
{
	
	float	lastTime;
	int		lastFrameCount;
	string	_fps = string.Empty;
	
	private static FPS _instance = null;
	void Start()
    {
    	// Any later instance, or any instance at log level zero, destroys its own GameObject.
    	if(!_instance && CaramelBehaviour.controller._logLevel > 0)
	    {
	        _instance = this;
	        DontDestroyOnLoad(this);
	    }
	    else
	    {
	        Destroy(gameObject);
	        return;
	    }
    }
	
	string internetReachability
	{
		get
		{		
			switch (Application.internetReachability)
			{
				case NetworkReachability.NotReachable:
					return "disconnected";
				case NetworkReachability.ReachableViaCarrierDataNetwork:
					return "mobile";
				case NetworkReachability.ReachableViaLocalAreaNetwork:
					return "WiFi";
				default:
					return string.Empty;
			}
		}
	}
	
	public void OnGUI () 
	{
		float	deltaTime = Time.time - lastTime;
		// For example, 62 frames over 1.02 seconds gives 60.78, which is truncated and shown as
		// "FPS = 60".
		if(deltaTime >= 1.0f) 
		{
			float	frameCount = (float)(Time.frameCount - lastFrameCount);
			float	fFPS = frameCount / deltaTime;
			
			_fps = string.Format("FPS = {0}", (int)fFPS);
			
			lastFrameCount = Time.frameCount;
			lastTime = Time.time;
		}
		
		GUI.color = Color.green;
		GUI.Label (new Rect (20,3, Screen.width, 50), _fps);
	}
}
