using UnityEngine;

/// <summary>
/// Holds scene references for the flying minimon, its skill list and particle effect; assigned in
/// the Inspector.
/// </summary>
public class MinimonFly : MonoBehaviour
{
	///<summary> 미니몬 오브젝트 </summary>
	public GameObject _minimon;

	///<summary> 사용하는 미니몬 스킬 설정 </summary>
	public MinimonList _minimonSkills;

	///<summary> 파티클 </summary>
	public ParticleSystem _particle;
}
