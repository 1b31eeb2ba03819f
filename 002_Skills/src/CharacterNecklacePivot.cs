/*
 * Attaches a necklace object under a serialized pivot, zeroes its local position and rotation, and
 * mirrors it with a negative X scale when inverted.
 */
using UnityEngine;

public class CharacterNecklacePivot : MonoBehaviour
{
    [SerializeField] private Transform _necklacePivot;

    public void SetNecklace(GameObject obj, bool inverted)
    {
        obj.transform.parent = _necklacePivot;
        obj.transform.localPosition = Vector3.zero;
        if (inverted)
        {
            // A -1 X scale flips it left to right; the else branch restores unit scale, so a
            // reused object loses any earlier flip.
            obj.transform.localScale = new Vector3(-1, 1, 1);
        }
        else
        {
            obj.transform.localScale = Vector3.one;
        }

        obj.transform.localRotation = Quaternion.identity;
    }
}
