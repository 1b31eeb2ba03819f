/// <summary>
/// Holds one notice's fields. Converting it to a string, implicitly or through ToString, yields
/// only its text.
/// </summary>
public class Notice
{
    public long _sequence;
    public int _game = 0;
    public int _order = 0;
    public int _type;
    public string _title;
    public string _text;

    public override string ToString()
    {
        return _text;
    }

    public static implicit operator string(Notice n)
    {
        return n._text;
    }
}
