using System.Collections.Generic;

/// <summary>
/// A table kept sorted by key; Keys can be read by index.
/// </summary>
public class Table<TKey, TValue> : SortedList<TKey, TValue>
{
}
