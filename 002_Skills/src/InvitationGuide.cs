/*
 * A guide sprite that looks up "/popups" when none is assigned. When enabled in play mode, it
 * picks material 0 for Japanese and material 1 for any other language. It destroys itself when
 * closed.
 */
using UnityEngine;

public class InvitationGuide : Sprite {
	public Transform _popups;
	public Material[] _materials;

	public override void Start() {
		base.Start();

		if (!this._popups) {
			var popups = GameObject.Find("/popups");
			if (null != popups) this._popups = popups.transform;
		}
	}

	protected override void OnEnable() {
		base.OnEnable();

		if(Application.isPlaying) {
			Logger.LogWarning("guide.onenable");
			this.renderer.sharedMaterial = this._materials[(LPUIManager.language == SystemLanguage.Japanese) ? 0 : 1];
		}
	}

	void OnCloseButtonClicked() {
		Speaker.instance.Play(SoundTags.Close);
		Destroy(this.gameObject);
	}
}
