/*
 * Holds a client-side snapshot of one lobby: identity, channel group, user counts, rooms, users,
 * and extra messages keyed by message ID. A lobby is filled in one of two ways. SetInfo copies
 * each value from an ILobbyInfo and keeps that source. Given an address and port instead, the
 * nested Info class reports the lobby's own fields back through ILobbyInfo along with them.
 */
using System.Collections.Generic;
using XLO.Client;

public class Lobby
{
    public string _name = string.Empty;
    public uint _id;
    public long _group;
    public string _groupName = string.Empty;
    public uint _userCount;
    public uint _userMax;
    public ILobbyInfo _info;
    public ILobby _join;
    public List<Room> _rooms = new List<Room>();
    public List<User> _users = new List<User>();
    public Table<int, XDR.IMessage> _extras = new Table<int, XDR.IMessage>();

    public Lobby()
    {
    }

    public Lobby(ILobbyInfo lobbyInfo)
    {
        SetInfo(lobbyInfo);
    }

    public Lobby(string address, uint port)
    {
        // Info reads this lobby's fields on each call, so values assigned later are what it
        // reports.
        _info = new Info(this, address, port);
    }

    public void SetInfo(ILobbyInfo lobbyInfo)
    {
        _id = lobbyInfo.GetLobbyID();
        _name = lobbyInfo.GetLobbyName();

        _group = lobbyInfo.GetChannelGroupId();
        _groupName = lobbyInfo.GetChannelGroupName();

        _userCount = lobbyInfo.GetCurUserCount();
        _userMax = lobbyInfo.GetMaxUserCount();

        // The source is kept, so _info can be a different object from the one whose values were
        // copied.
        _info = lobbyInfo;
    }

    public void SetExtras(XDR.IMessage[] extraInfos)
    {
        // A null array and null entries are skipped. A later message with the same ID replaces the
        // earlier one.
        if (extraInfos == null) return;

        foreach (XDR.IMessage extraInfo in extraInfos)
        {
            if (extraInfo == null) continue;

            _extras[extraInfo.GetID()] = extraInfo;
        }
    }

    class Info : ILobbyInfo
    {
        Lobby _lobby;
        string _address;
        uint _port;

        public Info(Lobby lobby, string address, uint port)
        {
            _lobby = lobby; 
            _address = address;
            _port = port;
        }

        public uint GetLobbyID()
        {
            return _lobby._id;
        }

        public string GetLobbyName()
        {
            return _lobby._name;
        }

        public long GetChannelGroupId()
        {
            return _lobby._group;
        }

        public string GetChannelGroupName()
        {
            return _lobby._groupName;
        }

        public uint GetCurUserCount()
        {
            return _lobby._userCount;
        }

        public uint GetMaxUserCount()
        {
            return _lobby._userMax;
        }

        public string GetIp()
        {
            return _address;
        }

        public uint GetPort()
        {
            return _port;
        }

        /// <summary>
        /// Data passed in is discarded, and GetData always returns null.
        /// </summary>
        public void SetData(object data)
        {
            // nothing
        }

        public object GetData()
        {
            return null;
        }
    }
}
