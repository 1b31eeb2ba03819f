/*
 * Gives each wire type matching helpers that message classes call field by field: a Length helper,
 * a Save and a Load. Each Length helper returns exactly the byte count its Save writes. Unsigned
 * and floating values reuse the signed int or long helpers by reinterpreting their bits, so every
 * multi-byte value passes through IPAddress byte-order conversion. Nested messages pass through
 * GetMessageLength, SaveMessage and LoadMessage, which wrap the message's own calls.
 */
using System;
using System.IO;
using System.Net;
using System.Text;

namespace XDR.Translator
{
	/// <summary>
	/// Wire rules: scalars big-endian (int and uint 4 bytes, ushort 2, long, ulong and double 8,
	/// byte, sbyte and bool 1). Fixed arrays carry no count: the array's own length decides how many
	/// values are written and read, and Load fills the given array in place. A string is an int32
	/// byte count then its bytes in the named encoding; null is saved as empty. A nested message is
	/// written without its id: the sub-message flag is set for the call and then restored.
	/// </summary>
	public static class Serializer
	{
		// int
		public static int GetIntLength(int value) { return 4; }
		/// <summary>
		/// No count goes on the wire, so the size is 4 bytes per element; values must not be null.
		/// </summary>
		public static int GetIntLength(int[] values) { return 4 * values.Length; }
		/// <summary>
		/// HostToNetworkOrder swaps bytes on a little-endian host, so BinaryWriter's little-endian
		/// write comes out big-endian: 1 is written as 00 00 00 01.
		/// </summary>
		public static void SaveInt(BinaryWriter stream, int value) { stream.Write(IPAddress.HostToNetworkOrder(value)); }
		public static void SaveInt(BinaryWriter stream, int[] values) { foreach (int v in values) SaveInt(stream, v); }
		public static int LoadInt(BinaryReader stream) { return IPAddress.NetworkToHostOrder(stream.ReadInt32()); }
		/// <summary>
		/// Fills the caller's array in place; its length must equal the count the sender wrote,
		/// since none travels on the wire.
		/// </summary>
		public static void LoadInt(BinaryReader stream, int[] values) { for (int i = 0; i < values.Length; i++) values[i] = LoadInt(stream); }

		// uint
		public static int GetUIntLength(uint value) { return 4; }
		public static int GetUIntLength(uint[] values) { return 4 * values.Length; }
		/// <summary>
		/// The cast keeps the bits: 0xFFFFFFFF goes out as int -1, that is FF FF FF FF, and
		/// LoadUInt casts it back to 0xFFFFFFFF.
		/// </summary>
		public static void SaveUInt(BinaryWriter stream, uint value) { SaveInt(stream, (int) value); }
		public static void SaveUInt(BinaryWriter stream, uint[] values) { foreach (uint v in values) SaveUInt(stream, v); }
		public static uint LoadUInt(BinaryReader stream) { return (uint) LoadInt(stream); }
		public static void LoadUInt(BinaryReader stream, uint[] values) { for (int i = 0; i < values.Length; i++) values[i] = LoadUInt(stream); }

		// ushort
		public static int GetUShortLength(ushort value) { return 2; }
		public static int GetUShortLength(ushort[] values) { return 2 * values.Length; }
		/// <summary>
		/// The cast to short selects the 16-bit HostToNetworkOrder overload: 0x1234 is written as
		/// 12 34.
		/// </summary>
		public static void SaveUShort(BinaryWriter stream, ushort value) { stream.Write(IPAddress.HostToNetworkOrder((short) value)); }
		public static void SaveUShort(BinaryWriter stream, ushort[] values) { foreach (ushort v in values) SaveUShort(stream, v); }
		/// <summary>
		/// The short result is cast back, so FF FF reads as 65535, not -1.
		/// </summary>
		public static ushort LoadUShort(BinaryReader stream) { return (ushort) IPAddress.NetworkToHostOrder(stream.ReadInt16()); }
		public static void LoadUShort(BinaryReader stream, ushort[] values) { for (int i = 0; i < values.Length; i++) values[i] = LoadUShort(stream); }

		// long, ulong, double
		public static int GetLongLength(long value) { return 8; }
		public static void SaveLong(BinaryWriter stream, long value) { stream.Write(IPAddress.HostToNetworkOrder(value)); }
		public static long LoadLong(BinaryReader stream) { return IPAddress.NetworkToHostOrder(stream.ReadInt64()); }
		public static int GetULongLength(ulong value) { return 8; }
		/// <summary>
		/// As with uint, the cast keeps the bits, so ulong values above long.MaxValue travel as
		/// negative longs and load back unchanged.
		/// </summary>
		public static void SaveULong(BinaryWriter stream, ulong value) { SaveLong(stream, (long) value); }
		public static ulong LoadULong(BinaryReader stream) { return (ulong) LoadLong(stream); }
		public static int GetDoubleLength(double value) { return 8; }
		/// <summary>
		/// The double's 64 IEEE 754 bits go out as one big-endian long.
		/// </summary>
		public static void SaveDouble(BinaryWriter stream, double value) { SaveLong(stream, BitConverter.DoubleToInt64Bits(value)); }
		public static double LoadDouble(BinaryReader stream) { return BitConverter.Int64BitsToDouble(LoadLong(stream)); }

