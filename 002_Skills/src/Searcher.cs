/*
 * Finds the User with a given member number in the room Caramel.instance has joined, or returns
 * null when there is no room or no match.
 */
using UnityEngine;
using System.Security.Cryptography;

public class Searcher
{
    public Searcher()
    {
    }
    
    public static User UserOf( long memberNo )
    {
        ulong target = ( ulong )memberNo;
        
        User found = null;

        Room room = Caramel.instance.joinedRoom;

        if( null == room )
        {
            return null;
        }

        room._users.TryGetValue( target, out found );
        
        return found;
    }
}
