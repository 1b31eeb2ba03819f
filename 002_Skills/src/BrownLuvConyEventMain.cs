/*
 * Fills the event main screen from one server message. It prints the date range and the point
 * progress, then turns the mission number into a stage value, bumped from 7 to 8 once points reach
 * the goal. That stage value drives the rest of the screen: the quest text, how many of the eight
 * line decorations show, which reward icon, object and count appear, which reward bases play their
 * lit animation, and where the two character sprites stand or whether the combined hug sprite
 * replaces them. The close handler returns control to the lobby.
 */
using UnityEngine;

public class BrownLuvConyEventMain : CaramelBehaviour
{
	public PackedSprite[] _rewardBase;

	public SpriteText _eventDay;

	public SpriteText _questDesc;
	public SpriteText _questDesc_shadow;

	public GameObject _currentRewardMinimon;

	public GameObject _currentRewardFrame;

	public PackedSprite _currentRewradIcon;

	public SpriteText _currentRewradCount;

	public UIProgressBar _currentProgress;

	public SpriteText _currentProgressText;
	public SpriteText _currentProgressText_shadow;

	public	PackedSprite _currentMission;

	public GameObject _currentMissionText;

	public GameObject _giftTitle;

	public GameObject linedeco1;
	public	GameObject linedeco2;
	public	GameObject linedeco3;
	public	GameObject linedeco4;
	public	GameObject linedeco5;
	public	GameObject linedeco6;
	public	GameObject linedeco7;
	public	GameObject linedeco8;

	public GlobalText _description;
	public GlobalText _descriptionShadow;

