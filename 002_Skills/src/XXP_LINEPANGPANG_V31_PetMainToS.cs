/*
 * Sends a single long value, preceded by the class identifier unless the sub-message flag is set,
 * and reads it back; Load throws XDRException when the identifier read does not match nMsgID.
 */
using XDR;
using Serializer = XDR.Translator.Serializer;


public sealed class XXP_LINEPANGPANG_V31_PetMainToS : IMessage 
{
	public const int nMsgID = 164966666;
	
	private bool 				bSubMessageFlag;

	public long 				userNo;


	public XXP_LINEPANGPANG_V31_PetMainToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V31_PetMainToS";
	}

	public override int GetLength()
	{
		int len = 0;

		if (!bSubMessageFlag)
			len += Serializer.GetIntLength(nMsgID);

		// The whole payload is this one field, so the length is its size plus the identifier when
		// one is written.
		len += Serializer.GetLongLength(userNo);
		
		return len;
	}

	public override void Save(System.IO.BinaryWriter stream)
	{
		if (!bSubMessageFlag)
			stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));

		Serializer.SaveLong(stream, userNo);
	}
	
	public override void Load(System.IO.BinaryReader stream)
	{
		if (!bSubMessageFlag)
		{
			int TempMsgID = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (TempMsgID != nMsgID)
				throw new XDR.XDRException("XXP_LINEPANGPANG_V31_PetMainToS.Load() - Invalid message identifier");
		}

		// Read directly after the identifier check, matching the single field Save writes.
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
}
