/*
 * Defines message classes for a weekly mission view and a treasure key shop. Each class can report
 * its size, write itself to a binary stream and read itself back. The sub-message flag starts
 * cleared, so a message normally begins with a 4-byte ID in network byte order. On reading, that
 * ID is checked first, and a mismatch throws an XDRException. GetLength, Save and Load must list
 * the same fields in the same order, because the stream has no field markers. Two classes embed
 * others: one holds a weekly mission info object, and one holds a list of key entries.
 */
using System;
using System.IO;
using System.Net;					// IP address to int
using System.Text;					// Encondig class
using System.Text.RegularExpressions; // Regex class
using System.Collections.Generic;
using XDR;
using XDR.Translator;
using UnityEngine;

/// <summary>
/// Wire order after the optional ID is errCode, the four date bytes, todayOfWeek, the embedded
/// mission object, then missionStar. Save, Load and GetLength all follow that order.
/// </summary>
public sealed class XXP_LINEPANGPANG_V24_WeeklyMissionMainToC : XDR.IMessage
{
    /// <summary>
    /// The flag starts false, so a new instance writes and expects its own ID header. To drop the
    /// header, call SetSubMessageFlag(true) before GetLength, Save or Load, since each of the three
    /// checks the flag.
    /// </summary>
    public XXP_LINEPANGPANG_V24_WeeklyMissionMainToC( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    public int errCode;
    
    public byte startMon;
    
    public byte startDay;
    
    public byte endMon;
    
    public byte endDay;
    
    /// <summary>
    /// This is a signed byte, so it goes through the SByte helpers on every path. Switching only
    /// one of Save or Load to the byte helpers would change how it is written or read.
    /// </summary>
    public sbyte todayOfWeek;
    
    /// <summary>
    /// Created at construction. Load passes this object to Serializer.LoadMessage and never assigns
    /// the field, so references to this object taken before a Load stay attached to the field.
    /// </summary>
    public XXP_TELRERO_V24_WeeklyMissionInfo todayMission = new XXP_TELRERO_V24_WeeklyMissionInfo();
    
    /// <summary>
    /// The array has seven elements from construction. Load hands this same array to Serializer
    /// instead of assigning a new one, so its length changes only if a caller replaces the field.
    /// </summary>
    public byte[] missionStar = new byte[7];

    /// <summary>
    /// Written as the header and compared on Load. Changing it makes this class reject messages
    /// carrying the previous value, and the reverse.
    /// </summary>
    public const int nMsgID = 147254042;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V24_WeeklyMissionMainToC";	
    }
		
    /// <summary>
    /// When true, the 4-byte ID header is left out of GetLength, Save and Load together. All three
    /// read this one field, so the measured size stays consistent with the bytes written and read.
    /// </summary>
    private bool bSubMessageFlag;

    /// <summary>
    /// Adds the ID length only when the flag is cleared, then the length of each field Save writes,
    /// in Save's order.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetIntLength( errCode );
        
        _nLength += Serializer.GetByteLength( startMon );
        
        _nLength += Serializer.GetByteLength( startDay );
        
        _nLength += Serializer.GetByteLength( endMon );
        
        _nLength += Serializer.GetByteLength( endDay );
        
        _nLength += Serializer.GetSByteLength( todayOfWeek );
        
        _nLength += Serializer.GetMessageLength( todayMission );
        
        _nLength += Serializer.GetByteLength( missionStar );
        
        return _nLength;
    }

    /// <summary>
    /// Writes the header, then each field in the exact order Load reads them. Moving one write
    /// without the matching read shifts every later field.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            // HostToNetworkOrder puts the most significant byte first on any host. Load undoes
            // this with NetworkToHostOrder before comparing against nMsgID.
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V24_WeeklyMissionMainToC.nMsgID));
        }
        
		Serializer.SaveInt( stream, errCode );
		
		Serializer.SaveByte( stream, startMon );
		
		Serializer.SaveByte( stream, startDay );
		
		Serializer.SaveByte( stream, endMon );
		
		Serializer.SaveByte( stream, endDay );
		
		Serializer.SaveSByte( stream, todayOfWeek );
		
		Serializer.SaveMessage( stream, todayMission );
		
		Serializer.SaveByte( stream, missionStar );
		
    }

    /// <summary>
    /// The ID check runs before any field is assigned. A wrong ID therefore throws and leaves every
    /// field of this object as it was.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V24_WeeklyMissionMainToC.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_WeeklyMissionMainToC.Load() - Invalid message identifier");
            }
        }
        
        errCode = Serializer.LoadInt( stream );
        
        startMon = Serializer.LoadByte( stream );
        
        startDay = Serializer.LoadByte( stream );
        
        endMon = Serializer.LoadByte( stream );
        
        endDay = Serializer.LoadByte( stream );
        
        todayOfWeek = Serializer.LoadSByte( stream );
        
        // Fills the existing todayMission object in place, so no new instance is created.
        Serializer.LoadMessage( stream, todayMission );
        
        // Reads into the existing missionStar array, whose length was fixed when the object was
        // built.
        Serializer.LoadByte( stream, missionStar );
        
    }

    /// <summary>
    /// Stores the setting for all later GetLength, Save and Load calls. Nothing in the class resets
    /// it.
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
// ---------- XXP_LINEPANGPANG_V24_WeeklyMissionMainToC ----------

