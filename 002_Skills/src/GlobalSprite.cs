/*
 * Shows one fixed frame of a packed sprite chosen by UI language. In play mode, Start registers
 * the sprite in a static list and schedules a language switch. The switch plays animation 0,
 * selects the language's frame and pauses there.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobalSprite : PackedSprite {
	public GlobalSprite(){

	}
	private static LinkedList<GlobalSprite> _instances = new LinkedList<GlobalSprite>();
	public override void Start(){
		base.Start();
		if(Application.isPlaying){
			_instances.AddLast(this);
			// A zero delay schedules the switch through Unity's Invoke instead of running it
			// inside Start.
			Invoke("AdjustLanguage", 0 );
		}
		if(!autoResize){
			autoResize = true;
			Logger.LogWarning.Invoke("turned on autoResize = " + name);
		}
	}

	void AdjustLanguage(){
		if( LPUIManager.language != SystemLanguage.Japanese && textureAnimations.Length > 0 ){
			SetLanguage( LPUIManager.language );
		}
	}

	public override void OnDestroy(){
		base.OnDestroy();
		_instances.Remove( this );
	}
	public static string GetPath(Transform tm){
		string path = tm.name;
		tm = tm.parent;
		for( ; tm != null; tm = tm.parent ){
			path = tm.name + "/" + path;
		}
		return path;
	}
	public void SetLanguage( SystemLanguage lang ){
		if( animations.Length == 0 ){
			Logger.LogWarning.Invoke(
				 "the sprite named \"" + GetPath(transform) + "\"" +
				"does not have any texture animation.");
			return;
		}
		int index = 0;

		// Frame indices: Japanese 0, Chinese 2, Thai 3, Spanish 4, Korean 5, any other language 1.
		// These match GlobalText.GetLanguageIndex.
		if( lang == SystemLanguage.Japanese ){
			index = 0;
		}else if( lang == SystemLanguage.Chinese ){
			index = 2;
		}else if( lang == SystemLanguage.Thai ){
			index = 3;
		}else if( lang == SystemLanguage.Spanish ){
			index = 4;
		}else if( lang == SystemLanguage.Korean ){
			index = 5;
		}else{ // english
			index = 1;
		}
		this.DoActiveTask(
			()=>{
				PlayAnim(0);
				// If the first animation is too short, the English frame is used instead. For
				// example, with 3 frames, Korean (5) falls back to frame 1. If frame 1 is also
				// missing, only a warning is logged.
				if( index >= textureAnimations[0].spriteFrames.Length ){
					index = 1;
				}
				if( index >= textureAnimations[0].spriteFrames.Length){
					Logger.LogWarning.Invoke("frame index out of bounds.:" + name);
				}else{
					SetCurFrame( index );
				}
				PauseAnim();
			}
		);
	}

	public static LinkedList<GlobalSprite> instances{
		get{
			return _instances;
		}
	}
}
