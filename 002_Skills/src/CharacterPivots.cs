/*
 * Shows only the flag pivot whose index matches the jewel category. It then moves the shared flag
 * sprite onto that pivot's winner slot and freezes the sprite on a frame chosen by team.
 */
using UnityEngine;

public class CharacterPivots : MonoBehaviour
{
    [SerializeField] private PackedSprite _flag;
    [SerializeField] private RaidEventCharacterFlagPivot[] _flagPivots = new RaidEventCharacterFlagPivot[0];

    public void SetCharacterType(Jewel.Category type, int teamId)
    {
        int index = (int)type;
        for (int i = 0; i < _flagPivots.Length; i++)
        {
            _flagPivots[i].gameObject.SetActive(i == index);
        }

        // A category outside the pivot array hides every pivot and leaves the flag where it was.
        if (0 <= index && index < _flagPivots.Length && _flag != null)
        {
            _flagPivots[index].SetWinnerFlag(_flag.gameObject);

            // The sprite is played, moved to a frame and paused, so it shows one still frame: 0
            // for red, 1 for white. Any other team id gets no frame change before the pause.
            _flag.PlayAnim(0);

            switch ((RaidEventMain.RaidEventTeam)teamId)
            {
                case RaidEventMain.RaidEventTeam.RedTeam:
                    _flag.SetCurFrame(0);
                    break;
                case RaidEventMain.RaidEventTeam.WhiteTeam:
                    _flag.SetCurFrame(1);
                    break;
            }

            _flag.PauseAnim();
        }
    }

    public void SetActive(bool active)
    {
        gameObject.SetActive(active);
    }
}
