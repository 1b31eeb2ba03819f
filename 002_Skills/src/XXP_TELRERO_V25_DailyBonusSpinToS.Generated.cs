/*
 * Requests a daily bonus spin for one user, carrying only a 64-bit unsigned user number after the
 * optional 4-byte big-endian message ID. GetLength, Save and Load handle the same field in the
 * same order.
 */
using System;
using System.IO;
using System.Net;
using XDR.Translator;

/* 
	XXP_TELRERO_V25_DailyBonusSpinToS
*/
public sealed class XXP_TELRERO_V25_DailyBonusSpinToS : XDR.IMessage
{
	#region IMessage members
	public const int nMsgID = 209500330;
	private bool bSubMessageFlag;
	/// <summary>
	/// Unsigned here, while the weekly-mission and event-info requests declare userNo as signed
	/// Int64; each type goes through its matching ULong or Long helpers.
	/// </summary>
	public UInt64 userNo;

	public XXP_TELRERO_V25_DailyBonusSpinToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	public override String GetName()
	{
		return "XXP_TELRERO_V25_DailyBonusSpinToS";
	}

	public override Int32 GetLength()
	{
		Int32 nSize = 0;
		if (!bSubMessageFlag)
			nSize += Serializer.GetIntLength(nMsgID);
		nSize += Serializer.GetULongLength(userNo);
		return nSize;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			
		Serializer.SaveULong(stream, userNo);
	}
	
	public override void Load(BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			// A leading ID that differs from nMsgID throws XDRException, so another message's
			// bytes are not read as this one.
			Int32 nRecvMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nRecvMsgID != nMsgID)
				throw new XDR.XDRException("XXP_TELRERO_V25_DailyBonusSpinToS.Load() - Invalid message identifier");
		}
			
		userNo = Serializer.LoadULong(stream);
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
