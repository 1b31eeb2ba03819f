// Part of the stand-in for the sprite/UI toolkit: a camera the UI takes input through, and its layer mask.
using System;
using UnityEngine;

[Serializable]
public class EZCameraSettings
{
	public Camera camera;
	public int mask = -1;
	public float rayDepth = float.PositiveInfinity;
}
