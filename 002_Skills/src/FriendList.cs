/*
 * Drives a friend-list popup that is reused for three purposes: gifting rubies, inviting friends
 * and requesting hearts. A caller first picks the look with one of the Open*Style methods, which
 * toggle the header labels and show the empty-list label as a loading text. The matching reply
 * handler then hides that label. It either shows an empty-list message or fills _list with one
 * FriendListItem per friend, cloned from the template for that purpose, and starts the portrait
 * downloads. For ruby gifts, SetGiftItemCode has to run before GiftRuby, which asks the user to
 * confirm and then launches the purchase for the chosen friend.
 */
using UnityEngine;

public class FriendList : MonoBehaviour
{
    //친구 초대시 변경되는 GameObject들.
    public GameObject _rubyGiftPanel;
    public PackedSprite _friendsLabel;
    public GameObject _friendsDescriptionLabel;
    public SpriteText _friendsBottomDescription;

    //heart 요청시 변경되는 GameObject들.
    public GlobalSprite _requestLabel;
    public SpriteText _shareScoreLabel;
    public SpriteText _shareLevelLabel;

    /// <summary>
    /// Receives clones of the FriendListItem templates below; which template is cloned depends on
    /// the reply handler that fills the list.
    /// </summary>
    public UIScrollList _list;
    public FriendListItem _friendItem;
    public FriendListItem _shareMsgItem;
    public FriendListItem _requestItem;
    public FriendListItem _giftRubyItem;

    public SpriteText _emptyListLabel;

    /// <summary>
    /// Set by OpenInvitingStyle and OpenRequestHeartStyle and only exposed through preObj;
    /// OpenRubyGiftStyle leaves the previous value in place.
    /// </summary>
    private GameObject _preobj;

    /// <summary>
    /// Written by SetGiftItemCode and read by GiftRuby; both fields stay null until SetGiftItemCode
    /// has run.
    /// </summary>
    private string _giftItemCode;
    private string _giftItemCount;
    
    public GameObject preObj
    {
        get { return _preobj; }
    }

    public void SetGiftItemCode(string itemCode, string itemCount)
    {
        _giftItemCode = itemCode;
        _giftItemCount = itemCount;
    }

    /// <summary>
    /// Asks for confirmation with the gift count formatted into StringValues.RubyGiftQuestion, and
    /// only the OK callback acts. That callback resets Bootstrap._retryDeliverCnt, starts the
    /// purchase of _giftItemCode with userNo cast to ulong as the recipient, and then closes the
    /// friends popup.
    /// </summary>
    public void GiftRuby(long userNo)
    {
        Logger.LogWarning("on buy send Button clicked");
        string text = string.Format(StringValues.RubyGiftQuestion, _giftItemCount);
        CaramelBehaviour.ShowOkayDialog(text, () =>
        {
            Bootstrap._retryDeliverCnt = 0;
            Logger.Log("send a gift");

            Caramel.instance.controller.LaunchPurchase(_giftItemCode, (ulong)userNo, false);
            
            LpLobbyControl.instance.OnCloseFriendsButtonClicked();
        }, null);
    }

    /// <summary>
    /// The empty-list label doubles as the loading indicator. This method sets its text to
    /// "Loading..." whether it shows or hides the label, and the reply handlers overwrite that text
    /// when the list turns out empty.
    /// </summary>
    private void ShowBrownLoading(bool bShow)
    {
        _emptyListLabel.gameObject.SetActive(bShow);
		_emptyListLabel.Text = "Loading...";
    }

//---Share Ruby...Invite/request Messages.----------------------
    public void OpenRubyGiftStyle()
    {
        //친구목록 보여주기 위해 추가한코드
        _friendsLabel.gameObject.SetActive(false);
        _friendsDescriptionLabel.SetActive(false);
        _friendsBottomDescription.gameObject.SetActive(false);

        _shareScoreLabel.gameObject.SetActive(false);
        _shareLevelLabel.gameObject.SetActive(false);
        _emptyListLabel.gameObject.SetActive(false);
        _requestLabel.gameObject.SetActive(false);

        _rubyGiftPanel.SetActive(true);

        // Runs after the resets above, so the empty-list label ends up visible as the loading text
        // until a reply handler hides it.
        ShowBrownLoading(true);
    }

    /// <summary>
    /// Shows the friends heading and both descriptions and hides the ruby gift panel and the
    /// request label; preobj is only stored.
    /// </summary>
    public void OpenInvitingStyle(GameObject preobj)
    {
        _preobj = preobj;

        _friendsLabel.gameObject.SetActive(true);
        _friendsDescriptionLabel.SetActive(true);
        _friendsBottomDescription.gameObject.SetActive(true);

        _shareScoreLabel.gameObject.SetActive(false);
        _shareLevelLabel.gameObject.SetActive(false);
        _emptyListLabel.gameObject.SetActive(false);
        _requestLabel.gameObject.SetActive(false);

        _rubyGiftPanel.SetActive(false);

        ShowBrownLoading(true);
    }

