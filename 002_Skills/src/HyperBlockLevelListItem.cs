/*
 * A single row of the hyper-block level list. InitListItem fills it from the info reply, and
 * SetUpgradeInfo refreshes it after an upgrade; each path ends by showing either the normal
 * upgrade button or the max-level one. An upgrade click checks the stored price against the
 * panel's cookie count and asks for confirmation. The confirm callback records the current bonus,
 * sends the request and disables the button until the panel handles the reply. Update switches
 * between two particle objects depending on whether the row is clipped by its list.
 */
using UnityEngine;

public class HyperBlockLevelListItem : UIListItemContainer {

	[SerializeField]
	private GameObject		_blockParticleEffect;

	[SerializeField]
	private GameObject		_blockParticleEffectUI;

	public GlobalText		_blockTypeText;
	public SpriteText		_bonusScore;
	public SpriteText		_cookiePrice;
	public SpriteText		_blockLevel;
	public UIButton			_upgradeButton;
	public UIButton			_upgradeButton_MaxLevel;
	public PackedSprite		_blockSprite;

	/// <summary>
	/// Used both as the sprite's animation index and as the "type" value sent in the upgrade
	/// request.
	/// </summary>
	private int				_blockType;

	private uint			_nUpgradePrice;

	private uint			_nCurBonusScore;
	private uint			_nNextBonusScore;
	/// <summary>
	/// Holds the bonus from the moment of confirmation, so the panel can show the old value after
	/// the reply arrives.
	/// </summary>
	private uint			_nPrevBonusScore;

	/// <summary>
	/// Kept from InitListItem because SetUpgradeInfo receives no max level and reuses this one.
	/// </summary>
	private ushort			_nMaxBlockLevel;

	private bool			_isMaxLevel;

	public HyperBlockLevelListItem()
	{
	}

	public uint prevBonusScore
	{
		get {
			return this._nPrevBonusScore;
		}
	}

	public override void Start()
	{
		base.Start();

		// The max-level button is never interactive; it only marks a row that cannot be upgraded
		// further.
		_upgradeButton_MaxLevel.controlIsEnabled = false;

		// Starts hidden; Update turns it on in a later frame if the row is not clipped.
		_blockParticleEffect.SetActive(false);
	}

	public override void OnDestroy() 
	{
		_blockTypeText 			= null;
		_bonusScore 			= null;
		_cookiePrice 			= null;
		_blockLevel 			= null;
		_upgradeButton 			= null;
		_upgradeButton_MaxLevel = null;
		_blockSprite 			= null;
	}

	public static string GetBlockTypeText(Jewel.Category blockType)
	{
		switch(blockType)
		{
		case Jewel.Category.Yellow:
			return StringValues.YellowSallyHyperBlock;
		case Jewel.Category.Brown:
			return StringValues.BrownHyperBlock;
		case Jewel.Category.Green:
			return StringValues.GreenLeonardHyperBlock;
		case Jewel.Category.Pink:
			return StringValues.PinkConyHyperBlock;
		case Jewel.Category.White:
			return StringValues.WhiteMoonHyperBlock;
		case Jewel.Category.Red:
			return StringValues.RedMoonHyperBlock;
		case Jewel.Category.Blue:
			return StringValues.BlueJessicaHyperBlock;
		default:
			// Any category outside these seven yields an empty label and an empty name in the
			// panel's upgrade dialog.
			return string.Empty;
		}
	}

	private void SetBlockType(int blockType)
	{
		_blockType = blockType;
		// The block type is used directly as the animation index, so the sprite's animation order
		// must follow the category numbering.
		_blockSprite.PlayAnim(blockType);

		_blockTypeText.Text = GetBlockTypeText((Jewel.Category)blockType);
	}

	private void SetBlockLevel(ushort blockLevel, ushort maxBlockLevel)
	{
		_nMaxBlockLevel = maxBlockLevel;

		// With max 10, level 10 or 11 counts as max and level 9 does not.
		_isMaxLevel = IsMaxLevel(blockLevel, _nMaxBlockLevel);

		_blockLevel.Text = blockLevel.ToString();
	}

	private void SetUpgradePrice(uint upgradePrice)
	{
		_nUpgradePrice = upgradePrice;
		
		_cookiePrice.Text = _nUpgradePrice.ToString("N0");
	}

