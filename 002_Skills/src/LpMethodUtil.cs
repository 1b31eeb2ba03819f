/*
 * Returns the name of the method an Action points to, or null when the Action is null.
 */
using System;

public class LpMethodUtil 
{
    #region Public Member Function
    public static string GetMethodName(Action kAction) 
    {
        if(null == kAction)
            return null;

        string sMethodName = kAction.Method.Name;

        return sMethodName;
    }
    #endregion
}
