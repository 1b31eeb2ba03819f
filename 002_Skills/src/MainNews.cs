/*
 * Runs a news ticker. SetSlideNotice fills a scroll list with notice items placed between spacer
 * items made only of tabs. A coroutine then moves the scroll position in small steps and wraps
 * back to the start. The animation starts on enable and stops when disabling clears the _slide
 * flag.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainNews : PackedSprite
{
    public UIScrollList _list;
    public MainNewsItem _item;
    public bool _slide = false;

    float _endPosition = 1f;
    float _scrollDelta = 1f;

    public override void Start()
    {
        base.Start();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Starting only when items exist avoids scrolling an empty list. SetSlideNotice does not
        // start the animation itself.
        if (_list.Count > 0)
        {
            StartAnimation();
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        _slide = false;
    }

    public void ResetNotice()
    {
        _list.ClearList(true);
    }

	public void temp()
	{
		var item = (Instantiate(_item) as MainNewsItem);
		item.SetNewsText("\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
		_list.AddItem(item);

		item = (Instantiate(_item) as MainNewsItem);
		item.SetNewsText("News 1 : http://naver.com");
		item.SetUrl("http://naver.com");
		_list.AddItem(item);

		item = (Instantiate(_item) as MainNewsItem);
		item.SetNewsText("\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
		_list.AddItem(item);

		_endPosition = 1f;
		_scrollDelta = 1.2f / _list.ContentExtents;
	}

    public void StartAnimation()
    {
        // The coroutine runs on EZAnimator's instance, not on this object, so disabling this
        // object does not stop it. It ends only when _slide becomes false.
        EZAnimator.instance.StartCoroutine(_AnimateSlideNews());
    }
    
    public void SetSlideNotice(XXP_LINEPANGPANG_V8_2_SlideNoticeListToC msg)
    {
		if(msg.noticeList.Count < 1)
		{
			return;
		}

		var item = (Instantiate(_item) as MainNewsItem);
		item.SetNewsText("\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
		_list.AddItem(item);
		
		for(int i = 0; i < msg.noticeList.Count; i++)
		{
			item = (Instantiate(_item) as MainNewsItem);
			item.SetNewsText(msg.noticeList[i].strContent + "\t\t\t\t");
			item.SetUrl(msg.noticeList[i].strUrl);
			_list.AddItem(item);
		}

		item = (Instantiate(_item) as MainNewsItem);
		item.SetNewsText("\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t");
		_list.AddItem(item);

		_endPosition = 1f;
		// Example: with ContentExtents 600, each step adds 1.2/600 = 0.002, so going from 0 to 1
		// takes about 500 steps.
		_scrollDelta = 1.2f / (float)(_list.ContentExtents);
    }
    

    IEnumerator _AnimateSlideNews()
    {
        Logger.Log("start AnimateStar()");
        _slide = true;

        var nowPosition = _list.ScrollPosition;

        while (_slide)
        {
            // Past _endPosition the list jumps back to 0. If anything other than this loop has
            // moved the position, stepping pauses for one second.
            if (_list.ScrollPosition > _endPosition)
            {
                _list.ScrollPosition = 0f;
            }
            else if (nowPosition != _list.ScrollPosition)
            {
                nowPosition = _list.ScrollPosition;
                yield return new WaitForSeconds(1f);
            }
            else
            {
                _list.ScrollPosition += _scrollDelta;
                nowPosition = _list.ScrollPosition;
                yield return new WaitForSeconds(0.01f);
            }
        }

        _slide = false;
        Logger.Log("end AnimateStar()");
    }
}
