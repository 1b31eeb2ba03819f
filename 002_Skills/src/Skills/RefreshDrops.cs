namespace Skills
{
	/// <summary>
	/// The refresh that Stage.RefreshDrops queues at the head.
	/// </summary>
	public class RefreshDrops : Refresh
	{
	}
}
