/// <summary>
/// Four parse states: value, string, escape and unicode escape.
/// </summary>
public enum ParseState
{
    PARSE_VALUE,
    PARSE_STRING,
    PARSE_ESCAPE,
    PARSE_ESCAPE_UNICODE,
}
