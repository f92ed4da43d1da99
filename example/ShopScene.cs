/*
 * Builds the shop scene into the engine stub's static object list through layered helpers: Make
 * names and parents an object, Tagged adds a tag, Sprite a Renderer, Label a text mesh plus a
 * Numbers script holding its value, Button a Collider plus a script, and GoodsButton a price child
 * and a dialog's shared notes. Build must follow EnginePlayer.Open, which clears the list, and
 * come before the first EnginePlayer.Frame, which runs each script's Start.
 */
using System.Linq;
using UnityEngine;

// Unity's part for the shop scene: its objects with the tags and names the scripts look up, and one button
// of each kind wired as the inspector would. Art is blank: a sprite is a renderer, a label has a tk2dTextMesh too.
public static class ShopScene
{
    /// <summary>
    /// The PlayerPrefs keys whose owned counts Program.Show prints; the packages and the coin pack
    /// have no entry.
    /// </summary>
    public static readonly string[] Goods = { "Nitro", "Shield", "Car_1", "Car_2", "Skill_Magnet" };

    public static void Build()
    {
        // LimitTagView.Show and InFront both measure from this camera, so a notice shown in front
        // lands at (-10, 0, -10).
        Tagged("Showcase").transform.position = new Vector3(0f, 0f, -10f);
        GameObject audio = Tagged("Audio");
        audio.AddComponent<AudioSource>();
        // One hundred clips named "sound 0" to "sound 99", so an index from 0 to 99 passed to
        // Audio.PlayOneShot prints as "sound N".
        audio.AddComponent<Audio>().sounds = Enumerable.Range(0, 100).Select(i => new AudioClip { name = "sound " + i }).ToArray();
        Tagged("GoodsCamera").AddComponent<AndroidIAP>();
        Tagged("IAPView").AddComponent<IAPViewController>().ConnectionFailedTag = LimitTag("ConnectionFailedTag");
        Label<Numbers>("Score", null, 1234).tag = "Score";

        GameObject note = Sprite("GoodsNote", null);
        note.tag = "GoodsNote";
        // Asset removes the note from the scene list, so Find and FindWithTag miss it and only its
        // Instantiate copies, which keep the GoodsNote tag, appear.
        EnginePlayer.Asset(note);
        // Both dialogs start with root x -25, at or below the -20 cut Program.Show uses, so they
        // stay out of its "shows" line until moved.
        GameObject[] notes = Dialogue("GoodsDialogue", "note_", -20f);
        GameObject[] showNotes = Dialogue("ShowGoodsDialogue", "show_note_", -40f);
        // Dialogue returns only the notes, so the show dialog is reached as the parent of its
        // position note.
        GameObject showDialogue = showNotes[0].transform.parent.gameObject;
        foreach (string name in new[] { "PurchaseBtn", "EquipBtn" })
        {
            GameObject btn = Sprite(name, showDialogue);
            btn.tag = name;
            btn.AddComponent<Collider>();
        }
        Sprite("RMB", showDialogue);
        Sprite("money", showDialogue).AddComponent<tk2dTextMesh>();

        BtnGoodsConsum nitro = GoodsButton<BtnGoodsConsum>("Nitro", 500, notes);
        nitro.goods_note = note;
        nitro.note_position = notes[0];
        nitro.goods_Num = Label<Numbers>("Nitro_Count", nitro.gameObject, 0);
        nitro.FadeGoodsNumTag = new[] { Sprite("Nitro_CountBg", nitro.gameObject) };
        nitro.LimitTag = LimitTag("LimitTag");

        for (int i = 1; i <= 2; i++)
        {
            BtnGoodsForever car = GoodsButton<BtnGoodsForever>("Car_" + i, i == 1 ? 3000 : 6, showNotes);
            car.goods_note = note;
            car.note_position = showNotes[0];
            car.objectType = 0;
            car.objectDemo = i;
            car.CurrentObjectTag = Sprite("Car_" + i + "_Current", car.gameObject);
        }

        BtnGoodsPackage carPackage = GoodsButton<BtnGoodsPackage>("Package_Car", 2500, notes);
        carPackage.goodslist = new[] { "Car_1" };
        carPackage.goodsnum = new[] { 1 };
        carPackage.graymask = Sprite("Package_Car_Gray", carPackage.gameObject);
        BtnGoodsPackage propsPackage = GoodsButton<BtnGoodsPackage>("Package_Props", 800, notes);
        propsPackage.goodslist = new[] { "Nitro", "Shield" };
        propsPackage.goodsnum = new[] { 5, 5 };
        // One PackageLimit notice is shared by both packages.
        GameObject packageLimit = LimitTag("PackageLimit");
        foreach (BtnGoodsPackage package in new[] { carPackage, propsPackage })
        {
            package.goods_note = note;
            package.note_position = notes[0];
            package.PackageLimit = packageLimit;
        }

        BtnGoodsSkills magnet = GoodsButton<BtnGoodsSkills>("Skill_Magnet", 100, notes);
        magnet.goods_note = note;
        magnet.note_position = notes[0];
        magnet.skillsPrice = new[] { 100, 200, 400, 800, 1600 };

        BtnGoodsIAP gold = Button<BtnGoodsIAP>("Btn_Gold01");
        gold.indexTag = 60;
        gold.CornsNum = 1;

        // The share-for-coins buttons: 0 Facebook or Sina, 1 Twitter or Tencent, by language.
        GameObject callback = Make("IAPSuccessCallback", null);
        // The callback object keeps the name IAPSuccessCallback, by which the share plug-in stub
        // finds it to send ShareSuccess.
        ShareViewController shareView = Make("ShareView", callback).AddComponent<ShareViewController>();
        shareView.ShareMoreThanOneTag = LimitTag("ShareMoreThanOneTag");
        shareView.ShareSuccessTag = LimitTag("ShareSuccessTag");
        string[] platforms = { "Facebook", "Twitter", "Sina", "Tencent" };
        GameObject[] icons = new GameObject[8];
        for (int i = 0; i < 2; i++)
        {
            BtnGoodsShare share = Button<BtnGoodsShare>("Btn_ShareForCoins" + i);
            share.shareTag = i;
            share.shareViewCon = shareView.gameObject;
            for (int p = i; p < 4; p += 2)
            {
                // icons[2p] is platform p's icon and icons[2p+1] its gray one, with p 0 Facebook,
                // 1 Twitter, 2 Sina, 3 Tencent; button i takes p = i and p = i + 2, so button 1
                // holds icons 2 and 3 (Twitter) and 6 and 7 (Tencent).
                icons[2 * p] = Sprite(platforms[p], share.gameObject);
                icons[2 * p + 1] = Sprite(platforms[p] + "_Gray", share.gameObject);
            }
            LanguageController language = share.gameObject.AddComponent<LanguageController>();
            language.SharePlatform = i == 0 ? 13 : 24;
            // By that layout the Other pair is Facebook or Twitter and the RMB pair Sina or
            // Tencent.
            language.priceTagOther = icons[2 * i];
            language.grayTagOther = icons[2 * i + 1];
            language.priceTagRMB = icons[4 + 2 * i];
            language.grayTagRMB = icons[5 + 2 * i];
        }
        callback.AddComponent<IAPSuccessCallback>().SharePlatForm = icons;

        Button<BtnShareInGame>("Btn_ShareInGame");
        Button<BtnShareInPause>("Btn_ShareInPause");
        Button<BtnShareInShopShow>("Btn_ShareInShopShow").shareTag = 1;
        Button<BtnTest1>("Btn_Close");
    }

