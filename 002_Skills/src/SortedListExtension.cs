/*
 * Removes every SortedList entry that matches a predicate. It collects the keys first, because
 * removing entries while enumerating would throw.
 */
using System;
using System.Collections.Generic;

public static class SortedListExtension
{
    public static void RemoveIf<K, V>(this SortedList<K, V> records, Predicate<KeyValuePair<K, V>> predicate)
    {
        List<K> removeList = new List<K>();
        foreach (KeyValuePair<K, V> pair in records)
        {
            if (predicate(pair))
            {
                removeList.Add(pair.Key);
            }
        }

        foreach (K it in removeList)
        {
            records.Remove(it);
        }
    }
}
