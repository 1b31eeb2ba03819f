/*
 * List row holding several MinimonFrame slots; its Start and OnDestroy just defer to the base
 * container.
 */
using UnityEngine;

public class MinimonFrameListItem : UIListItemContainer
{
    public MinimonFrame[] frames;

    public override void Start()
    {
        base.Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
