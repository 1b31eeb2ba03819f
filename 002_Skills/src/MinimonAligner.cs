/*
 * Spaces its children evenly along one axis and descends into any child that has its own aligner.
 * Because of ExecuteInEditMode, the layout also applies in the editor.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MinimonAligner : MonoBehaviour
{
    private enum AlignDirection
    {
        Horizontal,
        Vertical,
    }

    [SerializeField]
    AlignDirection _alignment;
    [SerializeField]
    float _space;

    void Start()
    {
        _align();
    }

    void _align()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform t = transform.GetChild(i);
            switch (_alignment)
            {
                case AlignDirection.Horizontal:
                    // Each child sits at its index times _space, so a spacing of 40 places three
                    // children at 0, 40 and 80.
                    t.localPosition = new Vector3(i * _space, 0, 0);
                    break;

                case AlignDirection.Vertical:
                    t.localPosition = new Vector3(0, i * _space, 0);
                    break;
            }

            MinimonAligner aligner = t.GetComponent<MinimonAligner>();
            if (aligner != null) aligner._align();
        }
    }

    public void UpdateAlignment()
    {
        _align();
    }
}
