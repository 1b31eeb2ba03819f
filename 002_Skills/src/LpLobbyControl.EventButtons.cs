/*
 * Handles the lobby's event buttons and the joining of a lobby once the lobby list arrives. Every
 * event button handler except OnPopQuestButtonClicked runs the same gate: click sound, a LINE
 * sign-in check, and a lobby disconnection check. Only a player who passes both gets a request
 * relayed to the lobby with their user number. OnUpdateLobbies picks one lobby from
 * caramel.lobbies and joins it, sending the client language and a cash shop ID along with the
 * join. If no lobby is found, it falls back to the Title state.
 */
using UnityEngine;

public partial class LpLobbyControl : CaramelBehaviour, Scene {

#region controller interface

	/// <summary>
	/// Sends the block collection event request. Its gate runs in a fixed order: sign-in first,
	/// then connection, then the relay. A guest therefore sees the sign-in dialog even while the
	/// lobby is disconnected.
	/// </summary>
	public void OnBlockCollectionEventButtonClicked()
	{
		Debug.Log ("SingleEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		//ソーシャル系ウィンドウ感対策　ここから//
		if(Caramel.instance.SignedinAs(Caramel.SNS.Line) == false) {
			// Reached only by a player not signed in with LINE. The method returns at the end of
			// this branch on every path, so no request is sent for them.
			Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			// The dialog appears only when GetFlavor finds nothing under Loading.Social. Otherwise
			// only a warning is logged, so a tap at that moment has no visible effect.
			if(Caramel.instance.GetFlavor("Loading.Social") == null) {
				// Pressing okay starts LINE sign-in; no second callback is given.
				LpLobbyControl.ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate() {
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			} else {
				Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
			return;
		}
		//ソーシャル系ウィンドウ感対策　ここまで//

		if(caramel.HasFlavor("Disconnected.Lobby")) {
			// While the Disconnected.Lobby flavor is set, RetryConnect is called instead of
			// relaying, and this tap sends nothing.
			LpLobbyControl.RetryConnect();
			return;
		}

		// The request carries only the user number, cast to long under the key userNo. The message
		// type alone selects which event the lobby answers.
		LpLobbyControl.LobbyRelay(
				LpLobbyControl.MakeMessage(typeof(XXP_LINEPANGPANG_V31_9_BlockCollectionEventMainToS),
					"userNo", (long) caramel.user._number
				)
			);
	} 

	/// <summary>
	/// Same gate and payload as the block collection handler. It relays the lucky pocket request
	/// instead.
	/// </summary>
	public void LuckyPocketEventButtonClicked()
	{
		Debug.Log ("SingleEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		//ソーシャル系ウィンドウ感対策　ここから//
		if(Caramel.instance.SignedinAs(Caramel.SNS.Line) == false) {
			Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if(Caramel.instance.GetFlavor("Loading.Social") == null) {
				LpLobbyControl.ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate() {
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			} else {
				Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
			return;
		}
		//ソーシャル系ウィンドウ感対策　ここまで//

		if(caramel.HasFlavor("Disconnected.Lobby")) {
			LpLobbyControl.RetryConnect();
			return;
		}

		LpLobbyControl.LobbyRelay(
			LpLobbyControl.MakeMessage(typeof(XXP_TELRERO_V29_8_LuckyPocketEventMainToS),
				"userNo", (long) caramel.user._number
			)
		);
	} 



	/// <summary>
	/// Same gate and payload; relays the Christmas item event request.
	/// </summary>
	public void ChristmasItemEventButtonClicked()
	{
		Debug.Log ("ChristmasItemEventButtonClicked");
		Speaker.instance.Play(SoundTags.Button);
		//ソーシャル系ウィンドウ感対策　ここから//
		if(Caramel.instance.SignedinAs(Caramel.SNS.Line) == false) {
			Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if(Caramel.instance.GetFlavor("Loading.Social") == null) {
				LpLobbyControl.ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate() {
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			} else {
				Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
			return;
		}
		//ソーシャル系ウィンドウ感対策　ここまで//

		if(caramel.HasFlavor("Disconnected.Lobby")) {
			LpLobbyControl.RetryConnect();
			return;
		}
	    LpLobbyControl.LobbyRelay(
			LpLobbyControl.MakeMessage(typeof(XXP_TELRERO_V29_7_XMasPackageEventMainToS),
				"userNo", (long)caramel.user._number
			)
		);
	}


	/// <summary>
	/// Same gate, except the guest dialog shows GuestItemPackage rather than LinePlay_GuestTry. It
	/// relays the item package info request.
	/// </summary>
	public void PackageItemEventButtonClicked()
    {
        Debug.Log("PackageItemEventButtonClicked");
        Speaker.instance.Play(SoundTags.Button);

		//ソーシャル系ウィンドウ感対策　ここから//
		if(Caramel.instance.SignedinAs(Caramel.SNS.Line) == false) {
			Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if(Caramel.instance.GetFlavor("Loading.Social") == null) {
				LpLobbyControl.ShowOkayDialog(StringValues.GuestItemPackage, delegate() {
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			} else {
				Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
			return;
		}
		//ソーシャル系ウィンドウ感対策　ここまで//

		if(caramel.HasFlavor("Disconnected.Lobby")) {
			LpLobbyControl.RetryConnect();
			return;
		}
	    LpLobbyControl.LobbyRelay(
			LpLobbyControl.MakeMessage(typeof(XXP_TELRERO_V29_4_ItemPackageInfoToS),
				"userNo", (long) caramel.user._number
			)
		);
	}


	/// <summary>
	/// Same gate and payload; relays the bingo event request.
	/// </summary>
	public void MinimonBingoEventButtonClicked()
    {
        Debug.Log("MinimonBingoEventButtonClicked");
        Speaker.instance.Play(SoundTags.Button);

        //ソーシャル系ウィンドウ感対策　ここから//
        if (Caramel.instance.SignedinAs(Caramel.SNS.Line) == false) {
            Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
            if (Caramel.instance.GetFlavor("Loading.Social") == null) {
                LpLobbyControl.ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate() {
                    Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
                }, null);
            } else {
                Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
            }
            return;
        }
        //ソーシャル系ウィンドウ感対策　ここまで//

        if (caramel.HasFlavor("Disconnected.Lobby")) {
            LpLobbyControl.RetryConnect();
            return;
        }

        LpLobbyControl.LobbyRelay(
            LpLobbyControl.MakeMessage(typeof(XXP_TELRERO_V29_9_BingoEventMainToS),
                "userNo", (long)caramel.user._number
            )
        );
    }

    //ホワイトデー　//
    public void SuperCandyEventButtonClicked()
	{
        Debug.Log("SuperCandyEventButtonClicked");
        Speaker.instance.Play(SoundTags.Button);
	
		//ソーシャル系ウィンドウ感対策　ここから//
		if(Caramel.instance.SignedinAs(Caramel.SNS.Line) == false) {
			Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
			if(Caramel.instance.GetFlavor("Loading.Social") == null) {
				LpLobbyControl.ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate() {
					Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
				}, null);
			} else {
				Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
			}
			return;
		}
		//ソーシャル系ウィンドウ感対策　ここまで//

		if(caramel.HasFlavor("Disconnected.Lobby")) {
			LpLobbyControl.RetryConnect();
			return;
		}
		LpLobbyControl.LobbyRelay(
			LpLobbyControl.MakeMessage(typeof(XXP_LINEPANGPANG_V30_2_WhiteDayCandyEventMainToS),
				"userNo", (long) caramel.user._number
			)
		);
	}


	/// <summary>
	/// Private, unlike the handlers above, but with the same gate and payload. It relays the bingo
	/// quest event request.
	/// </summary>
	private void OnClickBingoQuestButton(){
		Debug.Log("LpLobbyControl_EventHandler::OnClickBingoQuestButton()");
		Speaker.instance.Play(SoundTags.Button);

        //ソーシャル系ウィンドウ感対策　ここから//
        if (Caramel.instance.SignedinAs(Caramel.SNS.Line) == false)
        {
            Debug.LogWarning("Caramel.instance.SignedinAs(Caramel.SNS.Line) == false");
            if (Caramel.instance.GetFlavor("Loading.Social") == null)
            {
                LpLobbyControl.ShowOkayDialog(StringValues.LinePlay_GuestTry, delegate ()
                {
                    Caramel.instance.controller.LaunchSignin(Caramel.SNS.Line);
                }, null);
            }else {
                Debug.LogWarning("Caramel.instance.GetFlavor(Loading.Social) != null");
            }
            return;
        }
        //ソーシャル系ウィンドウ感対策　ここまで//

        if (caramel.HasFlavor("Disconnected.Lobby")) {
            LpLobbyControl.RetryConnect();
            return;
        }
		LpLobbyControl.LobbyRelay(
			LpLobbyControl.MakeMessage(typeof(XXP_LINEPANGPANG_V43_0_BingoQuestEventMainToS), 
				"userNo", (long) caramel.user._number
			)
		);
	}
#endregion
	
	/// <summary>
	/// Skips the sign-in and disconnection checks entirely. PopQuestControl handles the click
	/// first, then RequestPopQuest(0) is issued.
	/// </summary>
	public void OnPopQuestButtonClicked()
	{
		Debug.Log ("OnPopQuestButtonClicked by rankinglist");
		Speaker.instance.Play(SoundTags.Button);

		PopQuestControl.instance.OnPopQuestButtonClicked();

		RequestPopQuest(0);
	}
	

	
#region state

	/// <summary>
	/// Runs when the lobby list updates. A non-empty list leads to a join; an empty one leads to an
	/// error dialog and a return to Title.
	/// </summary>
	void OnUpdateLobbies()
	{
		Debug.Log ("LpLobbyControl::OnUpdateLobbies()");

		if(0 < caramel.lobbies.Count) {				
			// SelectLobby signals "no choice" with uint.MaxValue. In that case the method returns
			// quietly, with no join, no dialog and no state change.
			uint anylobby = SelectLobby(caramel.lobbies);
			if(anylobby == uint.MaxValue) {
				return;
			}

			// Maps the UI language to the server's language type. Japanese gives CL_JAPANESE and
			// Chinese gives CL_TAIWANESE. Any unlisted language, such as French, falls through to
			// CL_ENGLISH.
			LangType lang;
			if(LPUIManager.language == SystemLanguage.Japanese) {
				lang = LangType.CL_JAPANESE;
			} else
			if(LPUIManager.language == SystemLanguage.Chinese) {
				lang = LangType.CL_TAIWANESE;
			} else
			if(LPUIManager.language == SystemLanguage.Thai) {
				lang = LangType.CL_THAI;
			} else
			if(LPUIManager.language == SystemLanguage.Spanish) {
				lang = LangType.CL_SPANISH;
			} else
			if(LPUIManager.language == SystemLanguage.Korean) {
				lang = LangType.CL_KOREAN;
			} else
			{
				lang = LangType.CL_ENGLISH;
			}

            // Joins the chosen lobby with two messages attached. The first is the client language
            // message: user number as long, the language as sbyte, and a national code built by
            // CaramelString. The second is the cash shop ID message, sent as a byte.
            CaramelBehaviour.controller.XLobbyJoin(anylobby,
                LpLobbyControl.MakeMessage(typeof(XXP_TELRERO_V4_ClientLanguageToS),
					"userNo", (long) caramel.user._number,
					"langType", (sbyte) lang,
					"nationalCode", CaramelController.CaramelString(null, new long[] { 6 })
				),
				LpLobbyControl.MakeMessage(typeof(XXP_TELRERO_CashShopIDToS),
					"cashShopID", (byte) 2
				)
			);
		} else {
			// lobby is not found
			Debug.LogError("> unable to find lobbies. caramel.lobbies.Count == 0, type = " + lobbytype);
			
			// The dialog has no callbacks. SetState(LobbyState.Title, true) runs right away,
			// without waiting for the player to dismiss it.
			LpLobbyControl.ShowOkayDialog("unable to find lobbies", null, null);
			SetState(LobbyState.Title, true);
		}
	}
#endregion
}
