using System.Collections.ObjectModel;
using System.IO;
using System.IO.Compression;

/// <summary>
/// Zip archives and deflated streams, handed on to System.IO.Compression.
/// </summary>
public static class UZip
{
	public class Entry
	{
		public ZipArchiveEntry _entry;

		public int Size
		{
			get { return (int)_entry.Length; }
		}
	}

	public class Archive
	{
		ZipArchive _zip;
		int _next;

		public Archive(byte[] bytes)
		{
			_zip = new ZipArchive(new MemoryStream(bytes), ZipArchiveMode.Read);
		}

		/// <summary>
		/// The next entry in the archive, or null after the last one.
		/// </summary>
		public Entry ReadLocal()
		{
			ReadOnlyCollection<ZipArchiveEntry> entries = _zip.Entries;
			if (_next >= entries.Count)
				return null;
			Entry entry = new Entry();
			entry._entry = entries[_next++];
			return entry;
		}

		public void ExtractLocal(Entry entry, Stream output)
		{
			using (Stream input = entry._entry.Open())
			{
				input.CopyTo(output);
			}
		}
	}

	public static Stream StreamWriter(Stream stream)
	{
		return stream;
	}

	public static Stream StreamReader(Stream stream)
	{
		return stream;
	}

	/// <summary>
	/// Inflates src into dst; src may be zlib-wrapped (RFC 1950) or raw deflate (RFC 1951).
	/// </summary>
	public static void Inflate(Stream dst, Stream src)
	{
		int cmf = src.ReadByte();
		int flg = src.ReadByte();
		src.Position = 0;
		bool zlib = (cmf & 0x0F) == 8 && flg >= 0 && ((cmf << 8) | flg) % 31 == 0;
		using (Stream inflater = zlib ? (Stream)new ZLibStream(src, CompressionMode.Decompress, true) : new DeflateStream(src, CompressionMode.Decompress, true))
		{
			inflater.CopyTo(dst);
		}
	}
}
