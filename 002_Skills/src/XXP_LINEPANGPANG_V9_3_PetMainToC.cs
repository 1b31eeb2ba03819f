/*
 * Defines binary message classes. Each class turns its public fields into a byte stream and reads
 * them back. Every class follows the same pattern: GetLength totals the encoded size, Save writes
 * a big-endian message identifier and then the fields, and Load reads the identifier, throws
 * XDRException on a mismatch, and then reads the fields in the same order. Setting the sub-message
 * flag drops the identifier from all three methods, so the object can sit inside another message.
 * Lists are written as a 4-byte big-endian count followed by each element through
 * Serializer.SaveMessage, and three classes reuse XXP_TELRERO_V9_3_PetSlot as their element type.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

/// <summary>
/// Carries an error code, two unsigned 32-bit amounts, a list of pet slots and three single-byte
/// values. The field order in GetLength, Save and Load is the wire layout, so it must stay the same
/// in all three.
/// </summary>
public sealed class XXP_LINEPANGPANG_V9_3_PetMainToC : IMessage
	{
		/// <summary>
		/// Written by Save as the first four bytes unless the sub-message flag is set, and compared
		/// by Load against the first four bytes it reads.
		/// </summary>
		public const int nMsgID = 168302538;

		/// <summary>
		/// When true, the object is encoded without its identifier so it can be embedded in another
		/// message; the constructor sets it to false.
		/// </summary>
		private bool bSubMessageFlag;

		public Int32 errCode;
		public UInt32 cash;
		public UInt32 coin;
		/// <summary>
		/// Starts as an empty list, so GetLength and Save can iterate it right after construction.
		/// Load clears and refills this same instance, so any caller holding the reference sees the
		/// newly loaded slots.
		/// </summary>
		public List<XXP_TELRERO_V9_3_PetSlot> petInventory = new List<XXP_TELRERO_V9_3_PetSlot>();
		public byte twoStarPoint;
		public byte threeStarPoint;
		public byte equipPet;

		public XXP_LINEPANGPANG_V9_3_PetMainToC()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_3_PetMainToC";
		}

		/// <summary>
		/// Must mirror Save field for field. The identifier counts only when Save writes it, and
		/// the list adds 4 for its count plus each element's own length. For example, with two
		/// slots the total is the identifier and scalar lengths, plus 4, plus both GetMessageLength
		/// results.
		/// </summary>
		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetIntLength(this.errCode);
			nRetValue += Serializer.GetUIntLength(this.cash);
			nRetValue += Serializer.GetUIntLength(this.coin);
			// Save writes the list count as a raw Int32 through BinaryWriter, which is four bytes,
			// so this is a literal 4 rather than a Serializer length call.
			nRetValue += 4;
			foreach (IMessage xdr in this.petInventory)
			{
				nRetValue += Serializer.GetMessageLength(xdr);
			}
			nRetValue += Serializer.GetByteLength(this.twoStarPoint);
			nRetValue += Serializer.GetByteLength(this.threeStarPoint);
			nRetValue += Serializer.GetByteLength(this.equipPet);

			return nRetValue;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				// HostToNetworkOrder makes the identifier big-endian whatever the host byte order;
				// it pairs with NetworkToHostOrder in Load.
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveInt(stream, this.errCode);
			Serializer.SaveUInt(stream, this.cash);
			Serializer.SaveUInt(stream, this.coin);
			// The count goes ahead of the elements so Load knows how many slots to read. A count
			// of 2 is written as bytes 00 00 00 02; an empty list writes only four zero bytes and
			// no elements.
			stream.Write(IPAddress.HostToNetworkOrder(this.petInventory.Count));
			foreach (IMessage xdr in this.petInventory)
			{
				Serializer.SaveMessage(stream, xdr);
			}
			Serializer.SaveByte(stream, this.twoStarPoint);
			Serializer.SaveByte(stream, this.threeStarPoint);
			Serializer.SaveByte(stream, this.equipPet);
		}

		/// <summary>
		/// Reads fields into this instance in Save's order. On an identifier mismatch it throws
		/// after consuming four bytes, before any field is assigned, so the object keeps its
		/// earlier values.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				// This local hides the constant of the same name, which is why the comparison
				// below qualifies the constant with the class name.
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_3_PetMainToC.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_3_PetMainToC.Load() - Invalid message identifier");
				}
			}

			this.errCode = Serializer.LoadInt(stream);
			this.cash = Serializer.LoadUInt(stream);
			this.coin = Serializer.LoadUInt(stream);
			// Clearing first stops a reused object from appending slots to those left by an
			// earlier Load.
			this.petInventory.Clear();
			// A count of zero or a negative value runs the loop no times and leaves the list
			// empty.
			int nPetInventoryCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < nPetInventoryCount; ++i)
			{
				// A new slot is created for each element, so list entries never share one object.
				XXP_TELRERO_V9_3_PetSlot Value = new XXP_TELRERO_V9_3_PetSlot();
				Serializer.LoadMessage(stream, Value);
				this.petInventory.Add(Value);
			}
			this.twoStarPoint = Serializer.LoadByte(stream);
			this.threeStarPoint = Serializer.LoadByte(stream);
			this.equipPet = Serializer.LoadByte(stream);
		}
			
		/// <summary>
		/// Must be set before GetLength, Save or Load to have an effect. Writer and reader must use
		/// the same setting, because a flagged object neither writes nor expects the identifier.
		/// </summary>
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}

	/// <summary>
	/// Carries only two 64-bit user numbers, written as userNo then friendUserNo after the optional
	/// identifier.
	/// </summary>
	public sealed class XXP_LINEPANGPANG_V9_4_FriendPetInfoToS : IMessage
	{
		public const int nMsgID = 105533722;

		private bool bSubMessageFlag;

		public Int64 userNo;
		public Int64 friendUserNo;

		public XXP_LINEPANGPANG_V9_4_FriendPetInfoToS()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_4_FriendPetInfoToS";
		}

		/// <summary>
		/// With no list or string, the size depends only on the flag: the identifier length (if
		/// present) plus two long lengths.
		/// </summary>
		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetLongLength(this.userNo);
			nRetValue += Serializer.GetLongLength(this.friendUserNo);

			return nRetValue;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveLong(stream, this.userNo);
			Serializer.SaveLong(stream, this.friendUserNo);
		}

		/// <summary>
		/// Reads userNo before friendUserNo; swapping these two lines would silently exchange the
		/// values, because both have the same type and size.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_4_FriendPetInfoToS.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_4_FriendPetInfoToS.Load() - Invalid message identifier");
				}
			}

			this.userNo = Serializer.LoadLong(stream);
			this.friendUserNo = Serializer.LoadLong(stream);
		}
			
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}

	/// <summary>
	/// Same shape as the first class but without the two amounts and two of the bytes: an error
	/// code, a 64-bit user number, a UTF-8 nickname, a pet slot list and one trailing byte.
	/// </summary>
	public sealed class XXP_LINEPANGPANG_V9_4_FriendPetInfoToC : IMessage
	{
		public const int nMsgID = 121693610;

		private bool bSubMessageFlag;

		public Int32 errCode;
		public Int64 friendUserNo;
		public String friendUserNick;
		public List<XXP_TELRERO_V9_3_PetSlot> petInventory = new List<XXP_TELRERO_V9_3_PetSlot>();
		public byte equipPet;

		public XXP_LINEPANGPANG_V9_4_FriendPetInfoToC()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_4_FriendPetInfoToC";
		}

		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetIntLength(this.errCode);
			nRetValue += Serializer.GetLongLength(this.friendUserNo);
			// Passes the same "utf-8" encoding name as Save and Load, so the counted size matches
			// the bytes actually written.
			nRetValue += Serializer.GetStringLength(this.friendUserNick, "utf-8");
			nRetValue += 4;
			foreach (IMessage xdr in this.petInventory)
			{
				nRetValue += Serializer.GetMessageLength(xdr);
			}
			nRetValue += Serializer.GetByteLength(this.equipPet);

			return nRetValue;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveInt(stream, this.errCode);
			Serializer.SaveLong(stream, this.friendUserNo);
			Serializer.SaveString(stream, this.friendUserNick, "utf-8");
			// The count prefix precedes the slots; equipPet is written only after the last slot,
			// so a reader must consume every slot before reaching it.
			stream.Write(IPAddress.HostToNetworkOrder(this.petInventory.Count));
			foreach (IMessage xdr in this.petInventory)
			{
				Serializer.SaveMessage(stream, xdr);
			}
			Serializer.SaveByte(stream, this.equipPet);
		}

		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_4_FriendPetInfoToC.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_4_FriendPetInfoToC.Load() - Invalid message identifier");
				}
			}

			this.errCode = Serializer.LoadInt(stream);
			this.friendUserNo = Serializer.LoadLong(stream);
			this.friendUserNick = Serializer.LoadString(stream, "utf-8");
			// Clears before refilling so a reused instance does not keep pets from a previous
			// Load.
			this.petInventory.Clear();
			int nPetInventoryCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < nPetInventoryCount; ++i)
			{
				XXP_TELRERO_V9_3_PetSlot Value = new XXP_TELRERO_V9_3_PetSlot();
				Serializer.LoadMessage(stream, Value);
				this.petInventory.Add(Value);
			}
			// Read last, after the loop, matching its position in Save.
			this.equipPet = Serializer.LoadByte(stream);
		}
			
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}

	/// <summary>
	/// Same layout as the friend lookup class, with leagueUserNo in the second position.
	/// </summary>
	public sealed class XXP_LINEPANGPANG_V9_4_LeagueUserPetInfoToS : IMessage
	{
		public const int nMsgID = 158363802;

		private bool bSubMessageFlag;

		public Int64 userNo;
		public Int64 leagueUserNo;

		public XXP_LINEPANGPANG_V9_4_LeagueUserPetInfoToS()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_4_LeagueUserPetInfoToS";
		}

		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetLongLength(this.userNo);
			nRetValue += Serializer.GetLongLength(this.leagueUserNo);

			return nRetValue;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveLong(stream, this.userNo);
			Serializer.SaveLong(stream, this.leagueUserNo);
		}

		/// <summary>
		/// Checks the identifier unless flagged, then reads the two longs in Save's order.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_4_LeagueUserPetInfoToS.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_4_LeagueUserPetInfoToS.Load() - Invalid message identifier");
				}
			}

			this.userNo = Serializer.LoadLong(stream);
			this.leagueUserNo = Serializer.LoadLong(stream);
		}
			
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}

	/// <summary>
	/// Same field layout as the friend pet reply, with league-named fields; the two classes differ
	/// on the wire only by their identifier.
	/// </summary>
	public sealed class XXP_LINEPANGPANG_V9_4_LeagueUserPetInfoToC : IMessage
	{
		public const int nMsgID = 77836298;

		private bool bSubMessageFlag;

		public Int32 errCode;
		public Int64 leagueUserNo;
		public String leagueUserNick;
		public List<XXP_TELRERO_V9_3_PetSlot> petInventory = new List<XXP_TELRERO_V9_3_PetSlot>();
		public byte equipPet;

		public XXP_LINEPANGPANG_V9_4_LeagueUserPetInfoToC()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_4_LeagueUserPetInfoToC";
		}

		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetIntLength(this.errCode);
			nRetValue += Serializer.GetLongLength(this.leagueUserNo);
			// The nickname size counts with the same encoding name used by Save and Load below.
			nRetValue += Serializer.GetStringLength(this.leagueUserNick, "utf-8");
			nRetValue += 4;
			foreach (IMessage xdr in this.petInventory)
			{
				nRetValue += Serializer.GetMessageLength(xdr);
			}
			nRetValue += Serializer.GetByteLength(this.equipPet);

			return nRetValue;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveInt(stream, this.errCode);
			Serializer.SaveLong(stream, this.leagueUserNo);
			Serializer.SaveString(stream, this.leagueUserNick, "utf-8");
			// Writes the count big-endian, then each slot, then the single byte; GetLength
			// accounts for these as 4, the per-slot lengths and one byte length.
			stream.Write(IPAddress.HostToNetworkOrder(this.petInventory.Count));
			foreach (IMessage xdr in this.petInventory)
			{
				Serializer.SaveMessage(stream, xdr);
			}
			Serializer.SaveByte(stream, this.equipPet);
		}

		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_4_LeagueUserPetInfoToC.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_4_LeagueUserPetInfoToC.Load() - Invalid message identifier");
				}
			}

			this.errCode = Serializer.LoadInt(stream);
			this.leagueUserNo = Serializer.LoadLong(stream);
			this.leagueUserNick = Serializer.LoadString(stream, "utf-8");
			// Clears first so the slots from an earlier Load on this object are not kept.
			this.petInventory.Clear();
			// A zero or negative count leaves the list empty and moves straight on to reading
			// equipPet.
			int nPetInventoryCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < nPetInventoryCount; ++i)
			{
				XXP_TELRERO_V9_3_PetSlot Value = new XXP_TELRERO_V9_3_PetSlot();
				Serializer.LoadMessage(stream, Value);
				this.petInventory.Add(Value);
			}
			this.equipPet = Serializer.LoadByte(stream);
		}
			
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}

	/// <summary>
	/// Carries a 64-bit user number followed by one byte.
	/// </summary>
	public sealed class XXP_LINEPANGPANG_V9_EquipPetToS : IMessage
	{
		public const int nMsgID = 212311898;

		private bool bSubMessageFlag;

		public Int64 userNo;
		/// <summary>
		/// A single byte, so only values 0 to 255 can be sent.
		/// </summary>
		public byte petID;

		public XXP_LINEPANGPANG_V9_EquipPetToS()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_EquipPetToS";
		}

		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetLongLength(this.userNo);
			nRetValue += Serializer.GetByteLength(this.petID);

			return nRetValue;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveLong(stream, this.userNo);
			Serializer.SaveByte(stream, this.petID);
		}

		/// <summary>
		/// Unless flagged, reads and checks the identifier, then reads the long and then the byte.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_EquipPetToS.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_EquipPetToS.Load() - Invalid message identifier");
				}
			}

			this.userNo = Serializer.LoadLong(stream);
			this.petID = Serializer.LoadByte(stream);
		}
			
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}

	/// <summary>
	/// Carries an error code followed by one byte.
	/// </summary>
	public sealed class XXP_LINEPANGPANG_V9_EquipPetToC : IMessage
	{
		public const int nMsgID = 151198090;

		private bool bSubMessageFlag;

		public Int32 errCode;
		public byte equipPetID;

		public XXP_LINEPANGPANG_V9_EquipPetToC()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_EquipPetToC";
		}

		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetIntLength(this.errCode);
			nRetValue += Serializer.GetByteLength(this.equipPetID);

			return nRetValue;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveInt(stream, this.errCode);
			Serializer.SaveByte(stream, this.equipPetID);
		}

		/// <summary>
		/// Reads errCode before equipPetID, matching the order in Save.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_EquipPetToC.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_EquipPetToC.Load() - Invalid message identifier");
				}
			}

			this.errCode = Serializer.LoadInt(stream);
			this.equipPetID = Serializer.LoadByte(stream);
		}
			
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}

	/// <summary>
	/// Has no list of its own. It is the element type of friendRankingList, where
	/// Serializer.SaveMessage and LoadMessage encode each entry.
	/// </summary>
	public sealed class XXP_LINEPANGPANG_V9_FriendRankingInfo : IMessage
	{
		public const int nMsgID = 65977194;

		private bool bSubMessageFlag;

		public UInt16 rank;
		public Int64 userNo;
		/// <summary>
		/// Encoded as UTF-8 like photoURL; both strings go through the same encoding name in all
		/// three methods.
		/// </summary>
		public String nick;
		public UInt32 rankingScore;
		public String photoURL;
		public byte equipFrameIndex;
		public byte equipPetID;
		/// <summary>
		/// Booleans are sized and written through Serializer, like the other scalars, so their wire
		/// size follows Serializer's rules.
		/// </summary>
		public Boolean isDormant;
		public Boolean isDormantGift;
		public UInt16 remainGiveHPSec;

		public XXP_LINEPANGPANG_V9_FriendRankingInfo()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_FriendRankingInfo";
		}

		/// <summary>
		/// Sums ten fields, two of them strings, so the total varies with the content of nick and
		/// photoURL.
		/// </summary>
		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetUShortLength(this.rank);
			nRetValue += Serializer.GetLongLength(this.userNo);
			nRetValue += Serializer.GetStringLength(this.nick, "utf-8");
			nRetValue += Serializer.GetUIntLength(this.rankingScore);
			nRetValue += Serializer.GetStringLength(this.photoURL, "utf-8");
			nRetValue += Serializer.GetByteLength(this.equipFrameIndex);
			nRetValue += Serializer.GetByteLength(this.equipPetID);
			nRetValue += Serializer.GetBooleanLength(this.isDormant);
			nRetValue += Serializer.GetBooleanLength(this.isDormantGift);
			nRetValue += Serializer.GetUShortLength(this.remainGiveHPSec);

			return nRetValue;
		}

		/// <summary>
		/// Writes the ten fields in the same order GetLength counts them and Load reads them; any
		/// reordering must be applied to all three methods.
		/// </summary>
		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveUShort(stream, this.rank);
			Serializer.SaveLong(stream, this.userNo);
			Serializer.SaveString(stream, this.nick, "utf-8");
			Serializer.SaveUInt(stream, this.rankingScore);
			Serializer.SaveString(stream, this.photoURL, "utf-8");
			Serializer.SaveByte(stream, this.equipFrameIndex);
			Serializer.SaveByte(stream, this.equipPetID);
			Serializer.SaveBoolean(stream, this.isDormant);
			Serializer.SaveBoolean(stream, this.isDormantGift);
			Serializer.SaveUShort(stream, this.remainGiveHPSec);
		}

		/// <summary>
		/// Reads the identifier only when the flag is off, then fills all ten fields in Save's
		/// order.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_FriendRankingInfo.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_FriendRankingInfo.Load() - Invalid message identifier");
				}
			}

			this.rank = Serializer.LoadUShort(stream);
			this.userNo = Serializer.LoadLong(stream);
			this.nick = Serializer.LoadString(stream, "utf-8");
			this.rankingScore = Serializer.LoadUInt(stream);
			this.photoURL = Serializer.LoadString(stream, "utf-8");
			this.equipFrameIndex = Serializer.LoadByte(stream);
			this.equipPetID = Serializer.LoadByte(stream);
			this.isDormant = Serializer.LoadBoolean(stream);
			this.isDormantGift = Serializer.LoadBoolean(stream);
			this.remainGiveHPSec = Serializer.LoadUShort(stream);
		}
			
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}

	/// <summary>
	/// Carries a 64-bit user number, one boolean and an unsigned 32-bit offset.
	/// </summary>
	public sealed class XXP_LINEPANGPANG_V9_FriendRankingToS : IMessage
	{
		public const int nMsgID = 256884730;

		private bool bSubMessageFlag;

		public Int64 userNo;
		public Boolean isSingleMode;
		public UInt32 rankingOffset;

		public XXP_LINEPANGPANG_V9_FriendRankingToS()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_FriendRankingToS";
		}

		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetLongLength(this.userNo);
			nRetValue += Serializer.GetBooleanLength(this.isSingleMode);
			nRetValue += Serializer.GetUIntLength(this.rankingOffset);

			return nRetValue;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveLong(stream, this.userNo);
			Serializer.SaveBoolean(stream, this.isSingleMode);
			Serializer.SaveUInt(stream, this.rankingOffset);
		}

		/// <summary>
		/// Reads userNo, isSingleMode and rankingOffset in the same order Save writes them.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_FriendRankingToS.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_FriendRankingToS.Load() - Invalid message identifier");
				}
			}

			this.userNo = Serializer.LoadLong(stream);
			this.isSingleMode = Serializer.LoadBoolean(stream);
			this.rankingOffset = Serializer.LoadUInt(stream);
		}
			
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}

	/// <summary>
	/// Carries an error code, a signed 32-bit seconds value and a list of ranking entries. The list
	/// is the last item on the wire.
	/// </summary>
	public sealed class XXP_LINEPANGPANG_V9_FriendRankingToC : IMessage
	{
		public const int nMsgID = 110072954;

		private bool bSubMessageFlag;

		public Int32 errCode;
		public Int32 remainInitSec;
		public List<XXP_LINEPANGPANG_V9_FriendRankingInfo> friendRankingList = new List<XXP_LINEPANGPANG_V9_FriendRankingInfo>();

		public XXP_LINEPANGPANG_V9_FriendRankingToC()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_FriendRankingToC";
		}

		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetIntLength(this.errCode);
			nRetValue += Serializer.GetIntLength(this.remainInitSec);
			// Adds four bytes for the list count that Save writes as a raw Int32; each entry then
			// adds its own length.
			nRetValue += 4;
			foreach (IMessage xdr in this.friendRankingList)
			{
				nRetValue += Serializer.GetMessageLength(xdr);
			}

			return nRetValue;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveInt(stream, this.errCode);
			Serializer.SaveInt(stream, this.remainInitSec);
			// With three entries the count is written as bytes 00 00 00 03, followed by the three
			// encoded entries.
			stream.Write(IPAddress.HostToNetworkOrder(this.friendRankingList.Count));
			foreach (IMessage xdr in this.friendRankingList)
			{
				Serializer.SaveMessage(stream, xdr);
			}
		}

		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_FriendRankingToC.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_FriendRankingToC.Load() - Invalid message identifier");
				}
			}

			this.errCode = Serializer.LoadInt(stream);
			this.remainInitSec = Serializer.LoadInt(stream);
			// Clears first so a reused object holds only the entries from this stream.
			this.friendRankingList.Clear();
			int nFriendRankingListCount = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			for (int i = 0; i < nFriendRankingListCount; ++i)
			{
				// Each entry is created fresh and filled by Serializer.LoadMessage before being
				// added to the list.
				XXP_LINEPANGPANG_V9_FriendRankingInfo Value = new XXP_LINEPANGPANG_V9_FriendRankingInfo();
				Serializer.LoadMessage(stream, Value);
				this.friendRankingList.Add(Value);
			}
		}
			
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}
	
	/// <summary>
	/// Carries two booleans and no list; isOpen is written before isEnableDownload.
	/// </summary>
	public sealed class XXP_LINEPANGPANG_V9_3_OpenHelloWeenStampEventToC : IMessage
	{
		public const int nMsgID = 5177706;

		private bool bSubMessageFlag;

		public Boolean isOpen;
		public Boolean isEnableDownload;

		public XXP_LINEPANGPANG_V9_3_OpenHelloWeenStampEventToC()
		{
			this.bSubMessageFlag = false;
		}

		public override Int32 GetID()
		{
			return nMsgID;
		}

		public override String GetName()
		{
			return "XXP_LINEPANGPANG_V9_3_OpenHelloWeenStampEventToC";
		}

		/// <summary>
		/// The size is the identifier length when the flag is off, plus two boolean lengths.
		/// </summary>
		public override Int32 GetLength()
		{
			Int32 nRetValue = 0;

			if (!this.bSubMessageFlag)
			{
				nRetValue += Serializer.GetIntLength(nMsgID);
			}

			nRetValue += Serializer.GetBooleanLength(this.isOpen);
			nRetValue += Serializer.GetBooleanLength(this.isEnableDownload);

			return nRetValue;
		}

		public override void Save(BinaryWriter stream)
		{
			if (!this.bSubMessageFlag)
			{
				stream.Write(IPAddress.HostToNetworkOrder(nMsgID));
			}

			Serializer.SaveBoolean(stream, this.isOpen);
			Serializer.SaveBoolean(stream, this.isEnableDownload);
		}

		/// <summary>
		/// Rejects a mismatched identifier before reading the two booleans in Save's order.
		/// </summary>
		public override void Load(BinaryReader stream)
		{
			if (!this.bSubMessageFlag)
			{
				Int32 nMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
				if (nMsgID != XXP_LINEPANGPANG_V9_3_OpenHelloWeenStampEventToC.nMsgID)
				{
					throw new XDRException("XXP_LINEPANGPANG_V9_3_OpenHelloWeenStampEventToC.Load() - Invalid message identifier");
				}
			}

			this.isOpen = Serializer.LoadBoolean(stream);
			this.isEnableDownload = Serializer.LoadBoolean(stream);
		}
			
		public override void SetSubMessageFlag(bool bSubMessageFlag)
		{
			this.bSubMessageFlag = bSubMessageFlag;
		}
		public override Boolean GetSubMessageFlag()
		{
			return this.bSubMessageFlag;
		}
	}
