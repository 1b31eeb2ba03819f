/*
 * Shows a popup of help or tutorial pages in one of three modes, and fades the popup in and out.
 * ShowHelpTip pages through all tip pages with next and prev buttons and an "n/total" counter.
 * ShowTutorial keeps a single page and closes through an OK callback. ShowHelpCandyBlock keeps
 * only the page at index 3. Each mode destroys controls it does not use, and SetPage reads the
 * _page that SetTutorial destroys, so one instance should be given one mode. Closing opens a
 * completion popup, or fades out and destroys the object after 0.5 seconds.
 */
using UnityEngine;
using System;

public class HelpTip : MonoBehaviour
{
    public GameObject[] _tipPage;
	public GameObject[] _pageBtn;
	public SpriteText _page;
	public GameObject _closeBtn;
    public GameObject _tutorialOkBtn;

    /// <summary>
    /// In help-tip mode this is 1-based, since SetPage shows index _curpage-1. In tutorial mode it
    /// is a plain 0-based index into _tipPage.
    /// </summary>
    private int _curpage;
    private Action _okay;
    /// <summary>
    /// Set by ShowHelpCandyBlock. It makes the close button destroy the popup at once.
    /// </summary>
    private bool _showCandyblock;

	void OnDestroy()
	{
		for( int i=0; i<_tipPage.Length; ++i ) _tipPage[i] = null;
		for( int i=0; i<_pageBtn.Length; ++i ) _pageBtn[i] = null;
        
		_page = null;
        _closeBtn = null;
        _tutorialOkBtn = null;
        Destroy(gameObject);
	}
	
    public bool _learnTutorial
    {
        get;
        private set;
    }

	/// <summary>
	/// Becomes true only when Next reaches the last page. Together with _learnTutorial it decides
	/// whether closing opens the completion popup.
	/// </summary>
	public bool _completeTutorial
	{
		get;
		private set;
	}


    public void ShowHelpTip(bool bLearn)
	{
        Logger.Log("ShowHelpTip - tipPage.Length" + _tipPage.Length);
        // A value of 1 selects _tipPage[0].
        _curpage = 1;

		_learnTutorial = bLearn;
		_completeTutorial = false;
        SetPage();
		FadeInSpriteAndText(gameObject, 0.5f);
	}

    public void ShowTutorial(int nPlayCnt, Action okay)
    {
        _curpage = nPlayCnt;
        _okay = okay;

        // Out-of-range counts are clamped to a valid index. With 5 pages, 7 becomes 4 and -2
        // becomes 0.
        if (0 > nPlayCnt || nPlayCnt >= _tipPage.Length)
        {
            _curpage = Mathf.Clamp(_curpage, 0, _tipPage.Length - 1);
        }
        SetTutorial();
        FadeInSpriteAndText(gameObject, 0.5f);
    }

    private void SetTutorial()
    {
        // Every page except _curpage is destroyed and nulled, so the array ends up with one live
        // entry.
        int nLen = _tipPage.Length;
        for(int i = 0; i < nLen; ++i)
        {
            if (i != _curpage)
            {
                Destroy(_tipPage[i]);
                _tipPage[i] = null;
                continue;
            }
            else if(3 == i)
            {
                // Page index 3 resizes its "Jewel" child to 142x137 and plays "Hyper3". If that
                // child is absent, the step is skipped.
                Transform jewel = _tipPage[i].transform.FindChild("Jewel");
                if (null != jewel)
                {
                    PackedSprite jewelSprite = jewel.GetComponent<PackedSprite>();
                    jewelSprite.SetSize(142.0f, 137.0f);
                    jewelSprite.PlayAnim("Hyper3");
                }
            }
        }

        int nBtnLen = _pageBtn.Length;
        for(int i = 0; i < nBtnLen; ++i)
        {
            Destroy(_pageBtn[i]);
            _pageBtn[i] = null;
        }

        // The counter and close button go away because tutorial mode closes through
        // OnTutorialOKButtonClicked.
        Destroy(_page);
        _page = null;

        Destroy(_closeBtn);
        _closeBtn = null;
    }

    void SetPage()
    {
        Logger.Log("SetPage");
        // Help-tip mode has no OK button. Page changes happen through Next and Prev.
        Destroy(_tutorialOkBtn);
        _tutorialOkBtn = null;

        for(int i=0; i<_tipPage.Length; i++)
        {
            // With _curpage 2, _tipPage[1] is activated and all other pages are deactivated.
            if(i == (_curpage-1))
            {
                _tipPage[i].SetActive(true);
                if (3 == i)
                {
                    Transform jewel = _tipPage[i].transform.FindChild("Jewel");
                    if (null != jewel)
                    {
                        PackedSprite jewelSprite = jewel.GetComponent<PackedSprite>();
                        jewelSprite.SetSize(142.0f, 137.0f);
                        jewelSprite.PlayAnim("Hyper3");
                    }
                }
            }
            else
            {
                _tipPage[i].SetActive(false);
            }
        }

        _page.gameObject.SetActive(true);
        // With 5 pages on page 2, this shows "2/5".
        _page.Text = _curpage.ToString() + "/" + _tipPage.Length.ToString();
	}

