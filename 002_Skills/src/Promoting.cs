/// <summary>
/// Holds only string constants: three names prefixed with "Promoting." and seven bare keys such as
/// ID, Kind and URL.
/// </summary>
public class Promoting
{
    public const string Button   = "Promoting.Button";
    public const string Banner   = "Promoting.Banner";
    public const string Reward   = "Promoting.Reward";

    public const string ID       = "ID";
    public const string Kind     = "Kind";
    public const string URL      = "URL";
    public const string Tooltip  = "Tooltip";
    public const string Code     = "Code";
    public const string Value    = "Value";
    public const string Rewarded = "Rewarded";
}
