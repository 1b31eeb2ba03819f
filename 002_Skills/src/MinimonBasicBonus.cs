/*
 * Builds the minimon bonus panel. SettingMinimon replaces any previously spawned lead and helper
 * minimon with fresh double-scale ones under _minimonPosition, placed side by side when a helper
 * exists. InitImage hides all three bonus descriptions, then shows those whose StageControl flags
 * are set and fills their percentages from Scoreboard. It then lays out the shown rows by how many
 * there are and by the UI language.
 */
using UnityEngine;

public class MinimonBasicBonus : MonoBehaviour {
	public PackedSprite _comboDescription;
	public PackedSprite _basicDescription;
	public PackedSprite _feverDescription;
	public Transform _minimonPosition;
    private MinimonBase _leadMinimon;
    private MinimonBase _helpMinimon;
    public SpriteText _basicBonus;
    public SpriteText _comboBonus;

    public void SettingMinimon(MinimonList minimon, MinimonList helpMinimon)
	{
		// Old instances are destroyed first so repeated calls don't pile up minimon under
		// _minimonPosition.
		if( null != _leadMinimon)
		{
			Destroy(_leadMinimon.gameObject);
			_leadMinimon = null;
		}
		if( null != _helpMinimon)
		{
			Destroy(_helpMinimon.gameObject);
			_helpMinimon = null;
		}

        if (MinimonList.None != minimon){
            _leadMinimon = MinimonManager.Instance.CreateMinimon(minimon, _minimonPosition);
            _leadMinimon.transform.localScale = new Vector3(2.0f, 2.0f, 1f);
        }
        if (MinimonList.None != helpMinimon){
            _helpMinimon = MinimonManager.Instance.CreateMinimon(helpMinimon, _minimonPosition);
            _helpMinimon.transform.localScale = new Vector3(2.0f, 2.0f, 1f);
        }

        // With no helper the lead is centred; otherwise lead sits at x -75 and helper at x +75,
        // 150 units apart.
        if (MinimonList.None == helpMinimon){
            _leadMinimon.transform.localPosition = Vector3.zero;
        }else{
            _leadMinimon.transform.localPosition = new Vector3(-75.0f, 0.0f, 0.0f);
            _helpMinimon.transform.localPosition = new Vector3(75.0f, 0.0f, 0.0f);
        }
	}

	public void InitImage()
	{
		_feverDescription.gameObject.SetActive(false);
		_basicDescription.gameObject.SetActive(false);
		_comboDescription.gameObject.SetActive(false);

		// i counts the shown rows, 0 to 3, and picks the vertical layout below.
		int i = 0;
		if( StageControl.instance.minimonStartFever == true )
		{
			_feverDescription.gameObject.SetActive(true);
			i++;
			Speaker.instance.Play(SoundTags.Fever);
		}
		if( StageControl.instance.minimonBasicScore == true)
		{
			// basicBonusScore is a multiplier turned into a percent gain, e.g. 1.25 gives 125 -
			// 100 = 25, shown as "+25%".
			int add = Mathf.RoundToInt( Scoreboard.instance.basicBonusScore * 100.0f - 100.0f );
			_basicBonus.Text = "+" + add.ToString("0") + "%";
			_basicDescription.gameObject.SetActive(true);
			i++;
		}
		if( StageControl.instance.minimonComboTime == true)
		{
			_comboBonus.Text = "+" + Scoreboard.instance.minimonEasyCombo.ToString("0") + "%";
			_comboDescription.gameObject.SetActive(true);
			i++;
		}

		// A single row is centred at y 20; all three move there, but only the active one is
		// visible.
		if( i == 1)
		{
			_feverDescription.transform.localPosition = new Vector3(0.0f, 20.0f, -1.0f);
			_basicDescription.transform.localPosition = new Vector3(0.0f, 20.0f, -1.0f);
			_comboDescription.transform.localPosition = new Vector3(0.0f, 20.0f, -1.0f);		
		}
		else if( i == 3)
		{
			_basicDescription.transform.localPosition = new Vector3(0.0f, 60.2f, -1.0f);
			_comboDescription.transform.localPosition = new Vector3(0.0f, 22.8f, -1.0f);
			_feverDescription.transform.localPosition = new Vector3(0.0f, -20.0f, -1.0f);		
		}
		else
		{
			// This branch serves two rows (and zero): basic on top at 43 and fever below at 1.3.
			// Combo takes the lower slot when basic is shown and the upper slot when it isn't.
			_basicDescription.transform.localPosition = new Vector3(0.0f, 43.0f, -1.0f);
			_feverDescription.transform.localPosition = new Vector3(0.0f, 1.3f, -1.0f);
			if( StageControl.instance.minimonBasicScore == true)
			{
				_comboDescription.transform.localPosition = new Vector3(0.0f, 1.3f, -1.0f);
			}
			else
			{
				_comboDescription.transform.localPosition = new Vector3(0.0f, 43.0f, -1.0f);
			}
		}

		// Only x changes here, keeping the y and z chosen above; fever stays at x 0. Japanese uses
		// 60 and 34, other languages 85 and 70.
		if (LPUIManager.language == SystemLanguage.Japanese) {
			Vector3 pos = _basicDescription.transform.localPosition;
			pos.x = 60;
			_basicDescription.transform.localPosition = pos;

			pos = _comboDescription.transform.localPosition;
			pos.x = 34;
			_comboDescription.transform.localPosition = pos;
		} else {
			Vector3 pos = _basicDescription.transform.localPosition;
			pos.x = 85;
			_basicDescription.transform.localPosition = pos;

			pos = _comboDescription.transform.localPosition;
			pos.x = 70;
			_comboDescription.transform.localPosition = pos;
		}
	}
	private void SetImgScoreBonus()
	{
	}

	private void SetImgComboBonus()
	{
	}
}