	/// <summary>
	/// Each active, non-hidden SpriteText and SpriteRoot under go fades linearly from alpha 0 to
	/// its current color over duration, with no delay.
	/// </summary>
	void FadeInSpriteAndText(GameObject go, float duration) 
	{
		var spriteTexts = go.GetComponentsInChildren<SpriteText>();
		foreach(var sprite in spriteTexts) 
		{
			if(!sprite.gameObject.activeInHierarchy || sprite.IsHidden()) continue;
			
			var color = sprite.color;
			color.a = 0.0f;
			
			FadeText.Do(sprite, EZAnimation.ANIM_MODE.FromTo, color, sprite.color ,EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), duration, 0.0f, null, null);
		}

		var spriteRoots = go.GetComponentsInChildren<SpriteRoot>();
		foreach(var root in spriteRoots) 
		{
			if(!root.gameObject.activeInHierarchy || root.IsHidden()) continue;

			var color = root.color;
			color.a = 0.0f;

			FadeSprite.Do(root, EZAnimation.ANIM_MODE.FromTo, color,root.color ,EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), duration, 0.0f, null, null);
		}
	}

	/// <summary>
	/// This mirrors the fade-in, going from the current color to alpha 0. It does not destroy
	/// anything.
	/// </summary>
	void FadeOutSpriteAndText(GameObject go, float duration) 
	{
		var spriteTexts = go.GetComponentsInChildren<SpriteText>();
		foreach(var sprite in spriteTexts) 
		{
			if(!sprite.gameObject.activeInHierarchy || sprite.IsHidden()) continue;
			
			var color = sprite.color;
			color.a = 0.0f;
			
			FadeText.Do(sprite, EZAnimation.ANIM_MODE.FromTo, sprite.color, color ,EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), duration, 0.0f, null, null);
		}
		
		var spriteRoots = go.GetComponentsInChildren<SpriteRoot>();
		foreach(var root in spriteRoots) 
		{
			if(!root.gameObject.activeInHierarchy || root.IsHidden()) continue;
			
			var color = root.color;
			color.a = 0.0f;
			
			FadeSprite.Do(root, EZAnimation.ANIM_MODE.FromTo, root.color, color ,EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), duration, 0.0f, null, null);
		}
	}

	public void OnCloseButtonClicked() {
		Speaker.instance.Play(SoundTags.Close);
        // Destroy(gameObject) only takes effect after the current frame. The code below therefore
        // still runs and can also schedule the fade-out.
        if (true == _showCandyblock)
        {
            Destroy();
        }

        // The completion popup is placed at (320, -480), 10 units nearer on z than this popup.
        if (_learnTutorial && _completeTutorial && _curpage == _tipPage.Length)
        {
            UnityEngine.Object popup = Resources.Load("Prefabs/complete_tutorial_Popup");
            GameObject completePopup = Instantiate(popup) as GameObject;
            completePopup.transform.localPosition = new Vector3(320.0f, -480.0f, gameObject.transform.position.z - 10.0f);
            Destroy();
            return;   
        }

        // When closed from the settings screen, the settings panel is shown again.
        if(LpLobbyControl.instance.pCurrState == LobbyState.Settings)
        {
            LpLobbyControl.instance._settings.gameObject.SetActive(true);
        }

        FadeOutSpriteAndText(gameObject, 0.5f);
        // The delay matches the 0.5-second fade, so the popup is removed once it is invisible.
        Invoke("Destroy", 0.5f);
	}
    /// <summary>
    /// A parameterless overload, so that Invoke can call it by name.
    /// </summary>
    private void Destroy()
    {
        Destroy(gameObject);
    }

	void OnNextButtonClicked() {
        if (_learnTutorial && _completeTutorial && _curpage == _tipPage.Length)
        {
            UnityEngine.Object popup = Resources.Load("Prefabs/complete_tutorial_Popup");
            GameObject completePopup = Instantiate(popup) as GameObject;
            completePopup.transform.localPosition = new Vector3(320.0f, -480.0f, gameObject.transform.position.z - 10.0f);

            Destroy();
            return;
        }

        // With 5 pages, Next on page 4 moves to page 5 and sets _completeTutorial. The next press
        // then opens the completion popup if _learnTutorial is set.
        if (_curpage < _tipPage.Length)
        { 
            _curpage++;
        }
		
		if(_curpage == _tipPage.Length) {
			_completeTutorial = true;
		}

		SetPage();
	}
	
	void OnPrevButtonClicked() {
        // Stops at 1, the first page.
        if(_curpage >1)
        {
            _curpage--;
        }

		SetPage();
	}
    void OnTutorialOKButtonClicked()
    {
        Logger.Log("OnTutorialOKButtonClicked");
        Speaker.instance.Play(SoundTags.Close);
        // The callback is optional. The popup is destroyed either way.
        if(null != _okay)
        {
            _okay();
        }

        Destroy();
    }


    public void ShowHelpCandyBlock()
    {
        _showCandyblock = true;
        // The counter is hidden and the paging buttons are destroyed. The close button stays, and
        // only page index 3 survives.
        _page.gameObject.SetActive(false);
        int nPageBtn = _pageBtn.Length;
        for (int i = 0; i < nPageBtn; ++i)
        {
            Destroy(_pageBtn[i]);
            _pageBtn[i] = null;
        }

        for (int i = 0; i < _tipPage.Length; ++i )
        {
            if (3 != i)
            {
                Destroy(_tipPage[i]);
                _tipPage[i] = null;
            }
            else 
            {
                Transform jewel = _tipPage[i].transform.FindChild("Jewel");
                if (null != jewel)
                {
                    PackedSprite jewelSprite = jewel.GetComponent<PackedSprite>();
                    jewelSprite.SetSize(142.0f, 137.0f);
                    jewelSprite.PlayAnim("Hyper3");
                }
            }

        }
    }


}
