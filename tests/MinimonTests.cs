/*
 * Opens the minimon screens from a logged-in lobby and checks what each shows after the server's
 * reply: the pet grid and lead, the grid's later rows, equipping a lead and a helper, the hatch
 * grades, the rate screens, fusion, evolution and the user frames. Frame reads one cell of a grid,
 * and Name gives the display name the screens themselves use. Most tests start from OpenMain and
 * go one screen further, awaiting that screen's reply before touching it.
 */
using System;
using UnityEngine;
using Xunit;

// The minimon screens and the frames: the lobby built by Bootstrap, logged in to the game server
// stand-in as a new user (pets 3, 4, 5 ×10, 6 ×5 and the lead 13; five keys; frames 0 and 94).
[Collection("Scene")]
public class MinimonTests : Session
{
	// A pet frame of a grid: row 0 is the list's first item after its header.
	static MinimonFrame Frame(UIScrollList list, int row, int slot)
	{
		// Item 0 is the header, so row r is item r + 1; row 6 of the grown grid, for example, is
		// item 7.
		return ((MinimonFrameListItem)list.GetItem(1 + row)).frames[slot];
	}

	static string Name(MinimonList pet)
	{
		// Expected names come from the same lookup the screens use, so both sides of each
		// assertion change together.
		return MinimonManager.GetMinimonName(pet);
	}

	MinimonMain OpenMain()
	{
		LogIn();
		_lobby.OnMinimonButtonClicked();
		// The pet list is filled only after the main pet reply, so it must arrive before
		// _minimonMain is returned.
		Reply<XXP_TELRERO_V41_0_PetMainToC>();
		return _lobby._minimonMain;
	}

	[Fact]
	public void TheMinimonScreenShowsThePetsAndTheLead()
	{
		MinimonMain main = OpenMain();

		Assert.Equal(Name(MinimonList.Tori), Frame(main._list, 1, 0)._minimonName.Text);
		// Row 1, slot 0 holds the pet owned ten times, and its count label is X followed by the
		// count.
		Assert.Equal("X10", Frame(main._list, 1, 0)._minimonCount.Text);
		Assert.Equal(Name(MinimonList.Combie), main._minimonEquip._leadMinimon._minimonName.Text);
		// The lead shown on the screen must match the lobby's own record of the equipped lead.
		Assert.Equal(MinimonList.Combie, _lobby.lobbyEquipMinimon);
	}

	[Fact]
	public void TheGridBuildsFiveRowsAndADragToItsEndBuildsTheRest()
	{
		MinimonMain main = OpenMain();
		// At first the list holds six items: the header and five rows.
		Assert.True(Run(() => main._list.Count == 6));
		// Dragging to the list's end builds the remaining rows, giving eleven items.
		main._list.Drag(1f);
		Assert.True(Run(() => main._list.Count == 11));
		Assert.Equal(Name(MinimonList.Juring), Frame(main._list, 6, 1)._minimonName.Text);
	}

	[Fact]
	public void ALeadAndAHelperAreEquippedThroughThePopupsOnceTheSlotIsOpen()
	{
		MinimonMain main = OpenMain();
		// Row 0, slot 2 is selected and equipped as the lead, which the EquipPet reply confirms.
		Frame(main._list, 0, 2).OnClickedMinimon();
		main._minimonSelectPopup.OnSelectButtonClicked();
		_lobby._minimonLeadOrHelpPopup.OnSelectLeadMinimon();
		Reply<XXP_TELRERO_V41_0_EquipPetToC>();

		// A helper on the closed slot is refused and the slot stays empty.
		_lobby._minimonLeadOrHelpPopup.OnSelectHelpMinimon();
		Reply<XXP_TELRERO_V41_0_EquipSubPetToC>();
		Assert.Equal("ERR_NOT_OPEN", YesNoDialog.instance.message.Text);
		Assert.Equal(MinimonList.None, _lobby.lobbyEquipHelpMinimon);
		Okay();
		// The refusal's replies are cleared so the next EquipSubPet reply read is the one sent
		// after the slot opens.
		_replies.Clear();

		// Opening the helper slot asks for a confirmation, accepted by Okay, and then awaits its
		// reply. After that, row 0, slot 3 can be equipped as the helper.
		main._minimonEquip._helpMinimon.SendMessage("SlotOpenButtonClicked");
		Okay();
		Reply<XXP_TELRERO_V41_0_OpenSubPetSlotToC>();
		Frame(main._list, 0, 3).OnClickedMinimon();
		main._minimonSelectPopup.OnSelectButtonClicked();
		_lobby._minimonLeadOrHelpPopup.OnSelectHelpMinimon();
		Reply<XXP_TELRERO_V41_0_EquipSubPetToC>();

		Assert.Equal(Name(MinimonList.Micki), main._minimonEquip._leadMinimon._minimonName.Text);
		Assert.Equal(Name(MinimonList.Winnie), main._minimonEquip._helpMinimon._minimonName.Text);
		Assert.Equal(MinimonList.Winnie, _lobby.lobbyEquipHelpMinimon);
		Assert.Equal(1, _lobby.treasureKey);	// four less the slot's three
	}