// ---------- XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS ----------
public sealed class XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS : XDR.IMessage
{
    /// <summary>
    /// Starts with the header enabled, the same as every class here.
    /// </summary>
    public XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    public long userNo;                                 // "user No
    
    /// <summary>
    /// Signed, so it uses the SByte helpers in all three methods.
    /// </summary>
    public sbyte dayOfWeek;
    
    public const int nMsgID = 259430986;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS";	
    }
		
    private bool bSubMessageFlag;

    /// <summary>
    /// The optional ID, then userNo, then dayOfWeek. There are no nested messages or lists, so the
    /// size depends only on these fixed fields.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetLongLength( userNo );
        
        _nLength += Serializer.GetSByteLength( dayOfWeek );
        
        return _nLength;
    }

    /// <summary>
    /// Writes userNo before dayOfWeek, which is the order Load expects.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS.nMsgID));
        }
        
		Serializer.SaveLong( stream, userNo );
		
		Serializer.SaveSByte( stream, dayOfWeek );
		
    }

    /// <summary>
    /// Checks the ID before reading userNo and dayOfWeek, so a wrong ID throws with both fields
    /// unchanged.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS.Load() - Invalid message identifier");
            }
        }
        
        userNo = Serializer.LoadLong( stream );
        
        dayOfWeek = Serializer.LoadSByte( stream );
        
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
// ---------- XXP_LINEPANGPANG_V24_WeeklyMissionInfoToS ----------

// ---------- XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC ----------
public sealed class XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC : XDR.IMessage
{
    /// <summary>
    /// Reply holding an error code and one embedded mission info object.
    /// </summary>
    public XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    public int errCode;
    
    /// <summary>
    /// Same type as todayMission in the main reply. Load fills this object in place rather than
    /// replacing it.
    /// </summary>
    public XXP_TELRERO_V24_WeeklyMissionInfo missionInfo = new XXP_TELRERO_V24_WeeklyMissionInfo();
    
    public const int nMsgID = 141677978;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC";	
    }
		
    private bool bSubMessageFlag;

    /// <summary>
    /// The optional ID, the errCode length, then the embedded object's length as
    /// Serializer.GetMessageLength reports it.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetIntLength( errCode );
        
        _nLength += Serializer.GetMessageLength( missionInfo );
        
        return _nLength;
    }

    /// <summary>
    /// errCode goes first so Load can read it before the nested object.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC.nMsgID));
        }
        
		Serializer.SaveInt( stream, errCode );
		
		Serializer.SaveMessage( stream, missionInfo );
		
    }

    /// <summary>
    /// Reads errCode, then fills missionInfo. This mirrors Save exactly.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC.Load() - Invalid message identifier");
            }
        }
        
        errCode = Serializer.LoadInt( stream );
        
        Serializer.LoadMessage( stream, missionInfo );
        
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
// ---------- XXP_LINEPANGPANG_V24_WeeklyMissionInfoToC ----------

// ---------- XXP_LINEPANGPANG_V24_MissionCompleteToC ----------
public sealed class XXP_LINEPANGPANG_V24_MissionCompleteToC : XDR.IMessage
{
    /// <summary>
    /// Carries one byte value, star, after the optional header.
    /// </summary>
    public XXP_LINEPANGPANG_V24_MissionCompleteToC( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    public byte star;
    
    public const int nMsgID = 174251626;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V24_MissionCompleteToC";	
    }
		
    private bool bSubMessageFlag;

    /// <summary>
    /// With the flag set, only the star field is counted.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetByteLength( star );
        
        return _nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V24_MissionCompleteToC.nMsgID));
        }
        
		Serializer.SaveByte( stream, star );
		
    }

    /// <summary>
    /// Checks the ID, then reads the single star byte.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V24_MissionCompleteToC.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_MissionCompleteToC.Load() - Invalid message identifier");
            }
        }
        
        star = Serializer.LoadByte( stream );
        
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
// ---------- XXP_LINEPANGPANG_V24_MissionCompleteToC ----------

