/*
 * List item holding a lead and a help MinimonEquip slot; lifecycle calls go straight to the base.
 */
using UnityEngine;

public class MinimonEquipListItem : UIListItemContainer
{
    public MinimonEquip _leadMinimon;
    public MinimonEquip _helpMinimon;

    public override void Start()
    {
        base.Start();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
    }
}
