/*
 * Sends a single isOpen flag for the item package, preceded by a 4-byte big-endian message ID
 * unless the sub-message flag is set. GetLength, Save and Load each handle that flag after the
 * optional ID.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

/* 
	XXP_TELRERO_V29_4_OpenItemPackageToC
*/
public sealed class XXP_TELRERO_V29_4_OpenItemPackageToC : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 51725226;
	private bool bSubMessageFlag;
	public bool isOpen;

	public XXP_TELRERO_V29_4_OpenItemPackageToC()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V29_4_OpenItemPackageToC";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		// When the flag is set, the ID size here, the ID write in Save and the ID check in Load
		// are all skipped, so writer and reader must use the same flag setting.
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetBooleanLength(isOpen);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveBoolean(stream, isOpen);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V29_4_OpenItemPackageToC.Load() - Invalid message identifier");
		}
			
		isOpen = Serializer.LoadBoolean(stream);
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
