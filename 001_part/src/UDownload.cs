/*
 * Runs a pool of concurrent download jobs over a queue of nodes, where a node is either one URL or
 * a download list bundle whose items are then fetched one by one. Callers add nodes with Queue or
 * QueueList and call Iterate repeatedly; each call steps the job slots through Initial, Finding
 * and Downloading and hands finished jobs to the node's completer. For list nodes that completer
 * is IterateList, which first unpacks the list bundle and later stores each item, extracting
 * zipped items into the temporary cache. The queue, the job array and the zipped bundle are
 * static, so every caller shares one pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// Local download manager
/// </summary>

public class UDownload
{
	public const string HttpScheme = "http://";
	public const string HttpsScheme = "https://";
	public const string FileScheme = "file://";
	public const string TextureExtension = ".png";
	public static Job[] _jobs;

	/// <summary>
	/// Bundle of the zipped item being unpacked; it is static so a leftover one can be unloaded
	/// before the next is read.
	/// </summary>
	static AssetBundle _zippedBundle = null;
	
	/// <summary>
	/// Appended to Application.temporaryCachePath to form the folder that holds extracted zipped
	/// items and that the cache scan reads.
	/// </summary>
	public static string DownloadDirectory = string.Empty;
	
	#region SHA-1 hashing method

	/// <summary>
	/// Renders each byte as two lowercase hex digits, so {0x0A, 0xFF} gives "0aff"; an empty array
	/// gives an empty string.
	/// </summary>
	public static string ToString(byte[] bytes)
	{
		StringBuilder sb = new StringBuilder();
		foreach (byte each in bytes)
		{
			sb.Append(each.ToString("x2"));
		}
		return sb.ToString();
	}
	
	#endregion
	
	/// <summary>
	/// One queued request; the first four fields serve every node, the rest are filled only for
	/// list nodes. The wrapper methods let Iterate call optional callbacks without null checks: a
	/// missing validator or evaluator counts as success, and a missing finder yields null so the
	/// job starts downloading at once.
	/// </summary>
	public class Node
	{
		// queue element

		public string _url;
		public Action<int> _completer;
		public Func<int, bool> _validator;
		public Func<int, IEnumerator<bool?>> _finder;

		// list processors

		public UDownloadList _list;
		/// <summary>
		/// Number of list items currently taken by jobs and not yet finished; NextItem starts its
		/// scan after the failed items plus these.
		/// </summary>
		public int _items;
		/// <summary>
		/// Maps a cache folder path to {version, size} read from the single file inside it; built
		/// only for immediate lists.
		/// </summary>
		public Dictionary<string, int[]> _caches;
		public Action<string, int> _loader;
		public Func<string, bool?> _evaluator;
		public string _path;
		/// <summary>
		/// Set by NextItem when the evaluator returns null; while set, jobs on this node skip ahead
		/// and Iterate keeps reporting activity.
		/// </summary>
		public bool _paused;
		
		public void Completer(int job)
		{
			if (_completer != null)
				_completer(job);
		}

		public bool Validator(int job)
		{
			if (_validator != null)
				return _validator(job);
			return true;
		}

		public IEnumerator<bool?> Finder(int job)
		{
			return (_finder != null) ? _finder(job) : null;
		}

		public void Loader(string asset, int job)
		{
			if (_loader != null)
				_loader(asset, job);
		}

		public bool? Evaluator(string asset)
		{
			return (_evaluator != null) ? _evaluator(asset) : true;
		}
	}
	
	/// <summary>
	/// queue management
	/// </summary>
	
	public static List<Node> _queue = new List<Node> ();
	
	/// <summary>
	/// True when the queue holds exactly one node, which right after a Queue call means it was
	/// empty before; callers use it to apply per-batch settings once.
	/// </summary>
	public static bool justQueued
	{
		get
		{
			return _queue.Count == 1;
		}
	}
	
	public static string url
	{
		get
		{
			return _queue.Count > 0 ? _queue[0]._url : String.Empty;
		}
	}

	public static void Queue(string url, Action<int> completer, Func<int, bool> validator, Func<int, IEnumerator<bool?>> finder)
	{
		Node node = new Node ();
		node._url = url;
		node._completer = completer;
		node._validator = validator;
		node._finder = finder;
		
		_queue.Add(node);
	}

	/// <summary>
	/// Queues the list bundle URL as a plain node without a finder, but wraps the completer in
	/// IterateList so every finished job of this node, first the list and then its items, is
	/// handled there. The node just added is last in the queue, so the loader and evaluator are
	/// attached to it afterwards.
	/// </summary>
	public static void QueueList(string url, Action<int> __completer, Func<int, bool> validator, Action<string, int> loader, Func<string, bool?> evaluator)
	{
		Queue(
			url,
			job => IterateList(job, __completer),
			validator,
			null
			);
		Node last = _queue[_queue.Count - 1];
		last._loader = loader;
		last._evaluator = evaluator;
	}
	
	/// <summary>
	/// clean resource
	/// </summary>
	
	public static int _count = 4;	// max coroutine
	
	/// <summary>
	/// Drops every queued node, destroys the list objects they carry and resets each job slot.
	/// Finished downloads are disposed here; those still running are returned so the caller can
	/// dispose them.
	/// </summary>
	public static WWW[] Cancel () {
		List<WWW> cancellings = new List<WWW>();
		
		// destroy downloadlist-carrier object
		
		for (int index = 0; index < _queue.Count; index++)
		{
			if (_queue[index]._list != null)
				UnityEngine.Object.DestroyImmediate(_queue[index]._list, true);
		}
		
		_queue.Clear();

		// destroy worker object
		
		if (_jobs != null)
		{
			for (int index = 0; index < _jobs.Length; index++)
			{
				_jobs[index]._state = State.Initial;
				_jobs[index]._url = null;
				if (_jobs[index]._www != null)
				{
					if (!_jobs[index]._www.isDone)
					{
						cancellings.Add(_jobs[index]._www);
					}
					else
					{
						_jobs[index]._www.Dispose();
					}
					_jobs[index]._www = null;
				}
				_jobs[index]._node = null;
				_jobs[index]._finding = null;
				_jobs[index]._item = null;
				_jobs[index]._retries = 0;
			}
		}
		return cancellings.ToArray();
	}

	/// <summary>
	/// duty on progress list
	/// </summary>
	
	public enum State
	{
		Initial,
		Finding,
		Downloading,
		Failed,
		Cancelled
	}
	
	/// <summary>
	/// One worker slot; Iterate keeps _count of them in _jobs and refers to them by index, which is
	/// the int passed to every callback. Being a struct, its fields are changed through
	/// _jobs[index] so the stored element is updated.
	/// </summary>
	public struct Job
	{
		public State _state;
		public string _url;	// current downloading

		public WWW _www;
		public float _progress;
		public float _time;
		
		public Node _node;
		public IEnumerator<bool?> _finding;
		public UDownloadList.Item _item;

		// list node state holders

		public int _retries;
		
		/// <summary>
		/// Without a WWW to resume it opens one: plain nodes and immediate-list items fetch _url
		/// directly, other list items go through Unity's cache keyed by the item version. It also
		/// restarts the stall timer that Progress reads.
		/// </summary>
		public void Start(bool resuming)
		{
			_state = State.Downloading;
			if (!resuming || (_www == null))	// false when timed-out retried
			{
				if (_item == null)
				{
					// hashing finder returns null
					_www = new WWW(_url);
				}
				else if (_node._list._immediate)
				{
					// file found downloading not yet
					_www = new WWW(_url);
				}
				else
				{
					// hashing finder returns the result of Evaluator (like _www)
					_www = WWW.LoadFromCacheOrDownload(_url, _item._version);
				}
			}
			_progress = 0;
			_time = Time.realtimeSinceStartup;
		}

		/// <summary>
		/// Returns false when a download that has made some progress shows no change for more than
		/// 30 seconds of real time: progress 0.4 seen at 100 s and still 0.4 at 131 s gives false.
		/// A download stuck at zero progress never times out here.
		/// </summary>
		public bool Progress()
		{
			if (_progress != _www.progress)
			{
				_progress = _www.progress;
				_time = Time.realtimeSinceStartup;
			}
			else if ((_progress > 0)
				&& (Time.realtimeSinceStartup - _time > 30)
				)
			{
				return false;
			}
			return true;
		}

		public void Stop()
		{
			_state = State.Initial;
			if (_www != null)
			{
				_www.Dispose();
				_www = null;
			}
		}
	}
	
	/// <summary>
	/// Returns true while any job still waits on a finder, a download or a paused list, and returns
	/// early as soon as a slot in Initial finds the queue empty. The index moves on only when a
	/// slot must wait; otherwise the same slot is handled again in this call, so a job can go from
	/// Initial to Downloading, or take its next item, without waiting for another call.
	/// </summary>
	public static bool Iterate()
	{
		const bool paused = true;
		bool downloading = false;
		// Array.Resize creates the array on first use, keeps existing slots when _count grows and
		// trims them when it shrinks.
		Array.Resize(ref _jobs, _count);

		// main loop of downloader

		int index = 0;
		while (index < _count)
		{
			Node node = _jobs[index]._node;

			switch (_jobs[index]._state)
			{
			case State.Initial:
				{
					if (_queue.Count <= 0)
						return downloading;
				
					if (node == null) {
						// With two jobs and one list of five items, the first job takes the list
						// because no job holds it, and the second takes it too because untaken
						// items remain.
						node = _queue.Find (
							n => {
								return  (Array.FindIndex<Job>(_jobs, j => j._node == n)<0)	// allocate queue evenly for tasks
								    || ((n._list != null) && n._list.Remains(n._items));	// allow tasks to co-work same list
							});
						_jobs[index]._node = node;
					}
					if ((node == null) || node._paused)
					{
						// bypass awakening conditions
						index++;
						break;
					}

					if (node._list == null)
					{
						_jobs[index]._url = node._url;
						_jobs[index]._finding = node.Finder(index);
					}
					else
					{
						// An item kept from a failed attempt with retries left skips NextItem and
						// is downloaded again.
						if (_jobs[index]._item == null)
						{
							node._list.NextItem(index);
							if (node._paused)
							{
								// still pending
								downloading |= paused;
								index++;
								break;
							}
							
							// No item was taken: the completer lets IterateList check whether the
							// list is finished, and the node and its list object are removed once
							// no job holds the node.
							if (_jobs[index]._item == null)
							{
								node.Completer(index);
								_jobs[index]._node = null;
								if (Array.FindIndex<Job>(_jobs, j => j._node == node) < 0)
								{
									UnityEngine.Object.DestroyImmediate(node._list, true);
									_queue.Remove(node);
								}
								break;
							}
							node._items++;
							
							_jobs[index]._finding = node.Finder(index);
						}
					}
					// A finder postpones the download until it yields a decision; without one the
					// download starts at once.
					if (_jobs[index]._finding != null)
					{
						_jobs[index]._state = State.Finding;
					}
					else
					{
						_jobs[index].Start(false);
					}
				}
				break;

			case State.Finding:
				{
					// evaluating based on _jobs[index]._url

					bool moreData = _jobs[index]._finding.MoveNext();
					if (moreData && !_jobs[index]._finding.Current.HasValue)
					{
						// still pending
						downloading |= paused;
						index++;
					}
					// && _jobs[index]._finding.Current.Value: whether the file is not new on BundleVersion.txt
					// !moreData: whether the file is not on server
					else if (!moreData || _jobs[index]._finding.Current.Value)
					{
						_jobs[index]._finding = null;
						_jobs[index].Start(true);
					}
					else
					{
						_jobs[index]._state = _jobs[index]._finding.Current.HasValue ? State.Failed : State.Cancelled;
						node.Completer(index);
						_jobs[index]._finding = null;
						_jobs[index]._node = null;
						if ((node._list == null) ||
						    !node._list.Remains(node._items))	// allow tasks to co-work same list
						{
							if (Array.FindIndex<Job>(_jobs, j => j._node == node) < 0)
							{
								if (node._list != null)
									UnityEngine.Object.DestroyImmediate(node._list, true);
								_queue.Remove(node);
							}
						}
						_jobs[index]._state = State.Initial;
					}
				}
				break;
				
			case State.Downloading:
				{
					// A stalled download becomes Cancelled, and a finished one rejected by the
					// validator becomes Failed when WWW reports no error text and Cancelled
					// otherwise.
					if (!_jobs[index]._www.isDone)
					{
						if (_jobs[index].Progress())
						{
							downloading |= paused;
							index++;
							break;
						}
						else
						{
							// stalled
							_jobs[index]._state = State.Cancelled;
						}
					}
					else if (!node.Validator(index))
					{
						_jobs[index]._state = string.IsNullOrEmpty(_jobs[index]._www.error) ? State.Failed : State.Cancelled;
					}
					
					// breakpoint for error process (cancel of all and retry of one) of last used instance
					node.Completer(index);
					
					// The completer runs for successful downloads too; if it paused the node, the
					// slot is left as it is and reports waiting.
					if ((node == null) || node._paused)
					{
						downloading |= paused;
						index++;
						break;
					}
					
					_jobs[index].Stop();
					// Retries above zero mean LoadUpdate asked for another attempt, so the item
					// and node stay on this slot and the next pass downloads it again.
					if (_jobs[index]._retries <= 0)
					{
						_jobs[index]._item = null;	// preserve (right after Completer) for error process of retry
						if ((node._list == null) ||
						    !node._list.Remains(node._items))	// allow tasks to co-work same list
						{
							_jobs[index]._node = null;
							if (Array.FindIndex<Job>(_jobs, j => j._node == node) < 0)
							{
								if (node._list != null)
									UnityEngine.Object.DestroyImmediate(node._list, true);
								_queue.Remove(node);
							}
						}
					}
				}
				break;
			}
		}
		return downloading;
	}

	#region handler for downloadlist and downloadlistitem

	/// <summary>
	/// Completer for list nodes, entered after each finished job of the node and when NextItem
	/// finds nothing more to take. With no list yet, the job carried the list bundle itself;
	/// otherwise it carried one item, whose result goes to the loader before the list counts are
	/// updated. The caller's completer runs when no items are taken and none remain.
	/// </summary>
	private static void IterateList(int job, Action<int> completer)
	{
		Node node = _jobs[job]._node;
		UDownloadList list = node._list;
		UDownloadList.Item item = _jobs[job]._item;
		if (list == null)
		{
			// downloaded downloadlist
			
			if ((_jobs[job]._state == State.Failed) || (_jobs[job]._state == State.Cancelled))
			{
				if (completer != null)
					completer(job);
				return;
			}
			
			// A missing bundle or a main asset that is not a GameObject fails the whole list node
			// through the caller's completer.
			AssetBundle bundle = _jobs[job]._www.assetBundle;
			if (bundle == null)
			{
				_jobs[job]._state = State.Failed;
				if (completer != null)
					completer(job);
				return;
			}
			
			UnityEngine.Object main = bundle.mainAsset;
			if (main is GameObject)
			{
				list = ((GameObject)main).GetComponent<UDownloadList>();
				node._list = list;
				bundle.Unload(false);
				
				// The list keeps the WWW of its own bundle so the final completer can be given it;
				// clearing the job's reference stops Stop from disposing it.
				list._www = _jobs[job]._www;
				_jobs[job]._www = null;
				
				string dir = Application.temporaryCachePath + DownloadDirectory;
				if (list._immediate)
				{
					// collect directory names under ~/Library/Caches/[App]/Unity/WebbaseData/$platform$/Caramel/
					node._caches = new Dictionary<string, int[]>();
					Directory.CreateDirectory(dir);
					// A folder "a_b.unity3d" holding the file "1234.7" is recorded under the
					// folder path as {7, 1234}: the number before the dot is the size, the one
					// after it the version.
					foreach (string each in ListCaches(dir))
					{
						int splitter = each.LastIndexOf(Path.DirectorySeparatorChar);
						string[] splitted = each.Substring(splitter +1).Split(new[] {'.'});
						if (splitted.Length <= 1)
							continue;	// missing download if file size does not exist
						int version;
						int size;
						
						if (!int.TryParse(splitted[1], out version) ||
						    !int.TryParse(splitted[0], out size)
						    )
						{
							continue;	// old cache clear
						}
						node._caches[each.Substring(0, splitter)] = new [] {version, size};
					}
				}
				
				node._path = node._url.Substring(0, node._url.LastIndexOf('/') +1);
				foreach (UDownloadList.Item each in list._items)
				{
					// Item path "ui/icon" becomes "ui_icon"; zipped items get a local file under
					// the cache folder, with ".unity3d" appended only for ZippedBundle, while
					// other items get a remote URL beside the list.
					string subpath = each._path.Replace('/', '_');
					if ((each._bundle == UDownloadList.Bundle.ZippedBundle) ||
						(each._bundle == UDownloadList.Bundle.ZippedRaw))
					{
						each._cachePath = dir + Path.DirectorySeparatorChar + subpath;
						if (each._bundle == UDownloadList.Bundle.ZippedBundle)
						{
							each._cachePath += UDownloadList.BundleExtension;
						}
					}
					else
					{
						each._cachePath = node._path + subpath +UDownloadList.BundleExtension;
					}
				}
			}
			else
			{
				_jobs[job]._state = State.Failed;
				if (completer != null)
					completer(job);
				bundle.Unload(true);
				return;
			}
		}
		else
		{
			// downloaded downloadlistitem
			
			if ((_jobs[job]._state == State.Failed) || (_jobs[job]._state == State.Cancelled))
			{
				node.Loader(item._path, job);	// report fail to process listitem(cover or cupsule)
				// While retries remain the item is not counted as failed and stays in place for
				// another try; once they are spent it moves from the taken count to the failed one.
				if (_jobs[job]._retries <= 0)	// process queueing to _downloadFails in RemoveDownloaded
				{
					list._downloadFails++;
					node._items--;
				}
			}
			else if (!node._paused && (item != null))
			{
				switch (item._bundle)
				{
				case UDownloadList.Bundle.CompressedBundle:
				case UDownloadList.Bundle.UncompressedBundle:
					// locate for load
					
					node.Loader(item._path, job);

					// pop item

					node._items--;
					list.RemoveDownloaded(item);
					break;
					
				// The item bundle's main asset is a TextAsset holding a zip archive, and only its
				// first local entry is extracted to the item's cache path. On failure the state is
				// set to Failed just for the Loader call and then restored, so Iterate sees the
				// state the download had.
				case UDownloadList.Bundle.ZippedBundle:
				case UDownloadList.Bundle.ZippedRaw:
					State state = _jobs[job]._state;
					// there might be residual
					if (_zippedBundle != null)
						_zippedBundle.Unload(true);
					
					// bundle.mainAsset was unable to read bytes of downloaded data
					
					_zippedBundle = _jobs[job]._www.assetBundle;

					if ((_zippedBundle != null) &&
						(_zippedBundle.mainAsset is TextAsset))
					{
						// decompress the contents of ZipArchive to separate files
						
						TextAsset asset = (TextAsset)_zippedBundle.mainAsset;
						if (asset != null)
						{
							byte[] bytes = asset.bytes;
							_zippedBundle.Unload(true);
							_zippedBundle = null;
							
							UZip.Archive zip = new UZip.Archive(bytes);
							UZip.Entry entry = zip.ReadLocal();
							
							if (item._cachePath.EndsWith(".bytes") ||
							    item._cachePath.EndsWith(".unity3d"))
							{
								// A cache path ending in ".bytes" or ".unity3d" becomes a folder
								// holding one file named size.version, such as
								// "ui_icon.unity3d/1234.7", the layout that ListCaches and
								// IsCached read back.
								Directory.CreateDirectory(item._cachePath);
								item._cachePath += "/"+entry.Size+'.'+item._version;
							}
							using (
								FileStream stream = new FileStream(item._cachePath, FileMode.Create)
								)
							{
								zip.ExtractLocal(entry, stream);
							}
						}
						else
						{
							_zippedBundle.Unload(true);
							_zippedBundle = null;
							_jobs[job]._state = State.Failed;
						}
					}
					else
					{
						if (_zippedBundle != null)
						{
							_zippedBundle.Unload(true);
							_zippedBundle = null;
						}
						_jobs[job]._state = State.Failed;
					}
					
					node.Loader(item._path, job);
					
					// resume original's state
					
					_jobs[job]._state = state;

					// pop item if succeeded; retry item after job._retries

					if (_jobs[job]._retries <= 0)
					{
						node._items--;
						list.RemoveDownloaded(item);
					}
					break;
				}
			}
		}

		// finish

		if (!node._paused && (node._items == 0) && !list.Remains(node._items))
		{
			if (completer != null)
			{
				// The job's own WWW is swapped for the list's during the call so the caller sees
				// the list download, then put back so Stop disposes the right one; the list's WWW
				// is disposed afterwards.
				WWW www = _jobs[job]._www;
				_jobs[job]._www = list._www;
				completer(job);
				_jobs[job]._www = www;
			}
			
			if (list._www != null)
			{
				list._www.Dispose();
				list._www = null;
			}
		}
	}

	/// <summary>
	/// Returns the sole file of each direct subfolder of path; folders with no files or with
	/// several are skipped.
	/// </summary>
	static List<string> ListCaches(string path)
	{
		List<string> result = new List<string>();
		foreach (string folder in Directory.GetDirectories(path, "*"))
		{
			string[] files = Directory.GetFiles(folder, "*.*");
			if (files.Length != 1)
				continue;
			result.Add(files[0]);
		}
		return result;
	}
	#endregion
}
