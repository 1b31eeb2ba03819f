/*
 * Displays one row of a raid event ranking: rank, nickname, score, team badge, a frame, a minimon
 * or placeholder shadow, and a profile picture. Callers set data through write-only properties.
 * The frame and minimon are created under child transforms and registered with the list container
 * through AddChild and RemoveChild. Anonymous profile types show a preset picture instead of a
 * downloaded portrait. Enabling the row builds any pending frame, defers replaying its animations
 * and starts the portrait download; disabling the row cancels that download.
 */
using UnityEngine;

public class RaidEventRankingItem : UIListItemContainer
{
    [SerializeField]
    private SpriteText _rank;

    [SerializeField]
    private DynamicText _nickname;

    [SerializeField]
    private SpriteText _score;

    [SerializeField]
    private GameObject _bgMine;

    [SerializeField]
    private PackedSprite _teamSprite;

    private RaidEventMain.RaidEventTeam _team;
    private int _frameIndex = -1;

    [SerializeField]
    private Transform _frameParent;
    private PackedSprite _frame;
    private bool _needCreateFrame;

    [SerializeField]
    private Transform _minimonParent;
    private GameObject _minimonShadow;
    private MinimonBase _minimonBase;

    [SerializeField]
    private GameObject _profileImageParent;
    [SerializeField]
    private Texture2D _defaultProfileTexture;
    [SerializeField]
    private Sprite _profileImage;
    private string _profileImageUrl;
    private long _userNo;

    [SerializeField]
    private PackedSprite _anonymousProfileSprite;
    [SerializeField]
    private Texture2D[] _anonymousTextures = new Texture2D[0];

    private bool _isAnonymous;
    private RedWhiteProfileType _anonymousProfileType;

    public uint Rank
    {
        set
        {
            _rank.Text = value.ToString();
            // Ranks above 9999, that is five or more digits, get a smaller character size.
            if (value > 9999) _rank.SetCharacterSize(25f);
        }
    }

    public string Nickname
    {
        set
        {
            _nickname.Text = value;
        }
    }

    public uint Score
    {
        set
        {
            // "N0" adds group separators and no decimals. For example, 1234567 becomes 1,234,567
            // in a culture that uses commas.
            _score.Text = value.ToString("N0");
        }
    }

    public bool IsMine
    {
        set
        {
            _bgMine.SetActive(value);
        }
    }

    public RaidEventMain.RaidEventTeam Team
    {
        set
        {
            _team = value;
            _updateTeamSprite();
        }
    }

    private void _updateTeamSprite()
    {
        // The badge is turned on first so the two known teams show; any other value hides it
        // again.
        _teamSprite.gameObject.SetActive(true);
        switch (_team)
        {
            case RaidEventMain.RaidEventTeam.RedTeam:
                _teamSprite.SetFrame(0, 0);
                break;
            case RaidEventMain.RaidEventTeam.WhiteTeam:
                _teamSprite.SetFrame(0, 1);
                break;
            default:
                _teamSprite.gameObject.SetActive(false);
                break;
        }
    }

    public int FrameIndex
    {
        set
        {
            // Only a changed index marks the frame for rebuilding. _frameIndex starts at -1, so
            // the first assignment of any other index builds a frame.
            _needCreateFrame = (_frameIndex != value);
            _frameIndex = value;
            _createFrame();
        }
    }

    public MinimonList MinimonIndex
    {
        set
        {
            _createMinimon(value);
        }
    }

    public string ProfileImageURL
    {
        set
        {
            _profileImageUrl = value;
        }
    }

    public long UserNo
    {
        set
        {
            _userNo = value;
        }
    }

    public RedWhiteProfileType AnonymousProfileType
    {
        set
        {
            _anonymousProfileType = value;
            _updateProfileSprite();
        }
    }

    /// <summary>
    /// The eight named types count as anonymous. With frame index 0 the packed sprite shows the
    /// preset; with any other index the profile image takes the texture at the enum's numeric
    /// value. The _anonymousTextures order therefore has to follow the enum.
    /// </summary>
    private void _updateProfileSprite()
    {
        switch (_anonymousProfileType)
        {
            case RedWhiteProfileType.PROFILE_SALLY:
            case RedWhiteProfileType.PROFILE_BROWN:
            case RedWhiteProfileType.PROFILE_JAMES:
            case RedWhiteProfileType.PROFILE_CONY:
            case RedWhiteProfileType.PROFILE_MOON:
            case RedWhiteProfileType.PROFILE_BOSS:
            case RedWhiteProfileType.PROFILE_JESSICA:
            case RedWhiteProfileType.PROFILE_LEONARD:
                if (_frameIndex != 0)
                {
                    _profileImageParent.gameObject.SetActive(true);
                    _profileImage.gameObject.SetActive(true);
                    // renderer.material gives this renderer its own material instance, so this
                    // swap does not change other rows.
                    _profileImage.renderer.material.mainTexture = _anonymousTextures[(int)_anonymousProfileType];
                    _anonymousProfileSprite.gameObject.SetActive(false);
                }
                else
                {
                    _profileImageParent.gameObject.SetActive(false);
                    _anonymousProfileSprite.gameObject.SetActive(true);
                    _anonymousProfileSprite.SetFrame(0, (int)_anonymousProfileType);
                }
                // _isAnonymous stops UpdateProfileImage from downloading a portrait and OnDisable
                // from cancelling one.
                _isAnonymous = true;
                break;
            default:
                _anonymousProfileSprite.gameObject.SetActive(false);
                _profileImageParent.gameObject.SetActive(true);
                _profileImage.gameObject.SetActive(true);
                _isAnonymous = false;
                break;
        }
    }

