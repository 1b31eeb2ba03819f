/*
 * Wraps the static UDownload pool in an instance API that works with WWW objects and asset paths
 * instead of job indexes. Download and DownloadUpdate queue work and adapt each callback from a
 * job index to that job's WWW, URL or cache path; UpdateDownload must then be called repeatedly
 * for anything to progress. Results reach the completer and loader with LastError set to the
 * failing state's name or empty, and finished items can later be found through the shared download
 * history.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// Local filesystem manager
/// </summary>

public class UDownloadWrap
{
	public const string UpdatesDirectory = "/Caramel";

	/// <summary>
	/// Job count applied to the pool only when a request finds the queue empty.
	/// </summary>
	public int _downloadCount = 4;
	/// <summary>
	/// Extra attempts allowed per list item before it counts as failed; 0 means none.
	/// </summary>
	public int _downloadRetries = 0;

	#region download methods

	string _lastError = string.Empty;
	public string LastError
	{
		get
		{
			return _lastError;
		}
	}
	string downloadUrl
	{
		get
		{
			return UDownload.url;
		}
	}
	
	public void Download(string url, Action<WWW> completer)
	{
		Download(url, completer, ValidateError, null);
	}
	public void Download(string url, Action<WWW> completer, Func<WWW, bool> validator)
	{
		Download(url, completer, validator, null);
	}
	public void Download(string url, Action<WWW> __completer, Func<WWW, bool> __validator, Func<string, IEnumerator<bool?>> __finder)
	{
		UDownload.Queue(
			url,
			job => CompleteDownload(job, __completer),
			(__validator != null) ? (job => __validator(UDownload._jobs[job]._www)) : (Func<int, bool>)null,
			(__finder != null) ? (job => __finder(UDownload._jobs[job]._url)) : (Func<int, IEnumerator<bool?>>)null
			);
		if (UDownload.justQueued)
		{
			UDownload._count = _downloadCount;
		}
	}

	void CompleteDownload(int job, Action<WWW> completer)
	{
		WWW www = UDownload._jobs[job]._www;
		
		switch (UDownload._jobs[job]._state)
		{
		case UDownload.State.Failed:
			_lastError = UDownload.State.Failed.ToString();
			break;

		case UDownload.State.Cancelled:
			_lastError = UDownload.State.Cancelled.ToString();
			break;

		default:
			_lastError = string.Empty;
			break;
		}
		
		if (completer != null)
			completer(www);
	}
	
	public bool UpdateDownload()
	{
		return UDownload.Iterate();
	}
	
	#endregion
	
	#region downloadlist methods
	
	/// <summary>
	/// Share of the first queued list already finished, failed items included; 1 when nothing is
	/// queued or its list bundle has not arrived yet.
	/// </summary>
	public float downloadProgress
	{
		get
		{
			if (UDownload._queue.Count <= 0)
				return 1;
			
			UDownloadList list = UDownload._queue[0]._list;
			if (list == null)
				return 1;
			
			return (float)list.downloads / (float)list.count;
		}
	}
	
	public int downloadRemains
	{
		get
		{
			if (UDownload._queue.Count <= 0)
				return 0;
			
			UDownload.Node node = UDownload._queue[0];
			if (node._list == null)
				return 0;
			
			return node._list.remains;
		}
	}
	
	public int downloadFails
	{
		get
		{
			if (UDownload._queue.Count <= 0)
				return 0;
			
			UDownloadList list = UDownload._queue[0]._list;
			if (list == null)
				return 0;
			
			return list._downloadFails;
		}
	}

	public void DownloadUpdate(string path, string mul, Action<WWW> completer)
	{
		DownloadUpdate(path, mul, completer, (Action<string, object>)null, (Func<string, bool?>)null);
	}
	public void DownloadUpdate(string path, string mul, Action<WWW> completer, Action<string, object> loader)
	{
		DownloadUpdate(path, mul, completer, loader, (Func<string, bool?>)null);
	}
	public void DownloadUpdate(string path, string mul, Action<WWW> __completer, Action<string, object> __loader, Func<string, bool?> evaluator)
	{
		string url = path+'/'+mul;
		UDownload.QueueList (
			url,
			job => CompleteDownload(job, __completer),
			job => ValidateError(UDownload._jobs[job]._www),
			(asset, job) => LoadUpdate(asset, job, __loader),
			evaluator
			);
		if (UDownload.justQueued)
		{
			UDownload.DownloadDirectory = UpdatesDirectory;
			UDownload._count = _downloadCount;
		}
	}

	/// <summary>
	/// With _downloadRetries 2, the first two failures only raise _retries and return, leaving the
	/// item on its job for another try; the third reports the failure with a null object and resets
	/// _retries to 0, which lets IterateList count the item as failed. On success the loader gets
	/// the job's WWW, or the item's cache path when the job has none, as for items found in the
	/// cache.
	/// </summary>
	void LoadUpdate(string asset, int job, Action<string, object> loader)
	{
		UDownload.State state = UDownload._jobs[job]._state;

		switch (state)
		{
		case UDownload.State.Failed:
		case UDownload.State.Cancelled:
			if (UDownload._jobs[job]._retries < _downloadRetries)
			{
				UDownload._jobs[job]._retries++;
				return;
			}
			_lastError = state.ToString();
			break;			

		default:
			_lastError = string.Empty;
			break;			
		}
		
		if (loader != null)
		{
			loader(asset, ((state == UDownload.State.Failed) || (state == UDownload.State.Cancelled))
				? (object)null
				: (UDownload._jobs[job]._www ?? (object)UDownload._jobs[job]._item._cachePath)
				);
		}

		UDownload._jobs[job]._retries = 0;
	}
	
	public void CancelDownloads()
	{
		foreach (WWW www in UDownload.Cancel())
			www.Dispose();
	}
	
	/// <summary>
	/// Deletes every file under the temporary cache whose path contains ".unity3d", which includes
	/// files inside the size.version folders, then empties Unity's cache.
	/// </summary>
	public void ClearDownloads()
	{
		foreach (string file in Directory.GetFiles(Application.temporaryCachePath, "*", SearchOption.AllDirectories))
		{
			if (file.Contains(UDownloadList.BundleExtension))
				File.Delete(file);
		}
		
		Caching.CleanCache();
	}
	
	public string GetCachePath(string asset)
	{
		UDownloadList.Item item;
		if (UDownloadList._history.TryGetValue(asset, out item))
		{
			return item._cachePath;
		}
		return string.Empty;
	}
	
	public void ClearCachePath(string path)
	{
		if (Directory.Exists(path))
			Directory.Delete(path, true);
		else if (File.Exists(path))
			File.Delete(path);
	}
	
	/// <summary>
	/// Bundle items reopen through Unity's versioned cache at the recorded URL, and zipped items
	/// read their extracted file through a file URL; an asset never recorded gives null.
	/// </summary>
	public WWW LoadFromCache(string asset)
	{
		UDownloadList.Item item;
		if (UDownloadList._history.TryGetValue(asset, out item))
		{
			switch (item._bundle)
			{
			case UDownloadList.Bundle.CompressedBundle:
			case UDownloadList.Bundle.UncompressedBundle:
				return WWW.LoadFromCacheOrDownload(item._cachePath, item._version);
			case UDownloadList.Bundle.ZippedBundle:
			case UDownloadList.Bundle.ZippedRaw:
				return new WWW(UDownload.FileScheme+item._cachePath);
			}
		}
		return null;
	}
	#endregion
	
	#region helpers with standard validator

	/// <summary>
	/// Also serves as the default validator for plain downloads and for every job of a list node.
	/// </summary>
	public static bool ValidateError(WWW www)
	{
		return string.IsNullOrEmpty(www.error);
	}

	#endregion
}
