/*
 * Sprite for one bonus milestone card: the select animation with a visible arrow marks it
 * complete, and the normal animation hides the arrow. Start adds the language layout, shifting the
 * number left and showing _numJp for Japanese.
 */
using UnityEngine;

public class MissionCard : PackedSprite {

	/// <summary>
	/// The values index the card's animations: normal is 0 and select is 1.
	/// </summary>
	enum eMissionCard { normal, select }

	public Transform	_num;
    public GameObject _numJp;
	public PackedSprite	_arrow;
	public SpriteText	_rubyAmount;

	public override void Start( ) {
		base.Start();
		LanguageSetting();
	}
	
	void LanguageSetting() {
		bool isEnglish = ( LPUIManager.language != SystemLanguage.Japanese );

		if ( isEnglish ) {
			_num.localPosition = new Vector3( 0f, 0f, -1f );
            _numJp.SetActive(false);
		} else {
            _num.localPosition = new Vector3(-10f, 0f, -1f);
            _numJp.SetActive(true);
		}
	}

	public void SetComplete( bool complete ) {
		if ( true == complete ) {
			PlayAnim( (int)eMissionCard.select );
			_arrow.gameObject.SetActive( true );
		} else {
			PlayAnim( (int)eMissionCard.normal );
			_arrow.gameObject.SetActive( false );
		}
	}

	public void SetRubyAmount( int ruby ) {
		_rubyAmount.Text = ruby.ToString();
	}
}
