// Stand-in for the app store's billing service behind Unity IAP: no payment can be made here, so
// every purchase answers unpaid. Only a test's own call may put a product in Paid.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class Billing
	{
		public static readonly HashSet<string> Paid=new HashSet<string>();

		/// <summary>Asks the store to buy the product; true when it is paid.</summary>
		public static bool Purchase(string productId)
		{
			Console.WriteLine("[billing asked for "+productId+"]");
			return Paid.Contains(productId);
		}
	}
}
