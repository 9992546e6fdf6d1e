// The start's scene builders: the objects that the game's two Unity scenes would hold, made in code.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scenes
{
    public static void Register()
    {
        Engine.Register("AlternativeScene", Game);
        Engine.Register("ShopScene", Shop);
    }

    private static GameObject Ui(GameObject parent, string name, params Type[] types)
    {
        var gameObject = new GameObject(name, types.Append(typeof(RectTransform)).ToArray());
        gameObject.transform.parent = parent?.transform;
        return gameObject;
    }

    private static CanvasGroup Panel(GameObject canvas, string name, float alpha, params Type[] types)
    {
        var group = Ui(canvas, name, types).AddComponent<CanvasGroup>();
        group.alpha = alpha;
        group.interactable = group.blocksRaycasts = alpha > 0;
        return group;
    }

    private static Text Label(GameObject parent, string name)
    {
        return Ui(parent, name, typeof(Text)).GetComponent<Text>();
    }

    private static GameObject Prefab(string name, bool trigger, params Type[] types)
    {
        var prefab = Engine.Prefab(new GameObject(name, types));
        prefab.tag = "Decoration";
        prefab.AddComponent<BoxCollider>().isTrigger = trigger;
        return prefab;
    }

    private static void Music()
    {
        new GameObject("Music", typeof(AudioSource), typeof(AudioController));
    }

    private static void Game()
    {
        // The wall stands at y -11; its box's top is at y -0.05.
        GameObject wall = Prefab("Wall", false, typeof(WallModel));
        wall.GetComponent<BoxCollider>().center = new Vector3(0, 10.45f, 0);
        GameObject coin = Prefab("Coin", true, typeof(Animator), typeof(AudioSource), typeof(CoinTrigger));
        coin.GetComponent<CoinTrigger>().coinClip = new AudioClip { name = "coin" };
        GameObject right = Prefab("Right Trigger", true, typeof(TriggerModel));
        GameObject front = Prefab("Front Trigger", true, typeof(TriggerFrontModel));
        GameObject jump = Prefab("Jump Trigger", true, typeof(JumpTrigger));

        GameObject canvas = Ui(null, "Canvas", typeof(Canvas), typeof(MainController), typeof(NavigationController));
        ((RectTransform)canvas.transform).sizeDelta = new Vector2(1080, 1920);
        canvas.GetComponent<NavigationController>().scene = "AlternativeScene";
        GameObject menu = Panel(canvas, "Menu Panel", 1).gameObject;
        Ui(menu, "Sound Button", typeof(Image), typeof(Button));
        Text best = Label(menu, "Best Text");
        GameObject play = Panel(canvas, "Play Panel", 0).gameObject;
        Text coins = Label(play, "Coins Text");
        Text jumps = Label(play, "Jumps Text");
        Panel(canvas, "Tutorial Panel", 0);
        CanvasGroup gameOver = Panel(canvas, "Game Over Panel", 0, typeof(Animator));
        Text record = Label(gameOver.gameObject, "Record Text");
        Text current = Label(gameOver.gameObject, "Current Text");
        Text total = Label(gameOver.gameObject, "Total Text");
        GameObject pause = Panel(canvas, "Pause Panel", 0).gameObject;
        Ui(pause, "Sound Button", typeof(Image), typeof(Button));
        Panel(canvas, "Info Panel", 0, typeof(Animator));
        Image overlay = Ui(canvas, "Overlay", typeof(Image)).GetComponent<Image>();
        overlay.color = new Color(0, 0, 0, 0);
        HUDFPS fps = Ui(canvas, "HUDFPS", typeof(Text), typeof(HUDFPS)).GetComponent<HUDFPS>();
        fps.text = fps.GetComponent<Text>();
        StretchProportional stretch = Ui(canvas, "Stretch Panel", typeof(StretchProportional)).GetComponent<StretchProportional>();
        stretch.horizontalStretchActive = true;
        stretch.horizontalStretch = 80;
        stretch.horizontalAligment = StretchProportional.HorizontalAligmetnType.Center;
        ExclusiveStretchProportional exclusive = Ui(canvas, "Exclusive Panel", typeof(Image), typeof(ExclusiveStretchProportional)).GetComponent<ExclusiveStretchProportional>();
        exclusive.GetComponent<Image>().sprite = Resources.Load<Sprite>("sound_on_btn");
        exclusive.verticalStretch = 10;
        exclusive.verticalAligment = ExclusiveStretchProportional.VerticalAligmetnType.Top;

        BoardAController board = new GameObject("GameController", typeof(BoardAController)).GetComponent<BoardAController>();
        board.wallModel = wall.GetComponent<WallModel>();
        board.coinTrigger = coin.GetComponent<CoinTrigger>();
        board.trigger = right.GetComponent<TriggerModel>();
        board.triggerFront = front.GetComponent<TriggerFrontModel>();
        board.jumpTrigger = jump.GetComponent<JumpTrigger>();
        board.currentTxt = current;
        board.recordTxt = record;
        board.bestTxt = best;
        board.coins = total;
        board.canvas = gameOver;
        board.imagePanel = overlay;
        new GameObject("SoundEffectButton", typeof(AudioSource));
        Music();
        new GameObject("EventSystem", typeof(EventSystem));

        var players = new GameObject[12];
        for (int i = 0; i < players.Length; i++)
        {
            players[i] = new GameObject("Player " + i, typeof(Rigidbody), typeof(BoxCollider), typeof(Animator), typeof(AudioSource));
            players[i].tag = "Player";
            players[i].transform.rotation = Quaternion.Euler(0, 180, 0);
            PlayerController controller = players[i].AddComponent<PlayerController>();
            controller.speed = 3;
            controller.coinText = coins;
            controller.jumpText = jumps;
            controller.audioClip = new AudioClip { name = "jump" };
        }
        MainController main = canvas.GetComponent<MainController>();
        main.players = players;
        main.worldObjects = new[] { wall, coin, right, front, jump };

        GameObject gipsy = new GameObject("gipsy", typeof(Animator), typeof(GuipsyController));
        gipsy.transform.position = new Vector3(-2, 0, 1);
        gipsy.transform.rotation = Quaternion.Euler(0, 180, 0);
        new GameObject("Main Camera", typeof(CameraController)).transform.position = new Vector3(-5, 8, -5);
    }

    private static void Shop()
    {
        GameObject controller = new GameObject("GameController", typeof(ShopController));
        // SelectorController reads its children in this order: the name, the left, right and buy
        // buttons (the price under the buy button), then the images, the second being "selected".
        GameObject selector = Ui(null, "Selector", typeof(Animator));
        Label(selector, "Name Text");
        Ui(selector, "Left Button", typeof(Button));
        Ui(selector, "Right Button", typeof(Button));
        Label(Ui(selector, "Buy Button", typeof(Button)), "Price Text");
        Ui(selector, "Background", typeof(Image));
        Ui(selector, "Selected", typeof(Image));
        selector.AddComponent<SelectorController>().gameController = controller;
        ShopController shop = controller.GetComponent<ShopController>();
        shop.playerSelector = selector;
        shop.coinsTxt = Label(null, "Coins Text");
        new GameObject("SoundEffectButton", typeof(AudioSource));
        Music();
        new GameObject("EventSystem", typeof(EventSystem));
        for (int i = 0; i < 12; i++)
            new GameObject("Goat " + i, typeof(GoatRotatorController)).transform.position = new Vector3(2 * i, 0, 0);
    }
}
