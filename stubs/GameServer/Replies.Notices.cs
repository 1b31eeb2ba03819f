// Game server stand-in: the notices. The join carries the notice board (a notice shown once, and
// one shown on each login until the user mutes it for the day) and the lobby's slide news.
using System;
using System.Collections.Generic;
using XDR;

public static partial class Replies
{
	// NoticePopup.NoticeType.Text.
	const int NOTICE_TEXT = 0x1000;

	static void JoinNotices(Member member, List<IMessage> extras)
	{
		XXP_TELRERO_V31_9_NoticeListToC notices = new XXP_TELRERO_V31_9_NoticeListToC();
		DateTime start = DateTime.Now.Date, end = start.AddDays(7);
		string[] texts = { "Welcome to the puzzle! Play a game to win coins.", "Maintenance next week: the game rests for an hour." };
		for (int i = 0; i < texts.Length; i++) {
			XXP_TELRERO_V31_9_NoticeInfo notice = new XXP_TELRERO_V31_9_NoticeInfo();
			notice.llNoticeSeq = i + 1;
			notice.nOrders = i + 1;
			notice.nNoticeType = NOTICE_TEXT;
			notice.isAlways = i == 1;
			notice.strTitle = "Notice " + (i + 1);
			notice.strContent = texts[i];
			notice.strUrl = string.Empty;
			notice.startMon = (byte) start.Month;
			notice.startDay = (byte) start.Day;
			notice.endMon = (byte) end.Month;
			notice.endDay = (byte) end.Day;
			notices.noticeList.AddLast(notice);
		}
		extras.Add(notices);
		XXP_LINEPANGPANG_V8_2_SlideNoticeListToC news = new XXP_LINEPANGPANG_V8_2_SlideNoticeListToC();
		XXP_LINEPANGPANG_V8_2_SlideNoticeInfo line = new XXP_LINEPANGPANG_V8_2_SlideNoticeInfo();
		line.llNoticeSeq = 1;
		line.nNoticeType = NOTICE_TEXT;
		line.strContent = "This week's league: the best score wins a minimon.";
		line.strUrl = string.Empty;
		news.noticeList.Add(line);
		extras.Add(news);
	}
}
