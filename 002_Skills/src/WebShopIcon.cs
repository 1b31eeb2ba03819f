/*
 * Opens the static web shop address through the controller when clicked.
 */
using UnityEngine;

public class WebShopIcon : UIListItemContainer
{
	public SpriteText _label;
	public SpriteText _label_shadow;

	public static string _webshopURL = "http://line.me/ja/";
	
	void OnWebshopButtonClicked()
	{
		Caramel.instance.controller.LaunchWeb(string.Empty, _webshopURL); 
	}
}
