/*
 * Defines quest message classes that each report their size, write themselves to a binary stream
 * and read themselves back. Unless the sub-message flag is set, a message starts with a 4-byte ID
 * in network byte order; Load checks it and throws an XDRException on mismatch. String fields pass
 * the encoding name "utf-8" to Serializer in GetLength, Save and Load alike. The quest completion
 * reply embeds a next-quest info object, while the quest start reply carries no fields.
 */
using System.IO;
using System.Net;					// IP address to int
using System.Text;					// Encondig class
using System.Text.RegularExpressions; // Regex class
using XDR;
using XDR.Translator;
using UnityEngine;

/// <summary>
/// Wire order after the optional ID is userNo, questNo, then photoURL as a string.
/// </summary>
public sealed class XXP_LINEPANGPANG_V25_QuestUserInfo : XDR.IMessage
{
    /// <summary>
    /// The flag starts cleared, so the ID header is included until SetSubMessageFlag(true) is
    /// called.
    /// </summary>
    public XXP_LINEPANGPANG_V25_QuestUserInfo( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    public long userNo;
    
    public uint questNo;
    
    public string photoURL;
    
    public const int nMsgID = 229781402;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V25_QuestUserInfo";	
    }
		
    /// <summary>
    /// Read by GetLength, Save and Load alike, so all three agree on whether the 4-byte ID is
    /// present.
    /// </summary>
    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetLongLength( userNo );
        
        _nLength += Serializer.GetUIntLength( questNo );
        
        // The same encoding name is given here, in Save and in Load. Keeping them equal keeps the
        // counted size consistent with the string bytes written and read.
        _nLength += Serializer.GetStringLength( photoURL, "utf-8" );
        
        return _nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V25_QuestUserInfo.nMsgID));
        }
        
		Serializer.SaveLong( stream, userNo );
		
		Serializer.SaveUInt( stream, questNo );
		
		Serializer.SaveString( stream, photoURL, "utf-8" );
		
    }

    /// <summary>
    /// The ID check comes before any field is read, so a wrong ID throws and leaves userNo, questNo
    /// and photoURL unchanged.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V25_QuestUserInfo.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V25_QuestUserInfo.Load() - Invalid message identifier");
            }
        }
        
        userNo = Serializer.LoadLong( stream );
        
        questNo = Serializer.LoadUInt( stream );
        
        // Decoded with the same encoding name Save used.
        photoURL = Serializer.LoadString( stream, "utf-8" );
        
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
// ---------- XXP_LINEPANGPANG_V25_QuestUserInfo ----------

// ---------- XXP_DALLADOR_V25_QuestRewardInfo ----------
public sealed class XXP_DALLADOR_V25_QuestRewardInfo : XDR.IMessage
{
    /// <summary>
    /// Carries questNo, a signed rewardType and rewardParam, in that order on the wire.
    /// </summary>
    public XXP_DALLADOR_V25_QuestRewardInfo( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    public uint questNo;
    
    public int rewardType;
    
    public uint rewardParam;
    
    public const int nMsgID = 240298218;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_DALLADOR_V25_QuestRewardInfo";	
    }
		
    private bool bSubMessageFlag;

    /// <summary>
    /// Two uint fields around one int field. GetLength, Save and Load use the matching Int and UInt
    /// helpers for each.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetUIntLength( questNo );
        
        _nLength += Serializer.GetIntLength( rewardType );
        
        _nLength += Serializer.GetUIntLength( rewardParam );
        
        return _nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_DALLADOR_V25_QuestRewardInfo.nMsgID));
        }
        
		Serializer.SaveUInt( stream, questNo );
		
		Serializer.SaveInt( stream, rewardType );
		
		Serializer.SaveUInt( stream, rewardParam );
		
    }

    /// <summary>
    /// Reads questNo, rewardType and rewardParam in Save's order after the ID check.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_DALLADOR_V25_QuestRewardInfo.nMsgID)
            {
                throw new XDRException("XXP_DALLADOR_V25_QuestRewardInfo.Load() - Invalid message identifier");
            }
        }
        
        questNo = Serializer.LoadUInt( stream );
        
        rewardType = Serializer.LoadInt( stream );
        
        rewardParam = Serializer.LoadUInt( stream );
        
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
// ---------- XXP_DALLADOR_V25_QuestRewardInfo ----------

// ---------- XXP_LINEPANGPANG_V25_NextQuestInfo ----------
public sealed class XXP_LINEPANGPANG_V25_NextQuestInfo : XDR.IMessage
{
    /// <summary>
    /// Two uint quest numbers, a string title and two booleans, written in that order.
    /// </summary>
    public XXP_LINEPANGPANG_V25_NextQuestInfo( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    public uint complateQuestNo;
    
    public uint nextQuestNo;
    
    public string questTitle;
    
    public bool isRewarded;
    
    public bool lastQuest;
    
    public const int nMsgID = 230968314;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V25_NextQuestInfo";	
    }
		
