/*
 * Shows how many bonus points the Minimon star score gives, or a max state when there is no bonus.
 * Closing the popup hides it, moves it back under the /popups object, and resumes the hatch popup
 * if the hatch screen is still active.
 */
using UnityEngine;
using XDR;

public class MinimonStarPointPopup : PackedSprite
{
    public GameObject _star1;
    public GameObject _star2;
    public GameObject _star3;
    public GameObject _star4;
    public GameObject _star5;

    public SpriteText _bonusScore;

    public SpriteText _desc;
    public SpriteText _desc_shadow;

    public GameObject _maxImage;
    public GameObject _scoreUp;

    public MinimonStarPointPopup()
    {
    }

    public void OnCloseButtonClicked()
    {
        Logger.Log ("MinimonStarPointPopup.OnCloseButtonClicked");
        Speaker.instance.Play(SoundTags.Close);
        gameObject.SetActive(false);

        // The popup is moved only when a root /popups object exists; otherwise it keeps its
        // current parent.
        GameObject popups = GameObject.Find("/popups");
        if (null != popups)
        {
            this.transform.parent = popups.transform;
        }
        // 알 터칭 화면이 켜져있는지?
        if (MinimonHatch.instance.gameObject.activeSelf)
        {
            MinimonHatch.instance.HatchMinimonPop ();
        }
    }

	public void SetBonusScore(int bonusScore)
	{
		// A bonus of zero is treated as the max state, so the max image replaces the score-up
		// marker and the number.
		if (bonusScore == 0) 
		{
			_maxImage.SetActive (true);
			_scoreUp.SetActive (false);
			_bonusScore.gameObject.SetActive (false);

            // The description and its shadow get the same string so the shadow text stays in step.
            _desc.Text = _desc_shadow.Text = StringValues.String_BonusScoreMAXDesc;
		}
		else
		{
			_maxImage.SetActive (false);
			_scoreUp.SetActive (true);
			_bonusScore.gameObject.SetActive (true);

			// "N0" gives group separators and no decimals, e.g. 12345 becomes "12,345" in an en-US
			// culture.
			_bonusScore.Text = bonusScore.ToString ("N0");
            _desc.Text = _desc_shadow.Text = StringValues.String_BonusScoreDesc;
		}
	}
}