	public PackedSprite _brown;
	public PackedSprite _cony;
	public	PackedSprite _brownHugCony;
	public PackedSprite _giftCount;



public
	void
	InitBrownLuvConyEventMain(
		XXP_TELRERO_V31_BrownLuvConyEventMainToC	msg
	)
{

	// D2 pads each part to two digits, so start 3/7 and end 12/25 print as "03/07 ~ 12/25".
	_eventDay.Text	= string.Format( "{0:D2}/{1:D2} ~ {2:D2}/{3:D2}",
										msg.startMon, msg.startDay,
										msg.endMon, msg.endDay );


	// Both labels get the same text, with white current points and yellow goal points; N0 adds
	// group separators, so 1500 of 3000 shows as "1,500 / 3,000".
	_currentProgressText.Text = _currentProgressText_shadow.Text = string.Format("[#ffffff]{0:N0} [#ffed23]/ {1:N0}", msg.curPoint, msg.goalPoint);

	// The float casts avoid integer division, so 1500/3000 gives 0.5 rather than 0; a goalPoint of
	// 0 gives infinity or NaN instead of throwing.
	_currentProgress.Value = (float)msg.curPoint / (float)msg.goalPoint;


	// Visibility is reset on every call because stages 6 to 8 hide the icon and count objects and
	// show the frame or minimon, and a later call would otherwise keep that state.
	_currentRewradIcon.gameObject.SetActive(true);
	_currentRewradCount.gameObject.SetActive(true);

	_currentRewardMinimon.SetActive(false);
	_currentRewardFrame.SetActive(false);

	int		giftAni				= msg.missionNo;

	// The gift count animation uses the raw mission number, before any bump to 8.
	_giftCount.PlayAnim(giftAni);

	int		offsetXSelecter	= 0;

	if( LPUIManager.language == SystemLanguage.Japanese )
	{
		offsetXSelecter	= 0;

		_giftCount.transform.localPosition = new Vector3( 46, 50, -1 );
	}
	else
	{
		offsetXSelecter	= 1;

		_giftCount.transform.localPosition = new Vector3( 152, 50, -1 );
	}


	// Stage 8 is reachable only this way: mission 7 with points at or past the goal, for example
	// 3000 of 3000, becomes 8.
	if( giftAni == 7 && msg.curPoint >= msg.goalPoint )
	{
		giftAni	= 8;
	}


	///////////////////////////////////////
	// 퀘스트 설명
	if( giftAni < 8 )
	{
		_questDesc.Text	= _questDesc_shadow.Text	= msg.missionTitle;
	}
	else
	{
		_questDesc.Text	= _questDesc_shadow.Text	= StringValues.ChristMasEventComplete;
	}

	_descriptionShadow.Text = _description.Text = StringValues.BrownLuvConyEventDescription;

	// All decorations are hidden first and then shown cumulatively, so stage n shows decorations 1
	// through n. Stage 0 shows none, stage 3 shows the first three, and stage 8 shows all eight.
	linedeco1.SetActive( false );
	linedeco2.SetActive( false );
	linedeco3.SetActive( false );
	linedeco4.SetActive( false );
	linedeco5.SetActive( false );
	linedeco6.SetActive( false );
	linedeco7.SetActive( false );
	linedeco8.SetActive( false );

	if( giftAni > 0 )
	{
		linedeco1.SetActive( true );
	}

	if( giftAni > 1 )
	{
		linedeco2.SetActive( true );
	}

	if( giftAni > 2 )
	{
		linedeco3.SetActive( true );
	}

	if( giftAni > 3 )
	{
		linedeco4.SetActive( true );
	}

	if( giftAni > 4 )
	{
		linedeco5.SetActive( true );
	}

	if( giftAni > 5 )
	{
		linedeco6.SetActive( true );
	}

	if( giftAni > 6 )
	{
		linedeco7.SetActive( true );
	}

	if( giftAni > 7 )
	{
		linedeco8.SetActive( true );
	}


	// Spacing is reset here because only stage 2 narrows it to 0.8 for the wider "x700" text.
	_currentRewradCount.characterSpacing = 1.0f;

	// A stage outside 0 to 8 matches no case, which leaves the icon visible and the count text
	// unchanged.
	switch( giftAni )
	{
		case	0:
				_currentRewradIcon.PlayAnim( 0 );
				_currentRewradCount.Text	= "x5";
				break;

		case	1:
				_currentRewradIcon.PlayAnim( 1 );
				_currentRewradCount.Text	= "x2";
				break;

		case	2:
				_currentRewradIcon.PlayAnim( 2 );
				_currentRewradCount.Text	= "x700";
				_currentRewradCount.characterSpacing = 0.8f;

				_currentRewradCount.gameObject.transform.localPosition = new Vector3( 162.0f, -69.5f, -4.0f );
				break;

		case	3:
				_currentRewradIcon.PlayAnim( 3 );
				_currentRewradCount.Text	= "x2";
				break;

		case	4:
				_currentRewradIcon.PlayAnim( 4 );
				_currentRewradCount.Text	= "x3";
				break;

		case	5:
				_currentRewradIcon.PlayAnim( 5 );
				_currentRewradCount.Text	= "x10";
				break;

		case	6:
				_currentRewradIcon.gameObject.SetActive(false);
				_currentRewradCount.Text	= "x1";
				_currentRewardFrame.SetActive(true);
				break;
				
		case	7:
		case	8:
				_currentRewradIcon.gameObject.SetActive(false);
				_currentRewradCount.Text	= "x1";
				_currentRewardMinimon.SetActive(true);
				break;
	}

	// Base i plays its lit animation 1 when i is at most the stage, so stage 2 lights bases 0, 1
	// and 2, and the rest play 0.
	for( int i=0; i<_rewardBase.Length; i++ )
	{
		if( i <= giftAni )
			_rewardBase[i].PlayAnim( 1 );
		else
			_rewardBase[i].PlayAnim( 0 );
	}


	// The two sprites start at x 100 and 540 and move 40 units toward each other, taking turns:
	// odd stages move the first sprite and even stages move the second. Stage 5 traces to 100 +
	// 3·40 = 220 and 540 − 2·40 = 460.
	float	locate_init	= 100;
	float	locate_term_next	= 540;
	float	locate_term			= 40;

	// Only stage 8 shows the hug sprite, hiding the two separate sprites instead of moving them.
	_brownHugCony.gameObject.SetActive( false );
	
	switch( giftAni )
	{
		case	1:
		{
			locate_init += locate_term * 1;
			locate_term_next -= locate_term * 0;
		}break;
		case	2:
		{
			locate_init += locate_term * 1;
			locate_term_next -= locate_term * 1;
		}break;

		case	3:
		{
			locate_init += locate_term * 2;
			locate_term_next -= locate_term * 1;
		}break;
		
		case	4:
		{
			locate_init += locate_term * 2;
			locate_term_next -= locate_term * 2;
		}break;

		case	5:
		{
			locate_init += locate_term * 3;
			locate_term_next -= locate_term * 2;
		}break;
		
		case	6:
		{
			locate_init += locate_term * 3;
			locate_term_next -= locate_term * 3;
		}break;

		case	7:
		{
			locate_init += locate_term * 4;
			locate_term_next -= locate_term * 3;
		}break;
		
		case	8:
		{
			_brown.gameObject.SetActive(false);
			_cony.gameObject.SetActive(false);
			_brownHugCony.gameObject.SetActive(true);
		}break;
	}


	// The positions are applied after the switch, so stages 0 and 8 keep the defaults of 100 and
	// 540.
	_brown.transform.localPosition = new Vector3( locate_init, -680, -10 );
	_cony.transform.localPosition = new Vector3( locate_term_next, -678, -10 );
}


////////////////////////////////////////////
// 눌렀을때.
private
	void
	OnCloseButtonClicked()
{
	Logger.Log( "OnCloseButtonClicked" );
	LpLobbyControl.instance.OnCloseCommonLobbyState();
}

}
