/*
 * Passes an item ID and price to BillingPlugin's static buyGood through the Java bridge.
 */
using UnityEngine;

public class AndroidIAP : MonoBehaviour
{
    public void buyGood(string ItemID, string price)
    {
        AndroidJavaClass billing = new AndroidJavaClass("BillingPlugin");
        billing.CallStatic("buyGood", ItemID, price);
    }
}
