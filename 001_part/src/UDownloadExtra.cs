using System.IO;
using UnityEngine;

/// <summary>
/// Local methods to reduce cyclomatic complexity, as recommended by Crap4 project
/// </summary>

public static class UDownloadExtra
{
	/// <summary>
	/// Case1	Without RuntimeUpdate	Compressed 	Version already cached in the browser cache
	/// Case2	Without RuntimeUpdate	Uncompressed	Version already cached in the browser cache
	/// 
	/// Case3	With RuntimeUpdate	Compressed	Same file size and version
	/// Case4	With RuntimeUpdate	Uncompressed	Same file size and version
	/// 
	/// Case5	With RuntimeUpdate	ZippedBundle	Same file size and version
	/// Case6	With RuntimeUpdate	ZippedRaw	Same file size and version
	/// </summary>
	
	public static bool IsCached(this UDownloadList.Item item, UDownload.Node node, string url)
	{
		// In non-immediate lists the engine cache decides: a cached plain bundle counts as
		// present, an uncached item is always a miss, and a cached zipped item falls through to
		// the local file check.
		if (!node._list._immediate)
		{
			if (Caching.IsVersionCached(url, item._version))
			{
				if ((item._bundle == UDownloadList.Bundle.CompressedBundle) ||
				    (item._bundle == UDownloadList.Bundle.UncompressedBundle))
				{
					return true;
				}
			}
			else
			{
				return false;
			}
		}
		
		if (node._caches == null)
			return false;
		
		int[] itemCache;
		if (!node._caches.TryGetValue(item._cachePath, out itemCache))
			return false;
		
		// Cache files are named "<size>.<version>" inside a folder named by the cache path, so
		// itemCache[1] is the size and itemCache[0] the version.
		FileInfo info = new FileInfo(item._cachePath+'/'+itemCache[1]+'.'+itemCache[0]);
		if (info.Exists)
		{
			if (itemCache[0] == item._version)
			{
				int size = (int)info.Length;
				// Accepts a file at least the recorded size but under ten times it; e.g. recorded
				// 1000 accepts lengths 1000 to 9999.
				if (itemCache[1] <= size && itemCache[1]*10 > size)
				{
					return true;
				}
			}
			
			// A stale or wrong-sized file is removed so the item is downloaded again.
			info.Delete();
		}
		else if (Directory.Exists(item._cachePath))
		{
			Directory.Delete(item._cachePath, true);
		}
		else if (File.Exists(item._cachePath))
		{
			File.Delete(item._cachePath);
		}
		return false;
	}
	

	public static void NextItem(this UDownloadList list, int job)
	{
		UDownload.Node node = UDownload._jobs[job]._node;
		// Failed items stay at the front of the list and items taken by jobs follow them, so the
		// next free item starts after both counts.
		int index = list._downloadFails + node._items;
		while (index < list._items.Count)
		{
			UDownloadList.Item item = list._items[index];
			bool? eval = node.Evaluator(item._path);
			// A null evaluation pauses the whole node; the job holds no item until the node is
			// resumed.
			if (!eval.HasValue)
			{
				// one task has to wait other tasks being complete
				node._paused = true;
				UDownload._jobs[job]._item = null;
				return;
			}
			else if (!eval.Value)
			{
				list._downloadFails++;
				index++;
				continue;
			}
			UDownload._jobs[job]._item = item;

			if ((item._bundle == UDownloadList.Bundle.ZippedBundle) ||
			    (item._bundle == UDownloadList.Bundle.ZippedRaw))
			{
				UDownload._jobs[job]._url = node._path + Path.GetFileName(item._cachePath) + ".bytes.unity3d";
				if (item.IsCached(node, UDownload._jobs[job]._url))
				{
					int[] cache = node._caches[item._cachePath];
					// Points the cache path at the cached file itself, in the same
					// "<size>.<version>" form the unzip step writes.
					item._cachePath += "/"+cache[1]+'.'+cache[0];
					node.Loader(item._path, job);
					list.RemoveDownloaded(item);
					// A cached item is removed from the list, so the same index now holds the next
					// item.
					continue;
				}
			}
			else
			{
				UDownload._jobs[job]._url = item._cachePath;
				if ((node._loader == null) && item.IsCached(node, UDownload._jobs[job]._url))
				{
					list.RemoveDownloaded(item);
					continue;
				}
			}
			return;
		}
		UDownload._jobs[job]._item = null;
	}
	

	/// <summary>
	/// True while items remain beyond the failed ones and the given count of items already taken.
	/// </summary>
	public static bool Remains(this UDownloadList list, int items)
	{
		return list._items.Count > list._downloadFails + items;
	}
	

	public static void RemoveDownloaded(this UDownloadList list, UDownloadList.Item item)
	{
		// History keeps the last item per path so cache lookups work after the list is gone.
		UDownloadList._history[item._path] = item;
		list._items.Remove(item);
		list._downloadSucceeds++;
	}
}