	[Fact]
	public void EachHatchGradeIsPaidAndShowsItsPetAndSkillsAndTheThirdGoldExchangesTheStarPoints()
	{
		MinimonMain main = OpenMain();
		main.OnHatchButtonClicked();
		Reply<XXP_TELRERO_V30_8_HatcheryInfoToC>();
		MinimonHatch hatch = _lobby._minimonHatch;
		MinimonHatchResult result = hatch._resultPopup;
		// The gold cash button appears twice; its second use, at index 4, is the third gold hatch.
		HatchButtonController[] buttons = { hatch._silverCashButtonCtrl, hatch._silverPopCoinButtonCtrl, hatch._goldCashButtonCtrl, hatch._goldPopCoinButtonCtrl, hatch._goldCashButtonCtrl, hatch._platinumCashButtonCtrl };
		MinimonList[] pets = { MinimonList.Kururu, MinimonList.Cindy, MinimonList.Sanju, MinimonList.Choco, MinimonList.Conobie, MinimonList.Ponpuni };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Balances are read before each click so the check covers only what this hatch took.
			int rubies = _lobby.rubies, coins = _lobby.popcoins;
			buttons[i].OnButtonClicked();
			Assert.True(Run(() => result.gameObject.activeSelf && result._minimonName[0].Text == Name(pets[i])));
			Assert.Equal(string.Join("\n", MinimonManager.GetMinimonSkillExplain(pets[i])), result._minimonSkillsText[0].Text);
			Assert.NotEmpty(result._minimonSkillsText[0].Text);
			// Rubies spent plus coins spent equal the shown price. At index 4 the star-point
			// exchange pays 300 coins back, so adding 300 restores the amount actually spent.
			Assert.Equal(int.Parse(buttons[i]._price.Text), rubies - _lobby.rubies + coins - _lobby.popcoins + (i == 4 ? 300 : 0));
			result.SendMessage("OnOkayButtonClicked");
		}

