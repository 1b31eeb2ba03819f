// Part of the stand-in for the sprite/UI toolkit: batches sprites into one mesh; CreateSprite makes
// a new sprite from a prefab.
using UnityEngine;

public class SpriteManager : MonoBehaviour
{
	public SpriteRoot CreateSprite(GameObject prefab)
	{
		var go = (GameObject)Instantiate(prefab);
		return go.GetComponent<SpriteRoot>() ?? go.AddComponent<PackedSprite>();
	}
}
