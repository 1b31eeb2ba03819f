/*
 * Keeps one instance that survives scene loads and clones prefab sprites from an inspector-filled
 * list by index. Awake sets the global instance, so callers reach it through Instance only after
 * it has awoken. CreateFrame clones a prefab, parents it with an identity local transform, then
 * swaps shaders on its own renderer and on a named child's renderer.
 */
using UnityEngine;
using System.Collections.Generic;

public class FrameManager : MonoBehaviour 
{
	#region CONSTANT_VALUE
	
	private const	string	FRAME_CHILD_NAME = "LightFlow";		//	CHAR + 지점광원 패킹시트 오브젝트
	private const	string	FRAME_SHADER_NAME = "Unlit/Transparent Simple Grey CG";
	private const	string	FRAME_CHILD_SHADER_NAME = "Transparent/Vertex Alpha Only CG";

	#endregion CONSTANT_VALUE
	#region MEMBER_VALUE

	private 		static		FrameManager		_instance;
	[SerializeField] private	List<PackedSprite>	_frames = new List<PackedSprite>();

	#endregion MEMBER_VALUE

	// Instance
	public static FrameManager Instance
	{
		get
		{
			return _instance;
		}
	}

	// 초기화
	void Awake()
	{
		// Singleton 초기화
		_instance = this;

		DontDestroyOnLoad(this);
	}

	// KCFrame 을 생성한다
	public PackedSprite CreateFrame(int index, Transform parent = null)
	{
		// An out-of-range index or an empty slot returns null instead of throwing; with three
		// entries, index 3 or -1 gives null.
		if (0 <= index && index < _frames.Count && null != _frames[index])
		{
			PackedSprite slotFrame = Instantiate(_frames[index]) as PackedSprite;
			slotFrame.transform.parent = parent;
			// Local values are reset after parenting so the clone sits on the parent's origin at
			// unit scale; with a null parent these become world values.
			slotFrame.transform.localPosition = Vector3.zero;
			slotFrame.transform.localRotation = Quaternion.identity;
			slotFrame.transform.localScale = Vector3.one;

			SetFrameShader(slotFrame);
			SetFrameChildShader(slotFrame);

			return slotFrame;
		}
		return null;
	}

	// KCFrame 의 쉐이더를 변경한다
	private void SetFrameShader(PackedSprite kcFrame)
	{
		MeshRenderer meshRenderer = kcFrame.GetComponent<MeshRenderer>();

		if (null == meshRenderer)
		{
			return;
		}

		// Reading materials gives this renderer its own material copies, so the swap leaves the
		// prefab's shared materials alone; if the shader is not found, each material keeps its
		// shader.
		foreach (Material material in meshRenderer.materials)
		{
			Shader searchedShader = Shader.Find(FRAME_SHADER_NAME);

			if (searchedShader != null)
			{
				material.shader = searchedShader;
			}
		}
	}

	// KCFrame 의 자식 (ChildFrame) 의 쉐이더를 변경한다
	private void SetFrameChildShader(PackedSprite kcFrame)
	{
		Transform frameChild = kcFrame.transform.FindChild(FRAME_CHILD_NAME);
		if (null == frameChild)
		{
			return;
		}

		MeshRenderer meshRenderer = frameChild.GetComponent<MeshRenderer>();

		if (null == meshRenderer)
		{
			return;
		}

		foreach (Material material in meshRenderer.materials)
		{
			Shader searchedShader = Shader.Find(FRAME_CHILD_SHADER_NAME);
			if (searchedShader != null)
			{
				material.shader = searchedShader;
			}
		}
	}

	// 전체 프레임 갯수 가져오기
	public int GetFrameCount()
	{
		if (null != _frames)
		{
			return _frames.Count;
		}
		return 0;
	}

}
