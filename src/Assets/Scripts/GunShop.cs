/*
 * Runs the gun shop: a trigger zone around the shopkeeper, a panel that slides in and out, and a
 * set of item slots. On start, and whenever UpdateGuns is called again, it fills each slot from a
 * random pick of the player's item ids. Buy is called with a slot's Price object, takes the id
 * stored on that object, checks the money saved in PlayerPrefs, adds the item to MyBag and tops up
 * its ammo. GetItem grants an item the same way without charging. UpdateName relabels the slots
 * when the language changes, using two text-to-id tables.
 */
using System.Collections.Generic;
using UnityEngine;

public class GunShop : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, not Awake, so it is null until this component has started.
    /// </summary>
    public static GunShop Instance;
    public TweenPosition TweenPosition;
    /// <summary>
    /// True while the player stands inside the shop trigger; cleared on exit.
    /// </summary>
    public bool GunShopa = false;
    /// <summary>
    /// One sprite per slot; each sprite's parent must have children named Buy, Price and Name, and
    /// Price's first child carries the item id as its object name.
    /// </summary>
    public UISprite[] Guns;
    public bool GunSopOpen = false;
    /// <summary>
    /// Counts purchases of ids up to 1000 (ammo and supplies) across all slots; reset by UpdateGuns
    /// and used by Buy to hide Buy buttons.
    /// </summary>
    public int num = 0;

    private void Start()
    {
        Instance = this;
        UpdateGuns();
    }

    private void Update()
    {

    }

    /// <summary>
    /// Slides the shop in and, if the bag is showing, shrinks it and hides its info panel so the
    /// two panels don't overlap.
    /// </summary>
    public void OpenShop()
    {
        TweenPosition.PlayForward();
        GunSopOpen = true;
        if (MyBag.instance.IsOpen)
        {
            MyBag.instance.TweenScale.PlayReverse();
            MyBag.instance.InfoItem.SetActive(false);
            MyBag.instance.Opened = false;
        }
    }

    /// <summary>
    /// MyBag.IsOpen is not cleared by OpenShop, so a bag that was open before the shop is scaled
    /// back in here.
    /// </summary>
    public void CloseShop()
    {
        TweenPosition.PlayReverse();
        GunSopOpen = false;
        if (MyBag.instance.IsOpen)
        {
            MyBag.instance.TweenScale.PlayForward();
            MyBag.instance.Opened = true;
        }

    }

    /// <summary>
    /// Fires on every physics step while the player is inside, so the prompt and button are re-set
    /// each step rather than once.
    /// </summary>
    private void OnTriggerStay(Collider co)
    {
        if (co.gameObject.CompareTag("Player"))
        {
            GunShopa = true;
            Home.Instance.PlayerSpeakText.text = SetUpController.instance.Chinese ? "要买点什么吗?" : "Do I need to buy anything?";
            Home.Instance.Information.localScale = Vector3.one;
            // The talk button stays hidden while the settings flag Set is true.
            if (SetUpController.instance.Set == false)
                Home.Instance.PlayerSpeakButton.SetActive(true);
        }
    }

    /// <summary>
    /// Leaving the zone always closes the panel, so the shop cannot stay open once the player walks
    /// away.
    /// </summary>
    private void OnTriggerExit(Collider co)
    {
        if (co.tag == "Player")
        {
            CloseShop();
            GunShopa = false;

            Home.Instance.Hide();
        }
    }

    /// <summary>
    /// Picks one distinct id per slot from the first 32 entries of PlayerInformation.Ids, so Ids
    /// needs at least 32 entries and Guns at most 32 slots.
    /// </summary>
    public void UpdateGuns()
    {
        // A restock resets the shared purchase counter and re-enables every Buy button.
        num = 0;
        List<int> list = new List<int>();
        for (int i = 0; i < 32; i++)
        {
            list.Add(PlayerInformation.instance.Ids[i]);
        }
        for (int i = 0; i < Guns.Length; i++)
        {
            Guns[i].transform.parent.Find("Buy").gameObject.SetActive(true);
            // Random.Range with int bounds excludes the upper bound, so index is always a valid
            // position in the shrinking list.
            var index = Random.Range(0, list.Count);
            var gun = WeaponController.Instance.GetObjectInfoById(list[index]);
            Guns[i].spriteName = gun.Name;
            Guns[i].transform.parent.Find("Price").GetComponent<UILabel>().text = gun.Price.ToString();
            // The id is saved as the name of Price's first child; Buy later reads it back with
            // int.Parse.
            Guns[i].transform.parent.Find("Price").GetChild(0).name = list[index].ToString();
            Guns[i].transform.parent.Find("Name").GetComponent<UILabel>().text = SetUpController.instance.Chinese ? gun.Name : gun.Ename;
            // Removes the first entry equal to the chosen id, so the same id is not offered twice
            // unless Ids itself holds it more than once.
            list.Remove(list[index]);
        }
        SetUpController.instance.GetGunShop = true;
    }

    /// <summary>
    /// Grants one item for free, with the same ammo rules as Buy but no price check and no slot
    /// changes.
    /// </summary>
    public void GetItem(int id)
    {
        var item = WeaponController.Instance.GetObjectInfoById(id);
        // SetItem returning false is treated as a full bag, and nothing else changes.
        if (MyBag.instance.SetItem(1, id, 1))
        {
            MyBag.instance.ItemTextStartTime = true;
            MyBag.instance.ItemText.text = SetUpController.instance.Chinese ? "获得 " + item.Name : "Get " + item.Ename;
            if (SetUpController.instance.SoundSlider.value > 0.05f)
                AudioSource.PlayClipAtPoint(MyBag.instance.ItemAudio[3], GameController.Instance.transform.position, SetUpController.instance.SoundSlider.value);
            // clips is how many magazines of spare ammo come with the weapon, chosen by id range
            // and exceptions.
            int clips = 1;
            if (id != 6001)
            {
                // Example: 1001 gives 3; 3003 is excluded and keeps 1; 101 is 1000 or less and
                // keeps 1; 7000 itself falls through both tests and keeps 1.
                if (id != 3001 && id != 3003 && id < 7000 && id != 5001 && id != 5002 && id > 1000)
                    clips = 3;
                // Ids above 7000, including 8001, give 10.
                if (id > 7000)
                {
                    clips = 10;
                }
                // Overrides the range rules: 3002 first gets 3, then 10 here; 3001 gets 10; 5001
                // and 5002 get 2.
                switch (id)
                {
                    case 3001:
                        clips = 10;
                        break;
                    case 3002:
                        clips = 10;
                        break;
                    case 5001:
                        clips = 2;
                        break;
                    case 5002:
                        clips = 2;
                        break;
                }
                // A stored "Bullet"+id value is added on top. Example: Clip 7, clips 3, current
                // max 0, stored 5 gives a max of 26.
                if (PlayerPrefs.HasKey("Bullet" + id))
                {
                    PlayerInformation.instance.SetMaxBullet(id, PlayerInformation.instance.GetMaxBullet(id) + item.Clip * clips + PlayerPrefs.GetInt("Bullet" + id));
                }
                else
                {
                    PlayerInformation.instance.SetMaxBullet(id, PlayerInformation.instance.GetMaxBullet(id) + item.Clip * clips);
                }
                // The loaded magazine is set to one full clip, replacing whatever was loaded
                // before.
                PlayerInformation.instance.SetBullet(id, item.Clip);
            }
            else
            {
                // For 6001 the clip is added to the current bullet count instead of adding spare
                // ammo.
                PlayerInformation.instance.SetBullet(id, item.Clip + PlayerInformation.instance.GetBullet(id));
            }
            // Refreshes every bag slot that holds this id so the shown ammo matches the new
            // counts.
            foreach (var use in MyBag.instance.UseItems)
            {
                if (use.GetComponent<UseItem>().id == id)
                {
                    use.GetComponent<UseItem>().UpdateBulletNum();
                }
            }
            // Clears the NullItem flag in PlayerPrefs after an item is added.
            PlayerPrefs.SetInt("NullItem", 0);
        }
        else
        {
            MyBag.instance.ItemTextStartTime = true;
            MyBag.instance.ItemText.text = SetUpController.instance.Chinese ? "背包已满" : "Backpack is full";
        }
    }

    /// <summary>
    /// price is a slot's Price object; its first child's name holds the id written by UpdateGuns.
    /// </summary>
    public void Buy(GameObject price)
    {
        var id = int.Parse(price.transform.GetChild(0).name);
        var item = WeaponController.Instance.GetObjectInfoById(id);
        // Uses the absolute price for both the check and the charge, so a negative price still
        // costs money.
        if (Mathf.Abs(item.Price) <= PlayerPrefs.GetInt("Money"))
        {
            // The bag is filled before money is taken, so a full bag costs nothing.
            if (MyBag.instance.SetItem(1, id, 1))
            {
                MyBag.instance.ItemTextStartTime = true;
                MyBag.instance.ItemText.text = SetUpController.instance.Chinese ? "获得 " + item.Name : "Get " + item.Ename;
                if (SetUpController.instance.SoundSlider.value > 0.05f)
                    AudioSource.PlayClipAtPoint(MyBag.instance.ItemAudio[3], GameController.Instance.transform.position, SetUpController.instance.SoundSlider.value);
                PlayerInformation.instance.Money(-Mathf.Abs(item.Price));
                // Same magazine rules as GetItem: for example, 3001 gives 10 clips and 5002 gives
                // 2.
                int clips = 1;
                if (id != 6001)
                {
                    if (id != 3001 && id != 3003 && id < 7000 && id != 5001 && id != 5002 && id > 1000)
                        clips = 3;
                    if (id > 7000)
                    {
                        clips = 10;
                    }
                    switch (id)
                    {
                        case 3001:
                            clips = 10;
                            break;
                        case 3002:
                            clips = 10;
                            break;
                        case 5001:
                            clips = 2;
                            break;
                        case 5002:
                            clips = 2;
                            break;
                    }
                    if (PlayerPrefs.HasKey("Bullet" + id))
                    {
                        PlayerInformation.instance.SetMaxBullet(id, PlayerInformation.instance.GetMaxBullet(id) + item.Clip * clips + PlayerPrefs.GetInt("Bullet" + id));
                    }
                    else
                    {
                        PlayerInformation.instance.SetMaxBullet(id, PlayerInformation.instance.GetMaxBullet(id) + item.Clip * clips);
                    }
                    PlayerInformation.instance.SetBullet(id, item.Clip);
                }
                else
                {
                    PlayerInformation.instance.SetBullet(id, item.Clip + PlayerInformation.instance.GetBullet(id));

                }
                foreach (var use in MyBag.instance.UseItems)
                {
                    if (use.GetComponent<UseItem>().id == id)
                    {
                        use.GetComponent<UseItem>().UpdateBulletNum();
                    }
                }
                // Weapons (ids above 1000) can be bought once per slot; the Buy button hides
                // straight away.
                if (id > 1000)
                {
                    price.transform.parent.Find("Buy").gameObject.SetActive(false);
                }
                else
                {
                    // Because num is shared, after five such purchases in total, every later
                    // purchase hides the Buy button of the slot it came from.
                    num++;
                    if (num >= 5)
                    {
                        price.transform.parent.Find("Buy").gameObject.SetActive(false);
                    }
                }
                PlayerPrefs.SetInt("NullItem", 0);
            }
            else
            {
                MyBag.instance.ItemTextStartTime = true;
                MyBag.instance.ItemText.text = SetUpController.instance.Chinese ? "无法购买,背包已满" : "Purchase failure because your backpack is full";
            }
        }
        else
        {
            MyBag.instance.ItemTextStartTime = true;
            MyBag.instance.ItemText.text = SetUpController.instance.Chinese ? "无法购买,金钱不足" : "Buying fails because you don't have enough money";
        }
    }

    /// <summary>
    /// Each slot's label still shows the old language. Its text is mapped to an id through that
    /// language's table, and the label is rewritten in the current language.
    /// </summary>
    public void UpdateName()
    {
        foreach (var i in Guns)
        {
            if (SetUpController.instance.Chinese)
            {
                // Switching to Chinese means the label holds English text, so the English table
                // GetName is used.
                var g = WeaponController.Instance.GetObjectInfoById(GetName(i.transform.parent.Find("Name").GetComponent<UILabel>().text));
                i.transform.parent.Find("Name").GetComponent<UILabel>().text = g.Name;
            }
            else
            {
                var g = WeaponController.Instance.GetObjectInfoById(GetEName(i.transform.parent.Find("Name").GetComponent<UILabel>().text));
                i.transform.parent.Find("Name").GetComponent<UILabel>().text = g.Ename;
            }
        }
    }

    /// <summary>
    /// Maps a label in the Chinese set, including names that are shared with English, to an item
    /// id; unknown text returns 0.
    /// </summary>
    public int GetEName(string str)
    {
        switch (str)
        {
            case "沙漠之鹰":
                return 1001;
            case "Glock 18-消音":
                return 1002;
            case "Anaconda":
                return 1003;
            case "Ruger Bisley":
                return 1004;
            case "USP-消音":
                return 1005;
            case "MP5K-消音":
                return 2001;
            case "UZI":
                return 2002;
            case "双管猎枪":
                return 3001;
            case "L6式榴弹发射器":
                return 3002;
            case "双管霰弹枪":
                return 3003;
            case "SPAS-12":
                return 3004;
            case "XM1014":
                return 3005;
            case "Striker-12":
                return 3006;
            case "M79式榴弹发射器":
                return 3007;
            case "M4A1-消音":
                return 4001;
            case "AK47":
                return 4002;
            case "M65-A308":
                return 5001;
            case "SSG-2000":
                return 5002;
            case "加特林":
                return 6001;
            case "AT4火箭发射器":
                return 7001;
            case "Javelin火箭发射器":
                return 7002;
            case "RPG-7":
                return 7003;
            case "Stinger Launcher":
                return 7004;
            case "武士刀":
                return 8001;
            case "手枪弹夹":
                return 101;
            case "左轮弹夹":
                return 102;
            case "散弹枪弹药盒":
                return 301;
            case "榴弹枪弹药盒":
                return 302;
            case "步枪弹药盒":
                return 401;
            case "狙击枪弹药盒":
                return 501;
            case "机枪弹药箱":
                return 601;
            case "火箭弹":
                return 701;
            case "RPG-7火箭弹":
                return 702;
            case "破旧的手电筒":
                return 801;
            case "普通手电筒":
                return 802;
            case "强光手电":
                return 803;
            case "小号电池":
                return 806;
            case "大号电池":
                return 807;
            case "劣质罐头":
                return 901;
            case "普通罐头":
                return 902;
            case "上等罐头":
                return 903;
            case "极品罐头":
                return 904;
            case "矿泉水":
                return 905;
            case "威士忌":
                return 906;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Maps an English label to an item id. Names such as UZI and AK47 also appear in GetEName;
    /// unknown text returns 0.
    /// </summary>
    public int GetName(string str)
    {
        switch (str)
        {
            case "Desert Eagle":
                return 1001;
            case "Glock 18":
                return 1002;
            case "Anaconda":
                return 1003;
            case "Ruger Bisley":
                return 1004;
            case "USP":
                return 1005;
            case "MP5K":
                return 2001;
            case "UZI":
                return 2002;
            case "Double barrel ShotGun":
                return 3001;
            case "L6 Grenade Launcher":
                return 3002;
            case "Saw Off ShotGun":
                return 3003;
            case "SPAS-12":
                return 3004;
            case "XM1014":
                return 3005;
            case "Striker-12":
                return 3006;
            case "M79 Grenade Launcher":
                return 3007;
            case "M4A1":
                return 4001;
            case "AK47":
                return 4002;
            case "M65-A308":
                return 5001;
            case "SSG-2000":
                return 5002;
            case "Minigun":
                return 6001;
            case "AT4 Rocket Launcher":
                return 7001;
            case "Javelin Rocket Launcher":
                return 7002;
            case "RPG-7":
                return 7003;
            case "Stinger Launcher":
                return 7004;
            case "katana":
                return 8001;
            case "HandGun Cartridge":
                return 101;
            case "Revolver Cartridge":
                return 102;
            case "ShotGun Cartridge":
                return 301;
            case "Grenade Launcher Cartridge":
                return 302;
            case "Rifle Cartridge":
                return 401;
            case "Sniper Rifle Cartridge":
                return 501;
            case "Machine Gun Cartridge":
                return 601;
            case "Rocket":
                return 701;
            case "Rpg-7 Rocket":
                return 702;
            case "Worn Flashlight":
                return 801;
            case "Ordinary Flashlight":
                return 802;
            case "Strong Light Flashlight":
                return 803;
            case "Small batteries":
                return 806;
            case "Large battery":
                return 807;
            case "Crappier Spam":
                return 901;
            case "Common Spam":
                return 902;
            case "Superior Spam":
                return 903;
            case "Gourmet Spam":
                return 904;
            case "NONGFU SPRING":
                return 905;
            case "Whisky":
                return 906;
            default:
                return 0;
        }
    }
}
