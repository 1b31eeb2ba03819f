/*
 * Parses JSON text into nested Dictionary<string, object> and List<object> values, and wraps any
 * such value for lookup, comparison and conversion. Parse runs a character-driven state machine
 * over a token stack. Containers, keys and pending values are pushed, and each ',' or closing
 * bracket pops the finished value into the current container, which TokenNext then works out again
 * from the stack. Every scalar, quoted or not, is kept as a string, so numbers and literals such
 * as true come back as text. Indexers return a wrapped null when a key is missing or an index is
 * past the end, so lookups can be chained.
 */
using System;
using System.Text;
using System.Collections.Generic;

public class JSONObject
{
    public object _value;
    Dictionary<string, object> _dic;
    List<object> _list;

    /// <summary>
    /// Caches the typed views once, and at most one of them is non-null. A scalar or null value
    /// leaves both null, which is how every member below tells the three kinds apart.
    /// </summary>
    public JSONObject(object value)
    {
        _value = value;
        _dic = value as Dictionary<string, object>;
        _list = value as List<object>;
    }

    public override bool Equals(object obj)
    {
        // A null wrapped value, for example the result of a missing key, equals only null.
        return object.Equals(_value, obj);
    }

    public override int GetHashCode()
    {
        // A wrapped null hashes to 0, which keeps the hash consistent with Equals.
        return _value == null ? 0 : _value.GetHashCode();
    }

    /// <summary>
    /// The output is a tab-indented dump for reading, not JSON: keys and strings are unquoted and
    /// each scalar gets a trailing comma.
    /// </summary>
    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();

        if (_dic != null) DicToString(_dic, sb, string.Empty);
        else if (_list != null) ListToString(_list, sb, string.Empty);
        else sb.Append(_value);

