/*
 * Serializes a single nested info record as one network message, prefixed by a big-endian message
 * ID unless the sub-message flag is set. GetLength, Save and Load must cover the same items in the
 * same order, since a reader has nothing else to find where each item starts.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// 로비 MainUI정보받기
/// 
/// </summary>
public sealed class XXP_LINEPANGPANG_V20_MainUIToC : XDR.IMessage
{
	public const int nMsgID = 100266010;
	/// <summary>
	/// When true, the ID prefix is left out of the length, the write and the read, so only the
	/// nested record is on the wire.
	/// </summary>
	bool bSubMessageFlag;

    public XXP_TELRERO_V20_MyInfo myInfo = new XXP_TELRERO_V20_MyInfo();

	public XXP_LINEPANGPANG_V20_MainUIToC()
	{
		bSubMessageFlag = false;
	}

    public override int GetID() 
	{
		return nMsgID;
	}
	
    public override string GetName() 
	{
		return "XXP_LINEPANGPANG_V20_MainUIToC";
	}
    
    public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetMessageLength(myInfo);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

		XDR.Translator.Serializer.SaveMessage(stream, myInfo);
	}
    
    public override void Load(BinaryReader stream)
    {
		if (!bSubMessageFlag)
        {
            // Reads the four-byte ID and converts it back from network order before comparing.
            int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            // A mismatch throws before myInfo is touched, with the stream already four bytes
            // further on.
            if (nMsgID2 != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V20_MainUIToC.Load() - Invalid message identifier");
            }
        }

        XDR.Translator.Serializer.LoadMessage(stream, myInfo);
	}

    public override void SetSubMessageFlag(bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}
};
