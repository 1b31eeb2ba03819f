/*
 * Two internal constants numbered by declaration order: BonusScore is 0, FlyMinimon is 1.
 */
using UnityEngine;

namespace Boxer
{
    enum Minimon
    {
        BonusScore,
        FlyMinimon,
    }
}
