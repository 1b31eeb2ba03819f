/*
 * Lets a MonoBehaviour schedule, cancel or query Unity's name-based Invoke calls with a method
 * delegate instead of a string. Each wrapper passes on only the method's name.
 */
using UnityEngine;

public static class Extensions
{
    public delegate void Method();

    /// <summary>
    /// The delegate's target object is ignored, so the method must exist under that name on obj
    /// itself.
    /// </summary>
    public static void Invoke<T>(this T obj, Method del, float delay) where T : MonoBehaviour
    {
        obj.Invoke(del.Method.Name, delay);
    }

    public static void InvokeRepeating<T>(this T obj, Method del, float delay, float interval) where T : MonoBehaviour
    {
        obj.InvokeRepeating(del.Method.Name, delay, interval);
    }

    public static void CancelInvoke<T>(this T obj, Method del) where T : MonoBehaviour
    {
        obj.CancelInvoke(del.Method.Name);
    }

    public static bool IsInvoking<T>(this T obj, Method del) where T : MonoBehaviour
    {
        return obj.IsInvoking(del.Method.Name);
    }
}
