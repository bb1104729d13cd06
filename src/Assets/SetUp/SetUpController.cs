/*
 * Drives the settings panel. Awake and Start restore the saved volumes, smoothness values,
 * joystick skin, gun-icon option and language from PlayerPrefs. After that, every frame clamps the
 * four sliders and writes back any value that moved. Awake must run first, because it sets the
 * static instance and seeds the language choice that Start's ChangeLanguage call reads. The main
 * sound toggle works with paired keys: BgVolume and Sound hold the live levels, while BgVolume1
 * and Sound1 remember the levels to restore when sound is turned back on. Opening the panel hides
 * the bag, shop, warehouse and on-screen controls, and closing it brings them back with item
 * buttons relabelled for the current language.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Other scripts reach this component through instance and read Chinese to choose their text.
/// </summary>
public class SetUpController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is null until that Awake has run; a second copy of this component
    /// would replace it.
    /// </summary>
    public static SetUpController instance;
    public Warehouse Warehouse;
    public Home Home;

    public UISlider BgVolumeSlider;//背景音量滑动条
    public UISlider SoundSlider;//音效音量滑动条
    public UISlider MoveSlider;//移动晃动
    public UISlider FireSlider;//射击晃动

    public AudioSource BgAudioSource;//背景音乐

    public UIToggle MainSound;
    public UIToggle GunIco;


    //摇杆
    public UISprite OutSprite;//摇杆外图片，即背景
    public UISprite InSprite;//摇杆内图片，即摇杆

    public Image MoveImage;
    public Image FireImage;
    /// <summary>
    /// Sprite pairs for the on-screen sticks. For skin n above 0, index 2n+1 is the background and
    /// 2n the thumb. Skin 0 uses indices 1, 0 and 4 instead, so the array needs at least twice as
    /// many entries as Out and at least five.
    /// </summary>
    public Sprite[] Joystick;

    /// <summary>
    /// Last values written to PlayerPrefs; Update compares each slider against these so it saves
    /// only when something changed.
    /// </summary>
    float BgVolume;
    float Sound;
    float Move;
    float Fire;
    /// <summary>
    /// True while the settings panel is open; SetUp flips it on each call.
    /// </summary>
    public bool Set;
    public bool HidGunIco;
    /// <summary>
    /// When set, ChangeLanguage asks the matching panel to refresh its item names.
    /// </summary>
    public bool GetBag;
    public bool GetWarehourse;
    public bool GetGunShop;

    bool MainSoundSet=false;

    public TweenPosition Up;
    public TweenPosition Down;
    public TweenScale Main;
    /// <summary>
    /// Language flag kept in step with Language.value by ChangeLanguage and read by other scripts
    /// when choosing strings.
    /// </summary>
    public bool Chinese = true;

    /// <summary>
    /// Parallel sprite-name lists for the joystick preview, indexed by RockerIndex; In must be at
    /// least as long as Out, because Left and Right wrap on Out.Length.
    /// </summary>
    public string[] Out;
    public string[] In;
    /// <summary>
    /// Controls hidden while the panel is open; SetUp addresses entries 3, 12, 15 and 17 directly,
    /// so it needs at least 18 entries.
    /// </summary>
    public GameObject[] ControllerUI;
    /// <summary>
    /// Selected joystick skin, saved under the RockerIndex key; Left and Right wrap it within 0 to
    /// Out.Length - 1.
    /// </summary>
    public int RockerIndex;

    //界面文本
    public RectTransform DayAndTime;
    public UILabel SetUpText;
    public UILabel VolumeText;
    public UILabel SoundText;
    public UILabel TurnSmoothnessText;
    public UILabel ShootSmoothnessText;
    public UILabel AutoHideGunIconText;
    public UILabel JoystickSkinText;
    public UILabel RestoreDefault;
    public UILabel ItemInfoText;
    public UILabel UseText;
    public UILabel DiscardText;
    public UILabel ShopText;
    public UILabel ShopBuyText1;
    public UILabel ShopBuyText2;
    public UILabel ShopBuyText3;
    public UILabel ShopBuyText4;
    public UILabel BagText;
    public UILabel BagOpenText;
    public UILabel WarehouseText;
    public UnityEngine.UI.Text DeadText;
    public UnityEngine.UI.Text DeadOkText;
    public UnityEngine.UI.Text GoOutText;
    public UnityEngine.UI.Text JiangliOk;
    public UnityEngine.UI.Text Lingqujiangli;
    public UnityEngine.UI.Text jingbi;
    public UnityEngine.UI.Text shui;
    public UnityEngine.UI.Text danjia;
    public UnityEngine.UI.Text jineng;
    public UnityEngine.UI.Text xuanzejiangli;
    public UnityEngine.UI.Text jixuyouxi;
    public UIPopupList Language;//语言选择下拉框
    public UnityEngine.UI.Image Fliflashlight;
    public UnityEngine.UI.Image Reload;
    public UnityEngine.UI.Image Knife;
    public UnityEngine.UI.Image Jump;
    public UnityEngine.UI.Image Run;
    public UnityEngine.UI.Text FliflashlightText;
    public UnityEngine.UI.Text PlayWay;
    public UnityEngine.UI.Text MainPlayWay;
    public UnityEngine.UI.Text MainPlayWay1;
    public UnityEngine.UI.Text ZombleCText;
    public UnityEngine.UI.Text GameOver;
    public UISprite infobg1;
    public UISprite infobg2;
    public UISprite InfoSprite;
    public UIWidget infobutton1;
    public UIWidget infobutton2;
    public UnityEngine.UI.Image StartGameText;
    public UnityEngine.UI.Image StartGameText1;
    public UnityEngine.UI.Image Jiangli;
    public UnityEngine.UI.Image Jiangli1;

    private void Awake()
    {
        // Unity runs Awake on loaded objects before any Start, so instance is ready for other
        // scripts' Start methods.
        instance = this;
        // On the first launch the language defaults to Chinese and FirstPlayer is created; MainSD
        // checks that key before acting.
        if (!PlayerPrefs.HasKey("FirstPlayer"))
        {
            PlayerPrefs.SetInt("Chinese",1);
            PlayerPrefs.SetInt("FirstPlayer", 1);
        }
        //选择语言
        if (PlayerPrefs.HasKey("Chinese"))
        {
            // Any stored value other than 1 selects English.
            if (PlayerPrefs.GetInt("Chinese") == 1)
            {
                Language.value = "中文";
            }
            else
            {
                Language.value = "English";
            }
        }
        else
        {
            Language.value = "中文";
        }
    }

    // Start is called before the first frame update
    private void Start()
    {
        // Runs before the other settings so every label matches the language Awake put in
        // Language.value.
        ChangeLanguage();
        //枪图标状态
        if (PlayerPrefs.HasKey("HidGunIco"))
        {
            // A stored 1 hides the icon and any other stored value shows it; with no key at all,
            // hiding defaults to on.
            if (PlayerPrefs.GetInt("HidGunIco") == 1)
            {
                HidGunIco = true;
                GunIco.value = true;
            }
            else
            {
                HidGunIco = false;
                GunIco.value = false;
            }
        }
        else
        {
            HidGunIco = true;
            GunIco.value = true;
        }

        //摇杆
        if (PlayerPrefs.HasKey("RockerIndex"))
        {
            // The saved index is used as-is for Out, In and Joystick. Example: index 2 gives both
            // sticks background Joystick[5] and thumb Joystick[4]. Index 0 instead uses 1, 0 and
            // 4, giving the fire stick a different thumb from the move stick.
            RockerIndex = PlayerPrefs.GetInt("RockerIndex");
            OutSprite.spriteName = Out[RockerIndex];
            InSprite.spriteName = In[RockerIndex];
            JoystickSkin();
            if (RockerIndex == 0)
            {
                MoveImage.sprite =Joystick[1];
                // The thumb sprite sits on a child named Thumb under each stick image.
                MoveImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[0];

                FireImage.sprite = Joystick[1];
                FireImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[4];
            }
            else
            {
                MoveImage.sprite = Joystick[RockerIndex * 2+1];
                MoveImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[RockerIndex*2];

                FireImage.sprite = Joystick[RockerIndex*2+1];
                FireImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[RockerIndex*2];
            }
        }
        else
        {
            // With no saved skin, the sprites are set to match skin 0.
            JoystickSkin();
            RockerIndex = 0;
            OutSprite.spriteName = Out[RockerIndex];
            InSprite.spriteName = In[RockerIndex];

            MoveImage.sprite = Joystick[1];
            MoveImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[0];

            FireImage.sprite = Joystick[1];
            FireImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[4];
        }

        //背景音量
        if (PlayerPrefs.HasKey("BgVolume"))
        {
            // A saved level wins over the slider's scene value. Without one, the scene value
            // becomes the cached baseline, so Update does not save it on the first frame.
            BgVolume = PlayerPrefs.GetFloat("BgVolume");
            BgVolumeSlider.value = BgVolume;
        }
        else
        {
            BgVolume = BgVolumeSlider.value;
        }

        //音效
        if (PlayerPrefs.HasKey("Sound"))
        {
            Sound = PlayerPrefs.GetFloat("Sound");
            SoundSlider.value = Sound;
        }
        else
        {
            Sound = SoundSlider.value;
        }

        //主音量
        if (PlayerPrefs.HasKey("BgVolume")&& PlayerPrefs.HasKey("Sound")&& PlayerPrefs.GetFloat("BgVolume")==0.05f && PlayerPrefs.GetFloat("Sound") == 0.05f)
        {
            // Both levels saved at the 0.05 floor means sound was muted, so the main toggle starts
            // off; otherwise it keeps its scene value.
            MainSound.value = false;
        }

        //移动平滑
        if (PlayerPrefs.HasKey("MoveSmoothness"))
        {
            // Same restore pattern as the volumes: the saved value first, else the slider's scene
            // value.
            Move = PlayerPrefs.GetFloat("MoveSmoothness");
            MoveSlider.value = Move;
        }
        else
        {
            Move = MoveSlider.value;
        }
        //射击平滑
        if (PlayerPrefs.HasKey("FireSmoothness"))
        {
            Fire = PlayerPrefs.GetFloat("FireSmoothness");
            FireSlider.value = Fire;
        }
        else
        {
            Fire = FireSlider.value;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Sliders are held between 0.05 and 0.95, so 0.05 acts as the muted level throughout this
        // class. Example: a drag to 0.0 is written back as 0.05.
        BgVolumeSlider.value = Mathf.Clamp(BgVolumeSlider.value,0.05f,0.95f);
        SoundSlider.value = Mathf.Clamp(SoundSlider.value, 0.05f, 0.95f);
        MoveSlider.value = Mathf.Clamp(MoveSlider.value, 0.05f, 0.95f);
        FireSlider.value = Mathf.Clamp(FireSlider.value, 0.05f, 0.95f);
        // At the floor the music is silenced outright instead of playing at 0.05.
        if (BgVolumeSlider.value <= 0.05f)
        {
            BgAudioSource.volume = 0;
        }
        else
        {
            BgAudioSource.volume = BgVolumeSlider.value;
        }

        //设置数据保存
        if (BgVolume != BgVolumeSlider.value)
        {
            // Both sliders at the floor turns the main toggle off.
            if (BgVolumeSlider.value == 0.05f && SoundSlider.value == 0.05f)
            {
                MainSound.value = false;
            }
            // With music on but effects at the floor, Sound1 records that floor, so MainSD
            // restores effects to 0.5 rather than to the floor.
            if (BgVolumeSlider.value != 0.05f && SoundSlider.value == 0.05f)
            {
                PlayerPrefs.SetFloat("Sound1", SoundSlider.value);
            }
            // Any music above the floor turns the main toggle back on.
            if (BgVolumeSlider.value > 0.05f)
            {
                MainSound.value = true;
            }
            // Saving and updating the cache together makes this block run once per change, not
            // every frame.
            PlayerPrefs.SetFloat("BgVolume", BgVolumeSlider.value);
            BgVolume = BgVolumeSlider.value;
        }
        if (Sound != SoundSlider.value)
        {
            if (BgVolumeSlider.value == 0.05f && SoundSlider.value == 0.05f)
            {
                MainSound.value = false;
            }
            // Mirror of the music case: BgVolume1 stores the floor, so turning sound back on
            // restores music to 0.5.
            if (BgVolumeSlider.value == 0.05f && SoundSlider.value != 0.05f)
            {
                PlayerPrefs.SetFloat("BgVolume1", BgVolumeSlider.value);
            }
            if (SoundSlider.value > 0.05f)
            {
                MainSound.value = true;
            }
            PlayerPrefs.SetFloat("Sound", SoundSlider.value);
            Sound = SoundSlider.value;
        }
        // The smoothness sliders have no live effect in this class; only their saved keys change.
        if (Move != MoveSlider.value)
        {
            PlayerPrefs.SetFloat("MoveSmoothness", MoveSlider.value);
            Move = MoveSlider.value;
        }
        if (Fire != FireSlider.value)
        {
            PlayerPrefs.SetFloat("FireSmoothness", FireSlider.value);
            Fire = FireSlider.value;
        }

    }
    //主声音控制
    public void MainSD()
    {
        // Called when the main toggle changes. Awake always creates FirstPlayer, so this guard
        // passes once Awake has run.
        if (PlayerPrefs.HasKey("FirstPlayer"))
        {
            // Turning sound off remembers the current levels in BgVolume1 and Sound1 and drops
            // both sliders to the floor; Update then saves the floor as the live levels.
            if (MainSound.value == false)
            {
                PlayerPrefs.SetFloat("BgVolume1", BgVolumeSlider.value);
                PlayerPrefs.SetFloat("Sound1", SoundSlider.value);
                SoundSlider.value = 0.05f;
                BgVolumeSlider.value = 0.05f;
            }
            else
            {
                // Turning sound on restores each remembered level, using 0.5 when none is stored
                // or the stored one is exactly 0.05 (the absolute difference is <= 0 only when it
                // is 0). Example: Sound1 at 0.7 and BgVolume1 at 0.05 give effects 0.7 and music
                // 0.5.
                if (!PlayerPrefs.HasKey("BgVolume1") || System.Math.Abs(PlayerPrefs.GetFloat("BgVolume1") - 0.05f) <= 0)
                {
                    BgVolumeSlider.value = 0.5f;
                }
                else
                {
                    BgVolumeSlider.value = PlayerPrefs.GetFloat("BgVolume1");
                }

                if (!PlayerPrefs.HasKey("Sound1") || System.Math.Abs(PlayerPrefs.GetFloat("Sound1") - 0.05f) <= 0)
                {
                    SoundSlider.value = 0.5f;
                }
                else
                {
                    SoundSlider.value = PlayerPrefs.GetFloat("Sound1");
                }
            }
        }

    }

    //打开设置界面
    public void SetUp()
    {
        // Opening: slide the bars in, scale the main panel up, and close the bag, gun shop and
        // warehouse views.
        if (!Set)
        {
            Up.PlayForward();
            Down.PlayForward();
            Main.PlayForward();

            // Only the tweens and Opened are reset here; IsOpen is not changed, so the closing
            // branch can test it to reopen the same panels.
            if (MyBag.instance.IsOpen)
            {
                MyBag.instance.TweenScale.PlayReverse();
                MyBag.instance.Opened = false;
                MyBag.instance.InfoItem.SetActive(false);
            }
            if (GunShop.Instance.GunSopOpen)
            {
                GunShop.Instance.TweenPosition.PlayReverse();
            }
            if (Warehouse.Instance.IsOpen)
            {
                Warehouse.Instance.TweenScale.PlayReverse();
                Warehouse.Instance.Opened = false;
                Warehouse.Instance.InfoItem.SetActive(false);
            }
            // The date and time display is shrunk to near zero rather than deactivated.
            DayAndTime.transform.localScale = new Vector3(0.000001f,0.000001f,1f);
            Set = true;
            for (int i = 0; i < ControllerUI.Length; i++)
            {
                ControllerUI[i].SetActive(false);
            }

        }
        else
        {
            // Closing: reverse the tweens and restore whichever panels were open before.
            Up.PlayReverse();
            Down.PlayReverse();
            Main.PlayReverse();
            Set = false;
            if (MyBag.instance.IsOpen)
            {
                MyBag.instance.TweenScale.PlayForward();
                MyBag.instance.Opened=true;
                // The bag's item buttons depend on the warehouse: Use and Store while it is in
                // use, Use and Discard otherwise.
                if (Warehouse.Instance.IsWarehouse)
                {
                    if (Chinese)
                    {
                        Warehouse.Instance.UseButton.text = "使用";
                        Warehouse.Instance.DiscardButton.text = "放仓库";
                    }
                    else
                    {
                        Warehouse.Instance.UseButton.text = "Use";
                        Warehouse.Instance.DiscardButton.text = "Store";
                    }
                }
                else
                {
                    if (Chinese)
                    {
                        Warehouse.Instance.UseButton.text = "使用";
                        Warehouse.Instance.DiscardButton.text = "丢弃";
                    }
                    else
                    {
                        Warehouse.Instance.UseButton.text = "Use";
                        Warehouse.Instance.DiscardButton.text = "Discard";
                    }
                }
            }
            // Runs after the bag block, so when both are open the warehouse labels Carry and
            // Discard win.
            if (Warehouse.Instance.IsOpen)
            {
                Warehouse.Instance.TweenScale.PlayForward();
                Warehouse.Instance.Opened = true;
                if (Chinese)
                {
                    Warehouse.Instance.UseButton.text = "携带";
                    Warehouse.Instance.DiscardButton.text = "丢弃";
                }
                else
                {
                    Warehouse.Instance.UseButton.text = "Carry";
                    Warehouse.Instance.DiscardButton.text = "Discard";
                }
            }
            if (GunShop.Instance.GunSopOpen)
            {
                GunShop.Instance.TweenPosition.PlayForward();
            }
            DayAndTime.transform.localScale = Vector3.one;
            // All controls are re-enabled first and specific entries are switched back off
            // afterwards, so this order matters.
            for (int i = 0; i < ControllerUI.Length; i++)
            {
                ControllerUI[i].SetActive(true);
            }
            // Entry 17 stays hidden unless the player's StartAiMBotCool flag is set.
            if (!Player.instance.StartAiMBotCool)
            {
                ControllerUI[17].SetActive(false);
            }
            ControllerUI[15].SetActive(false);//出去
            ControllerUI[3].SetActive(false);//日期时间
            ControllerUI[12].SetActive(false);//计时器
        }
    }
    //恢复默认设置
    public void Default()
    {
        // Resets every slider to 0.5 and writes both the live and remembered keys, so a later
        // main-sound toggle also restores 0.5. The cached fields still hold the old values, so the
        // next Update saves again and turns the main toggle on.
        BgVolumeSlider.value = 0.5f;
        SoundSlider.value = 0.5f;
        MoveSlider.value = 0.5f;
        FireSlider.value = 0.5f;
        PlayerPrefs.SetFloat("BgVolume", BgVolumeSlider.value);
        PlayerPrefs.SetFloat("Sound", SoundSlider.value);
        PlayerPrefs.SetFloat("BgVolume1", BgVolumeSlider.value);
        PlayerPrefs.SetFloat("Sound1", SoundSlider.value);
        PlayerPrefs.SetFloat("MoveSmoothness", MoveSlider.value);
        PlayerPrefs.SetFloat("FireSmoothness", FireSlider.value);
        //摇杆
        PlayerPrefs.SetInt("RockerIndex", 0);
        RockerIndex = 0;
        JoystickSkin();
        OutSprite.spriteName = Out[RockerIndex];
        InSprite.spriteName = In[RockerIndex];
        if (RockerIndex == 0)
        {
            MoveImage.sprite = Joystick[1];
            MoveImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[0];

            FireImage.sprite = Joystick[1];
            FireImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[4];
        }
        else
        {
            MoveImage.sprite = Joystick[RockerIndex * 2 + 1];
            MoveImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[RockerIndex * 2];

            FireImage.sprite = Joystick[RockerIndex * 2 + 1];
            FireImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[RockerIndex * 2];
        }

    }

    //摇杆左右按钮
    public void Left()
    {
        // Steps back through the skins, wrapping from 0 to the last entry of Out, then applies and
        // saves the choice at once. Example: with five names in Out, index 0 becomes 4, which also
        // switches the buttons to the dark tint.
        RockerIndex--;
        if (RockerIndex < 0)
        {
            RockerIndex = Out.Length-1;
        }
        JoystickSkin();
        PlayerPrefs.SetInt("RockerIndex", RockerIndex);
        OutSprite.spriteName = Out[RockerIndex];
        InSprite.spriteName = In[RockerIndex];
        if (RockerIndex == 0)
        {
            MoveImage.sprite = Joystick[1];
            MoveImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[0];

            FireImage.sprite = Joystick[1];
            FireImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[4];
        }
        else
        {
            MoveImage.sprite = Joystick[RockerIndex * 2 + 1];
            MoveImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[RockerIndex * 2];

            FireImage.sprite = Joystick[RockerIndex * 2 + 1];
            FireImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[RockerIndex * 2];
        }

    }
    public void Right()
    {
        // Steps forward, wrapping past the last entry back to 0; otherwise it does the same as
        // Left.
        RockerIndex++;
        if (RockerIndex > Out.Length - 1)
        {
            RockerIndex=0;
        }
        JoystickSkin();
        PlayerPrefs.SetInt("RockerIndex", RockerIndex);
        OutSprite.spriteName = Out[RockerIndex];
        InSprite.spriteName = In[RockerIndex];
        if (RockerIndex == 0)
        {
            MoveImage.sprite = Joystick[1];
            MoveImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[0];

            FireImage.sprite = Joystick[1];
            FireImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[4];
        }
        else
        {
            MoveImage.sprite = Joystick[RockerIndex * 2 + 1];
            MoveImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[RockerIndex * 2];

            FireImage.sprite = Joystick[RockerIndex * 2 + 1];
            FireImage.transform.Find("Thumb").GetComponent<Image>().sprite = Joystick[RockerIndex * 2];
        }
    }

    //摇杆按钮皮肤
    public void JoystickSkin()
    {

        // Skins 3 and 4 tint the action buttons dark grey (56/255 per channel); every other skin
        // restores white.
        switch (RockerIndex)
        {
            case 3:
                Skin(new Color(56/255f,56/255f,56/255f,1));
                break;
            case 4:
                Skin(new Color(56 / 255f, 56 / 255f, 56 / 255f, 1));
                break;
            default:
                Skin(new Color(1, 1, 1, 1));
                break;
        }
    }

    /// <summary>
    /// Applies one colour to the five action button images and the flashlight label.
    /// </summary>
    public void Skin(Color color)
    {
        Fliflashlight.color = color;
        Knife.color = color;
        Reload.color = color;
        Jump.color = color;
        Run.color = color;
        FliflashlightText.color = color;
    }

    /// <summary>
    /// Called when the gun-icon toggle changes; copies it into HidGunIco and stores 1 or 0, the
    /// values Start reads back.
    /// </summary>
    public void SetHidGunIco()
    {
        if (GunIco.value)
        {
            HidGunIco = true;
            PlayerPrefs.SetInt("HidGunIco", 1);
        }
        else
        {
            HidGunIco = false;
            PlayerPrefs.SetInt("HidGunIco", 0);
        }

    }

    /// <summary>
    /// Only the exact string 中文 selects Chinese, and any other popup value gives English. Each
    /// branch sets texts and font sizes, chooses which of two image or text variants is active,
    /// repoints the scroll view, and saves the choice for Awake.
    /// </summary>
    public void ChangeLanguage()
    {
        if (Language.value == "中文")
        {
            SetUpText.text = "设置";
            VolumeText.text = "音量:";
            VolumeText.fontSize = 50;
            SoundText.text = "音效:";
            SoundText.fontSize = 50;
            TurnSmoothnessText.text = "转向平滑:";
            TurnSmoothnessText.fontSize = 50;
            ShootSmoothnessText.text = "瞄准平滑:";
            ShootSmoothnessText.fontSize = 50;
            AutoHideGunIconText.text = "自动隐藏枪械图标:";
            AutoHideGunIconText.fontSize = 50;
            JoystickSkinText.text = "摇杆类型:";
            JoystickSkinText.fontSize = 50;
            RestoreDefault.text = "恢复默认";
            RestoreDefault.fontSize = 50;
            ItemInfoText.text = "信息:";
            UseText.text = "使用";
            DiscardText.text = "丢弃";
            ShopText.text = "武器商店";
            ShopText.fontSize = 50;
            ShopBuyText1.text = "买";
            ShopBuyText1.fontSize = 30;
            ShopBuyText2.text = "买";
            ShopBuyText2.fontSize = 30;
            ShopBuyText3.text = "买";
            ShopBuyText3.fontSize = 30;
            ShopBuyText4.text = "买";
            ShopBuyText4.fontSize = 30;
            BagText.text = "背包";
            BagOpenText.text = "背包";
            WarehouseText.text = "仓库";
            WarehouseText.fontSize = 50;
            DeadText.text = "你被僵尸打死了";
            DeadOkText.text = "好的";
            ZombleCText.text = "好的";
            GameOver.text = "好的";
            PlayWay.text = "玩法说明";
            GoOutText.text = "即将外出";
            JiangliOk.text = "好的";
            Lingqujiangli.text = "领取奖励";
            jingbi.text = "金币";
            shui.text = "水";
            danjia.text = "弹夹";
            jineng.text = "技能";
            xuanzejiangli.text = "请选择奖励类型";
            jixuyouxi.text = "继续游戏";
            Jiangli.gameObject.SetActive(true);
            Jiangli1.gameObject.SetActive(false);
            StartGameText.gameObject.SetActive(true);
            StartGameText1.gameObject.SetActive(false);
            MainPlayWay.gameObject.SetActive(true);
            MainPlayWay1.gameObject.SetActive(false);
            // The scroll view's content is pointed at the active text so scrolling moves the
            // visible variant.
            MainPlayWay.transform.parent.GetComponent<UnityEngine.UI.ScrollRect>().content = MainPlayWay.rectTransform;
            // Chinese is updated before the panels refresh their names, so they pick up the new
            // language.
            Chinese = true;
            if (GetBag)
            {
                MyBag.instance.UpdateName();
            }
            if (GetGunShop)
            {
                GunShop.Instance.UpdateName();
            }
            if (GetWarehourse)
            {
                Warehouse.Instance.UpdateName();
            }
            // Warehouse labels are Carry and Discard when the warehouse view is open, overwritten
            // by Use and Store when the bag is also open; outside the warehouse they are Use and
            // Discard.
            if (Warehouse.IsWarehouse)
            {
                if (Warehouse.Opened)
                {
                    if (Chinese)
                    {
                        Warehouse.UseButton.text = "携带";
                        Warehouse.DiscardButton.text = "丢弃";
                    }
                    else
                    {
                        Warehouse.UseButton.text = "Carry";
                        Warehouse.DiscardButton.text = "Discard";
                    }
                }
                if (MyBag.instance.Opened)
                {
                    if (Chinese)
                    {
                        Warehouse.UseButton.text = "使用";
                        Warehouse.DiscardButton.text = "放仓库";
                    }
                    else
                    {
                        Warehouse.UseButton.text = "Use";
                        Warehouse.DiscardButton.text = "Store";
                    }
                }
            }
            else
            {
                if (Chinese)
                {
                    Warehouse.UseButton.text = "使用";
                    Warehouse.DiscardButton.text = "丢弃";
                }
                else
                {
                    Warehouse.UseButton.text = "Use";
                    Warehouse.DiscardButton.text = "Discard";
                }
            }
            // The item-info layout switches to the first background and its button positions.
            infobg1.gameObject.SetActive(true);
            infobg2.gameObject.SetActive(false);
            InfoSprite.transform.localPosition = new Vector3(0, 76,0);
            infobutton1.transform.localPosition=new Vector3(-64,-141,0);
            infobutton2.transform.localPosition = new Vector3(64, -141, 0);
            Home.UpdateTime();
            // Saved as 1, so Awake selects Chinese on the next launch.
            PlayerPrefs.SetInt("Chinese", 1);
        }
        else
        {
            SetUpText.text = "SetUp";
            VolumeText.text = "Volume:";
            VolumeText.fontSize = 40;
            SoundText.text = "Sound:";
            SoundText.fontSize = 40;
            TurnSmoothnessText.text = "TurnSmoothness:";
            TurnSmoothnessText.fontSize = 40;
            ShootSmoothnessText.text = "AimSmoothness:";
            ShootSmoothnessText.fontSize = 40;
            AutoHideGunIconText.text = "AutoHideGunIcon:";
            AutoHideGunIconText.fontSize = 40;
            JoystickSkinText.text = "JoystickSkin:";
            JoystickSkinText.fontSize = 40;
            RestoreDefault.text = "Restore Default";
            RestoreDefault.fontSize = 40;
            ItemInfoText.text = "Information:";
            UseText.text = "Use";
            DiscardText.text = "Discard";
            ShopText.text = "Weapon Shop";
            ShopText.fontSize = 40;
            ShopBuyText1.text = "Buy";
            ShopBuyText1.fontSize = 40;
            ShopBuyText2.text = "Buy";
            ShopBuyText2.fontSize = 40;
            ShopBuyText3.text = "Buy";
            ShopBuyText3.fontSize = 40;
            ShopBuyText4.text = "Buy";
            ShopBuyText4.fontSize = 40;
            BagText.text = "Bag";
            BagOpenText.text = "Bag";
            WarehouseText.text = "Warehouse";
            WarehouseText.fontSize = 40;
            DeadText.text = "You were killed by a zombie";
            DeadOkText.text = "Well";
            PlayWay.text = "How to play";
            ZombleCText.text = "Well";
            GameOver.text = "Well";
            GoOutText.text = "About to go out";
            JiangliOk.text = "Well";
            Lingqujiangli.text = "Receive rewards";
            jingbi.text = "Gold";
            shui.text = "Water";
            danjia.text = "Clip";
            jineng.text = "Skill";
            xuanzejiangli.text = "Please select rewards";
            jixuyouxi.text = "Continue game";
            Jiangli.gameObject.SetActive(false);
            Jiangli1.gameObject.SetActive(true);
            StartGameText.gameObject.SetActive(false);
            StartGameText1.gameObject.SetActive(true);
            MainPlayWay.gameObject.SetActive(false);
            MainPlayWay1.gameObject.SetActive(true);
            MainPlayWay1.transform.parent.GetComponent<UnityEngine.UI.ScrollRect>().content = MainPlayWay1.rectTransform;
            // Set before the refresh calls below, as in the Chinese branch.
            Chinese = false;
            if (GetBag)
            {
                MyBag.instance.UpdateName();
            }
            if (GetGunShop)
            {
                GunShop.Instance.UpdateName();
            }
            if (GetWarehourse)
            {
                Warehouse.Instance.UpdateName();
            }
            if (Warehouse.IsWarehouse)
            {
                if (Warehouse.Opened)
                {
                    if (Chinese)
                    {
                        Warehouse.UseButton.text = "携带";
                        Warehouse.DiscardButton.text = "丢弃";
                    }
                    else
                    {
                        Warehouse.UseButton.text = "Carry";
                        Warehouse.DiscardButton.text = "Discard";
                    }
                }
                if (MyBag.instance.Opened)
                {
                    if (Chinese)
                    {
                        Warehouse.UseButton.text = "使用";
                        Warehouse.DiscardButton.text = "放仓库";
                    }
                    else
                    {
                        Warehouse.UseButton.text = "Use";
                        Warehouse.DiscardButton.text = "Store";
                    }
                }
            }
            else
            {
                if (Chinese)
                {
                    Warehouse.UseButton.text = "使用";
                    Warehouse.DiscardButton.text = "丢弃";
                }
                else
                {
                    Warehouse.UseButton.text = "Use";
                    Warehouse.DiscardButton.text = "Discard";
                }
            }


            //修改道具详情模板
            infobg1.gameObject.SetActive(false);

            // English uses the second info background and moves the picture and both buttons 40
            // units to the right of the Chinese layout.
            infobg2.gameObject.SetActive(true);
            InfoSprite.transform.localPosition = new Vector3(40, 76, 0);
            infobutton1.transform.localPosition = new Vector3(-24, -141, 0);
            infobutton2.transform.localPosition = new Vector3(104, -141, 0);
            Home.UpdateTime();
            // Saved as 0, which Awake reads as English.
            PlayerPrefs.SetInt("Chinese", 0);
        }
    }
}
