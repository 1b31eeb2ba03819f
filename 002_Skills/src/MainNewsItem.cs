/*
 * One clickable news line. SetNewsText sizes the collider to the rendered text width. A click
 * opens the URL from SetUrl in the web view and does nothing if no URL was set.
 */
using UnityEngine;

public class MainNewsItem : UIListItemContainer
{
    public GlobalText _noticeText;
    public UIButton3D _noticeLink;
    public BoxCollider _noticeLinkBox;

    private string _urlAddress = string.Empty;

    public void OnNewsClicked()
    {
        Logger.Log("MainNewsItem::OnNewsClicked() _urlAddress = " + _urlAddress);

        if (_urlAddress == string.Empty)
            return;

        Speaker.instance.Play(SoundTags.Button);
        Caramel.instance.controller.LaunchWeb(string.Empty, _urlAddress);
    }

    public void SetNewsText(string newsText)
    {
        _noticeText.Text = newsText;
        var width = _noticeText.GetWidth(newsText);
        // Example: text 200 units wide gives a 200×48 box centred at x = 100, so the box starts at
        // the text's left edge.
        _noticeLinkBox.size = new Vector3(width, 48, 1f);
        _noticeLinkBox.center = new Vector3(width / 2f, 0f, 0f);
    }

    public void SetUrl(string urlAddress)
    {
        _urlAddress = urlAddress;
    }
}
