/*
 * Holds one boolean, isOpen, as a packet message with its own identifier nMsgID, sized, written
 * and read through the XDR Serializer. The identifier header is included only while
 * bSubMessageFlag is false, and the boolean always follows it, in the same position in GetLength,
 * Save and Load.
 */
using System.Net;
using System.IO;
using System.Xml.Serialization;
using XDR;
using XDR.Translator;

// Packet Message
public sealed class XXP_LINEPANGPANG_V30_3_OpenCherryBlossomEventToC : IMessage
{
	public const int nMsgID = 0x052CF3FA;

	bool bSubMessageFlag;

	// Serialized field
	public bool isOpen;

	// constructor
	public XXP_LINEPANGPANG_V30_3_OpenCherryBlossomEventToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V30_3_OpenCherryBlossomEventToC";
	}

	// calculate total length of this message.
	public override int GetLength()
	{
		int nTotalLength = 0;
		if (!bSubMessageFlag)
		{
			nTotalLength += Serializer.GetIntLength(nMsgID);
		}
		nTotalLength += Serializer.GetBooleanLength(isOpen);
		return nTotalLength;
	}

	//! \brief      Save to packet stream.
	//! \param      stream packet stream
	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
		{
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
		}
		Serializer.SaveBoolean(stream, isOpen);
	}

	//! \brief      Load from packet stream.
	//! \param      stream packet stream
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int nCheckMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nCheckMsgID != nMsgID)
			{
				throw new XDRException("XXP_LINEPANGPANG_V30_3_OpenCherryBlossomEventToC.Load() - Invalid message identifier");
			}
		}
		isOpen = Serializer.LoadBoolean(stream);
	}

	/// <summary>
	/// Set the flag before calling GetLength, Save or Load; changing it between sizing and writing
	/// gives a length that no longer matches the written bytes.
	/// </summary>
	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
