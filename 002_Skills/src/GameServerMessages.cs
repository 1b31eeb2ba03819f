/*
 * Four classes turn fixed-layout records into bytes and back through the XDR Serializer. In each
 * class, GetLength, Save and Load walk the same fields in the same order, so adding or reordering
 * a field means changing all three together. When the sub-message flag is false, the record is
 * preceded by its 32-bit message id in network byte order, and Load throws XDRException if the
 * incoming id does not match. When the flag is true, the id is neither written nor expected. The
 * flag belongs to each instance, so the writer and the reader must set it the same way before
 * calling Save or Load.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_TELRERO_V22_FriendRankingInfo : IMessage
{
  /// <summary>
  /// Save writes this constant as the header and Load compares the incoming header against it, so
  /// changing it breaks reading of data written with the old value.
  /// </summary>
  public const int nMsgID = 252414282;
  
  /// <summary>
  /// The constructor sets this to false, so a new instance writes and expects the id header. If the
  /// writer and reader disagree on it, the reader takes four payload bytes as the id or leaves four
  /// header bytes unread.
  /// </summary>
  private bool bSubMessageFlag;
  
  public ushort rank;
  public long userNo;
  public string nick;
  public uint rankingScore;
	public string photoURL;
	public byte equipFrameIndex;
	public byte equipPetID;
	public bool isDormant;
	public bool isDormantGift;
	public ushort remainGiveHPSec;
	public bool isNPC;
	public int rewardType;
	public string rewardURL;

	public XXP_TELRERO_V22_FriendRankingInfo()
	{
		bSubMessageFlag = false;
			}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V22_FriendRankingInfo";
	}
	
	public override int GetLength() 
	{
		int nLength = 0;
		
		if( !bSubMessageFlag )
		{
			// The header size is counted only when Save will actually write it, which keeps
			// GetLength equal to the number of bytes Save produces.
			nLength += Serializer.GetIntLength( nMsgID );
		}
		
    nLength += Serializer.GetUShortLength( rank );
    nLength += Serializer.GetLongLength( userNo );
    // String sizes come from Serializer using the same "utf-8" encoding passed to SaveString and
    // LoadString, so the encoding must stay identical in all three methods.
    nLength += Serializer.GetStringLength( nick, "utf-8" );
    nLength += Serializer.GetUIntLength( rankingScore );
		nLength += Serializer.GetStringLength( photoURL, "utf-8" );
		nLength += Serializer.GetByteLength( equipFrameIndex );
		nLength += Serializer.GetByteLength( equipPetID );
		nLength += Serializer.GetBooleanLength( isDormant );
		nLength += Serializer.GetBooleanLength( isDormantGift );
		nLength += Serializer.GetUShortLength( remainGiveHPSec );
		nLength += Serializer.GetBooleanLength( isNPC );
		nLength += Serializer.GetIntLength( rewardType );
		nLength += Serializer.GetStringLength( rewardURL, "utf-8" );
		
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			// BinaryWriter writes integers little-endian, so HostToNetworkOrder converts the id to
			// big-endian first. Load undoes this with NetworkToHostOrder.
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
    Serializer.SaveUShort( stream, rank );
    Serializer.SaveLong( stream, userNo );
    Serializer.SaveString( stream, nick, "utf-8" );
    Serializer.SaveUInt( stream, rankingScore );
		Serializer.SaveString( stream, photoURL, "utf-8" );
		Serializer.SaveByte( stream, equipFrameIndex );
		Serializer.SaveByte( stream, equipPetID );
		Serializer.SaveBoolean( stream, isDormant );
		Serializer.SaveBoolean( stream, isDormantGift );
		Serializer.SaveUShort( stream, remainGiveHPSec );
		Serializer.SaveBoolean( stream, isNPC );
		Serializer.SaveInt( stream, rewardType );
		Serializer.SaveString( stream, rewardURL, "utf-8" );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			// The id is read and checked before any field is assigned, so a mismatch throws and
			// leaves the instance's fields unchanged.
			int nExpectedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nExpectedMsgID != nMsgID){ throw new XDRException("XXP_TELRERO_V22_FriendRankingInfo.Load() - Invalid message identifier"); }
		}
		
    // The stream carries no field tags, so values are matched only by position. A read order that
    // differs from Save would assign wrong values without raising an error.
    rank = Serializer.LoadUShort( stream );
    userNo = Serializer.LoadLong( stream );
    nick = Serializer.LoadString( stream, "utf-8" );
    rankingScore = Serializer.LoadUInt( stream );
		photoURL = Serializer.LoadString( stream, "utf-8" );
		equipFrameIndex = Serializer.LoadByte( stream );
		equipPetID = Serializer.LoadByte( stream );
		isDormant = Serializer.LoadBoolean( stream );
		isDormantGift = Serializer.LoadBoolean( stream );
		remainGiveHPSec = Serializer.LoadUShort( stream );
		isNPC = Serializer.LoadBoolean( stream );
		rewardType = Serializer.LoadInt( stream );
		rewardURL = Serializer.LoadString( stream, "utf-8" );
	}
	
	/// <summary>
	/// This only controls whether the id header is used; the field layout stays the same either
	/// way.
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
/// <summary>
/// The payload is two bytes, petId then petGrade. This layout is identical to
/// XXP_TELRERO_V29_6_EquipSubPetSlot_Simple, so with the sub-message flag set the two produce
/// identical bytes.
/// </summary>
public sealed class XXP_TELRERO_V29_6_EquipPetSlot : IMessage
{
  public const int nMsgID = 222458442;
  
  private bool bSubMessageFlag;
  
  public byte petId;
  public byte petGrade;

	public XXP_TELRERO_V29_6_EquipPetSlot()
	{
		bSubMessageFlag = false;
			}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V29_6_EquipPetSlot";
	}
	
	public override int GetLength() 
	{
		int nLength = 0;
		
		if( !bSubMessageFlag )
		{
			// With the header counted, the total is the id length plus one byte each for petId and
			// petGrade.
			nLength += Serializer.GetIntLength( nMsgID );
		}
		
		nLength += Serializer.GetByteLength( petId );
		nLength += Serializer.GetByteLength( petGrade );
		
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		Serializer.SaveByte( stream, petId );
		Serializer.SaveByte( stream, petGrade );
	}
	
	/// <summary>
	/// The id check is the only way Load tells this message apart from the _Simple class, which has
	/// the same fields.
	/// </summary>
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nExpectedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nExpectedMsgID != nMsgID){ throw new XDRException("XXP_TELRERO_V29_6_EquipPetSlot.Load() - Invalid message identifier"); }
		}
		
		petId = Serializer.LoadByte( stream );
		petGrade = Serializer.LoadByte( stream );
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
public sealed class XXP_TELRERO_V29_6_EquipSubPetSlot : IMessage
{
  public const int nMsgID = 52505786;
  
  private bool bSubMessageFlag;
  
  /// <summary>
  /// On the wire the two booleans come first, followed by three bytes: openPrice, petId and
  /// petGrade.
  /// </summary>
  public bool isCompleatedMission;
  public bool isOpen;
  public byte openPrice;
  public byte petId;
  public byte petGrade;

	public XXP_TELRERO_V29_6_EquipSubPetSlot()
	{
		bSubMessageFlag = false;
			}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V29_6_EquipSubPetSlot";
	}
	
	public override int GetLength() 
	{
		int nLength = 0;
		
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		
		// Fields are summed in the same order Save writes them, so the result is the id length,
		// when counted, plus the Serializer sizes of two booleans and three bytes.
		nLength += Serializer.GetBooleanLength( isCompleatedMission );
		nLength += Serializer.GetBooleanLength( isOpen );
		nLength += Serializer.GetByteLength( openPrice );
		nLength += Serializer.GetByteLength( petId );
		nLength += Serializer.GetByteLength( petGrade );
		
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		Serializer.SaveBoolean( stream, isCompleatedMission );
		Serializer.SaveBoolean( stream, isOpen );
		Serializer.SaveByte( stream, openPrice );
		Serializer.SaveByte( stream, petId );
		Serializer.SaveByte( stream, petGrade );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nExpectedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if (nExpectedMsgID != nMsgID){ throw new XDRException("XXP_TELRERO_V29_6_EquipSubPetSlot.Load() - Invalid message identifier"); }
		}
		
		// The read order (booleans, then openPrice, petId, petGrade) mirrors Save exactly.
		// Inserting a field anywhere shifts every value after it.
		isCompleatedMission = Serializer.LoadBoolean( stream );
		isOpen = Serializer.LoadBoolean( stream );
		openPrice = Serializer.LoadByte( stream );
		petId = Serializer.LoadByte( stream );
		petGrade = Serializer.LoadByte( stream );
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
/// <summary>
/// The payload is the same as XXP_TELRERO_V29_6_EquipPetSlot, and only nMsgID differs. Without the
/// header, the two cannot be told apart from the bytes alone.
/// </summary>
public sealed class XXP_TELRERO_V29_6_EquipSubPetSlot_Simple : IMessage
{
  public const int nMsgID = 230292106;
  
  private bool bSubMessageFlag;
  
  public byte petId;
  public byte petGrade;

	public XXP_TELRERO_V29_6_EquipSubPetSlot_Simple()
	{
		bSubMessageFlag = false;
			}
	
	public override int GetID()
	{
		return nMsgID;
	}
	
	public override string GetName()
	{
		return "XXP_TELRERO_V29_6_EquipSubPetSlot_Simple";
	}
	
	public override int GetLength() 
	{
		int nLength = 0;
		
		if( !bSubMessageFlag )
		{
			nLength += Serializer.GetIntLength( nMsgID );
		}
		
		nLength += Serializer.GetByteLength( petId );
		nLength += Serializer.GetByteLength( petGrade );
		
		return nLength;
	}
	
	public override void Save(BinaryWriter stream)
	{
		if( !bSubMessageFlag )
		{
			stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
		}
		
		Serializer.SaveByte( stream, petId );
		Serializer.SaveByte( stream, petGrade );
	}
	
	public override void Load(BinaryReader stream)
	{
		if( !bSubMessageFlag )
		{
			int nExpectedMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			// A stream holding an XXP_TELRERO_V29_6_EquipPetSlot header fails here even though its
			// payload would parse, because the ids differ.
			if (nExpectedMsgID != nMsgID){ throw new XDRException("XXP_TELRERO_V29_6_EquipSubPetSlot_Simple.Load() - Invalid message identifier"); }
		}
		
		petId = Serializer.LoadByte( stream );
		petGrade = Serializer.LoadByte( stream );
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
