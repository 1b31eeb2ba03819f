/// <summary>
/// 플레티넘미니몬 뽑기 확률 요청
/// </summary>
public sealed class XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToS : XDR.IMessage
{
    /// <summary>
    /// Leading int that Save writes and Load checks whenever the sub-message flag is false.
    /// </summary>
    public const int nMsgID = 170270074;
    private bool bSubMessageFlag;
    /// <summary>
    /// The sole payload field, written as a long after the optional ID.
    /// </summary>
    public long userNo;


    public XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToS()
    {
        this.bSubMessageFlag = false;
    }


    public override int GetID()
    {
        return nMsgID;
    }


    public override string GetName()
    {
        return "XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToS";
    }


    public override int GetLength()
    {
        int num = 0;
        if (!this.bSubMessageFlag)
        {
            num += XDR.Translator.Serializer.GetIntLength(nMsgID);
        }
        // The optional ID length plus the long's length, the same bytes Save emits.
        return num + XDR.Translator.Serializer.GetLongLength(this.userNo);
    }


    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(System.Net.IPAddress.HostToNetworkOrder(nMsgID));
        }
        XDR.Translator.Serializer.SaveLong(stream, this.userNo);
    }


    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            int num = System.Net.IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (num != nMsgID)
            {
                // userNo is not read on this path, so it keeps its previous value.
                throw new XDR.XDRException("XXP_LINEPANGPANG_V57_0_PlatinumMinimonGotchaRateToS.Load() - Invalid message identifier");
            }
        }
        this.userNo = XDR.Translator.Serializer.LoadLong(stream);
    }


    /// <summary>
    /// Decides whether an ID precedes userNo; the sender and the receiver must agree on it.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }


    public override bool GetSubMessageFlag()
    {
        return this.bSubMessageFlag;
    }
}
