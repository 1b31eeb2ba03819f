/*
 * Converts an ISerializable object to a Base64 string and back. Serialize lets the object write
 * itself through a BinaryWriter over a memory stream. Deserialize creates a fresh T and lets it
 * read from the decoded bytes. Start round-trips one entry through both methods and logs what
 * comes back.
 */
using UnityEngine;
using System;
using System.IO;

public class Formatter : MonoBehaviour
{
	public interface ISerializable
	{
		void Write( BinaryWriter stream );

		void Read( BinaryReader stream );
	}

	public void Start()
	{
		UInt32 k = 0xdeadbeef;
		DateTime v = DateTime.Now;
		NoticePopup.Dictionary dict = new NoticePopup.Dictionary();
		dict.Add( (long)k, v );

		string serializedString = Serialize( dict );
		NoticePopup.Dictionary recoverdDict = Deserialize<NoticePopup.Dictionary>( serializedString );

		foreach( var pair in recoverdDict )
		{
			Debug.Log( "k : " + pair.Key.ToString("X") + ", v : " + pair.Value );
		}
	}

	// 数値のディクショナリを文字列に変換して返却する
	public static string Serialize( ISerializable target )
	{
		using( MemoryStream memoryStream = new MemoryStream() )
		{
			using( BinaryWriter stream = new BinaryWriter( memoryStream ) )
			{
				target.Write( stream );
				stream.Close();
			}

			// メモリストリームからリード
			byte[] buffer = memoryStream.GetBuffer();
			// Base64 turns the binary bytes into text that can be stored or passed as a string;
			// Deserialize reverses it with FromBase64String.
			return Convert.ToBase64String( buffer );
		}
	}
	
	// 受け取った文字列を指定された型のディクショナリに復元して返却する
	public static T Deserialize<T>( string encodedString ) where T : ISerializable
	{
		try
		{
			// 文字列からリード
			byte[] buffer = Convert.FromBase64String( encodedString );
			using( MemoryStream memoryStream = new MemoryStream( buffer ) )
			{
				// 返却用配列の作成
				T result = Activator.CreateInstance<T>();

				// メモリストリームでオブジェクトを復元する
				using( BinaryReader stream = new BinaryReader( memoryStream ) )
				{
					// Read must consume fields in the same order and types that Write produced
					// them, since the stream carries no field names.
					result.Read( stream );
					stream.Close();
					return result;
				}
			}
		}
		catch( Exception e )
		{
			Debug.LogError( e );
		}

		// Any failure, such as input that is not valid Base64 or a Read that throws, is logged and
		// yields default(T), which is null for reference types.
		return default( T );
	}
}
