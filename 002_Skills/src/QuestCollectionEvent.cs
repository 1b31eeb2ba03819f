using UnityEngine;

/// <summary>
/// The lobby's older quest collection screen; the lobby holds it in a scene field only.
/// </summary>
public class QuestCollectionEvent : CaramelBehaviour {
}
