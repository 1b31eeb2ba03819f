/*
 * Message classes that turn game event and quest data into a byte stream and back, each following
 * the same IMessage pattern. GetLength adds up the size of every field in the order Save writes
 * them. Save puts an optional four-byte message identifier in network byte order, then writes each
 * field through XDR.Translator.Serializer. Load reads them back in that exact order, so the three
 * methods must list fields identically. The private sub-message flag decides whether the
 * identifier is present at all, and a reader must hold the same flag value the writer used.
 * QuestMainToC is the only class here that carries lists of nested messages, each list prefixed by
 * its item count.
 */
using System.IO;
using System.Collections.Generic;
using System.Net;
using XDR;



/// <summary>
/// Carries a user number and a signed one-byte reward index. Because rewardIndex is an sbyte, it
/// can only hold values from -128 to 127.
/// </summary>
public sealed class XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToS : IMessage
{
	public XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToS()
	{
		// New instances start as top-level messages. Save writes the identifier header and Load
		// expects it until SetSubMessageFlag(true) is called.
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToS";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		// The identifier is counted only when the flag is clear, matching Save, which writes it
		// only in that case. A sub-message therefore measures and writes just its fields.
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		// Field sizes are added in the same order Save writes them: userNo first, then
		// rewardIndex.
		nSize += XDR.Translator.Serializer.GetLongLength( this.userNo );
		nSize += XDR.Translator.Serializer.GetSByteLength( this.rewardIndex );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		// HostToNetworkOrder reverses the bytes on little-endian hosts so the most significant
		// byte of the identifier goes out first. BinaryWriter.Write(int) then emits exactly four
		// bytes.
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		XDR.Translator.Serializer.SaveLong( stream, this.userNo );
		XDR.Translator.Serializer.SaveSByte( stream, this.rewardIndex );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			// The local nMsgID shadows the constant, which is why the comparison below names the
			// class explicitly. A mismatch throws before any field is read, leaving the fields as
			// they were.
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToS.nMsgID )
			{
				throw new XDRException("XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToS.Load() - Invalid message identifier");
			}
		}
		// Fields come back in the order Save wrote them. The stream has no field tags, so
		// reordering a line here or in Save shifts every later field for the other side.
		this.userNo = XDR.Translator.Serializer.LoadLong( stream );
		this.rewardIndex = XDR.Translator.Serializer.LoadSByte( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		// Set this before Save, GetLength or Load. All three read the flag, and a sender and
		// receiver that disagree on it misread the first four bytes.
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

/// <summary>
/// Fixed identifier written as the header and checked by Load. If another message shared this
/// value, Load could not tell the two apart.
/// </summary>
public const int nMsgID = 172712138;
/// <summary>
/// Not serialized itself; it only controls whether the identifier header is counted, written and
/// checked.
/// </summary>
bool bSubMessageFlag;
public long userNo;
public sbyte rewardIndex;
}

