using System.Collections.Generic;

/// <summary>
/// Finds the matches on the board, records them on the scoreboard and restores the board.
/// </summary>
public interface IJudge
{
	bool Query(out HashSet<Jewel> bangs);
	void Store();
	void Restore();
	void Record();
	void AttachNewItems(List<Jewel> freeJewels);
}
