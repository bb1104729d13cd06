/*
 * Tests the settings panel under UIRoot/SetUp: opening and closing, saved volumes and the master
 * mute, joystick skins, the gun-icon option and the language switch. Values are checked on the
 * live controls and in PlayerPrefs. Restart shows that a saved choice is reloaded.
 */
using UnityEngine;
using Xunit;

public class SettingsTest : GameTest
{
    /// <summary>
    /// This is the settings root. Its Main child holds the sliders, the toggles and the panel that
    /// scales open.
    /// </summary>
    const string SetUp = "UIRoot/SetUp";

    [Fact]
    public void ThePanelOpensAndClosesOverTheControls()
    {
        Send(SetUp, "SetUp");
        Wait(1.1f);
        Assert.True(SetUpController.instance.Set);
        // When open, the panel is at full scale. When closed, it is squashed to (0, 0, 1). The
        // knife control is hidden only while the panel is open.
        Assert.Equal(Vector3.one, Host.Find(SetUp + "/Main").transform.localScale);
        Assert.False(Host.Find("Canvas/Controls/Knife").activeSelf);
        Send(SetUp, "SetUp");
        Wait(1.1f);
        Assert.False(SetUpController.instance.Set);
        Assert.Equal(new Vector3(0, 0, 1), Host.Find(SetUp + "/Main").transform.localScale);
        Assert.True(Host.Find("Canvas/Controls/Knife").activeSelf);
        Assert.False(Host.Find("Canvas/GoOut").activeSelf);
        NoErrors();
    }

