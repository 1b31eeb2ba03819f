/*
 * Displays a reusable reward popup whose category setter picks which of three reward sprites is
 * visible and which animation the _brown sprite plays. Setting category activates the object and
 * positions it. Both buttons play a sound and only deactivate the object, so the same instance can
 * be shown again by setting category once more.
 */
using UnityEngine;
using XDR;

public class RewardPopup : CaramelBehaviour
{
    #region EXPORTED_INSPECTOR_FIELD
	public GlobalSprite _achievement;
	public GlobalSprite _welcomeHeart;
	public GlobalSprite _welcomeRuby;
    public PackedSprite _brown;
    #endregion

    public enum Category
    {
        Achievement = 0,
        WelcomeHeart = 1,
        WelcomeRuby = 2,
    }

    #region USER_DEFINED_MEMBER_VARIABLE
    Category _category;
    #endregion

    #region USER_DEFINED_PROPERTY
    public Category category
    {
        get { return _category; }
        set
        {
            // Activation happens before the switch, so a value outside the three enum members
            // still shows the popup and is stored, with the sprites and animation left as they
            // were.
            gameObject.SetActive(true);

            // Each case leaves exactly one of the three sprites active; Achievement and
            // WelcomeHeart pause _brown, while WelcomeRuby plays its Idle animation.
            switch (value)
            {
                case Category.Achievement:
                    _brown.PlayAnim((int)PackedSprite.Animation.Pause);
                    _achievement.gameObject.SetActive(true);
                    _welcomeHeart.gameObject.SetActive(false);
                    _welcomeRuby.gameObject.SetActive(false);
                    break;

                case Category.WelcomeHeart:
                    _brown.PlayAnim((int)PackedSprite.Animation.Pause);
                    _achievement.gameObject.SetActive(false);
                    _welcomeHeart.gameObject.SetActive(true);
                    _welcomeRuby.gameObject.SetActive(false);
                    break;

                case Category.WelcomeRuby:
                    _brown.PlayAnim((int)PackedSprite.Animation.Idle);
                    _achievement.gameObject.SetActive(false);
                    _welcomeHeart.gameObject.SetActive(false);
                    _welcomeRuby.gameObject.SetActive(true);
                    break;
            }

            _category = value;

            AdjustPosition(transform, 50);
        }
    }
    #endregion

    #region USER_DEFINED_METHOD
    void OnCloseButtnClicked()
    {
        Speaker.instance.Play(SoundTags.Close);
        gameObject.SetActive(false);
    }

    void OnConfirmButtonClicked()
    {
        Speaker.instance.Play(SoundTags.Button);
        gameObject.SetActive(false);
    }
    #endregion
}
