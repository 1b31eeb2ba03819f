/*
 * Tells the client whether a cross-promotion is open and whether it has a sidebar button, along
 * with a url and a pubId string, both UTF-8. GetLength, Save and Load handle two booleans and then
 * two strings in one fixed order. A 4-byte big-endian ID comes first only when the sub-message
 * flag is false.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

/* 
	XXP_TELRERO_V29_3_OpenCrossPromotionToC
*/
public sealed class XXP_TELRERO_V29_3_OpenCrossPromotionToC : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 63403866;
	private bool bSubMessageFlag;
	public bool onSidebarButton;
	public bool isOpen;
	public String url;
	public String pubId;

	public XXP_TELRERO_V29_3_OpenCrossPromotionToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V29_3_OpenCrossPromotionToC";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetBooleanLength(onSidebarButton);
		nSize += Serializer.GetBooleanLength(isOpen);
		// Both strings are counted with the utf-8 name used in Save and Load; changing it in only
		// one place would make GetLength disagree with the bytes written.
		nSize += Serializer.GetStringLength(url, "utf-8");
		nSize += Serializer.GetStringLength(pubId, "utf-8");
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveBoolean(stream, onSidebarButton);
		Serializer.SaveBoolean(stream, isOpen);
		Serializer.SaveString(stream, url, "utf-8");
		Serializer.SaveString(stream, pubId, "utf-8");
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V29_3_OpenCrossPromotionToC.Load() - Invalid message identifier");
		}
			
		onSidebarButton = Serializer.LoadBoolean(stream);
		isOpen = Serializer.LoadBoolean(stream);
		// The strings are read back in the order url then pubId, matching Save.
		url = Serializer.LoadString(stream, "utf-8");
		pubId = Serializer.LoadString(stream, "utf-8");
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}


	#endregion
}