    [Fact]
    public void VolumesAreSavedAndTheMasterSoundMutesAndRestores()
    {
        Send(SetUp + "/Main/BgVolumeSlider", "set_value", "0.3");
        Wait(0.05f);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("BgVolume"));
        Assert.Equal(0.3f, SetUpController.instance.BgAudioSource.volume);
        // Muting drops the slider to 0.05 and the source to 0, and keeps the previous 0.3 under
        // BgVolume1 so that unmuting can restore it.
        Send(SetUp + "/Main/MainSound", "set_value", "false");
        Send(SetUp, "MainSD");
        Wait(0.05f);
        Assert.Equal(0.05f, SetUpController.instance.BgVolumeSlider.value);
        Assert.Equal(0f, SetUpController.instance.BgAudioSource.volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("BgVolume1"));
        Send(SetUp + "/Main/MainSound", "set_value", "true");
        Send(SetUp, "MainSD");
        Wait(0.05f);
        Assert.Equal(0.3f, SetUpController.instance.BgVolumeSlider.value);
        Assert.Equal(0.5f, SetUpController.instance.SoundSlider.value);
        // A slider value of 2 is stored as 0.95, and Default puts both saved values back to 0.5.
        Send(SetUp + "/Main/FireSlider", "set_value", "2");
        Wait(0.05f);
        Assert.Equal(0.95f, PlayerPrefs.GetFloat("FireSmoothness"));
        Send(SetUp, "Default");
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("BgVolume"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("FireSmoothness"));
        NoErrors();
    }

    [Fact]
    public void JoystickSkinsWrapBothWaysAndTheDefaultComesBack()
    {
        // Skins wrap around: Left from 0 gives 4 and Right from 4 gives 0. Skin 4 greys the knife
        // button to 56,56,56, while skin 0 leaves it white.
        Send(SetUp, "Left");
        Assert.Equal(4, SetUpController.instance.RockerIndex);
        Assert.Equal("摇杆外4", Get<UISprite>(SetUp + "/Main/JoystickOut").spriteName);
        Assert.Equal("摇杆9", Get<UnityEngine.UI.Image>("Canvas/Controls/MoveJoystick").sprite.name);
        Assert.Equal(new Color(56 / 255f, 56 / 255f, 56 / 255f, 1), Get<UnityEngine.UI.Image>("Canvas/Controls/Knife").color);
        Send(SetUp, "Right");
        Assert.Equal(0, SetUpController.instance.RockerIndex);
        Assert.Equal("摇杆4", Get<UnityEngine.UI.Image>("Canvas/Controls/FireJoystick/Thumb").sprite.name);
        Send(SetUp, "Right");
        Assert.Equal(1, PlayerPrefs.GetInt("RockerIndex"));
        // The index 1 saved by the second Right survives Restart, as the inner joystick sprite
        // shows.
        Restart();
        Assert.Equal("摇杆内1", Get<UISprite>(SetUp + "/Main/JoystickIn").spriteName);
        // Two Left presses take the index from 1 through 0 to 4, so Default is seen to bring back
        // 0 from a skin that is not the default.
        Send(SetUp, "Left");
        Send(SetUp, "Left");
        Send(SetUp, "Default");
        Assert.Equal(0, SetUpController.instance.RockerIndex);
        Assert.Equal("摇杆1", Get<UnityEngine.UI.Image>("Canvas/Controls/MoveJoystick").sprite.name);
        Assert.Equal(Color.white, Get<UnityEngine.UI.Image>("Canvas/Controls/Knife").color);
    }

    [Fact]
    public void HidingTheGunIconIsSaved()
    {
        Transform icon = Host.Find("UIRoot/GunsIco").transform;
        Vector3 hidden = icon.localPosition;
        Player.instance.id = 1001;
        Send(PlayerPath, "StartShoot");
        Wait(1.1f);
        // With gun 1001 held, StartShoot slides the icon to (885, 230, 0) within 1.1 seconds, and
        // StopShoot slides it back.
        Assert.Equal(new Vector3(885, 230, 0), icon.localPosition);
        Send(PlayerPath, "StopShoot");
        Wait(1.1f);
        Assert.Equal(hidden, icon.localPosition);
        Player.instance.id = 0;
        Send(SetUp + "/Main/GunIco", "set_value", "false");
        Send(SetUp, "SetHidGunIco");
        Assert.Equal(0, PlayerPrefs.GetInt("HidGunIco"));
        Restart();
        Assert.False(SetUpController.instance.HidGunIco);
        // The first StartShoot is sent with no gun (id 0). After switching to 1001, the icon is
        // checked at once, with no wait.
        Send(PlayerPath, "StartShoot");
        Player.instance.id = 1001;
        Send(PlayerPath, "StartShoot");
        Assert.Equal(new Vector3(885, 230, 0), Host.Find("UIRoot/GunsIco").transform.localPosition);
    }

    [Fact]
    public void EnglishRenamesEveryTextAndTheItemsOfBagShopAndWarehouse()
    {
        // The wait lets the saved bag and warehouse contents appear before they are renamed.
        Wait(4);
        Give(905);
        Warehouse.Instance.SetItem(1, 1001, 1);
        string offer = Text("UIRoot/ShopPanel/Gun1/Name");
        Send(SetUp + "/Main/Language", "set_value", "English");
        Send(SetUp, "ChangeLanguage");
        Assert.Equal("SetUp", Text(SetUp + "/Main/SetUpText"));
        Assert.Equal("The 1 Day 8:00", Text("Canvas/DayAndTime"));
        Assert.True(Host.Find("Canvas/Dead/PlayGame/StartGame/StartGameText1").activeSelf);
        Assert.Equal("NONGFU SPRING", Get<MyItem>(BagCell(0, 1)).ItemName.text);
        Assert.Equal("Desert Eagle", Get<MyItem>(WarehouseCell(0, 1)).ItemName.text);
        // The English name of the shop offer is found by mapping its shown name to an id with
        // GetEName and then reading Ename.
        Assert.Equal(WeaponController.Instance.GetObjectInfoById(GunShop.Instance.GetEName(offer)).Ename, Text("UIRoot/ShopPanel/Gun1/Name"));
        Assert.Equal(0, PlayerPrefs.GetInt("Chinese"));
        Send(SetUp + "/Main/Language", "set_value", "中文");
        Send(SetUp, "ChangeLanguage");
        Assert.Equal("矿泉水", Get<MyItem>(BagCell(0, 1)).ItemName.text);
        Assert.Equal(offer, Text("UIRoot/ShopPanel/Gun1/Name"));
        NoErrors();
    }
}
