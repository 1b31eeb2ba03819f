/*
 * Holds two anchor transforms for a flag, one for the winner and one for the loser. It parents a
 * given flag object under either anchor and resets the flag's local position, rotation and scale,
 * so the flag sits exactly on it.
 */
using UnityEngine;

public class RaidEventCharacterFlagPivot : MonoBehaviour
{
    [SerializeField] private Transform _winnerFlagPivot;
    [SerializeField] private Transform _loserFlagPivot;

    public void SetWinnerFlag(GameObject flagObj)
    {
        flagObj.transform.parent = _winnerFlagPivot;
        flagObj.transform.localPosition = Vector3.zero;
        flagObj.transform.localRotation = Quaternion.identity;
        flagObj.transform.localScale = Vector3.one;
    }

    public void SetLoserFlag(GameObject flagObj)
    {
        flagObj.transform.parent = _loserFlagPivot;
        flagObj.transform.localPosition = Vector3.zero;
        flagObj.transform.localRotation = Quaternion.identity;
        flagObj.transform.localScale = Vector3.one;
    }
}
