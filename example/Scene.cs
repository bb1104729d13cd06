// The game's scene, built in code as Unity would load it: every script on objects named and nested as its code
// expects, public fields wired. Art is sprite names only. Prefabs stay under the inactive "Prefabs" object.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
    // The 23 guns from weakest to strongest (the gifts of sleeping).
    static readonly int[] GiftGuns = { 1005, 1002, 1001, 1004, 1003, 3003, 3001, 2001, 2002, 3004, 3005, 3006, 3007, 4002, 4001, 3002, 5001, 5002, 7001, 7003, 7004, 7002, 6001 };
    /// <summary>
    /// Ascending ids. Each one must have a line in Weapons.txt, because Build names one hand object
    /// per entry through Name; PlayerInformation.Ids also starts with this list.
    /// </summary>
    static readonly int[] Guns = { 1001, 1002, 1003, 1004, 1005, 2001, 2002, 3001, 3002, 3003, 3004, 3005, 3006, 3007, 4001, 4002, 5001, 5002, 6001, 7001, 7002, 7003, 7004 };
    /// <summary>
    /// Ammo and Others follow Guns in PlayerInformation.Ids: 23 + 9 + 12 gives 44 ids.
    /// </summary>
    static readonly int[] Ammo = { 101, 102, 301, 302, 401, 501, 601, 701, 702 };
    static readonly int[] Others = { 8001, 801, 802, 803, 806, 807, 901, 902, 903, 904, 905, 906 };
    // What the map tables lay, Anaconda first as ItemMapController.CreateItem assumes.
    static readonly int[] Pickups = { 1003, 1001, 1002, 1004, 1005, 2001, 2002, 3001, 3002, 3003, 3004, 3005, 3006, 3007, 4001, 4002, 5001, 5002, 6001, 7001, 7002, 7003, 7004, 101, 102, 301, 401, 501, 601, 701, 801, 802, 803, 806, 807, 901, 902, 903, 904, 905, 906 };

    /// <summary>
    /// Weapons.txt split into lines; Name reads it, so Build fills it before the gun loop makes the
    /// first Name call.
    /// </summary>
    static string[] _table;

    /// <summary>
    /// Runs once and creates objects in dependency order. Locals such as row, speak, mapPoints,
    /// setUp and playerGo are built early and wired into several scripts later, so one object often
    /// ends up referenced from many fields.
    /// </summary>
    public static void Build()
    {
        GameObject prefabs = Go("Prefabs", null);
        // Everything parented here (the bullets, the bag row, the zombie, its blood effect and the
        // pickups) stays inactive in the hierarchy.
        prefabs.SetActive(false);

        // The path is Assets/Resources under the application's base directory; a missing file
        // throws here, after only the Prefabs object exists.
        string table = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", "Weapons.txt"));
        _table = table.Split('\n');
        // WeaponController gets the whole text as a TextAsset, while _table keeps the same text as
        // lines for Name.
        Go("WeaponController", null, typeof(WeaponController)).GetComponent<WeaponController>().WeaponsData = new TextAsset(table);
        GameObject mainCamera = Go("Main Camera", null, typeof(Camera));
        // Tagged MainCamera so Unity's Camera.main can find it; the camera is placed 60 up and 40
        // back from the origin.
        mainCamera.tag = "MainCamera";
        mainCamera.transform.position = new Vector3(0, 60, -40);

        // The player and what it holds
        GameController game = Go("GameController", null, typeof(GameController), typeof(AudioSource)).GetComponent<GameController>();
        // Player is a child of GameController and carries its movement, knife, animator and
        // reload-audio components together.
        GameObject playerGo = Go("Player", game.transform, typeof(Player), typeof(PlayerKnifeAttack), typeof(CharacterController), typeof(Animator), typeof(AudioSource), typeof(GunReloadAudio));
        playerGo.tag = "Player";
        Player player = playerGo.GetComponent<Player>();
        // Guns hang under RightHand as one inactive child per id, in Guns order, each named from
        // its Weapons.txt line.
        Transform hand = Go("RightHand", playerGo.transform).transform;
        foreach (int id in Guns)
        {
            GameObject gun = Go(Name(id), hand);
            gun.SetActive(false);
            // Only 7003 gets a Rocket child, which Player keeps as Rpg.
            if (id == 7003)
            {
                player.Rpg = Go("Rocket", gun.transform);
            }
        }
        // The katana is a trigger collider tagged Knife, kept inactive beside the guns, with a
        // BloodEffectPos child.
        GameObject katana = Go("武士刀", hand, typeof(BoxCollider));
        katana.tag = "Knife";
        katana.GetComponent<BoxCollider>().isTrigger = true;
        katana.SetActive(false);
        Go("BloodEffectPos", katana.transform);
        Transform leftHand = Go("LeftHand", playerGo.transform).transform;
        // Three flashlights under LeftHand, each switched off by the loop below.
        player.Flashlights = new[] { Go("Flashlight1", leftHand), Go("Flashlight2", leftHand), Go("Flashlight3", leftHand) };
        foreach (GameObject light in player.Flashlights)
        {
            light.SetActive(false);
        }
        // A trigger capsule on the player that carries KnifeRange.
        Go("KnifeRange", playerGo.transform, typeof(KnifeRange), typeof(CapsuleCollider)).GetComponent<CapsuleCollider>().isTrigger = true;
        game.PlayRightHand = hand;
        // BulletPos1 to 4 and Light1 to 4 all sit at the player's origin, because Go zeroes
        // localPosition.
        game.BulletPos1 = Go("BulletPos1", playerGo.transform).transform;
        game.BulletPos2 = Go("BulletPos2", playerGo.transform).transform;
        game.BulletPos3 = Go("BulletPos3", playerGo.transform).transform;
        game.BulletPos4 = Go("BulletPos4", playerGo.transform).transform;
        game.Light1 = Go("Light1", playerGo.transform);
        game.Light2 = Go("Light2", playerGo.transform);
        game.Light3 = Go("Light3", playerGo.transform);
        game.Light4 = Go("Light4", playerGo.transform);
        // Id gets the gift order from GiftGuns, not the ascending Guns list.
        game.Id = GiftGuns;
        game.Bullets = new Transform[7];
        for (int i = 0; i < 7; i++)
        {
            // Bullet1 to Bullet7 fill Bullets[0] to [6], each with a Bullet and a BoxCollider,
            // under the inactive Prefabs.
            game.Bullets[i] = Go("Bullet" + (i + 1), prefabs.transform, typeof(Bullet), typeof(BoxCollider)).transform;
        }
        player.AiMBotClip = Clip("AiMBot");
        // Every public AudioClip field of GunReloadAudio gets a clip named after the field. A new
        // field of that type is filled without touching Build, and renaming a field renames its
        // clip.
        foreach (FieldInfo field in typeof(GunReloadAudio).GetFields())
        {
            if (field.FieldType == typeof(AudioClip))
            {
                field.SetValue(playerGo.GetComponent<GunReloadAudio>(), Clip(field.Name));
            }
        }

        // The map: 50 points that hold the day's items, where zombies also wander
        Transform points = Go("MapPoints", null).transform;
        List<Transform> mapPoints = new List<Transform>();
        for (int i = 0; i < 50; i++)
        {
            GameObject point = Go("Point" + (i + 1), points, typeof(Light));
            // Ten columns by five rows: x = -225 + 50*(i%10), z = 200 + 100*(i/10). Point1 (i=0)
            // sits at (-225,0,200), Point10 at (225,0,200) and Point50 at (225,0,600).
            point.transform.position = new Vector3(-225 + 50 * (i % 10), 0, 200 + 100 * (i / 10));
            point.GetComponent<Light>().enabled = false;
            mapPoints.Add(point.transform);
        }
        // ZombelPos gets its own copy of the list, while map.MapItems later gets mapPoints itself.
        // Adding or removing entries in one list leaves the other unchanged, though both hold the
        // same Transforms.
        game.ZombelPos = new List<Transform>(mapPoints);

        // The UI (NGUI): settings, bag, warehouse, shop, equipment slots
        Transform uiRoot = Ui("UIRoot", null).transform;
        // Most labels, texts and images built below are also stored on SetUpController, which is
        // why setUp is used in the bag, shop, canvas and death blocks.
        SetUpController setUp = Ui("SetUp", uiRoot, typeof(SetUpController)).GetComponent<SetUpController>();
        Label("ItemText", setUp.transform);
        // ItemInfo sits directly under SetUp, where Warehouse.Start finds it by name, and it
        // starts hidden.
        GameObject info = Ui("ItemInfo", setUp.transform);
        info.SetActive(false);
        setUp.InfoSprite = Ui("ItemSprite", info.transform, typeof(UISprite)).GetComponent<UISprite>();
        Label("DamageText", info.transform);
        Label("RateText", info.transform);
        Label("BulletNumText", info.transform);
        setUp.ItemInfoText = Label("InfoText", info.transform);
        setUp.infobg1 = Ui("Bg1", info.transform, typeof(UISprite)).GetComponent<UISprite>();
        setUp.infobg2 = Ui("Bg2", info.transform, typeof(UISprite)).GetComponent<UISprite>();
        setUp.infobutton1 = Ui("UseButton", info.transform, typeof(UIWidget)).GetComponent<UIWidget>();
        // These two button labels become setUp.UseText and DiscardText, and later
        // warehouse.UseButton and DiscardButton, which Warehouse rewrites on open and close.
        setUp.UseText = Label("Label", setUp.infobutton1.transform);
        setUp.infobutton2 = Ui("DiscardButton", info.transform, typeof(UIWidget)).GetComponent<UIWidget>();
        setUp.DiscardText = Label("Label", setUp.infobutton2.transform);

        GameObject main = Ui("Main", setUp.transform, typeof(TweenScale));
        setUp.Main = main.GetComponent<TweenScale>();
        setUp.Main.from = new Vector3(0, 0, 1);
        setUp.Main.to = Vector3.one;
        // The panel starts at its tween's from scale (0,0,1), so the first forward play grows it
        // from nothing to full size.
        main.transform.localScale = setUp.Main.from;
        setUp.Up = Ui("Up", setUp.transform, typeof(TweenPosition)).GetComponent<TweenPosition>();
        setUp.Down = Ui("Down", setUp.transform, typeof(TweenPosition)).GetComponent<TweenPosition>();
        // Slider sets each of the four to 0.5.
        setUp.BgVolumeSlider = Slider("BgVolumeSlider", main.transform);
        setUp.SoundSlider = Slider("SoundSlider", main.transform);
        setUp.MoveSlider = Slider("MoveSlider", main.transform);
        setUp.FireSlider = Slider("FireSlider", main.transform);
        setUp.MainSound = Ui("MainSound", main.transform, typeof(UIToggle)).GetComponent<UIToggle>();
        setUp.MainSound.value = true;
        setUp.GunIco = Ui("GunIco", main.transform, typeof(UIToggle)).GetComponent<UIToggle>();
        setUp.Language = Ui("Language", main.transform, typeof(UIPopupList)).GetComponent<UIPopupList>();
        setUp.OutSprite = Ui("JoystickOut", main.transform, typeof(UISprite)).GetComponent<UISprite>();
        setUp.InSprite = Ui("JoystickIn", main.transform, typeof(UISprite)).GetComponent<UISprite>();
        // Out and In each get five names suffixed 0 to 4; Joystick gets ten Sprites suffixed 0 to
        // 9.
        setUp.Out = new[] { "摇杆外0", "摇杆外1", "摇杆外2", "摇杆外3", "摇杆外4" };
        setUp.In = new[] { "摇杆内0", "摇杆内1", "摇杆内2", "摇杆内3", "摇杆内4" };
        setUp.Joystick = new Sprite[10];
        for (int i = 0; i < 10; i++)
        {
            setUp.Joystick[i] = new Sprite { name = "摇杆" + i };
        }
        setUp.SetUpText = Label("SetUpText", main.transform);
        setUp.VolumeText = Label("VolumeText", main.transform);
        setUp.SoundText = Label("SoundText", main.transform);
        setUp.TurnSmoothnessText = Label("TurnSmoothnessText", main.transform);
        setUp.ShootSmoothnessText = Label("ShootSmoothnessText", main.transform);
        setUp.AutoHideGunIconText = Label("AutoHideGunIconText", main.transform);
        setUp.JoystickSkinText = Label("JoystickSkinText", main.transform);
        setUp.RestoreDefault = Label("RestoreDefault", main.transform);

        MyBag bag = Ui("Bag", uiRoot, typeof(MyBag), typeof(TweenScale)).GetComponent<MyBag>();
        // One Row under Prefabs becomes Grid for both the bag and the warehouse; Warehouse clones
        // it into its own grid.
        GameObject row = Row(prefabs.transform);
        bag.Grid = row.GetComponent<UIGrid>();
        // Panel reads the TweenScale added to Bag above; without one, its GetComponent returns
        // null and setting from throws.
        Panel(bag.gameObject);
        setUp.BagText = Label("Title", bag.transform);
        // The ScrollBar object is nested inside BagScrollBar.
        GameObject scrollBar = Ui("ScrollBar", Ui("BagScrollBar", bag.transform).transform, typeof(UIScrollBar), typeof(UISprite));
        bag.UIScrollBar = scrollBar.GetComponent<UIScrollBar>();
        bag.ItemAudio = new[] { Clip("喝完"), Clip("喝水"), Clip("喝酒"), Clip("拾取") };
        // The label hangs under BagButton; ControllerUI later reaches the button through this
        // label's parent.
        setUp.BagOpenText = Label("Label", Ui("BagButton", uiRoot).transform);

        GameObject slots = Ui("UseItems", uiRoot);
        bag.UseItems = new GameObject[4];
        // UseItem1 to UseItem4 fill bag.UseItems[0] to [3]; each has a collider plus the sprite
        // and bullet label that UseItem writes.
        for (int i = 0; i < 4; i++)
        {
            GameObject slot = Ui("UseItem" + (i + 1), slots.transform, typeof(UseItem), typeof(UISprite), typeof(BoxCollider));
            slot.GetComponent<UseItem>().ItemSprite = Ui("Sprite", slot.transform, typeof(UISprite)).GetComponent<UISprite>();
            slot.GetComponent<UseItem>().BulletText = Label("Bullet", slot.transform);
            bag.UseItems[i] = slot;
        }

        GameObject warehousePanel = Ui("WarehousePanel", uiRoot, typeof(TweenScale));
        // Gives the warehouse panel the same Items/Scroll View/Grid path as the bag, which
        // Warehouse.Start looks up from its TweenScale.
        Panel(warehousePanel);
        setUp.WarehouseText = Label("Title", warehousePanel.transform);

        GameObject shopPanel = Ui("ShopPanel", uiRoot, typeof(TweenPosition));
        shopPanel.GetComponent<TweenPosition>().from = new Vector3(0, 1000, 0);
        // The panel starts where its tween starts, 1000 up, so it sits in place before the first
        // forward play.
        shopPanel.transform.localPosition = new Vector3(0, 1000, 0);
        setUp.ShopText = Label("Title", shopPanel.transform);
        UISprite[] offers = new UISprite[4];
        UILabel[] buyTexts = new UILabel[4];
        // Gun1 to Gun4: their sprites go to GunShop.Guns and their Buy labels to ShopBuyText1 to
        // 4, in the same order. Each Price label carries an extra child named 0.
        for (int i = 0; i < 4; i++)
        {
            GameObject offer = Ui("Gun" + (i + 1), shopPanel.transform);
            offers[i] = Ui("Sprite", offer.transform, typeof(UISprite)).GetComponent<UISprite>();
            buyTexts[i] = Label("Label", Ui("Buy", offer.transform).transform);
            Ui("0", Label("Price", offer.transform).transform);
            Label("Name", offer.transform);
        }
        setUp.ShopBuyText1 = buyTexts[0];
        setUp.ShopBuyText2 = buyTexts[1];
        setUp.ShopBuyText3 = buyTexts[2];
        setUp.ShopBuyText4 = buyTexts[3];

        GameObject gunsIco = Ui("GunsIco", uiRoot, typeof(GunsIcoController), typeof(TweenPosition));
        Ui("GunIco", gunsIco.transform, typeof(UISprite));
        Label("Bullet", gunsIco.transform);
        player.GunTweenPosition = gunsIco.GetComponent<TweenPosition>();
        // Hidden off the right edge; shown where Player puts it when hiding is off
        player.GunTweenPosition.from = new Vector3(1200, 230, 0);
        player.GunTweenPosition.to = new Vector3(885, 230, 0);
        gunsIco.transform.localPosition = player.GunTweenPosition.from;
        // One UILabel under UIRoot, used as PlayerInformation.MoneyText and listed in
        // ControllerUI.
        GameObject money = Ui("Money", uiRoot, typeof(UILabel));

        // The UI (UGUI): the home's texts, the controls, blood and strength, the ad panel, game over, start and death
        Transform canvas = Ui("Canvas", null).transform;
        Transform speak = Ui("Speak", canvas, typeof(informationPos)).transform;
        // Speak starts with zero width. Home.Information is this same object, and Warehouse's
        // trigger sets it back to scale 1 to show its prompt.
        speak.localScale = new Vector3(0, 1, 1);
        speak.GetComponent<informationPos>().Player = playerGo.transform;
        Text speakText = Txt("SpeakText", speak);
        GameObject speakButton = Ui("SpeakButton", speak, typeof(Button), typeof(Image));
        // Starts hidden; Warehouse's trigger shows it as Home.PlayerSpeakButton.
        speakButton.SetActive(false);
        Text dayAndTime = Txt("DayAndTime", canvas);
        setUp.DayAndTime = dayAndTime.rectTransform;
        Transform task = Ui("Task", canvas).transform;
        Image goHomeTime = Img("GoHomeTime", task);
        // Both task fills start empty.
        goHomeTime.fillAmount = 0;
        Img("Fill1", task);
        Img("Fill2", task);
        Image zomNum = Img("ZomNum", task);
        zomNum.fillAmount = 0;
        GameObject goOut = Ui("GoOut", canvas);
        Image goOutImage = Img("GoOutImage", goOut.transform);
        setUp.GoOutText = Txt("GoOutText", goOut.transform);

        GameObject controls = Ui("Controls", canvas);
        // Joystick makes each stick an Image with a Thumb child.
        setUp.MoveImage = Joystick("MoveJoystick", controls.transform);
        setUp.FireImage = Joystick("FireJoystick", controls.transform);
        setUp.Reload = Img("Reload", controls.transform);
        // The Button is added here, before player.ReloadButton reads it below with GetComponent.
        setUp.Reload.gameObject.AddComponent<Button>();
        setUp.Knife = Img("Knife", controls.transform);
        setUp.Jump = Img("Jump", controls.transform);
        setUp.Run = Img("Run", controls.transform);
        setUp.Fliflashlight = Img("Flashlight", controls.transform);
        setUp.FliflashlightText = Txt("Text", setUp.Fliflashlight.transform);
        // The bag keeps the same four RectTransforms that setUp holds.
        bag.Reload = setUp.Reload.rectTransform;
        bag.Knife = setUp.Knife.rectTransform;
        bag.Jump = setUp.Jump.rectTransform;
        bag.Run = setUp.Run.rectTransform;
        player.RunButton = setUp.Run;
        player.ReloadButton = setUp.Reload.GetComponent<Button>();
        player.FireMask = Img("FireMask", controls.transform);
        player.FireMask.gameObject.SetActive(false);
        player.AiMBotImage = Img("AiMBot", controls.transform);
        player.AiMBotImage.gameObject.AddComponent<Button>();
        player.AiMBotTimer = Txt("AiMBotTimer", controls.transform);
        player.AiMBotTimer.gameObject.SetActive(false);
        player.AiMBotCooling = Img("AiMBotCooling", controls.transform);
        player.AiMBotCooling.gameObject.SetActive(false);
        GameObject dayBanner = Ui("日期时间", controls.transform);
        dayBanner.SetActive(false);
        ShowFps fps = Ui("Fps", controls.transform, typeof(ShowFps)).GetComponent<ShowFps>();
        fps.FpsText = Txt("FpsText", fps.transform);

        PlayerInformation playerInfo = Ui("PlayerInformation", canvas, typeof(PlayerInformation)).GetComponent<PlayerInformation>();
        player.Playinfo = playerInfo;
        GameObject status = Ui("Status", canvas);
        playerInfo.BloodText = Txt("BloodText", status.transform);
        playerInfo.TheWhiteBlood = Img("WhiteBlood", status.transform);
        playerInfo.TheBlood = Img("Blood", status.transform);
        playerInfo.TheStrength = Img("Strength", status.transform);
        playerInfo.PowerText = Txt("PowerText", status.transform);
        playerInfo.MoneyText = money.GetComponent<UILabel>();
        // Guns, then Ammo, then Others: 44 ids, from 1001 at index 0 to 906 at index 43.
        playerInfo.Ids = Concat(Guns, Ammo, Others);
        playerInfo.AdSound = Clip("广告");
        // Ada stays on the canvas. Ad starts inactive, and everything built from 好的 down to
        // GetAdItem is its child.
        playerInfo.Ada = Ui("AdButton", canvas, typeof(Button), typeof(Image));
        playerInfo.Ad = Ui("Ad", canvas);
        playerInfo.Ad.SetActive(false);
        Transform ad = playerInfo.Ad.transform;
        setUp.JiangliOk = Txt("Text", Ui("好的", ad, typeof(Button)).transform);
        Transform rewards = Ui("奖励按钮", ad).transform;
        setUp.xuanzejiangli = Txt("Title", rewards);
        setUp.jingbi = Txt("Gold", rewards);
        setUp.shui = Txt("Water", rewards);
        setUp.danjia = Txt("Clip", rewards);
        setUp.jineng = Txt("Skill", rewards);
        Txt("Text", ad);
        setUp.jixuyouxi = Txt("Text", Ui("Close", ad, typeof(Button)).transform);
        setUp.Jiangli = Img("Jiangli", ad);
        setUp.Jiangli1 = Img("Jiangli1", ad);
        // GetAdItem starts inactive, and its label is kept on setUp as Lingqujiangli.
        playerInfo.GetAdItemButton = Ui("GetAdItem", ad, typeof(Button));
        setUp.Lingqujiangli = Txt("Text", playerInfo.GetAdItemButton.transform);
        playerInfo.GetAdItemButton.SetActive(false);

        GameOver gameOver = Ui("GameOver", canvas, typeof(GameOver)).GetComponent<GameOver>();
        gameOver.image = Img("Image", gameOver.transform);
        // Hiding the image also hides its Text, Text1, Image1 and OkText children.
        gameOver.image.gameObject.SetActive(false);
        gameOver.Text = Txt("Text", gameOver.image.transform);
        gameOver.Text1 = Txt("Text1", gameOver.image.transform);
        gameOver.image1 = Img("Image1", gameOver.image.transform);
        setUp.GameOver = Txt("OkText", gameOver.image.transform);
        gameOver.aaa = Clip("结束");

        // The home: door, bed, warehouse, shop, lights, cameras, the fade and its texts
        GunShop shop = Go("Shop", null, typeof(GunShop), typeof(BoxCollider)).GetComponent<GunShop>();
        shop.transform.position = new Vector3(20, 0, 160);
        // Only the ShopBug child is a trigger; the shop's own BoxCollider keeps its default and is
        // not a trigger.
        Go("ShopBug", shop.transform, typeof(GunShopBug), typeof(BoxCollider)).GetComponent<BoxCollider>().isTrigger = true;
        shop.TweenPosition = shopPanel.GetComponent<TweenPosition>();
        shop.Guns = offers;

        Warehouse warehouse = Go("Warehouse", null, typeof(Warehouse), typeof(BoxCollider)).GetComponent<Warehouse>();
        warehouse.transform.position = new Vector3(-5, 0, 0);
        warehouse.GetComponent<BoxCollider>().isTrigger = true;
        // The same row object as bag.Grid.
        warehouse.Grid = row.GetComponent<UIGrid>();
        warehouse.TweenScale = warehousePanel.GetComponent<TweenScale>();
        // Warehouse rewrites these two labels, which are the Use and Discard buttons' labels
        // inside ItemInfo.
        warehouse.UseButton = setUp.UseText;
        warehouse.DiscardButton = setUp.DiscardText;

        GameObject bed = Go("Bed", null, typeof(Sleep), typeof(BoxCollider));
        bed.transform.position = new Vector3(5, 0, 0);
        bed.GetComponent<BoxCollider>().isTrigger = true;

        // The map camera is placed 200 straight up and follows the player's Transform.
        MapCamera mapCamera = Go("MapCamera", null, typeof(MapCamera), typeof(Camera)).GetComponent<MapCamera>();
        mapCamera.transform.position = new Vector3(0, 200, 0);
        mapCamera.Player = playerGo.transform;

        Home home = Go("Door", null, typeof(Home), typeof(BoxCollider)).GetComponent<Home>();
        home.transform.position = new Vector3(0, 0, 5);
        home.GetComponent<BoxCollider>().isTrigger = true;
        // Door has no parent, so home.transform.parent is null and In and Out become root objects.
        // In stays at the origin and Out is moved to z = 150.
        home.In = Go("In", home.transform.parent).transform;
        home.Out = Go("Out", home.transform.parent).transform;
        home.Out.position = new Vector3(0, 0, 150);
        home.PlayerSpeakButton = speakButton;
        home.PlayerSpeakText = speakText;
        home.DayAndTime = dayAndTime;
        home.GoHomeTimeImage = goHomeTime;
        home.ZomNumImage = zomNum;
        home.Information = speak;
        home.Player = playerGo.transform;
        home.MapCamera = mapCamera.transform;
        home.MainCamera = mainCamera.transform;
        // HomeFire and HomeLight are separate root objects at the origin.
        home.HomeFire = Go("HomeFire", null);
        home.Light1 = Go("HomeLight", null, typeof(Light)).GetComponent<Light>();
        home.Shop = shop.gameObject;
        home.OutMuisc = Clip("外出音乐");
        home.HomeMuisc = Clip("家里音乐");
        // Black and BlackText start hidden on the canvas.
        home.Black = Img("Black", canvas);
        home.Black.gameObject.SetActive(false);
        home.BlackText = Txt("BlackText", canvas);
        home.BlackText.gameObject.SetActive(false);
        // The button's text is stored on setUp before the button is hidden.
        home.ZombleChoiceButton = Ui("ZombleChoiceButton", canvas, typeof(Button), typeof(Image)).GetComponent<Button>();
        setUp.ZombleCText = Txt("Text", home.ZombleChoiceButton.transform);
        home.ZombleChoiceButton.gameObject.SetActive(false);
        home.GoOutImage = goOutImage;
        setUp.Home = home;
        setUp.Warehouse = warehouse;
        // The background music source is GameController's AudioSource.
        setUp.BgAudioSource = game.GetComponent<AudioSource>();

        // After Home, whose Start it reads
        ItemMapController map = Go("ItemMapController", null, typeof(ItemMapController)).GetComponent<ItemMapController>();
        // MapItems takes the original mapPoints list, the one ZombelPos was copied from.
        map.MapItems = mapPoints;
        // Zombies is an empty object under the inactive Prefabs.
        map.Zombies = Go("Zombies", prefabs.transform);
        map.ZombiePrefab = Zombie(prefabs.transform);
        // Items runs parallel to Pickups: index 0 holds Item1003 with id 1003, and index 40 holds
        // Item906.
        map.Items = new GameObject[Pickups.Length];
        for (int i = 0; i < Pickups.Length; i++)
        {
            GameObject pickup = Go("Item" + Pickups[i], prefabs.transform, typeof(Item), typeof(BoxCollider));
            pickup.GetComponent<Item>().id = Pickups[i];
            pickup.GetComponent<BoxCollider>().isTrigger = true;
            map.Items[i] = pickup;
        }

        // Start and death
        Dead dead = Ui("Dead", canvas, typeof(Dead)).GetComponent<Dead>();
        dead.PlayGame = Ui("PlayGame", dead.transform);
        setUp.PlayWay = Txt("PlayWay", dead.PlayGame.transform);
        setUp.MainPlayWay = Txt("MainPlayWay", Ui("Scroll", dead.PlayGame.transform, typeof(ScrollRect)).transform);
        setUp.MainPlayWay1 = Txt("MainPlayWay1", Ui("Scroll1", dead.PlayGame.transform, typeof(ScrollRect)).transform);
        GameObject start = Ui("StartGame", dead.PlayGame.transform, typeof(Button));
        setUp.StartGameText = Img("StartGameText", start.transform);
        setUp.StartGameText1 = Img("StartGameText1", start.transform);
        dead.DeadPanel = Ui("DeadPanel", dead.transform);
        setUp.DeadText = Txt("DeadText", dead.DeadPanel.transform);
        setUp.DeadOkText = Txt("Text", Ui("OK", dead.DeadPanel.transform, typeof(Button)).transform);
        dead.DeadPanel.SetActive(false);

        // [3] 日期时间, [12] the aim-bot timer, [15] the going-out sign and [17] the aim-bot cooling, as SetUp hides them
        setUp.ControllerUI = new[]
        {
            setUp.MoveImage.gameObject, setUp.FireImage.gameObject, setUp.Reload.gameObject, dayBanner,
            setUp.Knife.gameObject, setUp.Jump.gameObject, setUp.Run.gameObject, setUp.Fliflashlight.gameObject,
            setUp.BagOpenText.transform.parent.gameObject, gunsIco, slots, status, player.AiMBotTimer.gameObject,
            money, fps.gameObject, goOut, player.AiMBotImage.gameObject, player.AiMBotCooling.gameObject
        };
    }

    // The zombie: its skins, health bar, the marks the scripts look for and its attack range
    static GameObject Zombie(Transform prefabs)
    {
        // The zombie template is tagged Enemy and carries a Pathfinding.Seeker next to its AI,
        // controller and animator.
        GameObject go = Go("Zombie", prefabs, typeof(Zombie), typeof(ZombieMoveAi), typeof(Pathfinding.Seeker), typeof(CharacterController), typeof(Animator), typeof(BoxCollider));
        go.tag = "Enemy";
        Zombie zombie = go.GetComponent<Zombie>();
        // Three skins, each inactive.
        zombie.Skins = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            zombie.Skins[i] = Go("Skin" + (i + 1), go.transform, typeof(Renderer));
            zombie.Skins[i].SetActive(false);
        }
        Go("BloodPos", go.transform);
        // The bar is a Canvas child that holds BloodBg with WhiteBlood and Blood images.
        GameObject bar = Go("血条", go.transform, typeof(Canvas));
        GameObject bloodBg = Ui("BloodBg", bar.transform);
        Img("WhiteBlood", bloodBg.transform);
        Img("Blood", bloodBg.transform);
        Go("小地图", go.transform);
        // AttackRange is a trigger capsule that carries ZombieAttackRange.
        Go("AttackRange", go.transform, typeof(ZombieAttackRange), typeof(CapsuleCollider)).GetComponent<CapsuleCollider>().isTrigger = true;
        // BloodEffect is created under Prefabs, not under the zombie, so it is a separate
        // template.
        zombie.BloodEffect = Go("BloodEffect", prefabs);
        zombie.KnifeAudio = Clip("砍");
        ZombieMoveAi ai = go.GetComponent<ZombieMoveAi>();
        ai.FootAudioSource = Go("FootAudio", go.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        ai.MoveAudioSource = Go("MoveAudio", go.transform, typeof(AudioSource)).GetComponent<AudioSource>();
        ai.AttackAudioClip = Clip("攻击");
        ai.PlayerDamageSound = Clip("受伤");
        ai.DeadSound = Clip("死亡");
        ai.FootSounds = new[] { Clip("脚步1"), Clip("脚步2") };
        ai.MoveSounds = new[] { Clip("吼1"), Clip("吼2") };
        ai.AttackSoundAudioClip = new[] { Clip("咬1"), Clip("咬2") };
        return go;
    }

    // A row of four bag cells (MyGrid), shared by the bag and the warehouse
    static GameObject Row(Transform prefabs)
    {
        // The row carries UIGrid, MyGrid and UIDragScrollView; its cells are tagged Item.
        GameObject row = Ui("Row", prefabs, typeof(UIGrid), typeof(MyGrid), typeof(UIDragScrollView));
        MyGrid grid = row.GetComponent<MyGrid>();
        // Items[0] to [3] are Cell1 to Cell4; each cell's MyItem is wired to its own Sprite, Bg,
        // Name and Num children.
        grid.Items = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            GameObject cell = Ui("Cell" + (i + 1), row.transform, typeof(MyItem), typeof(UIPlaySound), typeof(BoxCollider));
            cell.tag = "Item";
            MyItem item = cell.GetComponent<MyItem>();
            item.ItemSprite = Ui("Sprite", cell.transform, typeof(UISprite)).GetComponent<UISprite>();
            item.Bg = Ui("Bg", cell.transform, typeof(UISprite)).GetComponent<UISprite>();
            item.ItemName = Label("Name", cell.transform);
            item.ItemNum = Label("Num", cell.transform);
            grid.Items[i] = cell;
        }
        return row;
    }

    // A bag-like panel: Items/Scroll View/Grid, shown by its TweenScale
    static void Panel(GameObject panel)
    {
        TweenScale tween = panel.GetComponent<TweenScale>();
        tween.from = new Vector3(0, 0, 1);
        tween.to = Vector3.one;
        panel.transform.localScale = tween.from;
        // Builds Items, then Scroll View, then Grid under the panel, each made by Ui with a
        // RectTransform.
        Ui("Grid", Ui("Scroll View", Ui("Items", panel.transform).transform, typeof(UIScrollView)).transform, typeof(UIGrid));
    }

    static Image Joystick(string name, Transform parent)
    {
        Image image = Img(name, parent);
        Img("Thumb", image.transform);
        return image;
    }

    static UISlider Slider(string name, Transform parent)
    {
        UISlider slider = Ui(name, parent, typeof(UISlider)).GetComponent<UISlider>();
        // Every slider built here starts halfway.
        slider.value = 0.5f;
        return slider;
    }

    // The weapon's Chinese name, from the table handed to WeaponController
    static string Name(int id)
    {
        // Takes the first line that begins with the id and a comma, and returns its second
        // comma-separated field. The comma stops 101 from matching a line for 1011. An id with no
        // line makes First throw InvalidOperationException.
        return _table.First(row => row.StartsWith(id + ",")).Split(',')[1];
    }

    static int[] Concat(params int[][] parts)
    {
        // Joins the arrays in argument order and keeps duplicates.
        List<int> all = new List<int>();
        foreach (int[] part in parts)
        {
            all.AddRange(part);
        }
        return all.ToArray();
    }

    static AudioClip Clip(string name)
    {
        // The clip carries only its name.
        return new AudioClip { name = name };
    }

    static GameObject Go(string name, Transform parent, params Type[] types)
    {
        // The GameObject constructor adds each listed component when the object is created.
        GameObject go = new GameObject(name, types);
        if (parent != null)
        {
            // The parent is set first and the local position zeroed after, so each child sits at
            // its parent's origin; root objects keep the constructor's origin.
            go.transform.parent = parent;
            go.transform.localPosition = Vector3.zero;
        }
        return go;
    }

    static GameObject Ui(string name, Transform parent, params Type[] types)
    {
        // Puts RectTransform first so the object is built with a RectTransform instead of a plain
        // Transform; e.g. Label("X", p) creates it with {RectTransform, UILabel}.
        Type[] all = new Type[types.Length + 1];
        all[0] = typeof(RectTransform);
        types.CopyTo(all, 1);
        return Go(name, parent, all);
    }

    /// <summary>
    /// Label, Txt and Img each add one widget type through Ui and return that component.
    /// </summary>
    static UILabel Label(string name, Transform parent)
    {
        return Ui(name, parent, typeof(UILabel)).GetComponent<UILabel>();
    }

    static Text Txt(string name, Transform parent)
    {
        return Ui(name, parent, typeof(Text)).GetComponent<Text>();
    }

    static Image Img(string name, Transform parent)
    {
        return Ui(name, parent, typeof(Image)).GetComponent<Image>();
    }
}
