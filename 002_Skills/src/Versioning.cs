/*
 * Keeps a static, number-sorted list of Picture records and saves it as an XML file in the
 * temporary cache folder, alongside helpers that load cached image files as textures. Save
 * serializes the list into a shared StringBuilder and then writes it to disk. Load reads the file,
 * parses each picture element's attributes and replaces the list only when parsing yields a
 * result. Flush removes both the file and the in-memory list. AddPicture stamps the current time
 * and inserts or overwrites by number.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;

class Versioning
{
	public class Picture
	{
		public string revision;
		public string filename;
		public long number;
		public DateTime date;

		/// <summary>
		/// Dates are compared through their string form, the same form written to XML, so a record
		/// that went through Save and ReadXml still compares equal.
		/// </summary>
		public override bool Equals(object o)
		{
			if (o is Picture)
			{
				Picture pic = o as Picture;

				return number == pic.number && revision == pic.revision && filename == pic.filename && date.ToString() == pic.date.ToString();
			}

			return base.Equals(o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Both operators call Equals on the left operand, so the left side must not be null.
		/// </summary>
		public static bool operator ==(Picture lhs, Picture rhs)
		{
			return lhs.Equals(rhs);
		}

		public static bool operator !=(Picture lhs, Picture rhs)
		{
			return !lhs.Equals(rhs);
		}
	}

	static string _path = Application.temporaryCachePath + "/versions.xml";
	static StringBuilder _contents = new StringBuilder();
	static SortedList<long, Picture> _dictionary = new SortedList<long, Picture>();

	public static void Save()
	{
		try
		{
			WriteXml();

			using (StreamWriter outfile = File.CreateText(_path))
			{
				outfile.Write(_contents.ToString());
				outfile.Close();
			}
		}
		catch (Exception e)
		{
			Logger.LogWarning(e.Message);
			Logger.LogError(e.StackTrace);
		}

		// Cleared after every attempt, including a failed one, because WriteXml appends to
		// whatever the builder holds.
		_contents.Remove(0, _contents.Length);
	}

	public static void Flush()
	{
		try
		{
			File.Delete(_path);
			dictionary.Clear();
		}
		catch (Exception e)
		{
			Logger.LogWarning(e.StackTrace);
			Logger.LogError(e.Message);
		}
	}

	/// <summary>
	/// A missing file or a parse error keeps the current list, and a parse error also deletes the
	/// file so the next load starts fresh. An empty file also keeps the current list and returns
	/// false.
	/// </summary>
	public static bool Load()
	{
		try
		{
			var loaded = ReadXml(_path);

			if (loaded == null)
			{
				return false;
			}

			// The parsed list replaces the field as a whole rather than merging into it.
			_dictionary = loaded;
		}
		catch (FileNotFoundException e)
		{
			Logger.LogWarning(e.Message);
		}
		catch (Exception e)
		{
			Logger.LogWarning(e.Message);
			Logger.LogError(e.StackTrace);

			File.Delete(_path);
		}

		return _dictionary != null;
	}

	public static void AddPicture(Picture pic)
	{
		pic.date = DateTime.Now;
		// The indexer overwrites an existing record with the same number instead of throwing.
		_dictionary[pic.number] = pic;
	}

	public static SortedList<long, Picture> dictionary
	{
		get
		{
			return _dictionary;
		}
	}

	/// <summary>
	/// Round-trip check: adds five records numbered 0 to 4, saves, rereads the file and prints
	/// "error!" on a count or value mismatch.
	/// </summary>
	public void Test()
	{
		for (var i = 0; i < 5; i++)
		{
			AddPicture(new Picture
			{
				revision = i.ToString(),
				filename = i.ToString() + ".png",
				number = i,
			});
		}

		Save();

		var another = ReadXml(_path);

		if (another.Count != _dictionary.Count)
		{
			Console.WriteLine("error!");
		}

		foreach (var item in another)
		{
			var value = _dictionary[item.Key];

			if (value != item.Value)
			{
				Console.WriteLine("error!");
			}
		}
	}

	static void WriteXml()
	{
		XmlWriterSettings setting = new XmlWriterSettings();
		setting.IndentChars = "\t";
		setting.Indent = true;
		setting.NewLineChars = "\n";
		setting.Encoding = Encoding.UTF8;

		using (var writer = XmlWriter.Create(_contents, setting))
		{
			writer.WriteStartDocument();

			writer.WriteStartElement("pf", "root", "http://ns");

			foreach (var item in _dictionary)
			{
				writer.WriteStartElement("picture");

				writer.WriteAttributeString(null, "number", null, item.Key.ToString());
				writer.WriteAttributeString(null, "filename", null, item.Value.filename);
				writer.WriteAttributeString(null, "revision", null, item.Value.revision);
				// DateTime.ToString uses the current culture, and ParseAttributes reads the value
				// back with DateTime.TryParse.
				writer.WriteAttributeString(null, "date", null, item.Value.date.ToString());

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
			writer.WriteEndDocument();

			writer.Flush();
		}
	}

	static SortedList<long, Picture> ReadXml(string path)
	{
		SortedList<long, Picture> dictionary = null;

		using (var reader = File.OpenText(path))
		{
			string raw_data = reader.ReadToEnd();

			if (raw_data == null || raw_data.Length == 0)
			{
				return null;
			}

			XmlReaderSettings settings = new XmlReaderSettings();
			settings.ProhibitDtd = true;
			settings.IgnoreWhitespace = true;
			settings.IgnoreComments = true;

			using (var xml = XmlReader.Create(new StringReader(raw_data), settings))
			{
				_contents.Remove(0, _contents.Length);

				dictionary = Parse(xml);
			}

			reader.Close();
		}

		return dictionary;
	}

	static SortedList<long, Picture> Parse(XmlReader reader)
	{
		SortedList<long, Picture> dictionary = new SortedList<long, Picture>();

		var name = string.Empty;

		while (reader.Read())
		{
			switch (reader.NodeType)
			{
				case XmlNodeType.Element:
					name = reader.Name;

					switch (name)
					{
						case "picture":
							var pic = ParseAttributes(reader);
							// Add throws on a duplicate number, which Load's general catch treats
							// as a parse error, so the file is deleted.
							dictionary.Add(pic.number, pic);
							break;
					}
					break;

				case XmlNodeType.ProcessingInstruction:
					break;

				case XmlNodeType.XmlDeclaration:
					break;

				case XmlNodeType.Whitespace:
					break;
			}
		}

		return dictionary;
	}

	static Picture ParseAttributes(XmlReader reader)
	{
		if (reader.HasAttributes == false)
		{
			return null;
		}

		var pic = new Picture();

		// Unknown attributes are skipped; a number or date that fails to parse leaves the field at
		// 0 or DateTime.MinValue.
		while (reader.MoveToNextAttribute())
		{
			switch (reader.Name)
			{
				case "number":
					long.TryParse(reader.Value, out pic.number);
					break;

				case "filename":
					pic.filename = reader.Value;
					break;

				case "revision":
					pic.revision = reader.Value;
					break;

				case "date":
					DateTime.TryParse(reader.Value, out pic.date);
					break;
			}
		}

		return pic;
	}

	// 텍스처 파일을 불러와서 오브젝트화.
	public static Texture2D TryLoadTexture(long userNo)
	{
		// Same path that GetTexturePath returns: the user number as a file name in the temporary
		// cache folder.
		string path = Application.temporaryCachePath + "/" + userNo;

		return TryLoadTexture(path);
	}

	// 텍스처 파일의 패스.
	public static string GetTexturePath(long userNo)
	{
		return Application.temporaryCachePath + "/" + userNo;
	}

	public static Texture2D TryLoadTexture(string path)
	{ 
		if (string.IsNullOrEmpty(path))
		{	
			return null;
		}
		if (!File.Exists(path))
		{
			Logger.LogError("unable to find the texture from : " + path);
			return null;
		}
		try
		{
			var imageBytes = File.ReadAllBytes(path);
			// LoadImage replaces the initial 1x1 size with the decoded image's dimensions.
			Texture2D texture = new Texture2D(1, 1, TextureFormat.ARGB32, false);

			if (texture.LoadImage(imageBytes))
			{
				return texture;
			}

			// A texture that failed to decode is destroyed so it is not left allocated, and the
			// method then returns null.
			UnityEngine.Object.Destroy(texture);
		}
		catch (Exception e)
		{
			Logger.LogWarning(e);
		}

		return null;
	}
}
