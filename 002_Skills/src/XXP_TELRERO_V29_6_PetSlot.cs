/*
 * Describes one pet inventory entry, used as an element of the petInventory list in
 * XXP_TELRERO_V29_6_PetMainToC. An entry is two bytes, six booleans and one unsigned count. None
 * of them is conditional, so every entry writes the same sequence of fields. The entry has its own
 * identifier, written only when the sub-message flag is false.
 */
using System.IO;
using System.Net;

public sealed class XXP_TELRERO_V29_6_PetSlot : XDR.IMessage
{
	/// <summary>
	/// Checked by Load only while the sub-message flag is false.
	/// </summary>
	public const int nMsgID = 49449530;

	private bool bSubMessageFlag;

	public byte id;
	public byte grade;
	public bool isOwned;
	public bool isLimited;
	public bool onSale;
	public bool isNew;
	public bool isFreqUp;
	public bool isLimitedQuantities;
	/// <summary>
	/// Written and read even when isLimitedQuantities is false, so the entry's layout never depends
	/// on that flag.
	/// </summary>
	public uint limitedQuantities;

	public XXP_TELRERO_V29_6_PetSlot()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V29_6_PetSlot";
	}

	/// <summary>
	/// Must cover the same nine fields Save writes; a field added to Save but not here would make
	/// the predicted size too small.
	/// </summary>
	public override int GetLength()
	{
		int result = 0;

		if (!bSubMessageFlag) {
			result += XDR.Translator.Serializer.GetIntLength(nMsgID);
		}

		result += XDR.Translator.Serializer.GetByteLength(id);

		result += XDR.Translator.Serializer.GetByteLength(grade);

		result += XDR.Translator.Serializer.GetBooleanLength(isOwned);

		result += XDR.Translator.Serializer.GetBooleanLength(isLimited);

		result += XDR.Translator.Serializer.GetBooleanLength(onSale);

		result += XDR.Translator.Serializer.GetBooleanLength(isNew);

		result += XDR.Translator.Serializer.GetBooleanLength(isFreqUp);

		result += XDR.Translator.Serializer.GetBooleanLength(isLimitedQuantities);

		result += XDR.Translator.Serializer.GetUIntLength(limitedQuantities);

		return result;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag) {
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		// The six booleans follow id and grade in a fixed order that Load repeats exactly.
		XDR.Translator.Serializer.SaveByte(stream, id);

		XDR.Translator.Serializer.SaveByte(stream, grade);

		XDR.Translator.Serializer.SaveBoolean(stream, isOwned);

		XDR.Translator.Serializer.SaveBoolean(stream, isLimited);

		XDR.Translator.Serializer.SaveBoolean(stream, onSale);

		XDR.Translator.Serializer.SaveBoolean(stream, isNew);

		XDR.Translator.Serializer.SaveBoolean(stream, isFreqUp);

		XDR.Translator.Serializer.SaveBoolean(stream, isLimitedQuantities);

		XDR.Translator.Serializer.SaveUInt(stream, limitedQuantities);
	}

	/// <summary>
	/// Reads id, grade, the six booleans in order, then limitedQuantities, after the optional
	/// identifier check.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag) {
			int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (msgID != nMsgID) {
				throw new XDR.XDRException("XXP_TELRERO_V29_6_PetSlot.Load() - Invalid message identifier");
			}
		}

		id = XDR.Translator.Serializer.LoadByte(stream);

		grade = XDR.Translator.Serializer.LoadByte(stream);

		isOwned = XDR.Translator.Serializer.LoadBoolean(stream);

		isLimited = XDR.Translator.Serializer.LoadBoolean(stream);

		onSale = XDR.Translator.Serializer.LoadBoolean(stream);

		isNew = XDR.Translator.Serializer.LoadBoolean(stream);

		isFreqUp = XDR.Translator.Serializer.LoadBoolean(stream);

		isLimitedQuantities = XDR.Translator.Serializer.LoadBoolean(stream);

		limitedQuantities = XDR.Translator.Serializer.LoadUInt(stream);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
}