		// The exchange reply comes with the third gold hatch; its popup is dismissed before the
		// 300 coins and the emptied star points are checked.
		XXP_LINEPANGPANG_V23_ExchangeStarPointToC exchange = Reply<XXP_LINEPANGPANG_V23_ExchangeStarPointToC>();
		Dismiss();
		Assert.Equal(300u, exchange.star2Coin);
		Assert.Equal(0, exchange.curStar2);
		// The reward popup is found by name and must show the same 300 as the reply.
		Assert.Equal("300", GameObject.Find("StarPointRewardPopup").GetComponent<StarPointRewardPopup>()._coin.Text);
	}

	[Fact]
	public void TheRateScreensListThePetsOfAGradeAndTheirRates()
	{
		OpenMain().OnHatchButtonClicked();
		Reply<XXP_TELRERO_V30_8_HatcheryInfoToC>();
		// The gold info button opens the list of gold pets, filled once the gold rate-list reply
		// arrives.
		_lobby._minimonHatch.OnHatchInfo_Gold_ButtonClicked();
		Reply<XXP_LINEPANGPANG_V41_0_GoldHatchPetRateListToC>();
		Assert.Equal(LobbyState.HatchMinimonInfo, _lobby.pCurrState);
		Assert.Equal(Name(MinimonList.Combie), Frame(_lobby._hatchMinimonInfo._list_Gold, 0, 1)._minimonName.Text);

		_lobby._hatchMinimonInfo.OnInfoButtonClicked();
		Reply<XXP_LINEPANGPANG_V57_0_GoldMinimonGotchaRateToC>();
		UIScrollList rates = _lobby._gotchaMinimonRateInfo._listScorll;
		// Seven rows; at 14.28 % each the seven shares sum to 99.96.
		Assert.Equal(7, rates.Count);
		Assert.Equal("14.28 %", ((MinimonRateInfoItem)rates.GetItem(0))._rate.Text);
		Assert.Equal(Name(MinimonList.Bino), ((MinimonRateInfoItem)rates.GetItem(0))._name.Text);
	}

	[Fact]
	public void FiveMinimonsOfAGradeFuseIntoOneOfTheNextGrade()
	{
		OpenMain().OnFusionMainButtonClicked();
		Reply<XXP_TELRERO_V41_0_SynthesizePetMainToC>();
		MinimonFusion fusion = _lobby._minimonFusion;
		// The lead's only copy is kept out of the deck.
		Frame(fusion._list, 0, 0).OnClickedMinimon();
		// Selecting the lead's only copy brings up the in-use warning instead of adding it.
		Assert.Equal(StringValues.FusionWarningInuseMinimon, YesNoDialog.instance.message.Text);
		// Five clicks on row 0, slot 1 put five copies of that pet in the fusion deck.
		for (int i = 0; i < 5; i++) Frame(fusion._list, 0, 1).OnClickedMinimon();

		int coins = _lobby.popcoins;
		fusion.OnFusionButtonClicked();
		Reply<XXP_LINEPANGPANG_V41_0_SynthesizePetToC>();
		Assert.True(Run(() => fusion._resultPopup.gameObject.activeSelf));

		Assert.Equal(Name(MinimonList.Sanju), fusion._resultPopup._minimonName[0].Text);
		// This fusion costs 500 coins.
		Assert.Equal(coins - 500, _lobby.popcoins);
	}

	[Fact]
	public void FiveCopiesAndTheMaterialsEvolveAMinimon()
	{
		OpenMain().OnEvolutionButtonClicked();
		Reply<XXP_TELRERO_V41_0_EvolvePetMainToC>();
		MinimonEvolution evolution = _lobby._minimonEvolution;
		// A pet with fewer than five copies is refused.
		Frame(evolution._list, 0, 3).OnClickedMinimon();
		// The pet in row 0, slot 3 is refused with the not-enough-pets warning.
		Assert.Equal(StringValues.EvolutionNotEnoughPet, YesNoDialog.instance.message.Text);
		Frame(evolution._list, 0, 1).OnClickedMinimon();
		// The pet in slot 1 is accepted and the screen reports it is ready to evolve.
		Assert.Equal(StringValues.MinimonEvolutionReady, evolution._desc.Text);

		int rubies = _lobby.rubies, coins = _lobby.popcoins;
		evolution.OnEvolutionButtonClicked();
		Reply<XXP_LINEPANGPANG_V41_0_EvolvePetToC>();
		Assert.True(Run(() => evolution._resultPopup.gameObject.activeSelf));

		Assert.Equal(Name(MinimonList.Juring), evolution._resultPopup._minimonName[0].Text);
		// This evolution costs 10 rubies and 1000 coins.
		Assert.Equal(rubies - 10, _lobby.rubies);
		Assert.Equal(coins - 1000, _lobby.popcoins);
	}

	[Fact]
	public void AFrameOwnedIsWornAndShownAsWornAndOneNotOwnedIsRefused()
	{
		LogIn();
		_lobby._sideMenuControl.FrameButtonClicked();
		Reply<XXP_TELRERO_V9_5_FrameInventoryToC>();
		FrameListItemContainer row = (FrameListItemContainer)_lobby._userFrame._list.GetItem(0);
		// The fourth cell of the inventory's first row holds frame 94, the new user's second
		// frame.
		Assert.Equal(94, row.frames[3]._index);

		row.frames[3].SendMessage("OnClicked");
		// Clicking the owned frame sends the equip request, and the reply names frame 94.
		Assert.Equal(94, Reply<XXP_TELRERO_V7_EquipFrameToC>().equipFrameIndex);
		Assert.True(row.frames[3]._selectBorder.gameObject.activeSelf);
		// Only the worn frame's border is lit; frame 0's border is off.
		Assert.False(row.frames[0]._selectBorder.gameObject.activeSelf);
		_replies.Clear();

		// Frame 5 is not owned: its reply raises the dialog and the border stays on frame 94.
		UserFrameControlNew.instance.OnClickedFrame(5);
		Reply<XXP_TELRERO_V7_EquipFrameToC>();
		Assert.True(YesNoDialog.instance.gameObject.activeSelf);
		Assert.True(row.frames[3]._selectBorder.gameObject.activeSelf);
	}
}
