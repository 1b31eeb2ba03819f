/*
 * Encodes and decodes a message whose only payload is a 64-bit user number, which can be preceded
 * by its 32-bit message ID in network byte order. GetLength, Save and Load follow the same layout,
 * and Load throws an XDRException when the leading ID differs from nMsgID.
 */
using System;
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

/// <summary>
/// * XXP_LINEPANGPANG_V9_8_TreasureChest para CS 
/// </summary>
public sealed class XXP_LINEPANGPANG_V9_8_OpenTreasureChestToS : IMessage
{
    public const int nMsgID = 267941946;

    /// <summary>
    /// When this is set through SetSubMessageFlag, GetLength, Save and Load all skip the ID header,
    /// so the payload is just the user number.
    /// </summary>
    private bool bSubMessageFlag;

    public Int64 userNo;
       

    public XXP_LINEPANGPANG_V9_8_OpenTreasureChestToS()
    {
        this.bSubMessageFlag = false;
    }

    public override int GetID()
    {
        return nMsgID;
    }

    public override String GetName()
    {
        return "XXP_LINEPANGPANG_V9_8_OpenTreasureChestToS";
    }

    public override int GetLength()
    {
        int nDataLength = 0;

        if (!this.bSubMessageFlag)
        {
            nDataLength += Serializer.GetIntLength(XXP_LINEPANGPANG_V9_8_OpenTreasureChestToS.nMsgID);
        }

        nDataLength += Serializer.GetLongLength(this.userNo);
        

        return nDataLength;
    }

    public override void Save(System.IO.BinaryWriter stream)
    {
        if (!this.bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V9_8_OpenTreasureChestToS.nMsgID));
        }

        Serializer.SaveLong(stream, this.userNo);

    }

    public override void Load(System.IO.BinaryReader stream)
    {
        if (!this.bSubMessageFlag)
        {
            // The ID is read as a raw int and converted from network order before the comparison,
            // matching the HostToNetworkOrder write in Save.
            int nMsgIDLoaded = IPAddress.NetworkToHostOrder(stream.ReadInt32());
            if (nMsgIDLoaded != XXP_LINEPANGPANG_V9_8_OpenTreasureChestToS.nMsgID)
            {
                throw (new XDRException("XXP_LINEPANGPANG_V9_8_OpenTreasureChestToS.Load() - Invalid message identifier"));
            }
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
}