	private void SetBonusScore(uint curBonusScore, uint nextBonusScore)
	{
		_nCurBonusScore = curBonusScore;
		_nNextBonusScore = nextBonusScore;

		// Only the current bonus is shown, with a "+" prefix; the next bonus appears only in the
		// confirmation dialog.
		_bonusScore.Text = "+" + _nCurBonusScore.ToString();
	}

	private void ProcessDisplayButtonType(bool isMaxLevel)
	{
		if(isMaxLevel == true)
		{
			_upgradeButton.gameObject.SetActive(false);
			_upgradeButton_MaxLevel.gameObject.SetActive(true);
		}
		else
		{
			_upgradeButton.gameObject.SetActive(true);
			_upgradeButton_MaxLevel.gameObject.SetActive(false);
		}
	}

	public void InitListItem(int blockType, ushort blockLevel, ushort maxBlockLevel, uint upgradePrice, uint curBonusScore, uint nextBonusScore)
	{
		SetBlockType(blockType);

		SetBlockLevel(blockLevel, maxBlockLevel);

		SetUpgradePrice(upgradePrice);

		SetBonusScore(curBonusScore, nextBonusScore);

		ProcessDisplayButtonType(_isMaxLevel);
	}

	public void SetUpgradeInfo(ushort blockLevel, uint upgradePrice, uint curBonusScore, uint nextBonusScore)
	{
		SetBlockLevel(blockLevel, _nMaxBlockLevel);

		SetUpgradePrice(upgradePrice);

		SetBonusScore(curBonusScore, nextBonusScore);
		
		ProcessDisplayButtonType(_isMaxLevel);
	}

	void OnUpgradeButtonClicked()
	{
		Logger.Log("OnUpgradeButtonClicked()");

		if(IsEnoughBlockCookie() == true)
		{
			// The format arguments are price, current bonus and next bonus, in that order. The
			// request is sent only from the confirm callback.
			CaramelBehaviour.ShowOkayDialog(string.Format(StringValues.DoYouWannaUpgradeHyperBlock, _nUpgradePrice, _nCurBonusScore, _nNextBonusScore), ()=>
			{
				Speaker.instance.Play(SoundTags.Button);

				// Captured before sending, because the reply's SetUpgradeInfo overwrites
				// _nCurBonusScore.
				_nPrevBonusScore = _nCurBonusScore;

				CaramelBehaviour.LobbyRelay(CaramelBehaviour.MakeMessage(typeof(XXP_LINEPANGPANG_V40_0_HyperBlockUpgradeToS),
				        				"userNo",	(long)(Caramel.instance.user._number),
				        				"type",		(sbyte)(_blockType)));

				// Blocks repeat requests until HyperBlockLevelInfo.OnHyperBlockUpgrade re-enables
				// the button for this type.
				SetUpgradeButtonEnable(false);
			});
		}
		else
		{
			CaramelBehaviour.ShowOkayDialog(StringValues.HyperBlockUpgrade_NotEnoughBlockCookie, null);
		}
	}

	private bool IsEnoughBlockCookie()
	{
		// An exact match is enough: a balance of 500 against a price of 500 returns true.
		if(HyperBlockLevelInfo.instance.GetCookieCount() >= _nUpgradePrice)
		{
			return true;
		}

		return false;
	}

	private bool IsMaxLevel(uint blockLevel, uint maxBlockLevel)
	{
		if(blockLevel >= maxBlockLevel)
		{
			return true;
		}

		return false;
	}

	public void SetUpgradeButtonEnable(bool bEnable)
	{
		_upgradeButton.controlIsEnabled = bEnable;
	}

	void Update()
	{
		// If either effect object is unassigned, Update leaves both untouched.
		if(_blockParticleEffect != null &&
		   _blockParticleEffectUI != null)
		{
			// A clipped row shows its UI version of the effect and hides the world one. The
			// activeSelf checks avoid calling SetActive every frame.
			if(Clipped == true)
			{
				if(_blockParticleEffect.activeSelf == true)
				{
					_blockParticleEffect.SetActive(false);
				}
				
				if(_blockParticleEffectUI.activeSelf == false)
				{
					_blockParticleEffectUI.SetActive(true);
				}
			}
			else
			{
				if(_blockParticleEffect.activeSelf == false)
				{
					_blockParticleEffect.SetActive(true);
				}
				
				if(_blockParticleEffectUI.activeSelf == true)
				{
					_blockParticleEffectUI.SetActive(false);
				}
				
			}
		}
	}
}