// ---------- XXP_LINEPANGPANG_V24_TreasureKeyInfo ----------
public sealed class XXP_LINEPANGPANG_V24_TreasureKeyInfo : XDR.IMessage
{
    /// <summary>
    /// Used on its own or as an entry inside the shop reply's list. In the list, each entry is
    /// loaded through Serializer.LoadMessage.
    /// </summary>
    public XXP_LINEPANGPANG_V24_TreasureKeyInfo( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    public uint code;
    
    public uint count;
    
    public uint bonusCount;
    
    public uint priceCash;
    
    public uint priceCoin;
    
    /// <summary>
    /// A boolean, so it uses the Boolean helpers in GetLength, Save and Load alike.
    /// </summary>
    public bool onSale;
    
    public const int nMsgID = 174762250;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V24_TreasureKeyInfo";	
    }
		
    private bool bSubMessageFlag;

    /// <summary>
    /// Adds five uint fields and one boolean, in the order Save writes them.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetUIntLength( code );
        
        _nLength += Serializer.GetUIntLength( count );
        
        _nLength += Serializer.GetUIntLength( bonusCount );
        
        _nLength += Serializer.GetUIntLength( priceCash );
        
        _nLength += Serializer.GetUIntLength( priceCoin );
        
        _nLength += Serializer.GetBooleanLength( onSale );
        
        return _nLength;
    }

    /// <summary>
    /// Writes code, count, bonusCount, priceCash, priceCoin and onSale in this order. Load reads
    /// them back in the same order.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V24_TreasureKeyInfo.nMsgID));
        }
        
		Serializer.SaveUInt( stream, code );
		
		Serializer.SaveUInt( stream, count );
		
		Serializer.SaveUInt( stream, bonusCount );
		
		Serializer.SaveUInt( stream, priceCash );
		
		Serializer.SaveUInt( stream, priceCoin );
		
		Serializer.SaveBoolean( stream, onSale );
		
    }

    /// <summary>
    /// Checks the ID first, then reads the six fields in Save's order.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V24_TreasureKeyInfo.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_TreasureKeyInfo.Load() - Invalid message identifier");
            }
        }
        
        code = Serializer.LoadUInt( stream );
        
        count = Serializer.LoadUInt( stream );
        
        bonusCount = Serializer.LoadUInt( stream );
        
        priceCash = Serializer.LoadUInt( stream );
        
        priceCoin = Serializer.LoadUInt( stream );
        
        onSale = Serializer.LoadBoolean( stream );
        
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
// ---------- XXP_LINEPANGPANG_V24_TreasureKeyInfo ----------

// ---------- XXP_LINEPANGPANG_V24_TreasureKeyShopToC ----------
public sealed class XXP_LINEPANGPANG_V24_TreasureKeyShopToC : XDR.IMessage
{
    /// <summary>
    /// Reply holding a variable-length list of key entries.
    /// </summary>
    public XXP_LINEPANGPANG_V24_TreasureKeyShopToC( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    /// <summary>
    /// Created at construction. Load clears and refills this same list instead of assigning a new
    /// one.
    /// </summary>
    public List<XXP_LINEPANGPANG_V24_TreasureKeyInfo> treasuerKeyList = new List<XXP_LINEPANGPANG_V24_TreasureKeyInfo>();
    
    public const int nMsgID = 27321466;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V24_TreasureKeyShopToC";	
    }
		
    private bool bSubMessageFlag;

    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        // This fixed 4 matches the Int32 count that Save writes directly with stream.Write. For
        // example, with the flag cleared and two entries, the length is the ID length plus 4 plus
        // both entries' lengths.
        _nLength += 4; 
        foreach(IMessage msg in treasuerKeyList)
        {
            _nLength += Serializer.GetMessageLength( msg );
        }
        
