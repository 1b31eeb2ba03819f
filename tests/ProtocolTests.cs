/*
 * Checks message serialization. Messages saved as frames load back equal, and a frame of another
 * message type is refused. Scalars and strings are written big-endian, and nested messages go
 * without their ids. Reflection over every message type checks unique ids and lengths that match
 * the bytes written and read. The first test resets the host and adds Caramel; the rest call the
 * serializer directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using XDR;
using XDR.Translator;
using Xunit;

[Collection("Scene")]
public class ProtocolTests
{
	[Fact]
	public void MessagesSavedAsFramesLoadBackWithEqualFields()
	{
		Host.Reset();
		new GameObject("Caramel").AddComponent<Caramel>();
		// Values reach past narrower types: cash above int.MaxValue, a date past 32 bits, a
		// negative error code.
		var play = new XXP_TELRERO_V31_6_PreSinglePlayStartToC { errCode = -2, cash = 3000000000, startDate = 1L << 40, lv = 200 };
		play.treasure[1] = true;
		play.lastWeekScoreRate[3] = 1.5f;
		play.rareItemInfo.Add(new XXP_TELRERO_V7_RareItemInfo { itemCode = 77, price = 900, onSale = true });
		var ranking = new CYLERIX_TELRERO_V30_9_LeagueRankingToC { myScore = 123456 };
		// A non-ASCII nickname and a null photo URL cover string encoding and the null case.
		ranking.leagueRankingList.Add(new CYLERIX_TELRERO_V9_4_LeagueRankingInfo { userNo = -5, nick = "명수 é", photoURL = null });
		byte[] frames = CaramelBehaviour.SaveMessages(play, ranking);

		IMessage[] loaded = CaramelBehaviour.LoadMessages(frames);

		Assert.Equal(2, loaded.Length);
		var p = Assert.IsType<XXP_TELRERO_V31_6_PreSinglePlayStartToC>(loaded[0]);
		Assert.True(p.treasure[1]);
		Assert.Equal(1.5f, p.lastWeekScoreRate[3]);
		Assert.Equal(900u, p.rareItemInfo.Single().price);
		var r = Assert.IsType<CYLERIX_TELRERO_V30_9_LeagueRankingToC>(loaded[1]);
		Assert.Equal("명수 é", r.leagueRankingList.Single().nick);
		// A null string is saved as a zero length, so it loads back as empty.
		Assert.Equal("", r.leagueRankingList.Single().photoURL);
		// Every field equal, and the loaded messages are top-level again (their ids are written).
		Assert.Equal(frames, CaramelBehaviour.SaveMessages(loaded));
	}

	[Fact]
	public void LoadRejectsAFrameOfAnotherMessage()
	{
		byte[] frame = CaramelBehaviour.SaveMessage(new XXP_LINEPANGPANG_AddHPToC { errCode = 1 });
		// Loading checks the frame's id and throws XDRException when the frame belongs to another
		// message.
		Assert.Throws<XDRException>(() => new XXP_TELRERO_V9_7_PaySinglePlayCostToC().Load(new BinaryReader(new MemoryStream(frame))));
	}

	[Fact]
	public void SerializerWritesBigEndianScalarsAndCountedStrings()
	{
		var stream = new MemoryStream();
		var writer = new BinaryWriter(stream);
		Serializer.SaveInt(writer, 0x01020304);
		Serializer.SaveUShort(writer, 0xABCD);
		Serializer.SaveLong(writer, 0x0102030405060708);
		Serializer.SaveBoolean(writer, true);
		Serializer.SaveString(writer, "é", "utf-8");
		Serializer.SaveString(writer, null, "utf-8");

		// The scalars are written big-endian, 0x01020304 as 1, 2, 3, 4, and a boolean takes one
		// byte. A string is a four-byte length (2) followed by its UTF-8 bytes, and null is a zero
		// length.
		Assert.Equal(new byte[] { 1, 2, 3, 4, 0xAB, 0xCD, 1, 2, 3, 4, 5, 6, 7, 8, 1, 0, 0, 0, 2, 0xC3, 0xA9, 0, 0, 0, 0 }, stream.ToArray());
		// GetStringLength counts the length prefix and the bytes: 4 + 2 = 6, and 4 for null.
		Assert.Equal(6, Serializer.GetStringLength("é", "utf-8"));
		Assert.Equal(4, Serializer.GetStringLength(null, "utf-8"));
	}

	[Fact]
	public void NestedMessageIsWrittenWithoutItsIdAndItsFlagIsRestored()
	{
		var info = new XXP_TELRERO_V7_RareItemInfo { itemCode = 9 };
		var stream = new MemoryStream();
		Serializer.SaveMessage(new BinaryWriter(stream), info);
		Assert.False(info.GetSubMessageFlag());
		// A message saved on its own through SaveMessage goes without its four-byte id, so it
		// takes GetLength() less 4 bytes, and its sub-message flag stays false.
		Assert.Equal(info.GetLength() - 4, stream.Length);
		Assert.Equal(info.GetLength() - 4, Serializer.GetMessageLength(info));

		var nested = new XXP_TELRERO_V7_RareItemInfo();
		nested.SetSubMessageFlag(true);
		stream.Position = 0;
		// Loading keeps a sub-message flag that was set beforehand.
		Serializer.LoadMessage(new BinaryReader(stream), nested);
		Assert.True(nested.GetSubMessageFlag());
		Assert.Equal(9L, nested.itemCode);
	}

	[Fact]
	public void EveryMessageHasItsOwnIdAndSavesAsManyBytesAsItsLength()
	{
		// Each id maps to the first type that used it, so a clash names both types.
		var ids = new Dictionary<int, string>();
		// FlavorMessage is load-only: it saves nothing.
		foreach (Type type in typeof(IMessage).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(IMessage)) && t.Name != "FlavorMessage"))
		{
			var message = (IMessage) Activator.CreateInstance(type);
			Assert.Equal((int) type.GetField("nMsgID").GetValue(null), message.GetID());
			Assert.True(ids.TryAdd(message.GetID(), type.Name), type.Name + " has the id of " + ids.GetValueOrDefault(message.GetID()));
			byte[] bytes = CaramelBehaviour.SaveMessage(message);
			// A default message must save exactly GetLength bytes, and a fresh instance must read
			// all of them, no more and no less.
			Assert.True(message.GetLength() == bytes.Length, type.Name);
			var stream = new MemoryStream(bytes);
			((IMessage) Activator.CreateInstance(type)).Load(new BinaryReader(stream));
			Assert.True(stream.Position == bytes.Length, type.Name);
		}
	}
}
