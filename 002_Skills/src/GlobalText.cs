/*
 * Localized sprite text takes its string from the per-language globalization array, using the same
 * language indices as GlobalSprite. In play mode, Start registers the instance in a static list
 * and applies the current LPUIManager language. The one-argument SetLanguage picks a font, then
 * passes it to the three-argument overload, which sets the font and the string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
public class GlobalText : SpriteText {
	/// <summary>
	/// Strings are indexed by GetLanguageIndex: 0 Japanese, 1 English and fallback, 2 Chinese, 3
	/// Thai, 4 Spanish, 5 Korean.
	/// </summary>
	public string[] globalization;

	public bool _canChangeRubrik;
	private static LinkedList<GlobalText> _instances = new LinkedList<GlobalText>();
	[System.Obsolete( "use LPUIManager.language" )] public static SystemLanguage lang{ get{ return LPUIManager.language; } }
	public override void Start(){
		base.Start();
		if(Application.isPlaying){
			_instances.AddLast( this );
			SetLanguage(LPUIManager.language);
		}
	}

	public override void OnDestroy(){
		base.OnDestroy();
		_instances.Remove( this );
	}
	public static LinkedList<GlobalText> instances{
		get{
			return _instances;
		}
	}

	public static int GetLanguageIndex(SystemLanguage lang){
		switch(lang){
		case SystemLanguage.Japanese: return 0;
		case SystemLanguage.Chinese: return 2;
		case SystemLanguage.Thai: return 3;
		case SystemLanguage.Spanish: return 4;
		case SystemLanguage.Korean: return 5;
		default: return 1;
		}
	}

	public void SetLanguage( SystemLanguage lang, TextAsset fontAsset, Material fontMtrl ){

		this.DoActiveTask(
			()=>{
				var index = GetLanguageIndex(lang);
				try{
					var t = string.Empty;
					// A missing language falls back to entry 1 when there is more than one entry.
					// For example, Korean (5) with 3 entries shows entry 1. With one entry, only
					// Japanese text is set; any other language keeps the current text and only the
					// mesh is rebuilt.
					if( globalization.Length > index ){
						t = globalization[index];
					}else if( index > 0 && globalization.Length > 1 ){
						t = globalization[1];
					}
					
					var sf = FontStore.GetFont(fontAsset);
					if(sf == null){
						Logger.LogError.Invoke("sf is null");
					}
					SetFont( sf , fontMtrl);
					if( globalization.Length > index ){
						Text = t;
					}else if( index > 0 && globalization.Length > 1 ){
						Text = t;
					}else{
						UpdateMesh();
					}
				}catch(Exception e){
					Logger.LogWarning.Invoke("(" + name + ")" + e.Message );
					Logger.LogError.Invoke( e.StackTrace );
				}
			}
		);
	}
	public void SetLanguage( SystemLanguage lang ){
		bool useDefaultFont = false;
		var index = GetLanguageIndex(lang);
		// True exactly when the string for this language will come from the English fallback. Only
		// then, and only if _canChangeRubrik is set, is LPUIManager's default font used.
		if( globalization.Length <= index && globalization.Length > 1 ){
			useDefaultFont = true;
		}
		
		TextAsset fnt = null;
		Material mat = null;
		if( _canChangeRubrik && useDefaultFont ){
			fnt = LPUIManager.instance.defaultFont;
			mat = LPUIManager.instance.defaultFontMaterial;
		}else{
			fnt = LPUIManager._fontAsset;
			mat = LPUIManager._fontMaterial;
		}
		if( fnt == null ){
			Logger.LogError.Invoke("fnt is null");
		}
		if( mat == null){
			Logger.LogError.Invoke("mat is null");
		}
		SetLanguage( lang, fnt, mat );
	}
}