        return _nLength;
    }

    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V24_TreasureKeyShopToC.nMsgID));
        }
        
		// The count is written in network order with BinaryWriter rather than through Serializer.
		// Load must therefore read it with ReadInt32 and NetworkToHostOrder.
		stream.Write(IPAddress.HostToNetworkOrder( treasuerKeyList.Count ));
		// Entries are written in list order, and Load appends them in the order read, so the order
		// survives a round trip.
		foreach(IMessage msg in treasuerKeyList)
		{
			Serializer.SaveMessage( stream, msg );
		}
		
    }

    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V24_TreasureKeyShopToC.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_TreasureKeyShopToC.Load() - Invalid message identifier");
            }
        }
        
        // Clearing first means a second Load on the same instance replaces the entries instead of
        // appending to them.
        treasuerKeyList.Clear();
        // The count is converted back to host order before use. Zero or a negative count skips the
        // loop and leaves the list empty.
        int treasuerKeyList_count = IPAddress.NetworkToHostOrder(stream.ReadInt32());
        
        for(int i = 0; i < treasuerKeyList_count; i++)
        {
            // A new object for each entry, so entries never share field values.
            XXP_LINEPANGPANG_V24_TreasureKeyInfo msg = new XXP_LINEPANGPANG_V24_TreasureKeyInfo();
            Serializer.LoadMessage( stream, msg );
            treasuerKeyList.Add(msg);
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
// ---------- XXP_LINEPANGPANG_V24_TreasureKeyShopToC ----------

// ---------- XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS ----------
public sealed class XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS : XDR.IMessage
{
    public XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    public long userNo;                                 // "user No
    
    public uint code;                                   // "Key Code
    
    public const int nMsgID = 100549482;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS";	
    }
		
    private bool bSubMessageFlag;

    /// <summary>
    /// The optional ID, then userNo and code, matching Save's order.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetLongLength( userNo );
        
        _nLength += Serializer.GetUIntLength( code );
        
        return _nLength;
    }

    /// <summary>
    /// userNo is written before code, which is the order Load reads them.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS.nMsgID));
        }
        
		Serializer.SaveLong( stream, userNo );
		
		Serializer.SaveUInt( stream, code );
		
    }

    /// <summary>
    /// Checks the ID, then reads userNo and code.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS.Load() - Invalid message identifier");
            }
        }
        
        userNo = Serializer.LoadLong( stream );
        
        code = Serializer.LoadUInt( stream );
        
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
// ---------- XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToS ----------

// ---------- XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC ----------
public sealed class XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC : XDR.IMessage
{
    /// <summary>
    /// Reply with an error code, two uint amounts and two byte counts.
    /// </summary>
    public XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC( )
    {
        bSubMessageFlag = false;
        
    
    }
    
    public int errCode;
    
    public uint cash;
    
    public uint coin;
    
    public byte buyCount;
    
    public byte curCount;
    
    public const int nMsgID = 89947818;

    public override int GetID()
    {			
        return nMsgID;
    }
    
    public override string GetName() 
    {
        return "XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC";	
    }
		
    private bool bSubMessageFlag;

    /// <summary>
    /// Counts errCode, cash, coin, buyCount and curCount in the order Save writes them.
    /// </summary>
    public override int GetLength()
    {
        int _nLength = 0;
		
        if(!bSubMessageFlag)
        {
            _nLength += Serializer.GetIntLength( nMsgID );
        }
        
        _nLength += Serializer.GetIntLength( errCode );
        
        _nLength += Serializer.GetUIntLength( cash );
        
        _nLength += Serializer.GetUIntLength( coin );
        
        _nLength += Serializer.GetByteLength( buyCount );
        
        _nLength += Serializer.GetByteLength( curCount );
        
        return _nLength;
    }

    /// <summary>
    /// errCode goes first, then cash and coin, then the two byte counts. Load reads them in this
    /// order.
    /// </summary>
    public override void Save(BinaryWriter stream)
    {
        if(!bSubMessageFlag)
        {
            stream.Write(IPAddress.HostToNetworkOrder(XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC.nMsgID));
        }
        
		Serializer.SaveInt( stream, errCode );
		
		Serializer.SaveUInt( stream, cash );
		
		Serializer.SaveUInt( stream, coin );
		
		Serializer.SaveByte( stream, buyCount );
		
		Serializer.SaveByte( stream, curCount );
		
    }

    /// <summary>
    /// A wrong ID throws before errCode is read, leaving all five fields unchanged.
    /// </summary>
    public override void Load(BinaryReader stream)
    {
        if(!bSubMessageFlag)
        {
            int msgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
		
            if (msgID != XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC.nMsgID)
            {
                throw new XDRException("XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC.Load() - Invalid message identifier");
            }
        }
        
        errCode = Serializer.LoadInt( stream );
        
        cash = Serializer.LoadUInt( stream );
        
        coin = Serializer.LoadUInt( stream );
        
        buyCount = Serializer.LoadByte( stream );
        
        curCount = Serializer.LoadByte( stream );
        
    }

    /// <summary>
    /// Stores the flag that GetLength, Save and Load read to decide whether the ID header is
    /// included.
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
// ---------- XXP_LINEPANGPANG_V24_BuyTreasureKeyInShopToC ----------
