// Stand-in for the device's store (billing). Every purchase answers unpaid; only a test's own
// call to PayNext makes the next purchase pay.
using System.Collections.Generic;

public static class Billing
{
	public class Receipt
	{
		public string item;
		public ulong giftTo;
		public bool paid;
		public bool delivered;
	}

	static List<Receipt> _receipts = new List<Receipt>();
	static bool _payNext;

	public static void PayNext()
	{
		_payNext = true;
	}

	public static Receipt Purchase(string item, ulong giftTo)
	{
		Receipt receipt = new Receipt { item = item, giftTo = giftTo, paid = _payNext };
		_payNext = false;
		_receipts.Add(receipt);
		return receipt;
	}

	/// <summary>
	/// Paid receipts not yet handed to the game server.
	/// </summary>
	public static List<Receipt> Undelivered()
	{
		return _receipts.FindAll(r => r.paid && !r.delivered);
	}
}