/// <summary>
/// Reply carrying an error code, the reward given, and the current hp, cash and treasureKey values.
/// The fields are unsigned except errCode and rewardType.
/// </summary>
public sealed class XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC : IMessage
{
	public XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		// Six fields follow the optional header, in the same order Save and Load use: errCode,
		// rewardType, rewardCount, hp, cash, treasureKey.
		nSize += XDR.Translator.Serializer.GetIntLength( this.errCode );
		nSize += XDR.Translator.Serializer.GetIntLength( this.rewardType );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.rewardCount );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.hp );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.cash );
		nSize += XDR.Translator.Serializer.GetByteLength( this.treasureKey );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		// errCode is written first, so a reader that only wants to check the result can stop after
		// it.
		XDR.Translator.Serializer.SaveInt( stream, this.errCode );
		XDR.Translator.Serializer.SaveInt( stream, this.rewardType );
		XDR.Translator.Serializer.SaveUInt( stream, this.rewardCount );
		XDR.Translator.Serializer.SaveUInt( stream, this.hp );
		XDR.Translator.Serializer.SaveUInt( stream, this.cash );
		XDR.Translator.Serializer.SaveByte( stream, this.treasureKey );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			// Same header check as every class here: convert from network order, compare with this
			// class's constant, and throw XDRException on any other identifier.
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC.nMsgID )
			{
				throw new XDRException("XXP_TELRERO_V31_1_RewardFairyTaleMinimonEventToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = XDR.Translator.Serializer.LoadInt( stream );
		this.rewardType = XDR.Translator.Serializer.LoadInt( stream );
		this.rewardCount = XDR.Translator.Serializer.LoadUInt( stream );
		this.hp = XDR.Translator.Serializer.LoadUInt( stream );
		this.cash = XDR.Translator.Serializer.LoadUInt( stream );
		this.treasureKey = XDR.Translator.Serializer.LoadByte( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

public const int nMsgID = 73725002;
bool bSubMessageFlag;
public int errCode;
public int rewardType;
public uint rewardCount;
/// <summary>
/// hp is a uint here but a ushort in ExchangeBlockCollectionToC, so the two replies encode that
/// field with different widths.
/// </summary>
public uint hp;
public uint cash;
public byte treasureKey;
}

/// <summary>
/// Request with a user number and an int questTowerType, the same field the reply carries back.
/// </summary>
public sealed class XXP_TELRERO_V31_1_QuestMainToS : IMessage
{
	public XXP_TELRERO_V31_1_QuestMainToS()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V31_1_QuestMainToS";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		// userNo is a long and questTowerType an int, measured in the order Save writes them.
		nSize += XDR.Translator.Serializer.GetLongLength( this.userNo );
		nSize += XDR.Translator.Serializer.GetIntLength( this.questTowerType );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		XDR.Translator.Serializer.SaveLong( stream, this.userNo );
		XDR.Translator.Serializer.SaveInt( stream, this.questTowerType );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_TELRERO_V31_1_QuestMainToS.nMsgID )
			{
				throw new XDRException("XXP_TELRERO_V31_1_QuestMainToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong( stream );
		this.questTowerType = XDR.Translator.Serializer.LoadInt( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

public const int nMsgID = 135752826;
bool bSubMessageFlag;
public long userNo;
public int questTowerType;
}

/// <summary>
/// Reply with quest progress, a UTF-8 title and two nested lists. It is the only class in this file
/// whose serialized size depends on its content.
/// </summary>
public sealed class XXP_TELRERO_V31_1_QuestMainToC : IMessage
{
	public XXP_TELRERO_V31_1_QuestMainToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V31_1_QuestMainToC";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		nSize += XDR.Translator.Serializer.GetIntLength( this.errCode );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.remainPlayCount );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.lastQuestNo );
		nSize += XDR.Translator.Serializer.GetIntLength( this.questTowerType );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.questNo );
		// The string's size depends on its UTF-8 encoding, so a title with non-ASCII characters
		// takes more bytes than its character count. The same encoding name is passed to Save and
		// Load so both sides agree.
		nSize += XDR.Translator.Serializer.GetStringLength( this.questTitle, "utf-8" );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.goalCount );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.curCount );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.immediateCommitPrice );
		// The raw sizeof(int) covers the list count, which Save writes with stream.Write rather
		// than the Serializer. Each item then adds its own message length.
		nSize += sizeof(int);
		foreach( IMessage item0 in this.questUserList )
		{
			// Each entry is measured as an IMessage, so its size comes from its own GetLength
			// rules, not from anything in this class.
			nSize += XDR.Translator.Serializer.GetMessageLength( item0 );
		}
		nSize += XDR.Translator.Serializer.GetIntLength( this.myIndex );
		nSize += sizeof(int);
		foreach( IMessage item1 in this.questRewardList )
		{
			nSize += XDR.Translator.Serializer.GetMessageLength( item1 );
		}
		nSize += XDR.Translator.Serializer.GetIntLength( this.helpBtnType );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		XDR.Translator.Serializer.SaveInt( stream, this.errCode );
		XDR.Translator.Serializer.SaveUInt( stream, this.remainPlayCount );
		XDR.Translator.Serializer.SaveUInt( stream, this.lastQuestNo );
		XDR.Translator.Serializer.SaveInt( stream, this.questTowerType );
		XDR.Translator.Serializer.SaveUInt( stream, this.questNo );
		// The title sits between the fixed-width quest numbers, so every field after it starts at
		// an offset that varies with the title's encoded length.
		XDR.Translator.Serializer.SaveString( stream, this.questTitle, "utf-8" );
		XDR.Translator.Serializer.SaveUInt( stream, this.goalCount );
		XDR.Translator.Serializer.SaveUInt( stream, this.curCount );
		XDR.Translator.Serializer.SaveUInt( stream, this.immediateCommitPrice );
		// The count is written as a big-endian four-byte int ahead of the items. For two users
		// that is 00 00 00 02, followed by both nested messages.
		stream.Write( IPAddress.HostToNetworkOrder(this.questUserList.Count) );
		foreach( IMessage item0 in this.questUserList )
		{
			XDR.Translator.Serializer.SaveMessage( stream, item0 );
		}
		// myIndex is written between the two lists, so a reader must finish the whole user list
		// before it can reach this value.
		XDR.Translator.Serializer.SaveInt( stream, this.myIndex );
		// The reward list uses the same layout as the user list: a four-byte big-endian count,
		// then each item through SaveMessage.
		stream.Write( IPAddress.HostToNetworkOrder(this.questRewardList.Count) );
		foreach( IMessage item1 in this.questRewardList )
		{
			XDR.Translator.Serializer.SaveMessage( stream, item1 );
		}
		XDR.Translator.Serializer.SaveInt( stream, this.helpBtnType );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_TELRERO_V31_1_QuestMainToC.nMsgID )
			{
				throw new XDRException("XXP_TELRERO_V31_1_QuestMainToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = XDR.Translator.Serializer.LoadInt( stream );
		this.remainPlayCount = XDR.Translator.Serializer.LoadUInt( stream );
		this.lastQuestNo = XDR.Translator.Serializer.LoadUInt( stream );
		this.questTowerType = XDR.Translator.Serializer.LoadInt( stream );
		this.questNo = XDR.Translator.Serializer.LoadUInt( stream );
		this.questTitle = XDR.Translator.Serializer.LoadString( stream, "utf-8" );
		this.goalCount = XDR.Translator.Serializer.LoadUInt( stream );
		this.curCount = XDR.Translator.Serializer.LoadUInt( stream );
		this.immediateCommitPrice = XDR.Translator.Serializer.LoadUInt( stream );
		// Clearing first makes Load replace, rather than append to, whatever a reused instance
		// already held.
		this.questUserList.Clear();
		// The count is read as a signed int. A zero or negative value runs the loop no times and
		// leaves the list empty.
		int nLen1 = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0; i < nLen1; ++i )
		{
			// A fresh instance for every item keeps list entries from sharing state. LoadMessage
			// then fills it from the stream.
			XXP_LINEPANGPANG_V25_QuestUserInfo item0 = new XXP_LINEPANGPANG_V25_QuestUserInfo();
			XDR.Translator.Serializer.LoadMessage( stream, (IMessage)item0 );
			this.questUserList.Add( item0 );
		}
		this.myIndex = XDR.Translator.Serializer.LoadInt( stream );
		this.questRewardList.Clear();
		// The second count is read only after myIndex, mirroring the order Save wrote them.
		int nLen3 = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
		for( int i = 0; i < nLen3; ++i )
		{
			XXP_DALLADOR_V25_QuestRewardInfo item1 = new XXP_DALLADOR_V25_QuestRewardInfo();
			XDR.Translator.Serializer.LoadMessage( stream, (IMessage)item1 );
			this.questRewardList.Add( item1 );
		}
		this.helpBtnType = XDR.Translator.Serializer.LoadInt( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

public const int nMsgID = 154685434;
bool bSubMessageFlag;
public int errCode;
public uint remainPlayCount;
public uint lastQuestNo;
public int questTowerType;
public uint questNo;
public string questTitle;
public uint goalCount;
public uint curCount;
public uint immediateCommitPrice;
/// <summary>
/// Initialized here so GetLength, Save and Load can use the list on a brand-new instance without
/// first assigning it.
/// </summary>
public List<XXP_LINEPANGPANG_V25_QuestUserInfo> questUserList = new List<XXP_LINEPANGPANG_V25_QuestUserInfo>();
/// <summary>
/// Sent between the two lists. Nothing in this class checks it against questUserList's count.
/// </summary>
public int myIndex;
public List<XXP_DALLADOR_V25_QuestRewardInfo> questRewardList = new List<XXP_DALLADOR_V25_QuestRewardInfo>();
public int helpBtnType;
}

/// <summary>
/// Describes one reward entry: a one-byte seq, a reward type, an unsigned parameter and an unsigned
/// price.
/// </summary>
public sealed class XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo : IMessage
{
	public XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		// Four fields follow the optional header: seq, rewardType, rewardParam, price.
		nSize += XDR.Translator.Serializer.GetByteLength( this.seq );
		nSize += XDR.Translator.Serializer.GetIntLength( this.rewardType );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.rewardParam );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.price );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		XDR.Translator.Serializer.SaveByte( stream, this.seq );
		XDR.Translator.Serializer.SaveInt( stream, this.rewardType );
		XDR.Translator.Serializer.SaveUInt( stream, this.rewardParam );
		XDR.Translator.Serializer.SaveUInt( stream, this.price );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo.nMsgID )
			{
				throw new XDRException("XXL_TELRERO_V31_6_BlockCollectionEventRewardInfo.Load() - Invalid message identifier");
			}
		}
		this.seq = XDR.Translator.Serializer.LoadByte( stream );
		this.rewardType = XDR.Translator.Serializer.LoadInt( stream );
		this.rewardParam = XDR.Translator.Serializer.LoadUInt( stream );
		this.price = XDR.Translator.Serializer.LoadUInt( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

public const int nMsgID = 197295642;
bool bSubMessageFlag;
/// <summary>
/// seq is a byte, so entries are numbered from 0 to 255. That is the same width as the seq sent in
/// ExchangeBlockCollectionToS.
/// </summary>
public byte seq;
public int rewardType;
public uint rewardParam;
public uint price;
}

