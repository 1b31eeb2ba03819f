/*
 * Shows the unread count on a badge for one registered button instance. The count is held in a
 * static field, so it can be set before any button exists. The first button to reach Start
 * registers itself and reapplies the stored count, and OnDestroy clears the registration only when
 * it is that instance.
 */
using UnityEngine;


public class RubyGiftButton : MonoBehaviour
{
    public SpriteText _giftCount;
    public PackedSprite _countBack;
    public UIButton _button;

    #region instance related

    void OnDestroy()
    {
        if (_instance == this)
        {
            _instance = null;
        }
    }

    static RubyGiftButton _instance;
    public static RubyGiftButton instance
    {
        get { return _instance; }
    }

    void Start()
    {
        if (!_instance)
        {
            _instance = this;
            unreads = _unreads;
        }
    }
    #endregion

    static int _unreads;
    public static int unreads
    {
        get { return _unreads; }
        set
        {
            _unreads = value;

            if (!_instance)
            {
                return;
            }

            // A count of zero hides the text and its backing and moves both to the "Hidden" layer;
            // any other value, including a negative one, shows them on layer 0.
            bool hidden = (value == 0);
            Debug.LogWarning("mail count : " + value + ", hidden = " + hidden );

            _instance._giftCount.Text = value.ToString();
            _instance._giftCount.Hide(hidden);
            _instance._countBack.Hide(hidden);
            
            if (hidden)
            {
                int hiddenLayer = LayerMask.NameToLayer("Hidden");
                _instance._giftCount.gameObject.layer = hiddenLayer;
                _instance._countBack.gameObject.layer = hiddenLayer;
            }
            else
            {
                _instance._giftCount.gameObject.layer = 0;
                _instance._countBack.gameObject.layer = 0;
            }
        }
    }
}
