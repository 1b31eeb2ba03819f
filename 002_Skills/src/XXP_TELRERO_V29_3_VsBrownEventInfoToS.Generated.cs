/*
 * Requests VsBrown event info for one user identified by a signed 64-bit user number, after the
 * optional 4-byte big-endian message ID. GetLength, Save and Load each cover the ID and that
 * single field.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

/* 
	XXP_TELRERO_V29_3_VsBrownEventInfoToS
*/
public sealed class XXP_TELRERO_V29_3_VsBrownEventInfoToS : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 144192554;
	private bool bSubMessageFlag;
	public Int64 userNo;

	public XXP_TELRERO_V29_3_VsBrownEventInfoToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V29_3_VsBrownEventInfoToS";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetLongLength(userNo);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		// Written through SaveLong, which Load mirrors with LoadLong so the field width matches on
		// both sides.
		Serializer.SaveLong(stream, userNo);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V29_3_VsBrownEventInfoToS.Load() - Invalid message identifier");
		}
			
		userNo = Serializer.LoadLong(stream);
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
