/*
 * Converts a message holding a byte grade, an int hatch rate and a list of ushort pet ids to and
 * from a binary stream. GetLength, Save and Load walk the same fields in the same order: an
 * optional message id header, grade, hatchRate, a four-byte list count, then each id. The
 * sub-message flag decides whether the id header is counted, written and checked, so writer and
 * reader must agree on it.
 */
using System;
using System.IO;
using System.Net;
using System.Collections.Generic;
using XDR;
using XDR.Translator;

public sealed class XXP_LINEPANGPANG_V57_0_PetRateInfo : IMessage
{
	public const int nMsgID = 265424682;
	private bool bSubMessageFlag;

	public byte grade;
	public int hatchRate;
	public List< ushort > petIdList = new List< ushort >();

	public XXP_LINEPANGPANG_V57_0_PetRateInfo()
	{
		bSubMessageFlag = false;
	}

	public override int GetID()
	{
		return nMsgID;
	}

	public override string GetName()
	{
		return "XXP_LINEPANGPANG_V57_0_PetRateInfo";
	}

	public override int GetLength()
	{
		int nSize = 0;

		if( !bSubMessageFlag )
		{
			nSize += Serializer.GetIntLength( nMsgID );
		}

		nSize += Serializer.GetByteLength( grade );
		nSize += Serializer.GetIntLength( hatchRate );
		// Four bytes for the list count, which Save writes directly in network order rather than
		// through Serializer.
		nSize += 4;
		foreach( ushort petId in petIdList )
		{
			nSize += Serializer.GetUShortLength( petId );
		}

		return nSize;
	}

	public override void Save( BinaryWriter stream )
	{
		if( !bSubMessageFlag )
		{
			stream.Write( IPAddress.HostToNetworkOrder( nMsgID ) );
		}

		Serializer.SaveByte( stream, grade );
		Serializer.SaveInt( stream, hatchRate );
		// The count goes out big-endian and Load turns it back to host order; it is needed because
		// the ids themselves carry no end marker.
		stream.Write( IPAddress.HostToNetworkOrder( petIdList.Count ) );
		foreach( ushort petId in petIdList )
		{
			Serializer.SaveUShort( stream, petId );
		}
	}

	public override void Load( BinaryReader stream )
	{
		if( !bSubMessageFlag )
		{
			int nMessageID = stream.ReadInt32();

			nMessageID = IPAddress.NetworkToHostOrder( nMessageID );

			// A header that does not match this message's id throws XDRException before any field
			// is read.
			if( nMessageID != nMsgID )
			{
				throw new XDRException( "XXP_LINEPANGPANG_V57_0_PetRateInfo.Load() - Invalid message identifier" );
			}
		}

		grade = Serializer.LoadByte( stream );
		hatchRate = Serializer.LoadInt( stream );
		// Clearing first stops ids from an earlier Load on the same instance from piling up.
		petIdList.Clear();
		{
			int nMessageCount = stream.ReadInt32();

			nMessageCount = IPAddress.NetworkToHostOrder( nMessageCount );

			// A count of zero or less reads no ids and leaves the list empty.
			for( int nSubMessageIndex = 0; nSubMessageIndex < nMessageCount; nSubMessageIndex++ )
			{
				ushort petId = Serializer.LoadUShort( stream );
				petIdList.Add( petId );
			}
		}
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
