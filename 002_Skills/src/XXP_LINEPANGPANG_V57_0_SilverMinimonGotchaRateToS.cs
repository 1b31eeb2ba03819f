/*
 * Converts a message carrying only a long userNo to and from a binary stream. Unless the
 * sub-message flag is set, Save writes the message id as a network-order int before userNo. Load
 * reads that id back, checks it, and only then reads userNo.
 */
using System.IO;
using System.Net;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToS : IMessage
{
	public const int nMsgID = 84589146;
	/// <summary>
	/// When true, the id header is not counted, written or expected.
	/// </summary>
	private bool bSubMessageFlag;

	public long userNo;

	public XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToS()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToS";
	}

	public override int GetLength()
	{
		int nSize = 0;

		if( !bSubMessageFlag )
		{
			nSize += Serializer.GetIntLength( nMsgID );
		}

		nSize += Serializer.GetLongLength( userNo );

		return nSize;
	}

	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		Serializer.SaveLong( stream, userNo );
	}

	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = stream.ReadInt32();

			nMessageID = IPAddress.NetworkToHostOrder( nMessageID );

			// A mismatched id throws XDRException and leaves userNo unchanged.
			if( nMessageID != nMsgID )
			{
				throw new XDRException( "XXP_LINEPANGPANG_V57_0_SilverMinimonGotchaRateToS.Load() - Invalid message identifier" );
			}
		}

		userNo = Serializer.LoadLong( stream );
	}

	public override void SetSubMessageFlag( bool bSubMessageFlag )
	{
		this.bSubMessageFlag = bSubMessageFlag;
	}

	public override bool GetSubMessageFlag()
	{
		return bSubMessageFlag;
	}

}
