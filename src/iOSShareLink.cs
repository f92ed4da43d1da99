// Hands each post (platform, kind, value) to the native share plug-in.
// Platforms: 1 Facebook, 2 Twitter, 3 Sina, 4 Tencent; kind 1 is the shop's share for coins.
public static class iOSShareLink
{
    public static void ShareFaceBook()
    {
        SharePlugin.Post(1, 1, 0);
    }

    public static void ShareTwitter()
    {
        SharePlugin.Post(2, 1, 0);
    }

    public static void ShareSina()
    {
        SharePlugin.Post(3, 1, 0);
    }

    public static void ShareTencent()
    {
        SharePlugin.Post(4, 1, 0);
    }

    public static void ShareInGame(int platform, int kind, int score)
    {
        SharePlugin.Post(platform, kind, score);
    }

    public static void ShareInPause(int platform, int kind, int landsType)
    {
        SharePlugin.Post(platform, kind, landsType);
    }

    public static void ShareInShopShow(int platform, int kind, int value)
    {
        SharePlugin.Post(platform, kind, value);
    }
}
