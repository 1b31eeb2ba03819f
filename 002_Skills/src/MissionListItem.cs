using UnityEngine;

/// <summary>
/// A row of the sticker mission list; the screen holds one as its item template.
/// </summary>
public class MissionListItem : MonoBehaviour {
}
