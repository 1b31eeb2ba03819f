using System.Net;
using System.IO;
using XDR;
using XDR.Translator;

/// <summary>
/// Request to open the pet screen. Its only field is userNo.
/// </summary>
public sealed class XXP_TELRERO_V41_0_PetMainToS : XDR.IMessage
{


#region 기본 인터페이스

	/// <summary>
	/// XML 메시지 식별자
	/// </summary>
	public const int nMsgID = 0x0b192eea;

	/// <summary>
    /// 메시지 식별자를 반환하는 함수
	/// </summary>
	public override int GetID()
	{
		return XXP_TELRERO_V41_0_PetMainToS.nMsgID;
	}

	/// <summary>
	/// 메시지 이름을 반환하는 함수
	/// </summary>
	public override string GetName()
	{
		return "XXP_TELRERO_V41_0_PetMainToS";
	}

    /// <summary>
    /// 메시지를 바이트 스트림으로 저장할 때의 길이
    /// </summary>
    public override int GetLength()
    {
		int nLength = 0;

		// A nested sub message omits the identifier, and the length must do the same.
		if (!bSubMessageFlag)
		{
			nLength += Serializer.GetIntLength(nMsgID);
		}

		nLength += Serializer.GetLongLength(this.userNo);

		return nLength;
	}

	/// <summary>
	/// 메시지를 바이트 스트림으로 저장하는 함수
	/// </summary>
	public override void Save(System.IO.BinaryWriter stream)
    {
		if (!bSubMessageFlag)
		{
			// The identifier is written in network byte order before userNo.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}

		Serializer.SaveLong(stream, this.userNo);
	}

	/// <summary>
	/// 바이트 스트림으로부터 메시지를 로드하는 함수
	/// </summary>
	public override void Load(System.IO.BinaryReader stream)
    {
		if (!bSubMessageFlag)
		{
			// A wrong identifier throws before userNo is read.
			int _nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (_nMsgID != XXP_TELRERO_V41_0_PetMainToS.nMsgID)
				throw new XDRException("XXP_TELRERO_V41_0_PetMainToS.Load() - Invalid message identifier");
		}

		this.userNo = Serializer.LoadLong(stream);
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
	/// Starts false, so a standalone request writes its identifier.
	/// </summary>
	private bool bSubMessageFlag;
	#endregion
       	public long			userNo;

	public XXP_TELRERO_V41_0_PetMainToS()
	{
	this.bSubMessageFlag = false;
	}
}
