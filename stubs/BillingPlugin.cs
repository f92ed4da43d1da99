// Stand-in for the Android billing plug-in that AndroidIAP reaches through Unity's Java bridge.
// It takes and prints each order, and the order stays unpaid: no BuyCornsSuccess is ever sent back.
public static class BillingPlugin
{
    public static void buyGood(string itemId, string price)
    {
        System.Console.WriteLine("billing: order " + itemId + " at " + price + ", unpaid");
    }
}
