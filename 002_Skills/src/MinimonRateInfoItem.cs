using UnityEngine;

/// <summary>
/// One row of the gotcha rate list: a pet with its grade stars, name and hatch rate.
/// </summary>
public class MinimonRateInfoItem : UIListItemContainer
{
	public GameObject[] _stars;
	public SpriteText _name;
	public SpriteText _rate;
	public Transform _minimonPos;

	private MinimonBase _minimonBase;

	/// <summary>
	/// The rate is in hundredths of a percent, as the chest rates: 1234 shows "12.34 %".
	/// </summary>
	public void InitListItem(byte grade, int hatchRate, ushort petId)
	{
		for (int i = 0; i < _stars.Length; ++i)
			_stars[i].SetActive(i < grade);

		_name.Text = MinimonManager.GetMinimonName((MinimonList)petId);
		_rate.Text = string.Format("{0:f2} %", hatchRate / 100f);

		if (_minimonBase != null)
			Destroy(_minimonBase.gameObject);
		_minimonBase = MinimonManager.Instance.CreateMinimon((MinimonList)petId, _minimonPos);
	}
}
