/*
 * Encodes an item code string together with priceJPY as an unsigned integer and priceUSD as a
 * double, optionally preceded by the message ID. The string is measured, written and read with the
 * same UTF-8 encoding name, and the three calls must keep naming the same encoding for the reader
 * to stay aligned with the writer.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// 쿠폰 상품정보
/// 
/// </summary>
public sealed class XXP_LINEPANGPANG_V24_CouponProductInfo : XDR.IMessage
{
	public const int nMsgID = 102214858;
	bool bSubMessageFlag;
    public string itemCode = "";
    public uint priceJPY = 0;
    /// <summary>
    /// Held as a double so fractional amounts such as 0.99 can be carried, whereas priceJPY is a
    /// uint and holds whole non-negative numbers only.
    /// </summary>
    public double priceUSD = 0;

	public XXP_LINEPANGPANG_V24_CouponProductInfo()
	{
		bSubMessageFlag = false;
	}

    public override int GetID() 
	{
		return nMsgID;
	}
	
    public override string GetName() 
	{
		return "XXP_LINEPANGPANG_V24_CouponProductInfo";
	}
    
    public override int GetLength()
	{
		int nLength = 0;
		if (!bSubMessageFlag)
            nLength += XDR.Translator.Serializer.GetIntLength(nMsgID);

        nLength += XDR.Translator.Serializer.GetStringLength(itemCode, "utf-8");
        nLength += XDR.Translator.Serializer.GetUIntLength(priceJPY);
        nLength += XDR.Translator.Serializer.GetDoubleLength(priceUSD);

        return nLength;
    }

    public override void Save(BinaryWriter stream)
    {
		if (!bSubMessageFlag)
            stream.Write(IPAddress.HostToNetworkOrder(nMsgID));

        XDR.Translator.Serializer.SaveString(stream, itemCode, "utf-8");
        XDR.Translator.Serializer.SaveUInt(stream, priceJPY);
        XDR.Translator.Serializer.SaveDouble(stream, priceUSD);

    }
    
    public override void Load(BinaryReader stream)
    {
		if (!bSubMessageFlag)
        {
            int nMsgID2 = IPAddress.NetworkToHostOrder(stream.ReadInt32());

            if (nMsgID2 != nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_CouponProductInfo.Load() - Invalid message identifier");
            }
        }

        // Load must request the same encoding name as Save, or characters outside ASCII come back
        // wrong.
        itemCode = XDR.Translator.Serializer.LoadString(stream, "utf-8");
        priceJPY = XDR.Translator.Serializer.LoadUInt(stream);
        priceUSD = XDR.Translator.Serializer.LoadDouble(stream);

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
