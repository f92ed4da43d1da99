/*
 * Shared fields of goods buttons: name, price object and dialog notes; PayNote is empty unless
 * overridden.
 */
using UnityEngine;

public abstract class BtnGoodsBase : BtnNormalBase
{
    public string good_name;
    public GameObject good_price;

    public GameObject note_price;
    public GameObject note_pay;
    public GameObject note_more;
    public note_equip note_equip;

    public virtual void PayNote()
    {
    }
}
