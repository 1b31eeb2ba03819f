/// <summary>
/// Fills the free and charged cash and key labels from a server message. Closing plays a sound,
/// hides the popup and, when a root-level object named popups exists, moves the popup back under
/// it.
/// </summary>
public class CashInfoPopup : UnityEngine.MonoBehaviour {
    public SpriteText _freeHeart;
    public SpriteText _chargeHeart;
    [UnityEngine.SerializeField]
    private SpriteText _freeKey;
    [UnityEngine.SerializeField]
    private SpriteText _chargeKey;
    public SpriteText _freeCash;
    public SpriteText _chargeCash;
    /// <summary>
    /// Each call overwrites all four labels with the message values formatted by ToString.
    /// </summary>
    public void OnCashInfoPopupInit(XXP_TELRERO_V41_0_CashInfoToC msg) {
        _freeCash.Text = msg.freeCash.ToString();
        _chargeCash.Text = msg.cash.ToString();
        _freeKey.Text = msg.freeKey.ToString();
        _chargeKey.Text = msg.key.ToString();
    }
    private void OnCloseButtonClicked() {
        UnityEngine.Debug.Log("CashInfoPopup.OnCloseButtonClicked");
        Speaker.instance.Play(SoundTags.Close);
        base.gameObject.SetActive(false);
        UnityEngine.GameObject popups = UnityEngine.GameObject.Find("/popups");
        if (null != popups) {
            base.transform.parent = popups.transform;
        }
    }
}
