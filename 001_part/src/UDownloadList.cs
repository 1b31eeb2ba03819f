/*
 * Holds the item list carried inside a download list bundle, plus counters that UDownload updates
 * as items finish. Items that succeed are removed from _items and recorded in the static _history
 * by path, while failed items stay at the front, so the first _downloadFails entries are failures
 * and the rest are still pending.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Local download list manager
/// </summary>

public class UDownloadList: MonoBehaviour
{
	public enum Bundle
	{
		CompressedBundle,
		UncompressedBundle,
		ZippedBundle,
		ZippedRaw
	}

	public const int iOS = 0, Android = 1, OSX = 2, Windows = 3;

	public static RuntimePlatform[] TargetPlatforms = { RuntimePlatform.IPhonePlayer, RuntimePlatform.Android, RuntimePlatform.OSXPlayer, RuntimePlatform.WindowsPlayer };
	public static string[] TargetNames = { "iOS", "Android", "OSX", "Windows" };
	public const string ZipExtension = ".bytes";
	public const string BundleExtension = ".unity3d";

	/// <summary>
	/// Index of the running platform in TargetPlatforms; an unlisted platform gives -1, which is
	/// raised to 0, the iOS entry.
	/// </summary>
	public static int targetPlatform
	{
		get
		{
			return Mathf.Min(Mathf.Max(Array.IndexOf<RuntimePlatform>(TargetPlatforms, Application.platform), 0), TargetPlatforms.Length-1);
		}
	}

	public static string targetName
	{
		get
		{
			return TargetNames[targetPlatform];
		}
	}

	/// <summary>
	/// List of assets
	/// </summary>
	
	[Serializable]
	public class Item
	{
		public string _path;
		public int _version;
		public Bundle _bundle;
		
		[NonSerialized]
		public string _cachePath;
		
		public Item(string path, int version, Bundle bundle)
		{
			_path = path;
			_version = version;
			_bundle = bundle;
		}
	}

	public bool _immediate;
	public List<Item> _items;

	[NonSerialized]
	public int _downloadSucceeds;
	[NonSerialized]
	public int _downloadFails;
	[NonSerialized]
	public WWW _www;

	public Item item
	{
		get
		{
			return (_downloadFails < _items.Count) ? _items[_downloadFails] : null;
		}
	}
	
	/// <summary>
	/// With 10 items of which 3 succeeded and 2 failed, _items.Count is 7, so count is 10, remains
	/// is 5 and downloads is 5.
	/// </summary>
	public int count
	{
		get
		{
			return _items.Count + _downloadSucceeds;
		}
	}

	public int remains
	{
		get
		{
			return _items.Count - _downloadFails;
		}
	}

	public int downloads
	{
		get
		{
			return _downloadSucceeds + _downloadFails;
		}
	}

	public static Dictionary<string, Item> _history = new Dictionary<string, Item>();
	
	public void RemoveDownloaded()
	{
		Item item = _items[_downloadFails];
		_history[item._path] = item;
		_items.RemoveAt(_downloadFails);
		_downloadSucceeds++;
	}

	public Item FindPath(string path)
	{
		return _items.Find(i => i._path == path);
	}

	public void AddPath(string path, int version, Bundle bundle)
	{
		_items.Add(new Item(path, version, bundle));
	}
}
