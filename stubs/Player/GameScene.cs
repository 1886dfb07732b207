/*
 * Host scene builder (stand-in for the scene file Game.unity): the table for three players, with
 * the objects, names and tags that OfflineGameManager, PlayerManager, SetHUDPlayerData,
 * SmileManager and CheckTheinternet look up, and the buttons wired as the scene wires them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class GameScene
{
    static readonly string[] Suits = { "Shreua", "Has", "Speet", "Demon" };
    static readonly string[] Ranks = { "1", "10", "K", "Q", "J", "9", "8", "7" };
    /// <summary>The 30 cards: Has and Demon have no 7.</summary>
    public static readonly string[] CardIDs = Suits.SelectMany(s => Ranks.Take(s == "Has" || s == "Demon" ? 7 : 8).Select(r => r + "-" + s)).ToArray();
    public static readonly string[] Slams = { "يلا", "أحسنت", "حظ سعيد" };

    public static void Build()
    {
        GameObject canvas = Host.Make("Game canvas", (Transform)null, typeof(Canvas));
        GameObject game = Host.Make("GameManager", (Transform)null);
        OfflineGameManager manager = game.AddComponent<OfflineGameManager>();
        SetHUDPlayerData hud = game.AddComponent<SetHUDPlayerData>();
        Host.Loader(game, "Loading canvas");

        Tag(Host.Make("Room background", canvas, typeof(Image)), "RBG");
        GameObject normal = Host.Make("Normal room", canvas, typeof(Image)), special = Host.Make("Special room", canvas, typeof(Image));
        normal.SetActive(false);
        special.SetActive(false);
        Tag(Host.Make("Sound effects", canvas, typeof(AudioSource)), "SE");
        Tag(Host.Make("Background music", canvas, typeof(AudioSource)), "BM");
        Host.Make("AnimatedCardsParent", canvas);
        for (int i = 0; i < 4; i++) Host.Make("player (" + i + ")DCardposition", canvas);
        GameObject endCards = Host.Make("EndCardsPosition", canvas);
        Host.Label("HokmUI", Host.Make("Hokm panel", canvas, typeof(Animator)));

        // Player 0's hand: a release 400 above it (y > 120) plays a card.
        GameObject myCards = Tag(Host.Make("player (0)CardesParent", canvas, typeof(RestCards), typeof(HorizontalLayoutGroup), typeof(FlowPosition)), "MYCARD");
        myCards.transform.localPosition = new Vector3(0, -60, 0);
        Host.Set(myCards.GetComponent<FlowPosition>(), "target", myCards.transform);
        Host.Set(myCards.GetComponent<FlowPosition>(), "positon1", At(Host.Make("Hand up", canvas), 40));
        Host.Set(myCards.GetComponent<FlowPosition>(), "positon2", At(Host.Make("Hand down", canvas), -60));

        List<PlayerManager> players = new List<PlayerManager>();
        Image[] avatars = new Image[3];
        Text[] names = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            string p = "player (" + i + ")", n = " (" + i + ")";
            GameObject seat = Tag(Host.Make(p, canvas, typeof(Animator)), p);
            avatars[i] = Tag(Host.Make(p + "Image", seat, typeof(Image)), p + "Image").GetComponent<Image>();
            avatars[i].sprite = new Sprite("avatar");
            if (i != 0) names[i] = Tag(Host.Label(p + "Name", seat).gameObject, p + "Name").GetComponent<Text>();
            Host.Make(p + "TheFirst", seat, typeof(Image));
            Host.Make(p + "Timer", seat, typeof(Image));
            GameObject note = Host.Make(p + "Notefication", seat, typeof(HUDNotifications), typeof(DisableTheGameobjectAfterASpecificTime));
            note.GetComponent<HUDNotifications>().NotifiactionText = Host.Label("Notification text", note);
            Host.Set(note.GetComponent<DisableTheGameobjectAfterASpecificTime>(), "specificTime", 2f);
            Host.Label("Expected" + n, seat, "00");
            Host.Label("Current" + n, seat, "00");
            Host.Label("Point" + n, seat, "0");
            Tag(Host.Make("Smile parent" + n, seat, typeof(Image)), "Smile parent" + n);
            Host.Label("Slam text", Tag(Host.Make("Slam parent" + n, seat, typeof(Image)), "Slam parent" + n));
            Host.Make(p + "CardPosition", seat);
            DestroyGOAfterTime hand = Host.Make("Hand" + n, seat).AddComponent<DestroyGOAfterTime>();
            hand.paper = Tag(Host.Make("Hand Paper" + n, hand.gameObject, typeof(Image)), "Hand Paper" + n);
            Host.Set(hand, "AfterTime", 2f);
            Host.Make("Floor cars position" + n, canvas);
            Host.Make("EndPaperPosition" + n, canvas);
            Host.Make("EndCardPosition" + n, endCards);
            if (i != 0) Tag(Host.Make(p + "CardesParent", seat, typeof(RestCards)), "YOUCARD");

            PlayerManager player = game.AddComponent<PlayerManager>();
            player.playerLocalID = i;
            player.playerMode = i == 0 ? PlayerMode.Manual : PlayerMode.AI;
            Host.Set(player, "gameManager", manager);
            players.Add(player);
        }
        players[0].myCardsTemplet = Engine.Prefab(Host.Make("Card", (Transform)null, typeof(Image), typeof(Button), typeof(DragCards)));
        players[0].myCardsTemplet.GetComponent<Button>().interactable = false;
        Host.Set(players[0], "flowPosition", myCards.GetComponent<FlowPosition>());

        ActionsContenar actions = Host.Make("playerActions", canvas).AddComponent<ActionsContenar>();
        actions.actionButtons = Enumerable.Range(2, 9).Reverse().Select(b => Hidden(Host.Button("Bid " + b, actions.gameObject))).ToList();
        actions.HokmsButtons = Suits.Select(s => Hidden(Host.Button("Hokm " + s, actions.gameObject))).ToList();
        actions.reSetNu = Host.Button("reSetNu", actions.gameObject).transform;

        GameObject controls = Host.Make("UIButton", canvas, typeof(Animator));
        Host.Button("AI control", controls, manager, "activeAIControl");
        Tag(Host.Button("Manual control", controls, manager, "activeManualControl").gameObject, "MAI").GetComponent<Button>().interactable = false;
        Host.Button("Leave", controls, manager, "leaveChalenge");

        SmileManager smiles = Host.Make("Smiles", canvas).AddComponent<SmileManager>();
        Host.Set(smiles, "smiles", Sprites(Enumerable.Range(0, 4).Select(s => "smile " + s)));
        for (int s = 0; s < 4; s++) Host.Button("Smile " + s, smiles.gameObject, smiles, "activeSmile", s);
        for (int s = 0; s < Slams.Length; s++) Host.Button("Slam " + s, smiles.gameObject, smiles, "activeSlam", Slams[s]);

        GameObject end = Host.Make("endPWindow", canvas);
        GameObject win = Tag(Host.Make("WinPanel", end), "WinPanel"), loss = Host.Make("LossPanel", end);
        Host.Make("Win image", win, typeof(Image));
        Host.Label("Win text", win, "فزت");
        Host.Make("loss image", loss, typeof(Image));
        Host.Label("Loss text", loss, "خسرت");

        GameObject noInternet = Host.Make("No internet", canvas, typeof(Image));
        CheckTheinternet check = Host.Make("CheckTheinternet", canvas).AddComponent<CheckTheinternet>();
        Host.Set(check, "p1Avatar", avatars[1]);
        Host.Set(check, "p2Avatar", avatars[2]);
        Host.Set(check, "p1Text", names[1]);
        Host.Set(check, "p2Text", names[2]);
        Host.Set(check, "Notf", Host.Label("No internet note", noInternet));
        Host.Set(check, "mages", new[] { "2001", "2002", "2003", "2004" });
        Host.Set(check, "names", new[] { "Salem", "Huda", "Rami", "Layla" });
        Host.Set(check, "wint", noInternet);

        // Four backgrounds, card backs and tunes as the Store sells them; the last background and back are the special room's.
        Host.Set(hud, "backgroundSprites", Sprites(Enumerable.Range(0, 4).Select(b => "Room " + b).Append("Special room")));
        Host.Set(hud, "backgroundMusics", Enumerable.Range(0, 4).Select(m => new AudioClip("Music " + m)).ToArray());
        Host.Set(hud, "SoundEffects", Enumerable.Range(2, 9).Select(c => new AudioClip(c.ToString())).ToArray());
        Host.Set(hud, "cardsSprite", Sprites(Enumerable.Range(0, 4).Select(b => "Card back " + b).Append("Special card back")));
        hud.youCardsBGTemplet = Engine.Prefab(Host.Make("Card back", (Transform)null, typeof(Image)));
        hud.moveCardsBGTemplet = MovingCard("Moving card");

        manager.cardSprite = Sprites(CardIDs);
        manager.timerWait = 15f;
        Host.Set(manager, "normalR", normal);
        Host.Set(manager, "spatialR", special);
        Host.Set(manager, "floorCarsTemplet", Engine.Prefab(Host.Make("Floor card", (Transform)null, typeof(Image))));
        Host.Set(manager, "EndCarsTemplet", MovingCard("End card"));
        Host.Set(manager, "playerManager", players);
        Host.Set(manager, "w_afterAISetHokm", 1f);
        Host.Set(manager, "w_afterClearFromFloor", 1f);
        Host.Set(manager, "w_beforPlayerPlay", 1f);
        Host.Set(manager, "w_LoadMainScene", 3f);
        Host.Set(manager, "maxPointToWin", 50);
    }

    static GameObject Tag(GameObject go, string tag)
    {
        go.tag = tag;
        return go;
    }

    static Transform At(GameObject go, float y)
    {
        go.transform.localPosition = new Vector3(0, y, 0);
        return go.transform;
    }

    static Transform Hidden(Button button)
    {
        button.gameObject.SetActive(false);
        return button.transform;
    }

    static Sprite[] Sprites(IEnumerable<string> names) { return names.Select(n => new Sprite(n)).ToArray(); }

    static GameObject MovingCard(string name)
    {
        GameObject card = Host.Make(name, (Transform)null, typeof(Image), typeof(MovePaper));
        card.GetComponent<Image>().enabled = false;
        Host.Set(card.GetComponent<MovePaper>(), "destroAfter", 0.5f);
        return Engine.Prefab(card);
    }
}