		// float (arrays only)
		public static int GetFloatLength(float[] values) { return 4 * values.Length; }
		/// <summary>
		/// Only array helpers exist for float; each value's bits travel as a big-endian int.
		/// </summary>
		public static void SaveFloat(BinaryWriter stream, float[] values) { foreach (float v in values) SaveInt(stream, BitConverter.SingleToInt32Bits(v)); }
		public static void LoadFloat(BinaryReader stream, float[] values) { for (int i = 0; i < values.Length; i++) values[i] = BitConverter.Int32BitsToSingle(LoadInt(stream)); }

		// byte, sbyte, bool: one byte each
		public static int GetByteLength(byte value) { return 1; }
		public static int GetByteLength(byte[] values) { return values.Length; }
		public static void SaveByte(BinaryWriter stream, byte value) { stream.Write(value); }
		/// <summary>
		/// Bytes are written raw; single bytes need no order swap.
		/// </summary>
		public static void SaveByte(BinaryWriter stream, byte[] values) { stream.Write(values); }
		public static byte LoadByte(BinaryReader stream) { return stream.ReadByte(); }
		public static void LoadByte(BinaryReader stream, byte[] values) { for (int i = 0; i < values.Length; i++) values[i] = stream.ReadByte(); }
		public static int GetSByteLength(sbyte value) { return 1; }
		public static int GetSByteLength(sbyte[] values) { return values.Length; }
		public static void SaveSByte(BinaryWriter stream, sbyte value) { stream.Write(value); }
		public static void SaveSByte(BinaryWriter stream, sbyte[] values) { foreach (sbyte v in values) stream.Write(v); }
		public static sbyte LoadSByte(BinaryReader stream) { return stream.ReadSByte(); }
		public static void LoadSByte(BinaryReader stream, sbyte[] values) { for (int i = 0; i < values.Length; i++) values[i] = stream.ReadSByte(); }
		public static int GetBooleanLength(bool value) { return 1; }
		public static int GetBooleanLength(bool[] values) { return values.Length; }
		public static void SaveBoolean(BinaryWriter stream, bool value) { stream.Write(value); }
		public static void SaveBoolean(BinaryWriter stream, bool[] values) { foreach (bool v in values) stream.Write(v); }
		/// <summary>
		/// Any nonzero byte reads as true; BinaryWriter writes true as 1.
		/// </summary>
		public static bool LoadBoolean(BinaryReader stream) { return stream.ReadByte() != 0; }
		public static void LoadBoolean(BinaryReader stream, bool[] values) { for (int i = 0; i < values.Length; i++) values[i] = LoadBoolean(stream); }

		// string: int32 byte count, then the bytes
		public static int GetStringLength(string value, string encoding)
		{
			// Counts encoded bytes, not characters: "é" in UTF-8 takes 2 bytes, so the length is 4
			// + 2 = 6.
			return 4 + Encoding.GetEncoding(encoding).GetByteCount(value ?? string.Empty);
		}
		public static void SaveString(BinaryWriter stream, string value, string encoding)
		{
			// Null is written as a zero count, so it reads back as an empty string, not null.
			byte[] bytes = Encoding.GetEncoding(encoding).GetBytes(value ?? string.Empty);
			SaveInt(stream, bytes.Length);
			stream.Write(bytes);
		}
		public static string LoadString(BinaryReader stream, string encoding)
		{
			int count = LoadInt(stream);
			// The count read from the wire decides how many bytes are taken for the string.
			return Encoding.GetEncoding(encoding).GetString(stream.ReadBytes(count));
		}

		// nested messages, without their id
		public static int GetMessageLength(IMessage message)
		{
			// The caller's flag is restored afterwards, so a message that is also used on its own
			// keeps its top-level state.
			bool flag = message.GetSubMessageFlag();
			message.SetSubMessageFlag(true);
			int length = message.GetLength();
			message.SetSubMessageFlag(flag);
			return length;
		}
		public static int GetMessageLength(IMessage[] messages)
		{
			int length = 0;
			// Sums each element's length; like fixed arrays, a message array has no count prefix.
			foreach (IMessage message in messages) length += GetMessageLength(message);
			return length;
		}
		public static void SaveMessage(BinaryWriter stream, IMessage message)
		{
			bool flag = message.GetSubMessageFlag();
			message.SetSubMessageFlag(true);
			message.Save(stream);
			message.SetSubMessageFlag(flag);
		}
		public static void SaveMessage(BinaryWriter stream, IMessage[] messages)
		{
			// Elements are written back to back with no separators, so the reader must know how
			// many to expect.
			foreach (IMessage message in messages) SaveMessage(stream, message);
		}
		public static void LoadMessage(BinaryReader stream, IMessage message)
		{
			bool flag = message.GetSubMessageFlag();
			message.SetSubMessageFlag(true);
			message.Load(stream);
			message.SetSubMessageFlag(flag);
		}
		public static void LoadMessage(BinaryReader stream, IMessage[] messages)
		{
			// Each element must already be a constructed message of the right type, since
			// LoadMessage fills existing objects.
			foreach (IMessage message in messages) LoadMessage(stream, message);
		}
	}
}
