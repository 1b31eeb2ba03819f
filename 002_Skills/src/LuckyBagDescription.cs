/*
 * Hides this description sprite on its close button, plays a close sound and moves it under the
 * "/popups" root if that exists.
 */
using UnityEngine;

public class LuckyBagDescription : Sprite {
	void OnCloseButtonClicked() {
		Debug.Log("OnCloseButtonClicked");
		Speaker.instance.Play(SoundTags.Close);
		this.gameObject.SetActive(false);
		GameObject popups = GameObject.Find ("/popups");
		
		if (null != popups) {
			this.transform.parent = popups.transform;
		}
	}
}