    private void _createFrame()
    {
        if (!_needCreateFrame)
            return;

        // The flag is cleared first, so the call from OnEnable does nothing unless FrameIndex has
        // changed since the last build.
        _needCreateFrame = false;
        
        if (_frame != null)
        {
            for (int ii = 0; ii < _frame.transform.childCount; ++ii)
            {
                // The old frame's children are unregistered before the frame itself, the reverse
                // of the order used when adding them below.
                this.RemoveChild(_frame.transform.GetChild(ii).gameObject);
            }

            this.RemoveChild(_frame.gameObject);
            GameObject.Destroy(_frame);
        }

        _frame = FrameManager.Instance.CreateFrame(_frameIndex, _frameParent);
        _frame.transform.localPosition = new Vector3(0f, 0f, -5f);
        _frame.transform.localScale = Vector3.one;

        for (int ii = 0; ii < _frame.transform.childCount; ++ii)
        {
            this.AddChild(_frame.transform.GetChild(ii).gameObject);
        }

        this.AddChild(_frame.gameObject);
        // Autoplay is off because _replayAnimations plays the first animation after the row is
        // enabled.
        _frame.playAnimOnStart = false;
    }

    /// <summary>
    /// Replaces any earlier minimon or shadow. MinimonList.None shows a shadow, and the button
    /// version of the shadow is used when the row's user number matches the local user's.
    /// </summary>
    public void _createMinimon(MinimonList minimon)
    {
        if (null != _minimonShadow)
        {
            this.RemoveChild(_minimonShadow);
            GameObject.Destroy(this._minimonShadow);
        }

        if (null != _minimonBase)
        {
            this.RemoveChild(_minimonBase._minimon.gameObject);
            GameObject.Destroy(_minimonBase.gameObject);
        }

        if (MinimonList.None == minimon)
        {
            Object original = null;
            if (Caramel.instance.user._number == _userNo)
            {
                original = Resources.Load("Prefabs/MinimonShadowButton_img");
            }
            else
            {
                original = Resources.Load("Prefabs/MinimonShadow");
            }

            _minimonShadow = Instantiate(original) as GameObject;
            _minimonShadow.transform.parent = _minimonParent;
            _minimonShadow.name = "MinimonShadow";

            _minimonShadow.transform.localPosition = new Vector3(0f, 0f, -1f);
            _minimonShadow.transform.localScale = new Vector3(0.8f, 0.8f);

            this.AddChild(_minimonShadow);
        }
        else
        {
            _minimonBase = MinimonManager.Instance.CreateMinimon(minimon, _minimonParent);
            _minimonBase.name = "minimon";
            _minimonBase.transform.localPosition = new Vector3(0f, 0f, -1f);
            _minimonBase.transform.localScale = new Vector3(0.65f, 0.65f);

            _minimonBase.animation.Play();

            // Only the inner _minimon object is registered, which matches the RemoveChild call
            // made when it is replaced.
            this.AddChild(_minimonBase._minimon.gameObject);
        }
    }

    /// <summary>
    /// Does nothing while the row shows a shadow instead of a minimon.
    /// </summary>
    public void SetFirstItem()
    {
        if (null != _minimonBase)
        {
            _minimonBase._minimon.SetFirstItem();
        }
    }

    public override void Start()
    {
        base.Start();
    }

    public override void OnEnable()
    {
        base.OnEnable();
        _createFrame();
        // A zero-delay Invoke runs the replay on a later frame instead of inside OnEnable.
        Invoke("_replayAnimations", 0f);

        UpdateProfileImage();
    }

    public void UpdateProfileImage()
    {
        // Skipped for rows with no URL or with an anonymous type. ProfileImageURL, UserNo and
        // AnonymousProfileType must be set before enabling for the portrait to load.
        if (!string.IsNullOrEmpty(_profileImageUrl) && !_isAnonymous)
        {
            PortraitLoader.Download(_profileImage, _profileImageUrl, _userNo);
        }
    }

    private void _replayAnimations()
    {
        if (_frame && _frame.animations.Length > 0)
        {
            _frame.PlayAnim(0);
        }

        _updateProfileSprite();
        _updateTeamSprite();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // The cancel check matches the check that started the download, and the download is
        // identified by URL and user number.
        if (!string.IsNullOrEmpty(_profileImageUrl) && !_isAnonymous)
        {
            PortraitLoader.CancelDownload(_profileImageUrl, _userNo);
        }


        if (_profileImage != null)
        {
            var texture = _profileImage.renderer.material.mainTexture;
            // Any texture with a non-empty name is replaced with the default, so the row shows the
            // default picture until a new download arrives.
            if (texture != null && !(string.IsNullOrEmpty(texture.name)))
            {
                if (_defaultProfileTexture != null)
                {
                    _profileImage.renderer.material.mainTexture = _defaultProfileTexture;
                }
            }
        }
    }
}
