/*
 * Exercises weapons through the game's own UI and player messages: guns are granted, equipped from
 * the bag into quick-use slots and taken in hand, then switching, firing, per-weapon fire events,
 * release reloads and manual reloads are checked against player state, scene objects and
 * PlayerPrefs. Hold builds the slot setup each test starts from, and Bullets counts the bullets
 * currently in the scene. Messages are sent in the order the animations would raise them:
 * StartShoot, Shoot with a direction, then the weapon's fire event.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponTest : GameTest
{
    // Equips the guns from the bag and takes the first in hand from its slot.
    static void Hold(params int[] ids)
    {
        Give(ids);
        Send("UIRoot/Bag", "OpenBag");
        // Ids are used in the order given, so the first id lands in UseItem1 and the second in
        // UseItem2, as the slot checks in the tests expect.
        foreach (int id in ids)
        {
            Choose(id);
            Send("UIRoot/Bag", "UseItem");
        }
        Send("UIRoot/Bag", "CloseBag");
        Send("UIRoot/UseItems/UseItem1", "OnClick");
    }

    static int Bullets()
    {
        // Only instantiated bullets carry the "(Clone)" suffix, so bullet prefabs themselves are
        // not counted.
        return Engine.AllObjects().Count(go => go.name.StartsWith("Bullet") && go.name.EndsWith("(Clone)"));
    }

    [Fact]
    public void TakingASlotsWeaponInHand()
    {
        Hold(1001, 2001);
        Send("UIRoot/UseItems/UseItem2", "OnClick");
        Wait(0.05f);
        Assert.Equal(2001, Player.instance.id);
        Assert.Equal(17f, Player.instance.Speed);
        Assert.Equal(14f, Player.instance.Damaged);
        Assert.True(Host.Find(PlayerPath + "/RightHand/MP5K-消音").activeSelf);
        Assert.False(Host.Find(PlayerPath + "/RightHand/沙漠之鹰").activeSelf);
        Assert.Equal("MP5K-消音", Get<UISprite>("UIRoot/GunsIco/GunIco").spriteName);
        Assert.Equal("30/0", Text("UIRoot/GunsIco/Bullet"));
        // The selected slot is tinted orange (1, 0.6, 0) and the other slot goes back to white.
        Assert.Equal(new Color(1, 0.6f, 0, 1), Get<UISprite>("UIRoot/UseItems/UseItem2").color);
        Assert.Equal(Color.white, Get<UISprite>("UIRoot/UseItems/UseItem1").color);
        // While a reload is under way, clicking the other slot must not switch weapons, so the id
        // stays 2001.
        Player.instance.IsReload = true;
        Send("UIRoot/UseItems/UseItem1", "OnClick");
        Assert.Equal(2001, Player.instance.id);
        NoErrors();
    }

    [Fact]
    public void SlotsSurviveARestart()
    {
        Hold(1001, 3001);
        // Slot contents and clip/reserve counts must come back after a restart, shown as
        // "clip/reserve" text such as "2/0".
        Restart();
        Assert.Equal(1001, Get<UseItem>("UIRoot/UseItems/UseItem1").id);
        Assert.Equal("双管猎枪", Get<UISprite>("UIRoot/UseItems/UseItem2/Sprite").spriteName);
        Assert.Equal("2/0", Text("UIRoot/UseItems/UseItem2/Bullet"));
    }

    [Fact]
    public void FiringMakesABulletThatHurtsAZombie()
    {
        GoOut();
        Hold(1001);
        Send(PlayerPath, "StartShoot");
        Send(PlayerPath, "Shoot", "0,1");
        Send(PlayerPath, "HandFire");
        Assert.Equal(1, Bullets());
        // The clip drops from 7 to 6 and the new count is saved under "Bullet" plus the weapon id.
        Assert.Equal(6, Player.instance.BulletNum);
        Assert.Equal(6, PlayerPrefs.GetInt("Bullet1001"));
        Assert.True(GameController.Instance.Light1.activeSelf);
        GameObject bullet = Engine.AllObjects().First(go => go.name == "Bullet1(Clone)");
        // A bullet starts at BulletPos1 and has moved away from it 0.1 s later.
        Assert.Equal(GameController.Instance.BulletPos1.position, bullet.transform.position);
        Wait(0.1f);
        Assert.NotEqual(GameController.Instance.BulletPos1.position, bullet.transform.position);
        GameObject zombie = ItemMapController.instance.ZombieGameObjects[0];
        // The hit is simulated by sending OnTriggerEnter with the zombie's collider; the bullet
        // then hurts the zombie and is removed, leaving zero bullets.
        bullet.SendMessage("OnTriggerEnter", zombie.GetComponent<Collider>());
        Wait(0.05f);
        Assert.Equal(65f, zombie.GetComponent<Zombie>().NowBlood);
        Assert.Equal(0, Bullets());
        Send(PlayerPath, "Orientation", "0,1");
        Send(PlayerPath, "StopShoot");
        Send(PlayerPath, "Orientation", "0,1");
        Assert.False(Player.instance.Animator.GetBool("Shoot"));
        Wait(0.6f);
        // The muzzle light Light1 is off within 0.6 s of stopping.
        Assert.False(GameController.Instance.Light1.activeSelf);
        NoErrors();
    }

    /// <summary>
    /// For each weapon, spent is both the drop in the clip and the number of bullets spawned; the
    /// shotgun event "ShotFirea" spends 2, the others 1.
    /// </summary>
    [Theory]
    [InlineData(2001, "SubFire", 1)]
    [InlineData(3001, "ShotFirea", 2)]
    [InlineData(4001, "RifleFire", 1)]
    [InlineData(5001, "AwpFire", 1)]
    [InlineData(6001, "MiniFire", 1)]
    [InlineData(7003, "BazookaFire", 1)]
    public void EachFireEventSpendsItsBullets(int id, string fireEvent, int spent)
    {
        Hold(id);
        int before = Player.instance.BulletNum;
        Send(PlayerPath, "StartShoot");
        Send(PlayerPath, "Shoot", "0,1");
        Send(PlayerPath, fireEvent);
        Assert.Equal(before - spent, Player.instance.BulletNum);
        Assert.Equal(spent, Bullets());
        NoErrors();
    }

    [Fact]
    public void SniperAndRocketReloadOnRelease()
    {
        Hold(5001, 7001);
        Player.instance.BulletNum = 0;
        Player.instance.BulletMaxNum = 3;
        // Releasing the sniper with an empty clip moves the whole reserve in: clip 0 to 3, reserve
        // 3 to 0, and the clip is saved.
        Send(PlayerPath, "StopShoot");
        Assert.Equal(3, Player.instance.BulletNum);
        Assert.Equal(0, Player.instance.BulletMaxNum);
        Assert.Equal(3, PlayerPrefs.GetInt("Bullet5001"));
        // The rocket weapon in slot 2 loads only one round per release: from clip 0 and reserve 2
        // it ends at clip 1 and reserve 1.
        Send("UIRoot/UseItems/UseItem2", "OnClick");
        Player.instance.BulletNum = 0;
        Player.instance.BulletMaxNum = 2;
        Send(PlayerPath, "StopShoot");
        Assert.Equal(1, Player.instance.BulletNum);
        Assert.Equal(1, Player.instance.BulletMaxNum);
    }

    [Fact]
    public void ReloadFillsTheClipFromTheReserve()
    {
        Hold(1001);
        // Deltas are added to clip and reserve: a full clip of 7 becomes 2, and the reserve
        // becomes 20, so the reload moves 5 rounds, giving 7/15.
        Player.instance.UpdateBullets(-5, 20);
        Send(PlayerPath, "Reload");
        Assert.True(Player.instance.IsReload);
        Assert.False(Player.instance.ReloadButton.interactable);
        // HandGunU is sent between Reload and Reloaded, as the reload animation would raise it.
        Send(PlayerPath, "HandGunU");
        Send(PlayerPath, "Reloaded");
        Assert.Equal(7, Player.instance.BulletNum);
        Assert.Equal(15, Player.instance.BulletMaxNum);
        Assert.Equal(15, PlayerPrefs.GetInt("MaxBullet1001"));
        Assert.False(Player.instance.IsReload);
        Wait(0.05f);
        Assert.Equal("7/15", Text("UIRoot/UseItems/UseItem1/Bullet"));
        // Clip 7-6=1 and reserve 15-12=3, so only 3 rounds can be moved, giving 4 and 0.
        Player.instance.UpdateBullets(-6, -12);
        Send(PlayerPath, "Reload");
        Send(PlayerPath, "Reloaded");
        Assert.Equal(4, Player.instance.BulletNum);
        Assert.Equal(0, Player.instance.BulletMaxNum);
        NoErrors();
    }
}
