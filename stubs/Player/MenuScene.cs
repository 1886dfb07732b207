/*
 * Host scene builder (stand-in for the scene file Menu.unity): profile, store with coin packs,
 * leaderboards and friends, chat, settings, the coins-store popup, and the persistent GameSparks
 * and "Player data" objects (a GameSparks object that came from Login removes this one).
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;

public static partial class MenuScene
{
    public static void Build()
    {
        Host.Make("GameSparks", (Transform)null, typeof(GameSparksUnity), typeof(GameSparksManager));
        Host.Make("Player data", (Transform)null, typeof(_PlayerData)).tag = "Player data";
        GameObject canvas = Host.Make("Menu canvas", (Transform)null, typeof(Canvas));

        GameObject top = Host.Make("Top bar", canvas);
        SetPlayerData profile = Script<SetPlayerData>(canvas);
        GameObject details = Panel("Profile", canvas);
        string[] fields = { "playerImageA:Player image A", "playerNameA:Name A", "playerCurrency1A:Coins A", "playerStarA:Stars A", "playerImageB:Player image B",
            "playerNameB:Name B", "playerCurrency1B:Coins B", "playerStarB:Stars B", "playerLevel:Level", "playerExperians:Experience", "playerWin:Wins",
            "playerLoss:Losses", "playerPlay:Plays", "playerRanking:Ranking" };
        foreach (string[] pair in fields.Select(f => f.Split(':')))
        {
            System.Type type = pair[0].StartsWith("playerImage") ? typeof(Image) : typeof(Text);
            Host.Set(profile, pair[0], Host.Make(pair[1], pair[1].EndsWith(" A") ? top : details, type).GetComponent(type));
        }

        StoreManager store = Script<StoreManager>(canvas);
        GameObject shop = Panel("Store", canvas, store, "updateStoreDataOutButton");
        Host.Set(store, "bGButtons", Items("Background", shop, store, "payBGIDUI", 0, 500, 2000));
        Host.Set(store, "CButtons", Items("Card", shop, store, "payCardIDUI", 0, 400, 1500));
        Host.Set(store, "SButtons", Items("Sound", shop, store, "paySoundIDUI", 0, 300, 1200));
        foreach (int coins in new[] { 500, 1000 })
        {
            IAPButton pack = Host.Button("Coins " + coins, shop).gameObject.AddComponent<IAPButton>();
            pack.productId = "coins" + coins;
            pack.onPurchaseComplete.AddPersistentListener(store, "payCoins", coins);
            pack.onPurchaseFailed.AddPersistentListener(store, "payCoinsFiel");
        }
        GameObject waiting = Host.Make("Waiting panel", canvas), note = Host.Make("Note panel", canvas);
        Host.Label("Waiting text", waiting, "...");
        Host.Label("Note text", note);
        Host.Set(store, "watingPanle", Hidden(waiting));
        Host.Set(store, "notePanle", Hidden(note));

        Leaderboard leaderboard = Script<Leaderboard>(canvas);
        FriendsManager friends = Script<FriendsManager>(canvas);
        UIManager ui = Script<UIManager>(canvas);
        GameObject achievements = Panel("Achievements", canvas);
        Host.Set(ui, "imageColor", Color.yellow);
        Host.Set(leaderboard, "modelPF", Template<SetAchievmentModelData>("Leaderboard row", "rink", "name", "point", "image"));
        Host.Set(friends, "friendsTemblit", Template<SetAchievmentModelData>("Friend row", "name", "image", "online"));
        string[] tabs = { "Weekly", "Monthly", "Gifts", "Friends" };
        Transform[] planes = tabs.Select(t => Host.Make(t + " plane", achievements).transform).ToArray();
        Transform[] lists = planes.Select(p => Host.Make(p.name.Replace("plane", "list"), p).transform).ToArray();
        Host.Set(leaderboard, "wiklyPointsParent", lists[0]);
        Host.Set(leaderboard, "monthlyPointsParent", lists[1]);
        Host.Set(leaderboard, "moreGiftParent", lists[2]);
        Host.Set(friends, "friendsTemblitParent", lists[3]);
        Host.Set(ui, "achievmentPlane", planes);
        Host.Set(ui, "achievmentButtonsImage", tabs.Select((t, i) =>
        {
            Button tab = Host.Button(t + " tab", achievements, ui, "changeButtonsPanle", planes[i]);
            tab.onClick.AddPersistentListener(ui, "changeButtonsColor", tab.GetComponent<Image>());
            if (i < 3) tab.onClick.AddPersistentListener(leaderboard, "getLeaderbordData", new[] { "LWP", "LMP", "LMG" }[i]);
            else tab.onClick.AddPersistentListener(friends, "GetPlayerFriends");
            return tab.GetComponent<Image>();
        }).ToArray());

        ChatManager chat = Script<ChatManager>(canvas);
        GameObject talk = Panel("Chat", canvas);
        GameObject chatButton = GameObject.Find("Chat button");
        GameObject notification = Hidden(Host.Make("Chat notification", chatButton, typeof(Image)));
        chatButton.GetComponent<Button>().onClick.AddPersistentListener(notification, "SetActive", false);
        InputField input = Host.Make("Chat input", talk, typeof(InputField)).GetComponent<InputField>();
        input.onEndEdit.AddPersistentListener(chat, "SetMessageData", null, dynamic: true);
        Host.Button("Send", talk, chat, "sendMessageTo");
        Host.Set(chat, "messageTemplet", Template<SetMessageModelData>("Chat row", "senderName", "senderLevel", "senderMessage", "senderTime", "senderImage"));
        Host.Set(chat, "messageParennt", Host.Make("Chat list", talk).transform);
        Host.Set(chat, "textMessage", input);
        Host.Set(chat, "notification", notification);

        AudioSource music = Host.Make("Background music", canvas, typeof(AudioSource)).GetComponent<AudioSource>();
        AudioSource effects = Host.Make("Sound effects", canvas, typeof(AudioSource)).GetComponent<AudioSource>();
        music.tag = "BM";
        effects.tag = "SE";
        music.clip = new AudioClip("1");
        music.Play();
        SoundManager sound = Script<SoundManager>(canvas);
        MuteManager mute = Script<MuteManager>(canvas);
        GameObject settings = Panel("Settings", canvas);
        Host.Set(sound, "backgroundMusics", new[] { music.clip });
        Host.Set(sound, "sliderBackgroundMusic", Slider("Music slider", settings, sound, "cheangeBackgroundMusicValue"));
        Host.Set(sound, "sliderSoundEffect", Slider("Effects slider", settings, sound, "cheangeSoundEffectValue"));
        Host.Set(mute, "musicMute", Hidden(Host.Make("Music mute", Host.Button("Music button", settings, mute, "activeMusic", music).gameObject, typeof(Image))));
        Host.Set(mute, "soundMute", Hidden(Host.Make("Effects mute", Host.Button("Effects button", settings, mute, "activeSound", effects).gameObject, typeof(Image))));

        Generate generate = Script<Generate>(canvas);
        GameObject icons = Host.Make("Stor icon-panels", canvas);
        Host.Button("Store icon", icons, generate, "iLoad").tag = "StroeIcon";
        GameObject popup = Host.Make("Coins-panel", (Transform)null);
        popup.tag = "CoincStore";
        Host.Label("Coins-panel text", popup, "Coins store");
        Host.Set(popup.AddComponent<GenerateExit>(), "button", Host.Button("Coins-panel exit", popup, popup, "SetActive", false));
        Host.Set(generate, "parent", icons.transform);
        Host.Set(generate, "store", Engine.Prefab(popup));
        Host.Set(generate, "StroeIcon", GameObject.Find("Store icon"));

        Host.Set(Script<Effectmanager>(canvas), "animators", Enumerable.Range(1, 3).Select(i =>
        {
            Animator animator = Host.Make("Effect " + i, canvas, typeof(Animator)).GetComponent<Animator>();
            animator.enabled = false;
            Hidden(animator.gameObject);
            return animator;
        }).ToArray());
        AddPlayButtons(canvas);
    }

    /// <summary>MultiPlayerHandelar and its play buttons (MenuPlay.cs).</summary>
    static partial void AddPlayButtons(GameObject canvas);

    static T Script<T>(GameObject parent) where T : Component
    {
        return Host.Make(typeof(T).Name, parent, typeof(T)).GetComponent<T>();
    }

    static GameObject Hidden(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    /// <summary>A hidden panel NAME panel, the NAME button that opens it (and calls target.method) and its NAME close button.</summary>
    static GameObject Panel(string name, GameObject canvas, Object target = null, string method = null)
    {
        GameObject panel = Host.Make(name + " panel", canvas);
        Button open = Host.Button(name + " button", canvas, panel, "SetActive", true);
        if (target != null) open.onClick.AddPersistentListener(target, method);
        Host.Button(name + " close", panel, panel, "SetActive", false);
        return Hidden(panel);
    }

    /// <summary>Store items: children as StoreManager reads them (texts price, use, in use; images self, coin).</summary>
    static Button[] Items(string kind, GameObject shop, StoreManager store, string method, params int[] prices)
    {
        return prices.Select((price, id) =>
        {
            Button item = Host.Button(kind + " " + id, shop, store, method, id + "-" + price);
            Host.Label("Price", item.gameObject, price.ToString());
            Host.Label("Use", item.gameObject, "Use").enabled = false;
            Host.Label("In use", item.gameObject, "In use").enabled = false;
            Host.Make("Coin", item.gameObject, typeof(Image));
            return item;
        }).ToArray();
    }

    /// <summary>A row prefab whose script's fields point at children named after them.</summary>
    static GameObject Template<T>(string name, params string[] fields) where T : Component
    {
        GameObject row = Host.Make(name, (Transform)null);
        T data = row.AddComponent<T>();
        foreach (string field in fields)
        {
            System.Type type = typeof(T).GetField(field).FieldType;
            Host.Set(data, field, Host.Make(field, row, type).GetComponent(type));
        }
        return Engine.Prefab(row);
    }

    static Slider Slider(string name, GameObject parent, SoundManager sound, string method)
    {
        Slider slider = Host.Make(name, parent, typeof(Slider)).GetComponent<Slider>();
        slider.onValueChanged.AddPersistentListener(sound, method, slider);
        return slider;
    }
}
