namespace Skills
{
	/// <summary>
	/// A judge that takes the obstacle and recovery plus skills.
	/// </summary>
	interface IPlusSkill
	{
		ObstaclePlus obstacle { set; }
		RecoveryPlus recovery { set; }
	}
}