        return sb.ToString();
    }

    /// <summary>
    /// A nested container starts on a new line after its key and is indented one more tab. The
    /// closing brace uses the caller's indent.
    /// </summary>
    static void DicToString(Dictionary<string, object> dic, StringBuilder builder, string indent)
    {
        // start
        builder.Append(indent + "{\n");
        // append items
        foreach (KeyValuePair<string, object> data in dic)
        {
            // key
            builder.Append(indent + '\t');
            builder.Append(data.Key);
            builder.Append(':');

            // value
            if (data.Value is Dictionary<string, object>)
            {
                builder.Append('\n');
                DicToString((Dictionary<string, object>)data.Value, builder, indent + '\t');
            }
            else if (data.Value is List<object>)
            {
                builder.Append('\n');
                ListToString((List<object>)data.Value, builder, indent + '\t');
            }
            else builder.Append(data.Value + ",\n");
        }
        // end
        builder.Append(indent + "}\n");
    }

    static void ListToString(List<object> list, StringBuilder builder, string indent)
    {
        // start
        builder.Append(indent + "[\n");

        // Elements have no key line, so a nested container starts directly at the deeper indent.
        foreach (object o in list)
        {
            if (o is Dictionary<string, object>)
            {
                DicToString((Dictionary<string, object>)o, builder, indent + '\t');
            }
            else if (o is List<object>)
            {
                ListToString((List<object>)o, builder, indent + '\t');
            }
            else
            {
                builder.Append(o + ",\n");
            }
        }

        // end
        builder.Append(indent + "]\n");
    }

    /// <summary>
    /// A missing key, or a wrapped value that is not an object, yields a wrapper around null, so
    /// json["a"]["b"] on absent data returns a null wrapper instead of throwing.
    /// </summary>
    public JSONObject this[string key]
    {
        get
        {
            object o = null;

            if (_dic != null)
                _dic.TryGetValue(key.ToString(), out o);

            return new JSONObject(o);
        }
    }

    public JSONObject this[int index]
    {
        get
        {
            // An index at or past Count, or a value that is not an array, gives a wrapped null.
            // For example, with 2 elements this[2] yields null.
            return new JSONObject(_list != null && _list.Count > index ?
                _list[index] : null);
        }
    }

    public int Count
    {
        get
        {
            if (_dic != null) return _dic.Count;
            if (_list != null) return _list.Count;
            
            // Scalars and null have no entries.
            return 0;
        }
    }

    public bool ContainsKey(string key)
    {
        if (_dic != null) return _dic.ContainsKey(key);
        return false;
    }

    public void Add(JSONObject json)
    {
        // Stores the raw wrapped value rather than the wrapper, so the list keeps holding plain
        // data. On a non-array this does nothing.
        if (_list != null) _list.Add(json._value);
    }

    public void RemoveAt(int index)
    {
        if (_list != null) _list.RemoveAt(index);
    }

    public static JSONObject Parse(string json)
    {
        // dic and array track the innermost open container, and the parse keeps at most one of
        // them non-null.
        List<object> array = null;
        Dictionary<string, object> dic = null;
        // sb is the builder of the token being read, or null when the next ordinary character must
        // start a new token.
        StringBuilder sb = null;
        object jsonValue = null;

        int hex = 0;
        ushort utf16 = 0;

        List<object> tokens = new List<object>();
        // Index 0 holds a null sentinel that TokenNext never inspects. The final pop returns it
        // for empty input, giving a wrapped null.
        tokens.Add(null);

        // MAIN PARSE
        int pos = (int)ParseState.PARSE_VALUE;
        for (int i = 0; i < json.Length; ++i)
        {
            char c = json[i];

            switch (pos)
            {
                case (int)ParseState.PARSE_VALUE:
                    switch (c)
                    {
                        case '{': // start object
                            // Opening a container makes it current and pushes it. It stays on the
                            // stack after it closes, so the enclosing ',' or bracket can pop it as
                            // a value.
                            dic = new Dictionary<string, object>();
                            array = null;
                            sb = null;
                            TokenPush(tokens, dic);
                            break;
                        case '}': // end object
                            if (dic != null)
                            {
                                // If the top is not the object itself, the last member had no
                                // trailing comma and is stored now. For "{}" the top is the
                                // object, so nothing is popped.
                                if (TokenTop(tokens) != dic)
                                {
                                    jsonValue = TokenPop(tokens);
                                    // The value is popped before its key because the key was
                                    // pushed first. A duplicate key overwrites the earlier value.
                                    dic[(string)TokenPop(tokens)] = jsonValue;
                                }
                                // The closed object stays on the stack as a pending value, and
                                // TokenNext makes its parent current.
                                TokenNext(tokens, ref dic, ref array);
                                sb = null;
                            }
                            else goto default;
                            break;
                        case '[': // start array
                            dic = null;
                            array = new List<object>();
                            sb = null;
                            TokenPush(tokens, array);
                            break;
                        case ']': // end array
                            if (array != null)
                            {
                                // The last element has no trailing comma, so it is added here; for
                                // "[]" the top is the array and nothing is added.
                                if (TokenTop(tokens) != array)
                                {
                                    array.Add(TokenPop(tokens));
                                }
                                TokenNext(tokens, ref dic, ref array);
                                sb = null;
                            }
                            else goto default;
                            break;
                        case '"': // string
                            // Each quoted string gets its own builder, pushed before its
                            // characters arrive, so the key or value is already on the stack when
                            // ':' or ',' comes.
                            sb = new StringBuilder();
                            TokenPush(tokens, sb);
                            pos = (int)ParseState.PARSE_STRING;
                            break;
                        case ':':
                            if (dic != null)
                            {
                                // The key is already on the stack; clearing sb makes the value
                                // start a fresh token.
                                sb = null;
                            }
                            else goto default;
                            break;
                        case ',':
                            // A comma closes the pending member: an object pops the value and then
                            // the key, while an array pops one element. A closed nested container
                            // is popped the same way.
                            if (dic != null)
                            {
                                jsonValue = TokenPop(tokens);
                                dic[(string)TokenPop(tokens)] = jsonValue;
                            }
                            else if (array != null)
                            {
                                array.Add(TokenPop(tokens));
                            }
                            else goto default;
                            break;
                        case '\t':
                        case '\n':
                        case '\r':
                        case ' ':
                            // Whitespace ends an unquoted token, so "1 2" is pushed as two
                            // separate tokens.
                            sb = null;
                            break;
                        default:
                            // Any other character builds an unquoted scalar such as 42, true or
                            // null, kept as text. For example, "[12]" stores the string "12".
                            if (sb == null)
                            {
                                sb = new StringBuilder();
                                TokenPush(tokens, sb);
                            }
                            sb.Append(c);
                            break;
                    }
                    break;
                case (int)ParseState.PARSE_STRING:
                    switch (c)
                    {
                        case '\\':
                            pos = (int)ParseState.PARSE_ESCAPE;
                            break;
                        case '"':
                            // The builder stays on the stack holding the string. Clearing sb makes
                            // whatever follows the closing quote start a new token.
                            sb = null;
                            pos = (int)ParseState.PARSE_VALUE;
                            break;
                        default:
                            sb.Append(c);
                            break;
                    }
                    break;
                case (int)ParseState.PARSE_ESCAPE:
                    switch (c)
                    {
                        case 'u':
                            pos = (int)ParseState.PARSE_ESCAPE_UNICODE;
                            break;
                        case 'n':
                            sb.Append('\n');
                            pos = (int)ParseState.PARSE_STRING;
                            break;
                        case 'r':
                            sb.Append('\r');
                            pos = (int)ParseState.PARSE_STRING;
                            break;
                        case 't':
                            sb.Append('\t');
                            pos = (int)ParseState.PARSE_STRING;
                            break;
                        default:
                            // Any other escaped character is appended as itself, so \" yields a
                            // quote and \\ a backslash.
                            sb.Append(c);
                            pos = (int)ParseState.PARSE_STRING;
                            break;
                    }
                    break;
                case (int)ParseState.PARSE_ESCAPE_UNICODE:
                    if (c >= '0' && c <= '9')
                        utf16 = (ushort)((utf16 << 4) | c - '0');
                    else if (c >= 'a' && c <= 'f')
                        utf16 = (ushort)((utf16 << 4) | (c - 'a') + 10);
                    else if (c >= 'A' && c <= 'F')
                        utf16 = (ushort)((utf16 << 4) | (c - 'A') + 10);

                    if (++hex >= 4)
                    {
                        sb.Append((char)utf16);
                        hex = 0;
                        utf16 = 0;
                        pos = (int)ParseState.PARSE_STRING;
                    }
                    break;
            }
        }

        // For well-formed input the stack is [null, root] here, so this returns the root. A
        // top-level scalar such as 5 returns the string "5".
        return new JSONObject(TokenPop(tokens));
    }

    /// <summary>
    /// Returns the raw top, StringBuilder included, so callers compare it by reference against the
    /// current container.
    /// </summary>
    static object TokenTop(List<object> tokens)
    {
        return tokens[tokens.Count - 1];
    }

    /// <summary>
    /// A StringBuilder is turned into its string as it leaves the stack, so containers only ever
    /// receive strings, dictionaries and lists.
    /// </summary>
    static object TokenPop(List<object> tokens)
    {
        object r = tokens[tokens.Count - 1];
        tokens.RemoveAt(tokens.Count - 1);

        if (r is StringBuilder)
        {
            r = ((StringBuilder)r).ToString();
        }

        return r;
    }

    static void TokenPush(List<object> tokens, object token)
    {
        tokens.Add(token);
    }

    /// <summary>
    /// Scans downward from just below the top, skipping both the closed container on top and the
    /// sentinel at index 0, and makes the nearest container current; with none left, both become
    /// null. For example, [null, D, "a", L] after ']' makes D current.
    /// </summary>
    static void TokenNext(List<object> tokens, ref Dictionary<string, object> dic, ref List<object> list)
    {
        for (int i = tokens.Count - 2; i > 0; --i)
        {
            if (tokens[i] is Dictionary<string, object>)
            {
                dic = (Dictionary<string, object>)tokens[i];
                list = null;
                return;
            }
            else if (tokens[i] is List<object>)
            {
                dic = null;
                list = (List<object>)tokens[i];
                return;
            }
        }
        dic = null;
        list = null;
    }

    /// <summary>
    /// True only for a string that bool.TryParse reads as true, such as "true" or "True". Null,
    /// containers and other text give false.
    /// </summary>
    public static implicit operator bool(JSONObject json)
    {
        bool value = false;
        bool.TryParse(json._value as string, out value);
        return value;
    }

    public static implicit operator string(JSONObject json)
    {
        // A wrapped object or array makes this cast throw, and a wrapped null gives null.
        return (string)json._value;
    }

    /// <summary>
    /// Compares the wrapped value, not the wrapper. A non-null wrapper for a missing key equals
    /// null, and json == "abc" compares string contents.
    /// </summary>
    public static bool operator ==(JSONObject json, object value)
    {
        return ReferenceEquals(json, null) ?
            ReferenceEquals(value, null) :
            object.Equals(json._value, value);
    }

    public static bool operator !=(JSONObject json, object value)
    { 
        // Exact negation of ==, including the null-wrapper case.
        return ReferenceEquals(json, null) ?
            !ReferenceEquals(value, null) :
            !object.Equals(json._value, value);
    }
}
