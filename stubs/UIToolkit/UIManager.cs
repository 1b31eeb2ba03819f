// Part of the stand-in for the sprite/UI toolkit: the scene's UI manager (instance, input lock
// counter, UI cameras, default font).
using System.Collections.Generic;
using UnityEngine;

public class UIManager : MonoBehaviour
{
	static UIManager s_instance;

	public EZCameraSettings[] uiCameras = new EZCameraSettings[0];
	public bool warnOnNonUiHits = true;
	public TextAsset defaultFont;
	public Material defaultFontMaterial;
	int _inputLocks;

	public static UIManager instance
	{
		get
		{
			if (s_instance == null)
				s_instance = (UIManager)FindObjectOfType(typeof(UIManager));
			return s_instance;
		}
	}
	public static bool Exists() { return instance != null; }

	protected virtual void Awake()
	{
		if (s_instance == null)
			s_instance = this;
		if (uiCameras == null || uiCameras.Length == 0)
			uiCameras = new[] { new EZCameraSettings { camera = Camera.main } };
	}

	protected virtual void OnDestroy()
	{
		if (s_instance == this)
			s_instance = null;
	}

	public bool inputLocked { get { return _inputLocks > 0; } }
	public void LockInput() { ++_inputLocks; }
	public void UnlockInput() { if (_inputLocks > 0) --_inputLocks; }

	public void AddCamera(Camera cam, int mask, float depth, int index)
	{
		var list = new List<EZCameraSettings>(uiCameras);
		list.Insert(Mathf.Clamp(index, 0, list.Count), new EZCameraSettings { camera = cam, mask = mask, rayDepth = depth });
		uiCameras = list.ToArray();
	}

	public void RemoveCamera(int index)
	{
		if (index < 0 || index >= uiCameras.Length)
			return;
		var list = new List<EZCameraSettings>(uiCameras);
		list.RemoveAt(index);
		uiCameras = list.ToArray();
	}
}