    // Stands in front of the showcase camera, where the scripts move a dialog or a tag.
    public static bool InFront(GameObject go)
    {
        Vector3 camera = GameObject.FindWithTag("Showcase").transform.position;
        Vector3 position = go.transform.position;
        return go.transform.parent == null && System.Math.Abs(position.x - camera.x + 10f) < 0.01f
            && System.Math.Abs(position.y - camera.y) < 0.01f;
    }

    static GameObject Make(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        // Transform.parent keeps the world position, so a new child stays at the world origin and
        // keeps that offset from its parent when the parent moves.
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    static GameObject Tagged(string name)
    {
        GameObject go = Make(name, null);
        go.tag = name;
        return go;
    }

    static GameObject Sprite(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Renderer>();
        return go;
    }

    static GameObject Label<T>(string name, GameObject parent, int number) where T : Numbers, new()
    {
        GameObject go = Sprite(name, parent);
        go.AddComponent<tk2dTextMesh>();
        go.AddComponent<T>().number = number;
        return go;
    }

    static GameObject LimitTag(string name)
    {
        GameObject go = Sprite(name, null);
        // Parked at the same spot as GoodsDialogue; LimitTagView's Start records it as the place
        // to return to.
        go.transform.position = new Vector3(-25f, -20f, -270f);
        go.AddComponent<LimitTagView>();
        return go;
    }

    static T Button<T>(string name) where T : BtnNormalBase, new()
    {
        GameObject go = Sprite(name, null);
        go.AddComponent<Collider>();
        return go.AddComponent<T>();
    }

    static T GoodsButton<T>(string good, int price, GameObject[] notes) where T : BtnGoodsBase, new()
    {
        T button = Button<T>("Btn_" + good);
        button.good_name = good;
        // The price child is named after the good and holds the PriceTag and, as its own child,
        // the PriceNum label.
        button.good_price = Sprite(good + "_Price", button.gameObject);
        button.good_price.AddComponent<PriceTag>().good_price = price;
        Label<PriceNum>(good + "_PriceNum", button.good_price, price);
        // Notes 1 to 3 (price, pay, more) are shared by every button that opens this dialog.
        button.note_price = notes[1];
        button.note_pay = notes[2];
        button.note_more = notes[3];
        return button;
    }

    // A purchase dialog away from the camera, with its notes: position, price, pay, more, and the equip note.
    static GameObject[] Dialogue(string name, string prefix, float y)
    {
        GameObject dialogue = Sprite(name, null);
        dialogue.tag = name;
        dialogue.transform.position = new Vector3(-25f, y, -270f);
        GameObject[] notes = { Make(prefix + "position", dialogue), Label<PriceNum>(prefix + "price", dialogue, 0),
            Sprite(prefix + "pay", dialogue), Sprite(prefix + "more", dialogue) };
        // The equip note is not returned, so Build wires no button's note_equip field to it.
        Sprite(prefix + "equip", dialogue).AddComponent<note_equip>();
        return notes;
    }
}
