/*
 * Checks the text every frame and rebuilds its mesh only when the mirror snapshot differs from the
 * current settings. It runs Start again while the screen size is still zero.
 */
using UnityEngine;

public class MainLoadingGlobalText : GlobalText
{
	void Update ()
    {
        DoMirror ();
	}
	
	public override void DoMirror ()
    {
		if( screenSize.x == 0 || screenSize.y == 0)
		{
			Start();
		}
		
		if (mirror == null)
		{
			mirror = new SpriteTextMirror();
			mirror.Mirror(this);
		}
		
		mirror.Validate(this);

		if (mirror.DidChange(this))
		{
			this.stringContentChanged = true;
			Init();
			meshString = string.Empty;
			ProcessString(text);
			CalcSize();
		    mirror.Mirror(this);
		}

	}
}
