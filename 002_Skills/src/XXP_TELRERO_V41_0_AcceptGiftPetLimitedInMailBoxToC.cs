using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Reply to accepting a limited gift pet. The nested hatch result is written last, so its length is
/// added last in GetLength too.
/// </summary>
public sealed class XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToC : XDR.IMessage
{


#region 기본 인터페이스

	/// <summary>
	/// XML 메시지 식별자
	/// </summary>
	public const int nMsgID = 0x075400aa;

	/// <summary>
    /// 메시지 식별자를 반환하는 함수
	/// </summary>
	public override int GetID()
	{
		return XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToC.nMsgID;
	}

	/// <summary>
	/// 메시지 이름을 반환하는 함수
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToC";
	}

    /// <summary>
    /// 메시지를 바이트 스트림으로 저장할 때의 길이
    /// </summary>
    public override int GetLength()
    {
		int nLength = 0;

		// The identifier is counted only when it is written, which is when this is not a sub
		// message.
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetIntLength(this.errCode);
		nLength += Serializer.GetUIntLength(this.mailIndex);
		nLength += Serializer.GetUIntLength(this.newMailCount);
		// The nested result's length is taken from the result object. The result field is created
		// with the message, so it is never null unless it is replaced.
		nLength += Serializer.GetMessageLength(this.result);

		return nLength;
	}

	/// <summary>
	/// 메시지를 바이트 스트림으로 저장하는 함수
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
    {
		if (!bSubMessageFlag)
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveInt(stream, this.errCode);
		Serializer.SaveUInt(stream, this.mailIndex);
		Serializer.SaveUInt(stream, this.newMailCount);
		Serializer.SaveMessage(stream, this.result);
	}

	/// <summary>
	/// 바이트 스트림으로부터 메시지를 로드하는 함수
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
    {
		if (!bSubMessageFlag)
		{
			// The identifier is converted from network order before the comparison, and a mismatch
			// throws XDRException.
			int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (_nMsgID != XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToC.nMsgID)
				throw new XDRException("XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToC.Load() - Invalid message identifier");
		}

		this.errCode = Serializer.LoadInt(stream);
		this.mailIndex = Serializer.LoadUInt(stream);
		this.newMailCount = Serializer.LoadUInt(stream);
		// Fills the existing result object in place rather than assigning a new one.
		Serializer.LoadMessage(stream, this.result);
	}

	public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

	/// <summary>
	/// Stays false unless SetSubMessageFlag is called, so a standalone reply carries its
	/// identifier.
	/// </summary>
	private bool bSubMessageFlag;
	#endregion
       	public int			errCode;
	/// <summary>
	/// 메일 index, 메일을 열람하고 보상을 받을 때 끝에 추가 보상이 발생할 수 있는 경우 이 값이 사용됨.
	/// </summary>
	public uint			mailIndex;
	public uint			newMailCount;
	public XXP_LINEPANGPANG_V41_0_HatchPetResultInfo	result = new XXP_LINEPANGPANG_V41_0_HatchPetResultInfo();

	public XXP_TELRERO_V41_0_AcceptGiftPetLimitedInMailBoxToC()
	{
	this.bSubMessageFlag = false;
	}
}
