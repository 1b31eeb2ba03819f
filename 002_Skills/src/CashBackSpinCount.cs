/*
 * Writes one spin count, in plain digits, to every counter.
 */
using UnityEngine;

public class CashBackSpinCount : MonoBehaviour
{
  public Counter[] spinCounts;

  public void SetCount(uint count)
  {
    foreach (var c in spinCounts)
    {
      c.Text = count.ToString();
    }
  }
}