/// <summary>
/// Request naming a user and one seq byte, the same width as the seq in the reward-info entries.
/// </summary>
public sealed class XXP_TELRERO_V31_6_ExchangeBlockCollectionToS : IMessage
{
	public XXP_TELRERO_V31_6_ExchangeBlockCollectionToS()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V31_6_ExchangeBlockCollectionToS";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		// userNo then seq, in the order Save and Load use.
		nSize += XDR.Translator.Serializer.GetLongLength( this.userNo );
		nSize += XDR.Translator.Serializer.GetByteLength( this.seq );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		XDR.Translator.Serializer.SaveLong( stream, this.userNo );
		XDR.Translator.Serializer.SaveByte( stream, this.seq );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_TELRERO_V31_6_ExchangeBlockCollectionToS.nMsgID )
			{
				throw new XDRException("XXP_TELRERO_V31_6_ExchangeBlockCollectionToS.Load() - Invalid message identifier");
			}
		}
		this.userNo = XDR.Translator.Serializer.LoadLong( stream );
		this.seq = XDR.Translator.Serializer.LoadByte( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

public const int nMsgID = 259467770;
bool bSubMessageFlag;
public long userNo;
public byte seq;
}

/// <summary>
/// Reply with nine fields after the optional header, mixing int, uint, byte and ushort widths.
/// </summary>
public sealed class XXP_TELRERO_V31_6_ExchangeBlockCollectionToC : IMessage
{
	public XXP_TELRERO_V31_6_ExchangeBlockCollectionToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V31_6_ExchangeBlockCollectionToC";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		// The sum follows Save field by field. Adding a field here without the matching Save and
		// Load lines makes the measured length disagree with what is written.
		nSize += XDR.Translator.Serializer.GetIntLength( this.errCode );
		nSize += XDR.Translator.Serializer.GetIntLength( this.rewardType );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.rewardParam );
		nSize += XDR.Translator.Serializer.GetByteLength( this.curSeq );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.collectionCount );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.cash );
		// hp is measured and written with the ushort serializer, so only values from 0 to 65535
		// can be carried.
		nSize += XDR.Translator.Serializer.GetUShortLength( this.hp );
		nSize += XDR.Translator.Serializer.GetByteLength( this.treasureKey );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.coin );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		XDR.Translator.Serializer.SaveInt( stream, this.errCode );
		XDR.Translator.Serializer.SaveInt( stream, this.rewardType );
		XDR.Translator.Serializer.SaveUInt( stream, this.rewardParam );
		XDR.Translator.Serializer.SaveByte( stream, this.curSeq );
		XDR.Translator.Serializer.SaveUInt( stream, this.collectionCount );
		XDR.Translator.Serializer.SaveUInt( stream, this.cash );
		// The widths written here must match the Load calls exactly. For example, reading hp as a
		// uint would consume treasureKey and part of coin.
		XDR.Translator.Serializer.SaveUShort( stream, this.hp );
		XDR.Translator.Serializer.SaveByte( stream, this.treasureKey );
		XDR.Translator.Serializer.SaveUInt( stream, this.coin );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_TELRERO_V31_6_ExchangeBlockCollectionToC.nMsgID )
			{
				throw new XDRException("XXP_TELRERO_V31_6_ExchangeBlockCollectionToC.Load() - Invalid message identifier");
			}
		}
		this.errCode = XDR.Translator.Serializer.LoadInt( stream );
		this.rewardType = XDR.Translator.Serializer.LoadInt( stream );
		this.rewardParam = XDR.Translator.Serializer.LoadUInt( stream );
		// curSeq is read as a single byte, the same width as seq in the request.
		this.curSeq = XDR.Translator.Serializer.LoadByte( stream );
		this.collectionCount = XDR.Translator.Serializer.LoadUInt( stream );
		this.cash = XDR.Translator.Serializer.LoadUInt( stream );
		this.hp = XDR.Translator.Serializer.LoadUShort( stream );
		this.treasureKey = XDR.Translator.Serializer.LoadByte( stream );
		this.coin = XDR.Translator.Serializer.LoadUInt( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

public const int nMsgID = 170493962;
bool bSubMessageFlag;
public int errCode;
public int rewardType;
public uint rewardParam;
public byte curSeq;
public uint collectionCount;
public uint cash;
public ushort hp;
public byte treasureKey;
public uint coin;
}

