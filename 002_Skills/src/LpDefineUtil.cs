/*
 * Counts an enum type's values minus two, and returns -1 when the type argument is not an enum.
 */
using UnityEngine;
using System;

public class LpDefineUtil
{
  public LpDefineUtil()
  {
  }

  /// <summary>
  /// 列挙型の定義数（先頭と最後を除くため、それぞれ -1。
  /// 結果的に、かかる数は -2）
  /// </summary>
  public static int GetDefineCount<T>()
  {
    // 列挙型でない場合は、-1 を返す
    if (!typeof(T).IsEnum)
    {
      return -1;
    }

    Array values = Enum.GetValues(typeof(T));
    // Five values give 3; a one-value enum also gives -1.
    int defineCount = values.Length - 2;
    return defineCount;
  }
}
