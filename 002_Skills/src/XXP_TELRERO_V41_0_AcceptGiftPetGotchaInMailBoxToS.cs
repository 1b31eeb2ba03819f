using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Request sent when the player accepts a gotcha gift pet from the mailbox. Its layout matches the
/// limited and star requests, but the identifier differs, so each class only loads its own type.
/// </summary>
public sealed class XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToS : XDR.IMessage
{


#region 기본 인터페이스

	/// <summary>
	/// XML 메시지 식별자
	/// </summary>
	public const int nMsgID = 0x05c7880a;

	/// <summary>
    /// 메시지 식별자를 반환하는 함수
	/// </summary>
	public override int GetID()
	{
		return XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToS.nMsgID;
	}

	/// <summary>
	/// 메시지 이름을 반환하는 함수
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToS";
	}

    /// <summary>
    /// 메시지를 바이트 스트림으로 저장할 때의 길이
    /// </summary>
    public override int GetLength()
    {
		int nLength = 0;

		// A sub message omits the identifier, and GetLength must skip it in the same case, or the
		// computed size will not match the bytes written.
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		// The order must stay the same across GetLength, Save and Load: userNo, mailIndex, mailID,
		// sendUserNo, recvUserNo.
		nLength += Serializer.GetLongLength(this.userNo);
		nLength += Serializer.GetUIntLength(this.mailIndex);
		nLength += Serializer.GetLongLength(this.mailID);
		nLength += Serializer.GetLongLength(this.sendUserNo);
		nLength += Serializer.GetLongLength(this.recvUserNo);

		return nLength;
	}

	/// <summary>
	/// 메시지를 바이트 스트림으로 저장하는 함수
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
    {
		if (!bSubMessageFlag)
		{
			// The identifier goes first, in network byte order, and only for a top-level message.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, this.userNo);
		Serializer.SaveUInt(stream, this.mailIndex);
		Serializer.SaveLong(stream, this.mailID);
		Serializer.SaveLong(stream, this.sendUserNo);
		Serializer.SaveLong(stream, this.recvUserNo);
	}

	/// <summary>
	/// 바이트 스트림으로부터 메시지를 로드하는 함수
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
    {
		if (!bSubMessageFlag)
		{
			// Load reverses the byte order and rejects any other message type by throwing.
			int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (_nMsgID != XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToS.nMsgID)
				throw new XDRException("XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToS.Load() - Invalid message identifier");
		}

		this.userNo = Serializer.LoadLong(stream);
		this.mailIndex = Serializer.LoadUInt(stream);
		this.mailID = Serializer.LoadLong(stream);
		this.sendUserNo = Serializer.LoadLong(stream);
		this.recvUserNo = Serializer.LoadLong(stream);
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
	/// Defaults to false in the constructor, so the identifier is written unless this message is
	/// nested.
	/// </summary>
	private bool bSubMessageFlag;
	#endregion
       	public long			userNo;
	/// <summary>
	/// 메일 index, 메일을 열람하고 보상을 받을 때 끝에 추가 보상이 발생할 수 있는 경우 이 값이 사용됨.
	/// </summary>
	public uint			mailIndex;
	public long			mailID;
	public long			sendUserNo;
	public long			recvUserNo;

	public XXP_TELRERO_V41_0_AcceptGiftPetGotchaInMailBoxToS()
	{
	this.bSubMessageFlag = false;
	}
}
