/*
 * Declares the empty Sugar type, string constants grouped by class, a serializable list of
 * mismatching kinds, and Item, which copies fields from two info types into one object. The
 * constants are plain text, so constants with equal text, such as Creating.Password,
 * Joining.Password and Invited.Password, compare equal wherever they are used. Item's two SetInfo
 * methods fill different fields, and both send the server timestamps they read through
 * ServerTimeToLocalTime.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// What a flavor may carry beside its ingredients (Flavor.sugar); nothing sets one yet.
/// </summary>
public class Sugar {
}

/// <summary>
/// Dotted values carry their class name as a prefix, while undotted ones such as Restore carry
/// none.
/// </summary>
public class Disconnected {
    public const string
        Lobby = "Disconnected.Lobby",
        Room = "Disconnected.Room",

		LastLobbyType = "LastLobbyType",
        LastLobby = "LastLobby",
		LastRoom = "LastRoom",

        Restore = "Restore",
        RestoreRetry = "RestoreRetry",
        RestoreServer = "RestoreServer",

        ErrorOnRemove = "ErrorOnRemove";
}
public class Kicked {
    public const string 
		Lobby = "Kicked.Lobby",
        Room = "Kicked.Room",

		Reason = "Reason";
}
public class Logging {
    public const string
		In = "Logging.In",
        Out = "Logging.Out",
        Auto = "Auto",
        Reset = "Reset";
}
public class Restoring {
    public const string
		Lobby = "Restoring.Lobby",
        Room = "Restoring.Room",
        Retry = "Retry";
}
public class Listing {
    public const string
		Lobby = "Listing.Lobby",
        Room = "Listing.Room",
        User = "Listing.User",
        Photo = "Listing.Photo",
        Friend = "Listing.Friend",
        Record = "Listing.Record",

        Type = "Type",
        Index = "Index",
        Count = "Count",

        Check = "Check",

        InvalidOnDisconnect = "InvalidOnDisconnect";
}
public class Creating {
    public const string
        Room = "Creating.Room",
        
		Title = "Title",
        Password = "Password",
        MaxUser = "MaxUser",

        Payload = "Payload",

        Report = "Report",
        Timeout = "Timeout";
}
/// <summary>
/// Joining.Auto is "Joining.Auto" while Logging.Auto is just "Auto", so the two do not compare
/// equal.
/// </summary>
public class Joining {
    public const string
		Lobby = "Joining.Lobby",
        Auto = "Joining.Auto",
        Room = "Joining.Room",

        Password = "Password",

        Payload = "Payload",

        Report = "Report",
        Timeout = "Timeout";
}
public class Changed {
    public const string
        Nick = "Changed.Nick",
		Comment = "Changed.Comment",
        Photo = "Changed.Photo",

        Gender = "Changed.Gender",
        Age = "Changed.Age",

        Friend = "Changed.Friend",
        Public = "Changed.Public";
}
public class Leaving {
    public const string 
		Room = "Leaving.Room";
}
public class Inviting {
	public const string
		User = "Inviting.User",

		Number = "Number",
		Error = "Error",
		Reason = "Reason";
}
/// <summary>
/// Unlike the dotted Lobby constants of the other classes, Invited.Lobby is the plain text "Lobby".
/// </summary>
public class Invited {
	public const string
		Wait = "Invited.Wait",
		Alert = "Invited.Alert",
        Accept = "Invited.Accept",

		ToLobby = "ToLobby",
		ToRoom = "ToRoom",
		Cancel = "Cancel",

		Lobby = "Lobby",
        From = "From",

        Password = "Password",

        Error = "Error",
        Reason = "Reason";
}

[Serializable]
public class MismatchingFlavors {
	public string _kind;
	/// <summary>
	/// Starts empty when no mismatches are passed; Add keeps duplicates, and Remove drops only the
	/// first match.
	/// </summary>
	public List<string> _mismatches = new List<string>();

	public MismatchingFlavors(string kind, params string[] mismatches) {
		_kind = kind;
		_mismatches.AddRange(mismatches);
	}

	public string kind {
		get { return _kind;}
	}

	public int Count {
		get { return _mismatches.Count; }
	}

	/// <summary>
	/// The index must be from 0 to Count - 1, otherwise List throws ArgumentOutOfRangeException.
	/// </summary>
	public string this[int index] {
		get { return _mismatches[index]; }
		set { _mismatches[index] = value; }
	}

	public bool Contains(string kind) {
		return _mismatches.Contains(kind);
	}
	public void Add(string kind) {
		_mismatches.Add(kind);
	}
	public void Remove(string kind) {
		_mismatches.Remove(kind);
	}
}

public class Item {
	public long _sequence;
	public string _type;
	public int _totalCount;
	public int _remainCount;
	public bool _active;
	public bool _equipped;
	public int _slot;
	public DateTime _expirationDate;
	public DateTime _effectivityDate;
	public string _goods;
	public int _limitCount;
	public double _price;
	public double _refundPrice;
	public string _monetaryUnit;
	public TimeSpan _availablePeriod;
	public TimeSpan _effectivePeriod;
	public DateTime _launchingDate;
	public DateTime _closingDate;
	public bool _sale;
	
	public Item(){}
	public Item(_LBBY_ITEM info){
		SetInfo(info);
	}
	public Item(XXP_COMM_ShopItemInfo info){
		SetInfo(info);
	}
	public void SetInfo(_LBBY_ITEM info){
		_sequence = info.llItemSeq;
		_type = info.strItemId;
		_totalCount = info.nTotCount;
		_remainCount = info.nRemainCount;
		_active = info.bActivate;
		// A slot number above 0 counts as equipped, and 0 or less does not; the raw number is kept
		// in _slot.
		_equipped = info.nEqipSlot > 0;
		_slot = info.nEqipSlot;
		_expirationDate = ServerTimeToLocalTime(info.tItemExpiredDate);
		_effectivityDate = ServerTimeToLocalTime(info.tItemUseExpiredDate);
	}
	/// <summary>
	/// Treats serverDate as seconds since the Unix epoch in UTC and converts the result to local
	/// time; 86400 becomes exactly one day after the epoch, shifted by the local offset.
	/// </summary>
	public static DateTime ServerTimeToLocalTime(long serverDate) {
		return new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)
			.AddSeconds(serverDate).ToLocalTime();
	}
	/// <summary>
	/// Fills a different set of fields from the other SetInfo and leaves _sequence, _remainCount,
	/// _active, _equipped, _slot, _expirationDate and _effectivityDate unchanged, so a fresh Item
	/// built from this info keeps their defaults.
	/// </summary>
	public void SetInfo(XXP_COMM_ShopItemInfo info){
		_type = info.strItemId;
		_goods = info.strProductId;
		_monetaryUnit = info.strMonetaryUnit;
		_price = info.dPrice;
		_refundPrice = info.dRefundPrice;
		// The long counts are cast to int without a check, so values beyond the int range keep
		// only their low 32 bits.
		_totalCount = (int)info.llCount;
		_limitCount = (int)info.llBuyLimitCount;
		// The periods arrive in minutes, while the sale dates are seconds that go through
		// ServerTimeToLocalTime.
		_availablePeriod = TimeSpan.FromMinutes(info.tItemExpiredTime);
		_effectivePeriod = TimeSpan.FromMinutes(info.tItemUseExpiredTime);
		_launchingDate = ServerTimeToLocalTime(info.tItemSaleStartDate);
		_closingDate = ServerTimeToLocalTime(info.tItemSaleEndDate);
		_sale = info.bSale;
	}
}
