/*
 * Holds a good's price on its price object.
 */
using UnityEngine;

public class PriceTag : MonoBehaviour
{
    public int good_price;
}
