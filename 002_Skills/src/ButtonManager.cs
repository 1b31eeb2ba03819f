/*
 * Switches between the two scenes by name for UI buttons and logs each pause or resume.
 */
using UnityEngine;

public class ButtonManager : MonoBehaviour {

	public void OnNextScene(){
		Application.LoadLevel("SecondScene");
	}
	public void OnBackScene(){
		Application.LoadLevel("FirstScene");
	}
	public void OnApplicationPause(bool pause){
		if(pause) {
			print("Button::OnApplicationPause Pause");
		} else {
			print("Button::OnApplicationPause Resume");
		}
	}
}
