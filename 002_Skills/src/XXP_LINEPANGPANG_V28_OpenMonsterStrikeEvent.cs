/*
 * Carries a single flag telling whether the monster-strike event is open, and serializes it behind
 * the usual optional message ID. Load throws XDRException on a foreign ID before reading the flag.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V28_OpenMonsterStrikeEvent : IMessage
{

	public const int	nMsgID = 212789226;
	private bool		bSubMessageFlag;
	
	public bool	isOpen;


	public XXP_LINEPANGPANG_V28_OpenMonsterStrikeEvent( )
	{
		this.bSubMessageFlag = false;
	}
	public override int GetID( )
	{
		return nMsgID;
	}
	public override string GetName( )
	{
		return "XXP_LINEPANGPANG_V28_OpenMonsterStrikeEvent";
	}
	public override int GetLength( )
	{
		int iLength = 0;
		if( !this.bSubMessageFlag )
			iLength += Serializer.GetIntLength( nMsgID );
		iLength += Serializer.GetBooleanLength( this.isOpen );

		return iLength;
	}
	public override void Save( BinaryWriter stream )
	{
		if( !this.bSubMessageFlag )
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ));
		Serializer.SaveBoolean( stream, this.isOpen );
	}
	public override void Load( BinaryReader stream )
	{
		if( !this.bSubMessageFlag )
		{
			int iMsgID = IPAddress.NetworkToHostOrder(stream.ReadInt32());
			if( iMsgID != XXP_LINEPANGPANG_V28_OpenMonsterStrikeEvent.nMsgID )
				throw new XDRException("XXP_LINEPANGPANG_V28_OpenMonsterStrikeEvent.Load() - Invalid message identifier");
		}

		// A single boolean follows the header, so the message's body is just this one value.
		this.isOpen	 = Serializer.LoadBoolean( stream );
	}
	public override void SetSubMessageFlag( bool bSubMessageFlag)
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}
	public override bool GetSubMessageFlag( )
	{
		return bSubMessageFlag;
	}

}
