/*
 * Holds the scene references for a bell-count event panel, exposes the most recently awakened
 * instance through a static property, and keeps a bell total in step with its on-screen label.
 */
using UnityEngine;

public class GoldenBallEvent : CaramelBehaviour
{
    public SpriteText _eventDay = null;
    public SpriteText _eventEnded = null;
	public SpriteText _dailyEventDay = null;
	public GameObject _dailyEventEnded = null;
    public SpriteText _dailyEventDesc = null;
    public SpriteText _bellCount = null;
    int _bellCountInt = 0;
    public GoldenBallFrame[] _frameList = null;

    int _curIndex = -1;

    public static GoldenBallEvent instance { get; private set; }
    void Awake()
    {
        instance = this;
    }

    public int BellCount
    {
        get { return _bellCountInt; }
        // Stores the total and rewrites the label with grouped digits and no decimals, so 12345
        // shows as 12,345 under a comma-grouping culture.
        set
        {
            _bellCountInt = value;
            _bellCount.Text = _bellCountInt.ToString("N0");
        }
    }
}
