/*
 * Plays game music and sound effects through one persistent component that owns two AudioSources,
 * one for music and one for effects. A static table maps each SoundTags value to an asset path.
 * Awake fills that table, Start then loads one clip per frame from the audio asset bundle into a
 * per-tag cache, and GetClip loads any tag not yet cached on demand. Play queues one-shot effects,
 * which LateUpdate plays together once per frame, while PlayMusic and PlayLoop drive the two
 * sources directly. Volumes are also kept in static fields so they can be set before any instance
 * exists.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Speaker : MonoBehaviour
{
	/// <summary>
	/// Becomes true at the end of Start, once the tag table has been emptied by loading and both
	/// sources have their settings and stored volumes.
	/// </summary>
	bool				_started;

	AudioSource			_music;
	AudioSource			_effect;
	/// <summary>
	/// The single live Speaker; set in Awake and read by the static volume setters and the instance
	/// getter.
	/// </summary>
	static Speaker		_instance;

	/// <summary>
	/// Start overwrites both volumes with the PlayerPrefs values "musicVolume" and "effectVolume"
	/// (default 0.5), so a value set through musicVolume before Start finishes is replaced by the
	/// stored one.
	/// </summary>
	static float		_musicVolume = 0.5f;
	static float		_effectVolume = 0.5f;
	bool				_mute;
	/// <summary>
	/// Tags still waiting to be loaded, mapped to asset paths. LoadClip removes each entry it
	/// handles, so the table shrinks as Start works through it, and only TagClips puts entries
	/// back. It is static, so every Speaker shares it.
	/// </summary>
	static SortedList<SoundTags, string> _tags;

	/// <summary>
	/// Loaded clips per tag; several tags can share one AudioClip when their paths end in the same
	/// asset name.
	/// </summary>
	SortedList<SoundTags,AudioClip> _clips = new SortedList<SoundTags, AudioClip>();
	/// <summary>
	/// Effect tags requested since the last LateUpdate; being a set, a tag requested several times
	/// in one frame plays once.
	/// </summary>
	HashSet<SoundTags>				_reservations = new HashSet<SoundTags>();
	/// <summary>
	/// Used only for HyperExp1: the Time.time before which new requests for that tag are dropped.
	/// </summary>
	SortedList<SoundTags, float>	_barrier = new SortedList<SoundTags, float>();

	public bool started
	{
		get{ return _started; }
	}
	/// <summary>
	/// Stores the value and, if an instance exists, applies it to the music source at once; nothing
	/// here saves it to PlayerPrefs.
	/// </summary>
	public static float musicVolume
	{
		get { return _musicVolume; }
		set
		{
			_musicVolume = value;
			if(_instance == null) return;
			_instance._music.volume = value;
		}
	}
	/// <summary>
	/// Write-only counterpart of musicVolume for the effect source.
	/// </summary>
	public static float effectVolume
	{
		set
		{
			_effectVolume = value;
			if(_instance == null) return;
			_instance._effect.volume = value;
		}
	}
	/// <summary>
	/// Sets the mute flag on both sources without touching their volumes, so unmuting brings back
	/// the earlier levels. It needs the sources that Awake creates.
	/// </summary>
	public bool Mute
	{
		get { return _mute; }
		set
		{
			Logger.LogWarning ("mute = " + value);
			_mute = value;
			_effect.mute = value; 
			_music.mute = value;
		}
	}

	/// <summary>
	/// On first access this creates a GameObject named "Speaker" and adds the component. Unity runs
	/// Awake inside AddComponent, so Awake has already set _instance to that same component when
	/// the assignment here happens.
	/// </summary>
	public static Speaker instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("Speaker");
				_instance = go.AddComponent<Speaker>();
			}
			return _instance;
		}
	}
	
	/// <summary>
	/// The first Speaker to wake becomes the instance; any other Speaker destroys its own
	/// GameObject, so only one pair of sources exists.
	/// </summary>
	public void Awake() 
	{
		if (_instance == null) 
		{
			// The table must be filled before Start runs, because Start loads clips by draining
			// it.
			TagClips();
			_music = gameObject.AddComponent<AudioSource>();
			_effect = gameObject.AddComponent<AudioSource>();

			// The sources start enabled or disabled to match this component.
			_effect.enabled = _music.enabled = enabled;

			_instance = this;
			// Keeps the speaker, and any playing music, alive across scene loads.
			GameObject.DontDestroyOnLoad(gameObject);
		}
		else if(_instance != this)
		{
			GameObject.Destroy(this.gameObject);
			Logger.LogWarning("speaker object already exist.");
		}
		else
		{
			Logger.Log("already asigned same object instance.");
		}
	}
	

	/// <summary>
	/// Resets the shared table to the full tag list, reusing the existing list if there is one.
	/// SortedList.Add throws on a key that is already present, so each tag may appear only once.
	/// Besides Awake, GetClip calls this as a retry, which also restores entries that LoadClip has
	/// already removed.
	/// </summary>
	static void TagClips()
	{
		if(_tags == null) 
			_tags = new SortedList<SoundTags, string>();
		else 
			_tags.Clear();

		_tags.Add(SoundTags.Combo1,"Pang_fx_combo1");
		_tags.Add(SoundTags.Combo2,			"Pang_fx_combo2");
		_tags.Add(SoundTags.Combo3,			"Pang_fx_combo3");
		_tags.Add(SoundTags.Combo4,			"Pang_fx_combo4");
		_tags.Add(SoundTags.Combo5,			"Pang_fx_combo5");
		_tags.Add(SoundTags.Alarm,			"Pang_fx_caution");
		_tags.Add(SoundTags.Select,			"Pang_fx_blocktouch");
		_tags.Add(SoundTags.Move,			"Pang_fx_blockreturn");
		_tags.Add(SoundTags.Music,			"Stream/DravaRia_bgm_play_3");
		_tags.Add(SoundTags.Button,			"Pang_fx_btn");
		_tags.Add(SoundTags.HyperExp3,		"Pang_fx_sameblock");
		_tags.Add(SoundTags.HyperExp1,		"Pang_fx_8block");
		_tags.Add(SoundTags.HyperExp2,		"Pang_fx_crossblock");
		_tags.Add(SoundTags.LobbyMusic,		"Stream/DravaRia_bgm_Lobby_3");
		_tags.Add(SoundTags.Ready,			"Pang_fx_ready");
		_tags.Add(SoundTags.Start,			"Pang_fx_go");
		_tags.Add(SoundTags.Hint,			"Pang_fx_hint");
		_tags.Add(SoundTags.PlayButton,		"Pang_fx_play");
		_tags.Add(SoundTags.PlayButton2,	"Pang_fx_play2");
		_tags.Add(SoundTags.CounterBuzz,	"Pang_fx_score");
		_tags.Add(SoundTags.NewHeart,		"Pang_fx_heart");
		_tags.Add(SoundTags.NewRuby,		"Pang_fx_ruby");
		_tags.Add(SoundTags.ItemMinus,		"Pang_fx_itemminus");
		_tags.Add(SoundTags.Guide,			"Pang_fx_guide");
		_tags.Add(SoundTags.Popup,			"Pang_fx_popup");
		_tags.Add(SoundTags.Close,			"Pang_fx_btnClose");
		_tags.Add(SoundTags.Fever,			"Pang_fx_fever");
		_tags.Add(SoundTags.Levelup,		"pang_fx_levelup");
		_tags.Add(SoundTags.Best,			"pang_fx_best");
		_tags.Add(SoundTags.Result,			"pang_fx_result");
		_tags.Add(SoundTags.Timeup,			"Pang_fx_timeup");
		_tags.Add(SoundTags.Buy,			"Pang_fx_buy");
		_tags.Add(SoundTags.LastBonus,		"Pang_fx_lastbonus");
		_tags.Add(SoundTags.RareItemOpen,	"Pang_fx_specialitem");
		_tags.Add(SoundTags.TimeAdded,		"Pang_fx_timeadd");
		_tags.Add(SoundTags.Refresh,		"Mo_pangpang_FX_levelup_refresh");
		_tags.Add(SoundTags.FallRainbowBall, "Pang_fx_blockfall");
		_tags.Add(SoundTags.HitRainbowBall, "Pang_fx_block");
		_tags.Add(SoundTags.Blinded,		"Mo_pangpang_FX_distblock eff masking_start");
		_tags.Add(SoundTags.Sighted,		"Pang_fx_rareitem");
		_tags.Add(SoundTags.DailyBonusOpen,	"Pang_fx_dailybonus");
		_tags.Add(SoundTags.SpinButton,		"Pang_fx_spinbtn");
		_tags.Add(SoundTags.Spinning,		"Pang_fx_spin");
		_tags.Add(SoundTags.SpinStop,		"Pang_fx_spinstop");
		_tags.Add(SoundTags.NormalSpin,		"Pang_fx_normwin");
		_tags.Add(SoundTags.Mission,		"Pang_fx_missionblock");
		_tags.Add(SoundTags.Excellent,		"Pang_vo_excellent");
		_tags.Add(SoundTags.Good,			"Pang_vo_good");
		_tags.Add(SoundTags.Great,			"Pang_vo_great");
		_tags.Add(SoundTags.Nice,			"Pang_vo_nice");
		_tags.Add(SoundTags.Wow,			"Pang_vo_wow");
		_tags.Add(SoundTags.TreasureBreak,	"Pang_fx_treasureblock");
		_tags.Add(SoundTags.TreasureOpen,	"Pang_fx_treasureopen");
		_tags.Add(SoundTags.TreasureResult,	"Pang_fx_treasureresult");

		// MiniMon Voice
		_tags.Add(SoundTags.Minimon01, "Pang_vo_pet_touch_1");
		_tags.Add(SoundTags.Minimon02, "Pang_vo_pet_touch_33");
		_tags.Add(SoundTags.Minimon03, "Pang_vo_pet_touch_7");
		_tags.Add(SoundTags.Minimon04, "Pang_vo_pet_touch_4");
		_tags.Add(SoundTags.Minimon05, "Pang_vo_pet_touch_31");
		_tags.Add(SoundTags.Minimon06, "Pang_vo_pet_touch_22");
		_tags.Add(SoundTags.Minimon07, "Pang_vo_pet_touch_25");
		_tags.Add(SoundTags.Minimon08, "Pang_vo_pet_touch_2");
		_tags.Add(SoundTags.Minimon09, "Pang_vo_pet_touch_13");
		_tags.Add(SoundTags.Minimon10, "Pang_vo_pet_touch_11");
		_tags.Add(SoundTags.Minimon11, "Pang_vo_pet_touch_6");
		_tags.Add(SoundTags.Minimon12, "Pang_vo_pet_touch_18");
		_tags.Add(SoundTags.Minimon13, "Pang_vo_pet_touch_3");
		_tags.Add(SoundTags.Minimon14, "Pang_vo_pet_touch_29");
		_tags.Add(SoundTags.Minimon15, "Pang_vo_pet_touch_17");
		_tags.Add(SoundTags.Minimon16, "Pang_vo_pet_touch_26");
		_tags.Add(SoundTags.Minimon17, "Pang_vo_pet_touch_16");
		_tags.Add(SoundTags.Minimon18, "Pang_vo_pet_touch_27");
		_tags.Add(SoundTags.Minimon19, "Pang_vo_pet_touch_20");
		_tags.Add(SoundTags.Minimon20, "Pang_vo_pet_touch_24");
		_tags.Add(SoundTags.Minimon21, "Pang_vo_pet_touch_9");
		_tags.Add(SoundTags.Minimon22, "Pang_vo_pet_touch_28");
		_tags.Add(SoundTags.Minimon23, "Pang_vo_pet_touch_32");
		_tags.Add(SoundTags.Minimon24, "Pang_vo_pet_touch_23");
		_tags.Add(SoundTags.Minimon25, "Pang_vo_pet_touch_15");
		_tags.Add(SoundTags.Minimon26, "Pang_vo_pet_touch_21");
		_tags.Add(SoundTags.Minimon27, "Pang_vo_pet_touch_19");
		_tags.Add(SoundTags.Minimon28, "Pang_vo_pet_touch_30");
		_tags.Add(SoundTags.Minimon29, "Pang_vo_pet_touch_10");
		_tags.Add(SoundTags.Minimon30, "Pang_vo_pet_touch_5");
		_tags.Add(SoundTags.Minimon34, "Pang_vo_pet_touch_34");
		_tags.Add(SoundTags.Minimon35, "Pang_vo_pet_touch_35");
		_tags.Add(SoundTags.Minimon36, "Pang_vo_pet_touch_36");
		_tags.Add(SoundTags.Minimon37, "Pang_vo_pet_touch_37");
		_tags.Add(SoundTags.Minimon38, "Pang_vo_pet_touch_38");
		_tags.Add(SoundTags.Minimon39, "Pang_vo_pet_touch_39");
		_tags.Add(SoundTags.Minimon40, "Pang_vo_pet_touch_40");
		_tags.Add(SoundTags.Minimon41, "Pang_vo_pet_touch_41");
		_tags.Add(SoundTags.Minimon42, "Pang_vo_pet_touch_42");
		_tags.Add(SoundTags.Minimon43, "Pang_vo_pet_touch_43");
		_tags.Add(SoundTags.Minimon44, "Pang_vo_pet_touch_44");
		_tags.Add(SoundTags.Minimon45, "Pang_vo_pet_touch_45");
		_tags.Add(SoundTags.Minimon46, "Pang_vo_pet_touch_46");
		_tags.Add(SoundTags.Minimon48, "Pang_vo_pet_touch_48");
		_tags.Add(SoundTags.Minimon50, "Pang_vo_pet_touch_50");
		_tags.Add(SoundTags.Minimon51, "Pang_vo_pet_touch_51");
		_tags.Add(SoundTags.Minimon52, "Pang_vo_pet_touch_52");
		_tags.Add(SoundTags.Minimon53, "Pang_vo_pet_touch_53");
		_tags.Add(SoundTags.Minimon55, "Pang_vo_pet_touch_55");
		_tags.Add(SoundTags.Minimon56, "Pang_vo_pet_touch_56");
		_tags.Add(SoundTags.Minimon57, "Pang_vo_pet_touch_57");
		_tags.Add(SoundTags.Minimon58, "Pang_vo_pet_touch_58");
		_tags.Add(SoundTags.Minimon59, "Pang_vo_pet_touch_59");
		_tags.Add(SoundTags.Minimon60, "Pang_vo_pet_touch_60");
		_tags.Add(SoundTags.Minimon61, "Pang_vo_pet_touch_61");
		_tags.Add(SoundTags.Minimon63, "Pang_vo_pet_touch_63");
		_tags.Add(SoundTags.Minimon64, "Pang_vo_pet_touch_64");
		_tags.Add(SoundTags.Minimon66, "Pang_vo_pet_touch_66");
		_tags.Add(SoundTags.Minimon67, "Pang_vo_pet_touch_67");
		_tags.Add(SoundTags.Minimon68, "Pang_vo_pet_touch_68");
		_tags.Add(SoundTags.Minimon69, "Pang_vo_pet_touch_69");
		_tags.Add(SoundTags.Minimon70, "Pang_vo_pet_touch_70");
		_tags.Add(SoundTags.Minimon71, "Pang_vo_pet_touch_71");
		_tags.Add(SoundTags.Minimon72, "Pang_vo_pet_touch_72");
		_tags.Add(SoundTags.Minimon73, "Pang_vo_pet_touch_73");
		_tags.Add(SoundTags.Minimon74, "Pang_vo_pet_touch_74");
		_tags.Add(SoundTags.Minimon75, "Pang_vo_pet_touch_75");
		_tags.Add(SoundTags.Minimon76, "Pang_vo_pet_touch_76");
		_tags.Add(SoundTags.Minimon77, "Pang_vo_pet_touch_77");
		_tags.Add(SoundTags.Minimon79, "Pang_vo_pet_touch_79");
		_tags.Add(SoundTags.Minimon80, "Pang_vo_pet_touch_80");
		_tags.Add(SoundTags.Minimon81, "Pang_vo_pet_touch_81");
		_tags.Add(SoundTags.Minimon82, "Pang_vo_pet_touch_82");
		_tags.Add(SoundTags.Minimon83, "Pang_vo_pet_touch_83");
		_tags.Add(SoundTags.Minimon84, "Pang_vo_pet_touch_84");
		_tags.Add(SoundTags.Minimon85, "Pang_vo_pet_touch_85");
		_tags.Add(SoundTags.Minimon86, "Pang_vo_pet_touch_86");
		_tags.Add(SoundTags.Minimon87, "Pang_vo_pet_touch_87");
		_tags.Add(SoundTags.Minimon88, "Pang_vo_pet_touch_88");
		_tags.Add(SoundTags.Minimon89, "Pang_vo_pet_touch_89");
		_tags.Add(SoundTags.Minimon90, "Pang_vo_pet_touch_90");
		_tags.Add(SoundTags.Minimon91, "Pang_vo_pet_touch_91");
		_tags.Add(SoundTags.Minimon93, "Pang_vo_pet_touch_93");
		_tags.Add(SoundTags.Minimon95, "Pang_vo_pet_touch_95");
		_tags.Add(SoundTags.Minimon97, "Pang_vo_pet_touch_97");
		_tags.Add(SoundTags.Minimon106, "Pang_vo_pet_touch_106");
		_tags.Add(SoundTags.Minimon107, "Pang_vo_pet_touch_107");
		_tags.Add(SoundTags.Minimon108, "Pang_vo_pet_touch_108");
		_tags.Add(SoundTags.Minimon109, "Pang_vo_pet_touch_109");
		_tags.Add(SoundTags.Minimon110, "Pang_vo_pet_touch_110");
		_tags.Add(SoundTags.Minimon112, "Pang_vo_pet_touch_112");
		_tags.Add(SoundTags.Minimon113, "Pang_vo_pet_touch_113");
		_tags.Add(SoundTags.Minimon118, "Pang_vo_pet_touch_118");
		_tags.Add(SoundTags.Minimon119, "Pang_vo_pet_touch_119");
		_tags.Add(SoundTags.Minimon120, "Pang_vo_pet_touch_120");
		_tags.Add(SoundTags.Minimon121, "Pang_vo_pet_touch_121");
		_tags.Add(SoundTags.Minimon122, "Pang_vo_pet_touch_122");
		_tags.Add(SoundTags.Minimon123, "Pang_vo_pet_touch_123");
		_tags.Add(SoundTags.Minimon124, "Pang_vo_pet_touch_124");
		_tags.Add(SoundTags.Minimon126, "Pang_vo_pet_touch_126");
		_tags.Add(SoundTags.Minimon127, "Pang_vo_pet_touch_127");
		_tags.Add(SoundTags.Minimon128, "Pang_vo_pet_touch_128");
		_tags.Add(SoundTags.Minimon129, "Pang_vo_pet_touch_129");
		_tags.Add(SoundTags.Minimon131, "Pang_vo_pet_touch_131");
		_tags.Add(SoundTags.Minimon134, "Pang_vo_pet_touch_134");
		_tags.Add(SoundTags.Minimon135, "Pang_vo_pet_touch_135");
		_tags.Add(SoundTags.Minimon136, "Pang_vo_pet_touch_136");
		_tags.Add(SoundTags.Minimon137, "Pang_vo_pet_touch_137");
		_tags.Add(SoundTags.Minimon138, "Pang_vo_pet_touch_138");
		_tags.Add(SoundTags.Minimon140, "Pang_vo_pet_touch_140");
		_tags.Add(SoundTags.Minimon141, "Pang_vo_pet_touch_141");
		_tags.Add(SoundTags.Minimon142, "Pang_vo_pet_touch_142");
		_tags.Add(SoundTags.Minimon144, "Pang_vo_pet_touch_144");
		_tags.Add(SoundTags.Minimon146, "Pang_vo_pet_touch_146");
		_tags.Add(SoundTags.Minimon149, "Pang_vo_pet_touch_149");
		_tags.Add(SoundTags.Minimon150, "Pang_vo_pet_touch_150");
		_tags.Add(SoundTags.Minimon151, "Pang_vo_pet_touch_151");
		_tags.Add(SoundTags.Minimon154, "Pang_vo_pet_touch_154");
		_tags.Add(SoundTags.Minimon155, "Pang_vo_pet_touch_155");
		_tags.Add(SoundTags.Minimon157, "Pang_vo_pet_touch_157");
		_tags.Add(SoundTags.Minimon158, "Pang_vo_pet_touch_158");
		_tags.Add(SoundTags.Minimon159, "Pang_vo_pet_touch_159");
		_tags.Add(SoundTags.Minimon161, "Pang_vo_pet_touch_161");
		_tags.Add(SoundTags.Minimon162, "Pang_vo_pet_touch_162");
		_tags.Add(SoundTags.Minimon164, "Pang_vo_pet_touch_164");
		_tags.Add(SoundTags.Minimon167, "Pang_vo_pet_touch_167");
		_tags.Add(SoundTags.Minimon168, "Pang_vo_pet_touch_168");

		// minimon
		_tags.Add(SoundTags.HatchEgg, "Pang_fx_pet_egg");
		_tags.Add(SoundTags.HatchEggResult, "Pang_fx_pet_hatchresult");
		_tags.Add(SoundTags.StarPointPopup, "Pang_fx_pet_starpopup");

		// minimon combo voice
		_tags.Add(SoundTags.Minimon5Combo, "Pang_vo_pet_combo5_1");
		_tags.Add(SoundTags.Minimon7Combo, "Pang_vo_pet_combo7_2");
		_tags.Add(SoundTags.Minimon10Combo, "Pang_vo_pet_combo10_2");

		//stopwatch
		_tags.Add( SoundTags.StopWatchTouch, "Pang_fx_timeblock_stop" );
		_tags.Add( SoundTags.StopWatchCount, "Pang_fx_timeblock_count" );
		_tags.Add( SoundTags.StopWatchClear, "Pang_fx_timeblock_clear" );

		//Bomb
		_tags.Add( SoundTags.BombTouch, "Pang_fx_bombblock_touch" );
		_tags.Add( SoundTags.BombMotion1, "Pang_fx_bombblock_bomb1" );
		_tags.Add( SoundTags.BombMotion2, "Pang_fx_bombblock_bomb2" );
		_tags.Add( SoundTags.BombClear, "Pang_fx_bombblock_clear" );

		//Minimon Hyper
		_tags.Add(SoundTags.MinimonHyper1, "Pang_fx_pet_specialblock1");
		_tags.Add(SoundTags.MinimonHyper2, "Pang_fx_pet_specialblock2");
		_tags.Add(SoundTags.MinimonEasyCombo, "Pang_fx_combotime");

		//Last Hyper
		_tags.Add(SoundTags.LastHyper1, "Pang_fx_pet_lastbonus1");
		_tags.Add(SoundTags.LastHyper2, "Pang_fx_pet_lastbonus2");
		_tags.Add(SoundTags.LastHyper3, "Pang_fx_pet_lastbonus3");

		//XMABELL
		_tags.Add( SoundTags.ChristMasBell, "Pang_fx_bellblock" );
		
		//Start Bonus
		_tags.Add(SoundTags.MinimonStartScore, "Pang_fx_pet_start_score");
		_tags.Add( SoundTags.ComboShield, "Pang_fx_shield" );

		// Bingo
		_tags.Add( SoundTags.BingoComplete, "Pang_fx_bingocomplete" );
		_tags.Add( SoundTags.BingoAdd, "Pang_fx_bingoadd" );

		// Evolve
		_tags.Add( SoundTags.Evolution, "Pang_fx_evolution" );
		_tags.Add( SoundTags.Fusion, "Pang_fx_fusion" );
	}

	bool LoadClip(SoundTags tag)
	{
		string filename = null;
		// The entry is removed whether or not the load later succeeds, so Start never retries a
		// tag that failed; only a TagClips call brings it back.
		if(_tags.TryGetValue(tag, out filename))
		{
			_tags.Remove(tag);
		}
		else
		{	
			// The tag is either not listed or was already taken out by an earlier LoadClip;
			// GetClip handles the second case by refilling the table.
			Logger.LogError("unable to find filename : " + tag);
			return false;
		}

		if(filename!=null)
		{
			// LastIndexOf returns -1 when there is no slash, so Substring(0) keeps the whole name;
			// "Stream/DravaRia_bgm_Lobby_3" gives "DravaRia_bgm_Lobby_3".
			int lastIndex = filename.LastIndexOf('/');
			string clipName = filename.Substring(lastIndex+1);
			// Reuses a clip already loaded under any tag with the same asset name instead of
			// reading the bundle again. After a table refill, a tag whose clip is already cached
			// resolves here.
			foreach(AudioClip clip in _clips.Values)
			{
				if(clip!=null && clip.name == clipName)
				{
					// The indexer adds or replaces the entry, unlike Add, which would throw on an
					// existing key.
					_clips[tag] = clip;
					Logger.Log("already loaded AudioClip : " + filename);
					return true;
				}
			}
		}
		else
		{
			Logger.LogError("tag ("+tag+") does not have a filename.");
		}
		
		AudioClip audioClip = null;
		// Reached only when no cached clip has this name.
		if(_clips.TryGetValue(tag, out audioClip))
		{
			Logger.Log ("already loaded AudioClip : " + tag.ToString());
			return true;
		}
		
		
		// Only the last path segment is the asset name in the bundle, e.g.
		// "Stream/DravaRia_bgm_play_3" loads "DravaRia_bgm_play_3".
		string[] temp = filename.Split('/');
		int last = temp.Length - 1;
		string str = temp [last];
		
		// The asset is looked up by name in the bundle that LpRegularPath.GetAudioBundle names;
		// "as" gives null if the asset is not an AudioClip, which the next check reports.
		audioClip = LpAssetLoader.LoadFromAssetBundle(LpRegularPath.GetAudioBundle(), str, typeof(AudioClip)) as AudioClip;
		
		if (audioClip == null) 
		{ 
			Logger.LogError ("Speaker::LoadClip() unable to find audio clip  : " + filename);
			return false;
		}
		
		try 
		{
			// Add throws ArgumentException for a key already present; that case is logged and
			// still counts as success.
			_clips.Add (tag, audioClip);
		}
		catch(System.ArgumentException)
		{
			Logger.LogError(tag + " is already exist. : " + audioClip.name);
		}
		return true;
		
	}

	/// <summary>
	/// Runs as a coroutine, loading one clip per frame so bundle reads are spread out. Keys[0] is
	/// the lowest remaining tag in enum order, and LoadClip always removes it, so the loop moves
	/// forward. If GetClip refills the table meanwhile, the loop walks every tag again, and most
	/// entries then resolve through the name match.
	/// </summary>
	IEnumerator Start() 
	{
		while(_tags.Count > 0)
		{
			SoundTags tag = _tags.Keys[0];
			LoadClip(tag);
			yield return null;

		}
		
		// Settings and stored volumes are applied only after every clip has been processed; until
		// then the sources keep the values they had when created.
		_music.loop = true;
		_music.playOnAwake = false;
		
		_musicVolume = PlayerPrefs.GetFloat("musicVolume", 0.5f);
		_music.volume = _musicVolume;
		
		// Loop affects only clips started with Play, as in PlayLoop; PlayOneShot plays its clip
		// once.
		_effect.loop = true;
		_effect.playOnAwake = false;
		
		_effectVolume = PlayerPrefs.GetFloat("effectVolume", 0.5f);
		_effect.volume = _effectVolume;
		
		_started = true;
	}
	
	/// <summary>
	/// Returns the cached clip if there is one. Otherwise it tries LoadClip, and if that fails it
	/// refills the table and tries once more, returning null only when both attempts fail. For
	/// example, a tag whose first load failed is gone from the table, so the first attempt logs
	/// "unable to find filename" and the second one retries the bundle.
	/// </summary>
	AudioClip GetClip(SoundTags tag)
	{
		AudioClip clip;
		if(_clips.TryGetValue(tag, out clip)) return clip;

		// The lambda writes the captured clip variable through out, so after a true result the
		// outer clip holds the loaded clip.
		System.Func<bool> prevent = () =>
		{
			if(LoadClip(tag))
			{
				return _clips.TryGetValue(tag, out clip);
			}
			else
			{
				return false;
			}
		};


		if(prevent())
		{
			return clip;
		}

		// Puts back entries that LoadClip removed, including ones that failed to load before.
		TagClips();
		if(prevent())
		{
			return clip;
		}



		return null;
	}

	/// <summary>
	/// Reads and writes the effect source directly and leaves the static _effectVolume alone, so
	/// effectVolume and EffectVolume can hold different values.
	/// </summary>
	public float EffectVolume
	{
		get { return _effect.volume; }
		set { _effect.volume = value; }
	}

	public float MusicVolume
	{
		get { return _music.volume; }
		set { _music.volume = value; }
	}

	/// <summary>
	/// Switches the music source to the tagged track; it does nothing while this component is
	/// disabled.
	/// </summary>
	public void PlayMusic(SoundTags tag)
	{
		if (enabled == false)
			return;

		if (_music.isPlaying)
			_music.Stop();
	
		// The clip is set even when it will not start, so a later ResumeMusic plays this track;
		// GetClip may return null here.
		_music.clip = GetClip(tag);

		// This checks the source's current volume, not the static field; at volume 0 the music
		// stays stopped.
		if (MusicVolume == 0)
			return;

		_music.Play ();
	}
	
	public void StopMusic() { _music.Stop(); }
	
	/// <summary>
	/// ResumeMusic starts the source whenever it is not playing, whether it was paused or stopped.
	/// </summary>
	public void PauseMusic()	{ if (_music.isPlaying) _music.Pause(); }
	public void ResumeMusic()	{ if (!_music.isPlaying) _music.Play (); }

    /// <summary>
    /// Stops both sources, including any looping effect.
    /// </summary>
    public void Stop()
    {
		_effect.Stop();
        _music.Stop();
    }
    
	/// <summary>
	/// Only queues the tag; the sound plays in the next LateUpdate. For HyperExp1, TryGetValue
	/// leaves "to" at 0 when no barrier exists, so the first request always passes.
	/// </summary>
	public void Play(SoundTags tag)
	{
		if(tag == SoundTags.HyperExp1)
		{
			float to;
			_barrier.TryGetValue(tag,out to);
			if(Time.time < to)
				return;
		}
		// Unity calls LateUpdate only while the component is enabled, so tags queued while it is
		// disabled stay waiting, one entry each.
		_reservations.Add(tag);
	}
	
	/// <summary>
	/// Plays every effect queued this frame on the effect source and then empties the queue.
	/// </summary>
	public void LateUpdate()
	{	
		foreach(SoundTags tag in _reservations)
		{
			AudioClip clip = GetClip(tag);
			
			// Blocks repeats for the clip's length: a 1.5 s clip played at Time.time 20 makes
			// Play(HyperExp1) ignore requests until 21.5.
			if(tag == SoundTags.HyperExp1 && clip != null)
				_barrier[tag] = Time.time + clip.length;

			// The break ends the loop, so tags after a missing clip are not played this frame, and
			// Clear then drops them.
			if(clip==null)
			{
				Logger.LogError("unable to find audio clip : " + tag.ToString());
				break;
			}

			// PlayOneShot overlaps with what the source is already playing and leaves _effect.clip
			// unchanged, so the loop checks below are not affected.
			_effect.PlayOneShot(clip);
		}
		_reservations.Clear ();
	}
	
	// Effect Loops
	public bool	IsLooping(SoundTags tag )
	{
		
		// Compares against the effect source's clip, which only PlayLoop sets; GetClip may load
		// the tag's clip as a side effect.
		AudioClip clip = GetClip(tag);
		return _effect.isPlaying &&  _effect.clip == clip;
	}
	
	/// <summary>
	/// The effect source holds one loop at a time. Calling again with the loop already playing does
	/// nothing, so the clip is not restarted, and a different loop is stopped and replaced.
	/// </summary>
	public void PlayLoop(SoundTags tag)
	{
		if (enabled == false)
			return;
		
		AudioClip clip = GetClip(tag);
		if (_effect.isPlaying)
		{
			if (_effect.clip != clip)
			{
				Logger.LogWarning ("forced to stop playing audio clip : " + _effect.clip.name);
				_effect.Stop();
			}
			else
				return;
		}
		
		_effect.clip = clip;
		_effect.loop = true;
		_effect.Play();
	}

	/// <summary>
	/// Checks that the source is playing first, so GetClip is skipped while the source is silent.
	/// </summary>
	public bool isPlaying(SoundTags tag)
	{
		if (!_effect.isPlaying)
			return false;

		AudioClip clip = GetClip (tag);
		return _effect.clip == clip;
	}
	
	/// <summary>
	/// With the default MAX, whatever the effect source is playing is stopped. With a specific tag,
	/// the source stops only if that tag's clip is the current one, and the return value says
	/// whether it stopped.
	/// </summary>
	public bool StopLoop(SoundTags tag = SoundTags.MAX )
	{	
		if(!_effect.isPlaying)
			return false;

		if(tag==SoundTags.MAX) 
		{
			bool ret = _effect.isPlaying;
			if( ret )
				_effect.Stop ();
			return ret;
		}
		
		AudioClip clip = GetClip(tag);
		// A different clip is left playing and false is returned.
		if(_effect.clip != clip)
		{
			Logger.LogWarning ("playing different audio clip. : " + _effect.clip.name);
			return false;
		}
		
		_effect.Stop ();
		return true;
	}

	/// <summary>
	/// Removes the two AudioSource components along with this one.
	/// </summary>
	void OnDestroy()
	{
		GameObject.Destroy(_effect);
		GameObject.Destroy(_music);
	}
}