    private bool bSubMessageFlag;

    /// <summary>
    /// The string's length is counted with the same encoding name Save uses. The two booleans come
    /// last.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetUIntLength( complateQuestNo );
        
        _nLength += Serializer.GetUIntLength( nextQuestNo );
        
        _nLength += Serializer.GetStringLength( questTitle, "utf-8" );
        
        _nLength += Serializer.GetBooleanLength( isRewarded );
        
        _nLength += Serializer.GetBooleanLength( lastQuest );
        
        return _nLength;
    }

    /// <summary>
    /// Writes questTitle between the uints and the booleans. Load must read it at the same
    /// position.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V25_NextQuestInfo.nMsgID));
        }
        
		Serializer.SaveUInt( stream, complateQuestNo );
		
		Serializer.SaveUInt( stream, nextQuestNo );
		
		Serializer.SaveString( stream, questTitle, "utf-8" );
		
		Serializer.SaveBoolean( stream, isRewarded );
		
		Serializer.SaveBoolean( stream, lastQuest );
		
    }

    /// <summary>
    /// Checks the ID, then reads the five fields in Save's order.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V25_NextQuestInfo.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V25_NextQuestInfo.Load() - Invalid message identifier");
            }
        }
        
        complateQuestNo = Serializer.LoadUInt( stream );
        
        nextQuestNo = Serializer.LoadUInt( stream );
        
        questTitle = Serializer.LoadString( stream, "utf-8" );
        
        isRewarded = Serializer.LoadBoolean( stream );
        
        lastQuest = Serializer.LoadBoolean( stream );
        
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
// ---------- XXP_LINEPANGPANG_V25_NextQuestInfo ----------

// ---------- XXP_LINEPANGPANG_V25_QuestStartToC ----------
public sealed class XXP_LINEPANGPANG_V25_QuestStartToC : XDR.IMessage
{
    /// <summary>
    /// Has no fields, so the message is just its ID. With the flag set, GetLength returns 0, Save
    /// writes nothing and Load reads nothing.
    /// </summary>
    public XXP_LINEPANGPANG_V25_QuestStartToC( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    
    public const int nMsgID = 94219754;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V25_QuestStartToC";	
    }
		
    private bool bSubMessageFlag;

    /// <summary>
    /// Returns only the ID length, or 0 when the flag is set.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        
        return _nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V25_QuestStartToC.nMsgID));
        }
        
    }

    /// <summary>
    /// With the flag cleared, reading the ID and confirming it is the whole load.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V25_QuestStartToC.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V25_QuestStartToC.Load() - Invalid message identifier");
            }
        }
        
        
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
// ---------- XXP_LINEPANGPANG_V25_QuestStartToC ----------

// ---------- XXP_LINEPANGPANG_V25_QuestCompleteToC ----------
public sealed class XXP_LINEPANGPANG_V25_QuestCompleteToC : XDR.IMessage
{
    /// <summary>
    /// Wraps one next-quest info object after the optional header.
    /// </summary>
    public XXP_LINEPANGPANG_V25_QuestCompleteToC( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    /// <summary>
    /// Created at construction. Load passes it to Serializer.LoadMessage without reassigning, so
    /// the field keeps this instance.
    /// </summary>
    public XXP_LINEPANGPANG_V25_NextQuestInfo nextQestInfo = new XXP_LINEPANGPANG_V25_NextQuestInfo();
    
    public const int nMsgID = 24425002;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V25_QuestCompleteToC";	
    }
		
    private bool bSubMessageFlag;

    /// <summary>
    /// The optional ID plus the nested object's length as Serializer reports it.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetMessageLength( nextQestInfo );
        
        return _nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V25_QuestCompleteToC.nMsgID));
        }
        
		Serializer.SaveMessage( stream, nextQestInfo );
		
    }

    /// <summary>
    /// A wrong ID throws before the nested object is touched.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V25_QuestCompleteToC.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V25_QuestCompleteToC.Load() - Invalid message identifier");
            }
        }
        
        Serializer.LoadMessage( stream, nextQestInfo );
        
    }

    /// <summary>
    /// Stores the flag that the three methods read. It stays set until changed by another call.
    /// </summary>
    public override void SetSubMessageFlag(bool bSubMessageFlag)
    {
        this.bSubMessageFlag = bSubMessageFlag;
    }
 
    public override bool GetSubMessageFlag()
    {
        return bSubMessageFlag;
    }
}
// ---------- XXP_LINEPANGPANG_V25_QuestCompleteToC ----------
