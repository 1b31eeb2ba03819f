/*
 * Turns JSON text into nested Dictionary<string, object> and List<object> values in one
 * left-to-right pass. A stack of Token entries tracks open containers, pending keys and scalar
 * values. Parse reads one character at a time: brackets open or close containers, a quote opens or
 * closes a string, a colon turns the string just read into a key, and a comma or closing bracket
 * moves the pending value into the current container. Unquoted scalars such as numbers and true
 * keep their raw text, so they come back as strings. SwitchToParentDataObject and the two peek
 * helpers point the parser back at the enclosing container after a nested one closes.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;



public static class CaramelJson
{
    //Pass a JSON string to get a Dictionary<string, object> ( JsonObject )
    public static Dictionary<string, object> ParseDictionary( string jsonString )
    {
        // The as cast yields null when the root value is an array rather than an object.
        return Parse( jsonString ) as Dictionary<string, object>;
    }
    //Pass a JSON string to get a List<object> ( JsonArray ).
    public static List<object> ParseList( string jsonString )
    {
        // The as cast yields null when the root value is an object rather than an array.
        return Parse( jsonString ) as List<object>;
    }

    /// <summary>
    /// Returns the outermost container built from the text. For {"a":1}, the stack holds Object,
    /// then String "a", which the colon retypes to Key, then NonString. The closing brace pops
    /// NonString with buffer text "1", pops the key, and adds a="1" to the dictionary. That leaves
    /// only the Object token for the final pop.
    /// </summary>
    public static object Parse( string jsonString )
    {
        // Innermost list and dictionary still being filled; commas and closing brackets add values
        // here, and SwitchToParentDataObject moves these references back out when a nested
        // container ends.
        List<object> parsedList = null;
        Dictionary<string, object> parsedDictionary = null;
        string key = null;
        object value = null;
        Stack tokensStack = new Stack();
        // Holds the characters of the string or unquoted scalar being read. It is cleared whenever
        // a new string or scalar starts. A NonString token's value is read from here, because the
        // token itself carries no text.
        StringBuilder bufferSb = new StringBuilder();

        Token tempToken = null;

        int i = 0, strLength = jsonString.Length;
        while( i < strLength )
        {
            char c = jsonString[i];

            // PeekTokenSafe gives an Invalid token on an empty stack, so the first character can
            // be tested without an exception. While a String token has no text yet, the string is
            // still open, and brackets, colons and commas are plain characters that go into the
            // buffer.
            tempToken = PeekTokenSafe( tokensStack );
            if( tempToken._type == TokenType.String )
            {
                if( tempToken._obj == null )
                {
                    if( c == '{' || c == '}' || c == ':' || c == '[' || c == ']' || c == ',' )
                    {
                        bufferSb.Append( c );
                        ++i; 
                        continue;
                    }
                }
            }

            switch( c )
            {
            case '{':
                // Each new object becomes the current dictionary; its token stays on the stack
                // until its closing brace.
                parsedDictionary = new Dictionary<string, object>();
                tokensStack.Push( new Token( parsedDictionary, TokenType.Object ) );
                break;
            case '}':
                tempToken = tokensStack.Peek() as Token;
                // If the top token is this dictionary's own token, nothing is pending, as in {}.
                // Otherwise the top is the last value and the token under it is its key. That
                // value can be a scalar, a string, or a finished nested container.
                if( tempToken._type != TokenType.Object || tempToken._obj != parsedDictionary )
                {
                    tempToken = tokensStack.Pop() as Token;
                    if( tempToken._type == TokenType.NonString )
                    {
                        value = bufferSb.ToString();
                    }
                    else
                    {
                        value = tempToken._obj;
                    }
                        
                    key = ( tokensStack.Pop() as Token )._obj as string;
                        
                    parsedDictionary.Add( key, value );
                }
                
                // The closed dictionary's token stays on top as the value for the enclosing
                // container; this call points the current dictionary or list back at that
                // container.
                SwitchToParentDataObject(tokensStack, ref parsedDictionary, ref parsedList);
                break;

            case ':':
                // Only a String token is retyped to Key; a colon with any other token on top
                // changes nothing.
                if( ( tokensStack.Peek() as Token )._type == TokenType.String )
                {
                    tempToken = tokensStack.Pop() as Token;
                    tempToken._type = TokenType.Key;
                    tokensStack.Push( tempToken );
                }
                break;

            case '[':
                // Each new array becomes the current list; its token stays on the stack until its
                // closing bracket.
                parsedList = new List<object>();
                tokensStack.Push( new Token( parsedList, TokenType.Array ) );
                break;
            case ']':
                tempToken = tokensStack.Peek() as Token;
                // Same test as for objects: the list's own token on top means an empty list or
                // nothing pending.
                if( tempToken._type != TokenType.Array || tempToken._obj != parsedList )
                {
                    tempToken = tokensStack.Pop() as Token;
                    if( tempToken._type == TokenType.NonString )
                    {
                        value = bufferSb.ToString();
                    }
                    else
                    {
                        value = tempToken._obj;
                    }
                        
                    parsedList.Add( value );
                }
                
                SwitchToParentDataObject( tokensStack, ref parsedDictionary, ref parsedList );
                break;

            case ',':
                // The top token is the value just finished, and the token under it decides where
                // it goes. An Array token means the current list. A Key token means a dictionary
                // entry under that key.
                tempToken = tokensStack.Pop() as Token;
                if( tempToken._type == TokenType.NonString )
                {
                    value = bufferSb.ToString();
                }
                else
                {
                    value = tempToken._obj;
                }
                
                tempToken = tokensStack.Peek() as Token;
                if( tempToken._type == TokenType.Array )
                {
                        parsedList.Add( value );
                }
                else if( tempToken._type == TokenType.Key )
                {
                    key = ( tokensStack.Pop() as Token )._obj as string;
                    parsedDictionary.Add( key, value );
                }
                
                break;
                
            case '"':
                // A quote while a String token is on top stores the buffer text as that token's
                // value. Otherwise a new string starts with an emptied buffer.
                if( ( tokensStack.Peek() as Token )._type == TokenType.String )
                {
                    tempToken = tokensStack.Pop() as Token;
                    tempToken._obj = bufferSb.ToString();
                    tokensStack.Push( tempToken );
                }
                else
                {
                    tokensStack.Push( new Token( null, TokenType.String ) );
                    bufferSb.Length = 0;
                }
                break;

            default:
                if( (tokensStack.Peek() as Token)._type == TokenType.Array 
                || (tokensStack.Peek() as Token)._type == TokenType.Key )
                {
                    // Only a letter, digit or minus sign starts an unquoted scalar, and only directly inside
                    // an array or right after a key.
                    if (Char.IsLetterOrDigit(c) || c == '-')
                    {
                        tokensStack.Push(new Token(null, TokenType.NonString));
                        bufferSb.Length = 0;
                    }
                }

                // Whitespace reaches the buffer only while a String token is on top. Other
                // characters, such as the dot in 1.5, extend the scalar already started.
                if ((tokensStack.Peek() as Token)._type == TokenType.String
                    || ( (c != ' ') && (c != '\t') && (c != '\r') && (c != '\n') ) )
                {
                    bufferSb.Append( c );	
                        
                    // An escaped quote or backslash is copied along with its backslash and skipped over so it
                    // does not end the string.
                    if( c == '\\' && ( jsonString[i+1] == '"' || jsonString[i+1] == '\\' ) )
                    {
                        bufferSb.Append( jsonString[i+1] );
                        ++i;
                    }
                }

                break;
            }

            ++i;
        }


        // If the text ends on a string or scalar rather than a closing bracket, that token is
        // still on top here, and this block takes it off before the final pop.
        tempToken = tokensStack.Peek() as Token;
        if( tempToken._type == TokenType.String || tempToken._type == TokenType.NonString )
        {
            tempToken = tokensStack.Pop() as Token;
            value = tempToken._obj;
            
            if( (tokensStack.Peek() as Token)._type == TokenType.Array )
            {
                // The Array token is popped and pushed back so it is still on top for the return
                // below.
                tempToken = tokensStack.Pop() as Token;
                ( tempToken._obj as List<object> ).Add( value );
                tokensStack.Push( tempToken );
            }
            else if( (tokensStack.Peek() as Token)._type == TokenType.Object )
            {
                tempToken = tokensStack.Pop() as Token;
                key = tempToken._obj as string;

                tempToken = tokensStack.Pop() as Token;
                ( tempToken._obj as Dictionary<string, object> ).Add( key, value );
            }
            
        }

        // With balanced brackets, only the outermost container's token is left at this point.
        return ( tokensStack.Pop() as Token )._obj;
    }

    /// <summary>
    /// Invalid comes only from the safe peek helpers on a too-short stack. Key is a String token
    /// retyped by a colon. NonString marks an unquoted scalar whose text lives in the shared
    /// buffer.
    /// </summary>
    private enum TokenType { Invalid, Object, Array, String, Key, NonString };

    /// <summary>
    /// Fields are mutable because a String token gets its text at the closing quote, and its type
    /// changes to Key at the colon, both after it was pushed.
    /// </summary>
    private class Token
    {
        public object _obj;
        public TokenType _type;
        
        public Token( object obj, TokenType type )
        {
            _obj = obj;
            _type = type;
        }
    }

    /// <summary>
    /// Called after a closing bracket, while the closed container's token is on top. If the token
    /// under it is an Array, that list becomes current. If it is a Key, the dictionary owning that
    /// key sits one deeper, so the top is popped briefly to reach it and pushed back, leaving the
    /// stack as it was. With nothing under the top, neither reference changes.
    /// </summary>
    private static void SwitchToParentDataObject( Stack tokenStack, ref Dictionary<string, object> parsedDictionary, ref List<object> parsedList )
    {
        //switch to parent data...
        
        Token token = PeekPrevTokenSafe( tokenStack );
        if( token._type == TokenType.Array )
        {
            parsedList = token._obj as List<object>;
        }
        else if( token._type == TokenType.Key )
        {
            //backup the head&pop it
            Token headTok = tokenStack.Pop() as Token;

            token = PeekPrevTokenSafe( tokenStack );

            //push the backup back to the stack
            tokenStack.Push( headTok );

            parsedDictionary = token._obj as Dictionary<string, object>;
        }
    }

    /// <summary>
    /// Returns the top token, or a new Invalid token when the stack is empty, so callers can read
    /// _type without checking Count.
    /// </summary>
    private static Token PeekTokenSafe(Stack stack)
    {
        if (stack.Count > 0)
        {
            return stack.Peek() as Token;
        }
        return new Token(null, TokenType.Invalid);
    }

    /// <summary>
    /// Returns the second token from the top by popping and re-pushing the head, so the stack ends
    /// as it began; returns Invalid when there are fewer than two tokens.
    /// </summary>
    private static Token PeekPrevTokenSafe(Stack stack)
    {
        if (stack.Count >= 2)
        {
            Token tempHeadToken = stack.Pop() as Token;
            Token prevToken = stack.Peek() as Token;
            stack.Push(tempHeadToken);

            return prevToken;
        }
        return new Token(null, TokenType.Invalid);
    }
}
