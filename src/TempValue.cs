/// <summary>
/// Static values shared between scripts; LimitTagView sets staticShopView while showing.
/// </summary>
public class TempValue
{
    public static bool staticShopView;
    public static string good_name;
    public static int good_pri;
    public static int curLandsType;
}
