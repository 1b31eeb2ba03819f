using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Makes the minimon figures (plain, shadow and big) from the minimon prefab, plays a minimon's
/// voice, and looks up its name and skill texts in StringValues. Made on first use and kept across
/// scene loads.
/// </summary>
public class MinimonManager : MonoBehaviour
{
	const string PREFAB = "Prefabs/Minimon/Minimon";
	const string SKILLS = "MinimonSkills";

	static MinimonManager _instance;
	static Dictionary<int, string[]> _skills;

	public static MinimonManager Instance
	{
		get
		{
			if (_instance == null)
			{
				GameObject go = new GameObject("MinimonManager");
				_instance = go.AddComponent<MinimonManager>();
				DontDestroyOnLoad(go);
			}
			return _instance;
		}
	}

	/// <summary>
	/// Ids run from 0 (the dummy) to Max - 1.
	/// </summary>
	public int GetMinimonCount()
	{
		return (int)MinimonList.Max;
	}

	public MinimonBase CreateMinimon(MinimonList minimon, Transform parent)
	{
		return CreateMinimon((int)minimon, parent);
	}

	public MinimonBase CreateMinimon(int minimon, Transform parent)
	{
		GameObject go = Instantiate(Resources.Load(PREFAB)) as GameObject;
		go.name = ((MinimonList)minimon).ToString();
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		return go.GetComponent<MinimonBase>();
	}

	public MinimonBase CreateShadow(MinimonList minimon, Transform parent)
	{
		return CreateShadow((int)minimon, parent);
	}

	public MinimonBase CreateShadow(int minimon, Transform parent)
	{
		MinimonBase shadow = CreateMinimon(minimon, parent);
		shadow.StopAnimation();
		if (null != shadow._minimon) shadow._minimon.SetColor(Color.black);
		return shadow;
	}

	public GameObject CreateBigMinimon(MinimonList minimon, Transform parent)
	{
		return CreateBigMinimon((int)minimon, parent);
	}

	public GameObject CreateBigMinimon(int minimon, Transform parent)
	{
		GameObject go = CreateMinimon(minimon, parent).gameObject;
		go.transform.localScale = new Vector3(2f, 2f, 1f);
		return go;
	}

	/// <summary>
	/// Plays the minimon's voice, SoundTags.MinimonNN; a minimon with no voice plays nothing.
	/// </summary>
	public void PlayMinimonSound(MinimonList minimon)
	{
		PlayMinimonSound((int)minimon);
	}

	public void PlayMinimonSound(int minimon)
	{
		SoundTags tag;
		if (System.Enum.TryParse("Minimon" + minimon.ToString("00"), out tag))
			Speaker.instance.Play(tag);
	}

	/// <summary>
	/// The StringValues text tagged MinimonNoNN (two digits at least).
	/// </summary>
	public static string GetMinimonName(MinimonList minimon)
	{
		return Text("MinimonNo" + ((int)minimon).ToString("00"));
	}

	/// <summary>
	/// The lead skill texts of a minimon, from the MinimonSkills table (a row: id, the lead skills'
	/// StringValues tags split by '|', the help skill's tag).
	/// </summary>
	public static List<string> GetMinimonSkillExplain(MinimonList minimon)
	{
		var list = new List<string>();
		string[] row = Row(minimon);
		if (row != null && row.Length > 1)
			foreach (string tag in row[1].Split('|')) list.Add(Text(tag));
		return list;
	}

	public static List<string> GetSubMinimonSkillExplain(MinimonList minimon)
	{
		string[] row = Row(minimon);
		return new List<string> { Text(row != null && row.Length > 2 ? row[2] : null) };
	}

	static string[] Row(MinimonList minimon)
	{
		if (_skills == null)
		{
			_skills = new Dictionary<int, string[]>();
			TextAsset table = Resources.Load(SKILLS) as TextAsset;
			if (table != null)
				foreach (string line in table.text.Split('\n'))
				{
					string[] row = line.Trim().Split(',');
					int id;
					if (int.TryParse(row[0], out id)) _skills[id] = row;
				}
		}
		string[] found;
		return _skills.TryGetValue((int)minimon, out found) ? found : null;
	}

	static string Text(string tag)
	{
		PropertyInfo p = string.IsNullOrEmpty(tag) ? null : typeof(StringValues).GetProperty(tag);
		return (p != null ? p.GetValue(null, null) as string : null) ?? string.Empty;
	}
}