    /// <summary>
    /// Same pattern as the inviting style, except that the request label is the only header shown.
    /// </summary>
    public void OpenRequestHeartStyle(GameObject preobj)
    {
        _preobj = preobj;

        _shareScoreLabel.gameObject.SetActive(false);
        _shareLevelLabel.gameObject.SetActive(false);
        _emptyListLabel.gameObject.SetActive(false);

        _friendsLabel.gameObject.SetActive(false);
        _friendsDescriptionLabel.SetActive(false);
        _friendsBottomDescription.gameObject.SetActive(false);

        _requestLabel.gameObject.SetActive(true);

        _rubyGiftPanel.SetActive(false);

        ShowBrownLoading(true);
    }

    /// <summary>
    /// Items are appended to whatever _list already holds, and ClearList is what empties it. Gift
    /// entries use SetInfoRequest, so no popcoin count is written on them.
    /// </summary>
    public void OnGiftRubyFriendList(XXP_LINEPANGPANG_V24_CashGiftFriendListToC msg)
    {
        ShowBrownLoading(false);

        Logger.Log("OnGiftRubyFriendList >>>>>>>>>>>>>>>>> ");

        // An empty reply replaces the loading text with the empty-list message and adds no items.
        if (msg.friendList.Count == 0)
        {
            _emptyListLabel.gameObject.SetActive(true);
            _emptyListLabel.Text = StringValues.Invite_EmptyList;
            return;
        }

        foreach (var friend in msg.friendList)
        {
            var item = _list.CreateItem(_giftRubyItem.gameObject) as FriendListItem;

            item._nickname.Text = friend.nick;
            item.SetInfoRequest(friend.userNo, friend.photoURL);

            // A portrait is fetched only when a URL was sent and the item's profile sprite is not
            // hidden; otherwise nothing is downloaded here.
            if (friend.photoURL != string.Empty && !item._profile.IsHidden())
            {
                PortraitLoader.Download(item._profile, friend.photoURL, friend.userNo);
            }

        }
    }

	// 친구 초대
	public void OnInviteFriends(XXP_LINEPANGPANG_FriendListToC msg)
    {
        ShowBrownLoading(false);

        Logger.Log("OnInviteFriends >>>>>>>>>>>>>>>>> ");

        if (msg.friendList.Count == 0)
        {
            _emptyListLabel.gameObject.SetActive(true);
            _emptyListLabel.Text = StringValues.Invite_EmptyList;
            return;
        }

        foreach (var friend in msg.friendList)
        {
            var item = _list.CreateItem(_friendItem.gameObject) as FriendListItem;

			item._nickname.Text = friend.nick;
            // Invite entries also show the invite reward, read from the lobby's popcoin reward
            // info at the moment the list is built.
            item.SetInfoInvite(friend.userNo, friend.photoURL, LpLobbyControl.instance.popcoinRewardInfo.inviteFriend);

            if (friend.photoURL != string.Empty && !item._profile.IsHidden())
            {
                PortraitLoader.Download(item._profile, friend.photoURL, friend.userNo);
            }

        }
    }

    /// <summary>
    /// Same flow as OnInviteFriends, but it clones _requestItem, writes no reward and uses the
    /// request-specific empty-list text.
    /// </summary>
    public void OnRequestHP(XXP_LINEPANGPANG_FriendListToC msg)
    {
        ShowBrownLoading(false);

        if (msg.friendList.Count == 0)
        {
            _emptyListLabel.gameObject.SetActive(true);
            _emptyListLabel.Text = StringValues.Request_EmptyList;
            return;
        }

        foreach (var friend in msg.friendList)
        {
            var item = _list.CreateItem(_requestItem.gameObject) as FriendListItem;

			item._nickname.Text = friend.nick;
            item.SetInfoRequest(friend.userNo, friend.photoURL);

            if (friend.photoURL != string.Empty && !item._profile.IsHidden())
            {
                PortraitLoader.Download(item._profile, friend.photoURL, friend.userNo);
            }
        }
    }

    /// <summary>
    /// index is a position in _list; the call does nothing while _list is unset.
    /// </summary>
    public void RemoveFriendItem(int index)
    {
        if (null != _list)
        {
            _list.RemoveItem(index, true);
        }
    }

    /// <summary>
    /// destroy is passed straight to the scroll list; the call does nothing while _list is unset.
    /// </summary>
    public void ClearList(bool destroy)
    {
        if (null != _list)
        {
            _list.ClearList(destroy);
        }
    }
}
