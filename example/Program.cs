using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

// The start: plays the shop scene as Unity would, taking one command a line from standard input:
// "tap NAME" (press, a frame, release, a frame) or "wait SECONDS". Arguments: Chinese (the system language,
// English otherwise) and offline. The player's values stay in the file PLAYERPREFS names, else playerprefs.txt.
public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Contains("Chinese")) Application.systemLanguage = SystemLanguage.Chinese;
        if (args.Contains("offline")) Application.internetReachability = NetworkReachability.NotReachable;
        EnginePlayer.Open(Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt");
        ShopScene.Build();
        EnginePlayer.Frame();
        Show();

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            float seconds;
            if (words.Length == 0) continue;
            Console.WriteLine("> " + line.Trim());
            GameObject target = words.Length == 2 && words[0] == "tap" ? GameObject.Find(words[1]) : null;
            if (target)
                EnginePlayer.Tap(target);
            else if (words.Length == 2 && words[0] == "tap")
                Console.WriteLine("nothing named " + words[1] + " in the scene");
            else if (words.Length == 2 && words[0] == "wait"
                && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                EnginePlayer.Wait(seconds);
            else
                Console.WriteLine("commands: tap NAME, wait SECONDS");
            Show();
        }
    }

    // What a player sees: what stands in front of the showcase camera, what shows on the page (the dialogs and
    // tags away from the camera and the buttons' own art left out), and the saved game.
    static void Show()
    {
        GameObject[] shown = EnginePlayer.Objects.Where(go => go.activeInHierarchy && go.renderer && go.renderer.enabled).ToArray();
        Console.WriteLine("front: " + string.Join(", ", shown.Where(ShopScene.InFront).Select(go => go.name)));
        Console.WriteLine("shows: " + string.Join(", ", shown.Where(go => Root(go).transform.position.x > -20f
            && !go.GetComponent<BtnNormalBase>()).Select(Name)));
        Console.WriteLine("coins: " + PlayerPrefs.GetInt("CornScore", 0) + "; owned: "
            + string.Join(", ", ShopScene.Goods.Select(good => good + " " + PlayerPrefs.GetInt(good, 0)))
            + "; current car: " + PlayerPrefs.GetInt("CurrentCar", 0) + "; shop view: " + TempValue.staticShopView);
    }

    static GameObject Root(GameObject go)
    {
        return go.transform.parent == null ? go : Root(go.transform.parent.gameObject);
    }

    static string Name(GameObject go)
    {
        tk2dTextMesh text = go.GetComponent<tk2dTextMesh>();
        return text ? go.name + " \"" + text.meshText + "\"" : go.name;
    }
}
