// The scenes that the game loads, built as the Unity editor would have laid them out: just the
// objects, components and inspector values that each scene's scripts look up. An object that a
// script field holds is named after the field (an array's items after the field and their number
// from 1); a dialog opened with GetChild(0) has a child; UI objects have a RectTransform.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    const int Levels = 10;

    public static void Register()
    {
        Engine.RegisterScene("Splash", Splash);
        Engine.RegisterScene("MainMenu", MainMenu);
        Engine.RegisterScene("Truck Selection", TruckSelection);
        Engine.RegisterScene("Level Selection", LevelSelection);
        Engine.RegisterScene("Mode Selection", ModeSelection);
        Engine.RegisterScene("Day", Driving);
        Engine.RegisterScene("Night", Driving);
        Engine.RegisterScene("GameOver", GameOver);
    }

    // The ads object and LoadingManager keep themselves for the whole run.
    static void Splash()
    {
        new GameObject("Ads", typeof(AdIds), typeof(AdsLoader), typeof(UnityAdsController), typeof(OnRewardedComplete),
            typeof(GoogleMobileAdsDemoScript), typeof(PurchasingScript));
        new GameObject("LoadingManager", typeof(LoadingManager));
        new GameObject("Splash", typeof(Splash));
    }

    static void MainMenu()
    {
        Popups();
        var menu = Add<MainMenu>("MainMenu");
        menu.Loading = Hidden(Ui("Loading"));
        menu.PrivacyPolicy = Hidden(Ui("PrivacyPolicy"));
        menu.UnlockDialoge = Hidden(Ui("UnlockDialoge"));
        menu.EarningText = Label("EarningText");
    }

    static void TruckSelection()
    {
        Popups();
        var shop = Add<CarChange>("Main Camera");
        shop.totalEarningTxt = Label("totalEarningTxt");
        shop.PriceTxt = Label("PriceTxt");
        shop.rightButton = Ui("rightButton");
        shop.leftButton = Ui("leftButton");
        shop.insuficientCash = Dialog("insuficientCash");
        shop.selectButton = Ui("selectButton");
        Label("selectButtonText", shop.selectButton.transform);
        shop.vehicleList = Trucks(false);
        shop.details = Enumerable.Range(1, 4).Select(i =>
        {
            GameObject bar = Ui("details" + i, null, typeof(Image));
            Label("details" + i + "Value", bar.transform);
            return bar.GetComponent<Image>();
        }).ToArray();
        shop.Price = new[] { 0, 1000, 1500 };
        shop.Speed = new[] { 60, 75, 90 };
        shop.Acceleration = new[] { 55, 70, 85 };
        shop.Handle = new[] { 80, 70, 65 };
        shop.Grip = new[] { 70, 80, 95 };
        shop.UnlockDialoge = Dialog("UnlockDialoge");
        shop.Loading = Hidden(Ui("Loading"));
    }

    static void LevelSelection()
    {
        Popups();
        var levels = Add<LevelSelection>("LevelSelection");
        levels.UnlockDialoge = Hidden(Ui("UnlockDialoge"));
        levels.Loading = Hidden(Ui("Loading"));
        levels.chapters = new[] { Ui("chapters1"), Ui("chapters2") };
        levels.LevelBtns = Enumerable.Range(1, Levels).Select(i =>
        {
            GameObject button = Ui("LevelBtns" + i, levels.chapters[(i - 1) / 5].transform, typeof(Button), typeof(BubbleFast));
            button.GetComponent<BubbleFast>().enabled = false;
            Ui("LevelBtns" + i + "Lock", button.transform);
            return button;
        }).ToArray();
        levels.ObjectivesOfMission = Enumerable.Range(1, Levels).Select(i => "Deliver the load to parking " + i).ToArray();
        levels.MissionDescription = Ui("MissionDescription", null, typeof(Text), typeof(Typing1)).GetComponent<Typing1>();
        levels.LockDialoge = Dialog("LockDialoge");
        levels.Leftbtn = Ui("Leftbtn", null, typeof(Button));
        levels.rightbtn = Ui("rightbtn", null, typeof(Button));
        levels.play = Ui("play", null, typeof(Button)).GetComponent<Button>();
        levels.LevelCashText = Label("LevelCashText");
    }

    static void ModeSelection()
    {
        Popups();
        var mode = Add<ModeSelection>("ModeSelection");
        mode.selectionImages = new[] { Ui("selectionImages1", null, typeof(Image)), Ui("selectionImages2", null, typeof(Image)) }
            .Select(o => o.GetComponent<Image>()).ToArray();
        mode.lockImage = Ui("lockImage");
        mode.Loading = Hidden(Ui("Loading"));
        mode.ModeCash = Label("ModeCash");
    }

    // Day and Night: the trucks, one spawn and one parking point a level, the pickups of the level.
    static void Driving()
    {
        var ui = Add<UIManager>("UIManager");
        ui.controls = Ui("controls", null, typeof(CanvasGroup));
        ui.gameFailed = Ui("gameFailed");
        ui.gameFailed.transform.localPosition = new Vector3(-2000, 0, 0);
        ui.gameCompleted = Ui("gameCompleted");
        ui.gameCompleted.transform.localPosition = new Vector3(2000, 0, 0);
        ui.earningText = Label("earningText");

        var game = Add<GamePlayManager>("GamePlayManager");
        game.spawn_Points_Holder = new GameObject("spawn_Points_Holder");
        game.parking_Points_Holder = new GameObject("parking_Points_Holder");
        for (int i = 1; i <= Levels; i++)
        {
            Place(new GameObject("Spawn" + i), game.spawn_Points_Holder, new Vector3(i * 100, 0.5f, 0));
            Place(new GameObject("Parking" + i), game.parking_Points_Holder, new Vector3(i * 100, 0.5f, 80));
        }
        game.vehicleList = Trucks(true);
        game.rainList = game.vehicleList.Select(t => t.GetChild(0).gameObject).ToArray();

        var rcc = Add<RCC_Camera>("RCC_Camera");
        rcc.TPSHeight = 7;
        new GameObject("Main Camera", typeof(Camera)).transform.SetParent(rcc.transform);
        var button = Ui("TruckButton", null, typeof(MoveTruck)).GetComponent<MoveTruck>();
        button.truckImage = Ui("truckImage", button.transform, typeof(Image)).GetComponent<Image>();
        button.truckImage.transform.localPosition = new Vector3(-300, 0, 0);

        foreach (string cash in new[] { "Cash1", "Cash2", "Cash3" })
        {
            Pickup(cash, "Cash", true);
        }
        Pickup("Patrol1", "Patrol", true);
        for (int i = 1; i <= 4; i++)
        {
            Pickup("Lugage" + i, "Lugage", false);
        }
        Hidden(new GameObject("EndPointFlag")).transform.SetParent(Pickup("EndPoint", "EndPoint", true).transform);
        foreach (string name in new[] { "Water", "IsCave", "IsCaveOut" })
        {
            Pickup(name, name, true);
        }
    }

    static void GameOver()
    {
        var over = Add<GameOver>("GameOver", typeof(AudioSource));
        over.crash = Hidden(Ui("crash"));
        over.timeUp = Hidden(Ui("timeUp"));
        over.levelComplete = Hidden(Ui("levelComplete"));
        over.loading = Hidden(Ui("loading"));
        over.nextButton = Ui("nextButton", null, typeof(Button), typeof(Image), typeof(bubbleEffect));
        over.nextButton.GetComponent<Button>().interactable = false;
        over.nextButton.GetComponent<bubbleEffect>().enabled = false;
        over.restartButton = Ui("restartButton", null, typeof(Button), typeof(bubbleEffect));
        over.restartButton.GetComponent<bubbleEffect>().enabled = false;
        over.totalEarningTxt = Label("totalEarningTxt");
        over.timeTxt = Label("timeTxt");
        over.source = over.GetComponent<AudioSource>();
        over.clip = new AudioClip();
    }

    // CashText and its popups, in each menu scene.
    static void Popups()
    {
        var cash = Add<CashText>("CashText");
        cash.ExitDialoge = Dialog("ExitDialoge");
        cash.SettingDialoge = Dialog("SettingDialoge");
        cash.WatchVideo = Dialog("WatchVideo");
        cash.ShopPanel = Hidden(Ui("ShopPanel"));
        cash.Nointernet = Label("Nointernet");
        cash.Nointernet.text = "No internet connection";
        cash.Nointernet.gameObject.SetActive(false);
    }

    // The three trucks, the first one showing; in the driving scenes each has what drives it, and
    // its rain as child 0.
    static Transform[] Trucks(bool driving)
    {
        return Enumerable.Range(1, 3).Select(i =>
        {
            GameObject truck = driving
                ? new GameObject("vehicleList" + i, typeof(Rigidbody), typeof(Collider), typeof(RCC_CarControllerV3),
                    typeof(TruckDistanceCounter), typeof(RayCastController), typeof(LetGameFailed))
                : new GameObject("vehicleList" + i);
            truck.SetActive(!driving && i == 1);
            if (driving)
            {
                new GameObject("rainList" + i).transform.SetParent(truck.transform);
            }
            return truck.transform;
        }).ToArray();
    }

    static GameObject Pickup(string name, string tag, bool trigger)
    {
        GameObject pickup = new GameObject(name, typeof(Collider)) { tag = tag };
        pickup.GetComponent<Collider>().isTrigger = trigger;
        return pickup;
    }

    static void Place(GameObject o, GameObject parent, Vector3 position)
    {
        o.transform.SetParent(parent.transform);
        o.transform.position = position;
    }

    static T Add<T>(string name, params Type[] more) where T : Component
    {
        return new GameObject(name, more.Prepend(typeof(T)).ToArray()).GetComponent<T>();
    }

    static GameObject Ui(string name, Transform parent = null, params Type[] components)
    {
        GameObject o = new GameObject(name, components.Append(typeof(RectTransform)).ToArray());
        o.transform.SetParent(parent);
        return o;
    }

    static Text Label(string name, Transform parent = null)
    {
        return Ui(name, parent, typeof(Text)).GetComponent<Text>();
    }

    static GameObject Hidden(GameObject o)
    {
        o.SetActive(false);
        return o;
    }

    static GameObject Dialog(string name)
    {
        GameObject dialog = Hidden(Ui(name));
        Ui(name + "Box", dialog.transform);
        return dialog;
    }
}
