/*
 * Describes one inventory entry as two bytes, an index and a level limit, serialized behind an
 * optional message ID. XXP_TELRERO_V2_InventoryItemInfoToC creates, loads and saves instances of
 * this class through Serializer, one per list element.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

// S->C
// XXP_TELRERO_V2_InventoryItemInfoToC
// Length:4
// int - inventoryItemInfoList.length
// {
// XXP_TELRERO_V2_InventoryItemInfo struct
// }//

public sealed class XXP_TELRERO_V2_InventoryItemInfo : IMessage
{
	public const int nMsgID = 192593578;
	private bool bSubMessageFlag;
	/// <summary>
	/// Both fields are bytes, so each ranges from 0 to 255.
	/// </summary>
	public byte inventoryIndex;
    public byte lvLimit;

	public XXP_TELRERO_V2_InventoryItemInfo()
	{
		this.bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_TELRERO_V2_InventoryItemInfo";
	}

	public override int GetLength()
	{
		int length = 0;

		if (!bSubMessageFlag)
		{
			length += Serializer.GetIntLength(nMsgID);
		}

		length += Serializer.GetByteLength(inventoryIndex);
        length += Serializer.GetByteLength(lvLimit);

		return length;
	}

	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveByte(stream, inventoryIndex);
        Serializer.SaveByte(stream, lvLimit);
	}

	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int messageID = IPAddress.NetworkToHostOrder(stream.ReadInt32());

			if (messageID != nMsgID)
			{
				// Thrown before either byte is read, so a failed load leaves both fields
				// unchanged.
				throw new XDRException("XXP_TELRERO_V2_InventoryItemInfo.Load() - Invalid message identifier");
			}
		}

		inventoryIndex = Serializer.LoadByte(stream);
        lvLimit = Serializer.LoadByte(stream);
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
