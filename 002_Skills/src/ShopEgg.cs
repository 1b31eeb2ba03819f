/*
 * Holds references to three mark objects for a shop item and has no behaviour of its own.
 */
using UnityEngine;

public class ShopEgg : MonoBehaviour {
	public GameObject _limited;
	public GameObject _newMark;
    public GameObject _event;
}
