// Part of the stand-in for the sprite/UI toolkit: a clipping rectangle in 3D space.
using UnityEngine;

public struct Rect3D { }