/// <summary>
/// Holds a single boolean, so the body is just isOpen after the optional header.
/// </summary>
public sealed class XXP_TELRERO_V31_6_OpenDormantFriendEventToC : IMessage
{
	public XXP_TELRERO_V31_6_OpenDormantFriendEventToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V31_6_OpenDormantFriendEventToC";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		// The only field is the boolean, so a sub-message copy measures just that value.
		nSize += XDR.Translator.Serializer.GetBooleanLength( this.isOpen );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		XDR.Translator.Serializer.SaveBoolean( stream, this.isOpen );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_TELRERO_V31_6_OpenDormantFriendEventToC.nMsgID )
			{
				throw new XDRException("XXP_TELRERO_V31_6_OpenDormantFriendEventToC.Load() - Invalid message identifier");
			}
		}
		// isOpen is the only value read; nothing else follows it in this message.
		this.isOpen = XDR.Translator.Serializer.LoadBoolean( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

public const int nMsgID = 240118714;
bool bSubMessageFlag;
public bool isOpen;
}

/// <summary>
/// Holds a single boolean isComeback and follows the same header rules as every other class here.
/// </summary>
public sealed class XXP_TELRERO_V31_6_NotifyComebackUserToC : IMessage
{
	public XXP_TELRERO_V31_6_NotifyComebackUserToC()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V31_6_NotifyComebackUserToC";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		nSize += XDR.Translator.Serializer.GetBooleanLength( this.isComeback );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		XDR.Translator.Serializer.SaveBoolean( stream, this.isComeback );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_TELRERO_V31_6_NotifyComebackUserToC.nMsgID )
			{
				throw new XDRException("XXP_TELRERO_V31_6_NotifyComebackUserToC.Load() - Invalid message identifier");
			}
		}
		// The boolean is the message's only field, read after the optional identifier check.
		this.isComeback = XDR.Translator.Serializer.LoadBoolean( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

public const int nMsgID = 41046138;
bool bSubMessageFlag;
public bool isComeback;
}

