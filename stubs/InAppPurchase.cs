// Stand-in for the store's billing service (not the store's code): every purchase is answered
// unpaid, nothing is granted, and it says so on the console.
using System;

public static class InAppPurchase
{
	public static bool Purchase(string sku)
	{
		Console.WriteLine("Billing: " + sku + " not paid, nothing granted");
		return false;
	}
}