/// <summary>
/// One reward pair: a signed reward type and an unsigned count.
/// </summary>
public sealed class XXP_TELRERO_V31_7_QuestCollectionRewardInfo : IMessage
{
	public XXP_TELRERO_V31_7_QuestCollectionRewardInfo()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V31_7_QuestCollectionRewardInfo";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		// rewardType comes before rewardCount, in the same order Save and Load use.
		nSize += XDR.Translator.Serializer.GetIntLength( this.rewardType );
		nSize += XDR.Translator.Serializer.GetUIntLength( this.rewardCount );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		XDR.Translator.Serializer.SaveInt( stream, this.rewardType );
		XDR.Translator.Serializer.SaveUInt( stream, this.rewardCount );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_TELRERO_V31_7_QuestCollectionRewardInfo.nMsgID )
			{
				throw new XDRException("XXP_TELRERO_V31_7_QuestCollectionRewardInfo.Load() - Invalid message identifier");
			}
		}
		this.rewardType = XDR.Translator.Serializer.LoadInt( stream );
		this.rewardCount = XDR.Translator.Serializer.LoadUInt( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

public const int nMsgID = 76693162;
bool bSubMessageFlag;
public int rewardType;
public uint rewardCount;
}

/// <summary>
/// Request whose body is only the user number after the optional header.
/// </summary>
public sealed class XXP_TELRERO_V31_7_QuestCollectionEventMainToS : IMessage
{
	public XXP_TELRERO_V31_7_QuestCollectionEventMainToS()
	{
		bSubMessageFlag = false;
	}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V31_7_QuestCollectionEventMainToS";
	}
	
	public override int GetLength()
	{
		int nSize = 0;
		
		if( !this.bSubMessageFlag ) { nSize += XDR.Translator.Serializer.GetIntLength( nMsgID ); }

		// A single long follows the header, so the size is the identifier (when present) plus
		// userNo.
		nSize += XDR.Translator.Serializer.GetLongLength( this.userNo );
		return nSize;
	}
	
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag ) { stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) ); }

		XDR.Translator.Serializer.SaveLong( stream, this.userNo );
	}
	
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int nMsgID = IPAddress.NetworkToHostOrder( stream.ReadInt32() );
			if( nMsgID != XXP_TELRERO_V31_7_QuestCollectionEventMainToS.nMsgID )
			{
				throw new XDRException("XXP_TELRERO_V31_7_QuestCollectionEventMainToS.Load() - Invalid message identifier");
			}
		}
		// userNo is the only field read; with the sub-message flag set, this is the entire Load.
		this.userNo = XDR.Translator.Serializer.LoadLong( stream );
	}
	
	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	
	public override bool GetSubMessageFlag()
	{
		return this.bSubMessageFlag;
	}

public const int nMsgID = 142698154;
bool bSubMessageFlag;
public long userNo;
}
