/*
 * Keeps the player's health, stamina and flashlight charge, drives their UI bars, and saves them
 * in PlayerPrefs along with money, ammo counts, bag and warehouse contents. Start loads the saved
 * stats at once, then replays saved bag and warehouse entries into MyBag and Warehouse two and
 * four seconds later. After that, Update clamps and redraws the stats each frame and writes them
 * back about once a second. The item, ammo and money helpers read and update PlayerPrefs keys
 * built from a prefix plus an id, such as "Item905" or "Bullet1001". A rewarded-ad flow records a
 * start time when an ad is requested, checks the elapsed time when the player confirms, grants a
 * reward by index and starts a cooldown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;
using Pathfinding;

/// <summary>
/// Other scripts reach this component through the static instance. It calls the singletons MyBag,
/// Warehouse, SetUpController, Player, Home, GameOver, WeaponController and admobdemo, which must
/// exist when these calls run.
/// </summary>
public class PlayerInformation : MonoBehaviour
{
    //获取实例
    public static PlayerInformation instance;
    //玩家血量
    public float Blood;
    //玩家体力
    public float Strength;
    //玩家电力
    public float Power;
    /// <summary>
    /// Seconds gathered since the last write in SaveBloodAndStrength; set back to 0 each time it
    /// passes 1.
    /// </summary>
    private float _saveTimer;
    //玩家电力数
    public Text PowerText;
    //玩家金钱数
    public UILabel MoneyText;
    //玩家血量数
    public Text BloodText;
    //玩家血量UI
    public Image TheBlood;
    /// <summary>
    /// Trailing bar behind TheBlood. UpdateBloodAndStrength eases it down toward TheBlood after
    /// damage and snaps it up on healing.
    /// </summary>
    public Image TheWhiteBlood;
    //玩家体力UI
    public Image TheStrength;
    //放在库里的物品的ID
    public int[] Ids;
    //背包里的物品
    private List<string> BagItems = new List<string>();
    //仓库里的物品
    private List<string> WarehouseItems = new List<string>();
    //间隔保存时间
    public float SavePlayerTime;
    //是否正在保存
    public bool IsSaving;
    //电池的个数
    public int FlashlightIndex;
    /// <summary>
    /// 广告UI
    /// </summary>
    public GameObject Ad;
    //广告奖励UI
    public GameObject GetAdItemButton;
    //观看广告声音
    public AudioClip AdSound;
    //广告结束显示
    public GameObject Ada;
    //点击观看广告冷却时间
    public bool AdCool;
    //点击观看广告冷却时间
    public float AdCoolTime;
    //保持广告观看的时间
    public float GetAdTime = 15;
    //广告奖励的物品的ID
    public int AdItemindex = -1;
    //广告冷却时间
    public float AdCoolTimer;

    //玩家附属ID
    public int Num;


    /// <summary>
    /// Awake runs before any Start, so other scripts can use instance from their own Start. A
    /// second copy in a scene would overwrite the reference.
    /// </summary>
    void Awake()
    {
        instance = this;
    }
    // Use this for initialization
    void Start()
    {
        // Stats load synchronously, so the bars are filled before the first Update clamps and
        // redraws them.
        GetPlayerInfo();
        // Invoke finds the method by its name string, so GetBag and GetWarehouse must keep these
        // exact names. The bag is replayed 2 s after Start and the warehouse 4 s after Start.
        Invoke("GetBag", 2f);
        Invoke("GetWarehouse", 4f);
    }
    /// <summary>
    /// Rebuilds the bag from PlayerPrefs: it collects each saved "Item{id}" string for the ids in
    /// Ids, parses the id and count back out, and passes them to MyBag. The SetUpController flag is
    /// raised whether or not anything was loaded.
    /// </summary>
    public void GetBag() {
        // Nothing is loaded unless the "NullItem" key exists; this class never writes that key.
        if (PlayerPrefs.HasKey("NullItem"))
        {
            // Only ids listed in Ids are probed, so an item saved under an id missing from the
            // array is not restored.
            for (int i = 0; i < Ids.Length; i++)
            {
                GetItems(Ids[i]);
            }
            if (BagItems.Count > 0)
            {
                for (int i = 0; i < BagItems.Count; i++)
                {
                    // A stored entry looks like "Item905,5"; splitting on ',' gives the key part
                    // and the count.
                    string[] strs = BagItems[i].Split(',');
                    // Splitting "Item905" on 'm' gives "Ite" and "905", which relies on the prefix
                    // holding exactly one 'm' before the digits.
                    string[] idParts = strs[0].Split('m');
                    int id = int.Parse(idParts[1]);
                    int count = int.Parse(strs[1]);
                    // A malformed entry makes int.Parse throw, which ends the loop before the flag
                    // below is set.
                    MyBag.instance.SetItem(0, id, count);
                }
            }
        }
        SetUpController.instance.GetBag = true;
    }
    /// <summary>
    /// Same replay as GetBag, for the warehouse: gated on "NullWarehouseItem", reading
    /// "WarehouseItem{id}" keys, and feeding Warehouse.Instance.
    /// </summary>
    public void GetWarehouse()
    {
        if (PlayerPrefs.HasKey("NullWarehouseItem"))
        {
            for (int i = 0; i < Ids.Length; i++)
            {
                GetWarehouseItems(Ids[i]);
            }
            if (WarehouseItems.Count > 0)
            {
                for (int i = 0; i < WarehouseItems.Count; i++)
                {
                    string[] strs = WarehouseItems[i].Split(',');
                    // "WarehouseItem905" holds a single 'm', so the split yields "WarehouseIte"
                    // and "905".
                    string[] idParts = strs[0].Split('m');
                    int id = int.Parse(idParts[1]);
                    int count = int.Parse(strs[1]);
                    Warehouse.Instance.SetItem(0, id, count);
                }
            }
        }
        // Raised even when the key was absent or no entries were found.
        SetUpController.instance.GetWarehourse = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Each release of the H key passes Num to GameOver.Instance.SetKnfieKillZombleNum1.
        if (Input.GetKeyUp(KeyCode.H))
        {
            GameOver.Instance.SetKnfieKillZombleNum1(Num);
        }
            // Clamping and redrawing run before the save, so the values written are already in
            // range.
            UpdateBloodAndStrength();
        SaveBloodAndStrength();
        // A whole-number value is nudged up by 0.1 to match the save and load code, which
        // subtracts 0.1 on write and adds it back on read. For example, 50 becomes 50.1, shows as
        // 50 and is saved as about 50. Zero is left alone, so an empty stat stays empty.
        if (Blood > 0 && Blood % 1 == 0)
        {
            Blood += 0.1f;
        }
        if (Strength > 0 && Strength % 1 == 0)
        {
            Strength += 0.1f;
        }
        // Same nudge for flashlight charge. At 0 it stays 0, so the drain branch keeps stopping
        // the flashlight.
        if (Power > 0 && Power % 1 == 0) {
            Power += 0.1f;
        }
        // Ad cooldown: AdCoolTimer holds the length (60 s after a reward, 5 s after a refusal) and
        // AdCoolTime counts up to it. When it is reached, Ada is shown again and both values are
        // zeroed.
        if (AdCool) {
            AdCoolTime += Time.deltaTime;
            if (AdCoolTime >= AdCoolTimer)
            {
                Ada.SetActive(true);
                AdCoolTime = 0;
                AdCoolTimer = 0;
                AdCool = false;
            }
        }
    }
    /// <summary>
    /// 保存血量和体力
    /// </summary>
    public void SaveBloodAndStrength()
    {
        // Gathers frame time; the body below runs on the first frame after more than one second
        // has passed.
        _saveTimer += Time.deltaTime;
        if (_saveTimer > 1)
        {
            // While Home reports the player is out, SafeTime rises by one per save tick, so it
            // roughly counts seconds.
            if (Home.Instance.IsOut) {
                Home.Instance.SafeTime++;
            }
            
            // While the player is out and the image is not past full, the go-home image grows by
            // 1/Totalsecond per tick.
            if (Home.Instance.IsOut && Home.Instance.GoHomeTimeImage.fillAmount <= 1)
            {
                Home.Instance.GoHomeTimeImage.fillAmount +=1/Home.Instance.Totalsecond;
            }
            // Stored 0.1 below the live value, and GetPlayerInfo adds the 0.1 back. So 100.1 is
            // saved as about 100 and reloads as a full bar.
            PlayerPrefs.SetFloat("PlayerBlood", Blood-0.1f);
            PlayerPrefs.SetFloat("PlayerStrength", Strength-0.1f);
            // With no flashlight (index 0), neither the index nor any charge is written.
            if (FlashlightIndex != 0) {
                PlayerPrefs.SetInt("FlashlightIndex", FlashlightIndex);
                // Each flashlight has its own charge key, so a later load reads the charge of the
                // flashlight saved in FlashlightIndex. An index outside 1 to 3 saves the index but
                // no charge.
                switch (FlashlightIndex)
                {
                    case 1:
                        PlayerPrefs.SetFloat("Flashlight1Power", Power-0.1f);
                        break;
                    case 2:
                        PlayerPrefs.SetFloat("Flashlight2Power", Power - 0.1f);
                        break;
                    case 3:
                        PlayerPrefs.SetFloat("Flashlight3Power", Power - 0.1f);
                        break;
                }
            }
            // Set to zero rather than reduced by one, so time past one second is dropped and each
            // tick lasts slightly more than a second.
            _saveTimer = 0;
        }
        
    }
    /// <summary>
    /// 更新血量和体力
    /// </summary>
    public void UpdateBloodAndStrength() {
        // The upper bound 100.1 matches the divisor used for the bars, so a full stat maps to
        // fillAmount 1.
        Blood = Mathf.Clamp(Blood, 0, 100.1f);
        Strength = Mathf.Clamp(Strength, 0, 100.1f);
        // Convert.ToInt32 rounds to the nearest integer, with halves going to even, so 100.1 shows
        // as 100 and 0.4 shows as 0.
        BloodText.text = Convert.ToInt32(Blood).ToString();
        TheBlood.fillAmount = Blood / 100.1f;
        TheStrength.fillAmount = Strength / 100.1f;
        // After damage, the trailing bar closes 5% of the remaining gap each frame: moving from
        // 1.0 toward 0.5, it becomes 0.975, then about 0.951. When health rises or matches, it
        // jumps straight to the new value.
        if (TheBlood.fillAmount < TheWhiteBlood.fillAmount)
        {
            TheWhiteBlood.fillAmount = Mathf.Lerp(TheWhiteBlood.fillAmount, TheBlood.fillAmount, 0.05f);
        }
        else {
            TheWhiteBlood.fillAmount  = TheBlood.fillAmount;
        }
        // Charge can reach 200.1, twice the health range, and is shown as a raw percentage, so
        // "200%" can appear.
        Power = Mathf.Clamp(Power, 0, 200.1f);
        
        // The percentage label is shown only while the player has a flashlight, that is, when the
        // index is not 0.
        if (FlashlightIndex != 0)
        {
            PowerText.gameObject.SetActive(true);
            PowerText.text = Convert.ToInt32(Power) + "%";
        }
        else
        {
            PowerText.gameObject.SetActive(false);
        }
        // Drain applies only while the flashlight is on. Per second it removes 1.5 for flashlight
        // 1, 1.3 for flashlight 2, and 1 for flashlight 3 or any other index.
        if (Player.instance.IsFlashlight) {
            PowerText.text = Convert.ToInt32(Power) + "%";
            float drainRate = 1;
            switch (FlashlightIndex)
            {
                case 1:
                    drainRate = 1.5f;
                    break;
                case 2:
                    drainRate = 1.3f;
                    break;
                case 3:
                    drainRate = 1;
                    break;
            }

            if (Power > 0)
            {
                // MoveTowards never goes past 0, so charge lands exactly on 0 and the else branch
                // runs on a later frame.
                Power = Mathf.MoveTowards(Power, 0, Time.deltaTime * drainRate);
            }
            else {
                // Runs on every frame where IsFlashlight is still true and charge is 0, rewriting
                // the message each time.
                Player.instance.StopFlashlight();
                MyBag.instance.ItemTextStartTime = true;
                MyBag.instance.ItemText.text =SetUpController.instance.Chinese? "你的电力不够了,赶快去找电池吧": "Your flashlight no electricity, and quickly find the battery bar";
            }
        }
    }



    /// <summary>
    /// Returns the saved magazine count for a weapon id, or the weapon's Clip from WeaponController
    /// when nothing is saved. The weapon lookup happens even when the saved value is used.
    /// </summary>
    public int GetBullet(int id) {
        //获取子弹
        WeaponController.Weapons w = WeaponController.Instance.GetObjectInfoById(id);
        if (PlayerPrefs.HasKey("Bullet"+id))
        {
            return PlayerPrefs.GetInt("Bullet" + id);
        }
        else {
            //不存在
            return w.Clip;
        }
    }
    /// <summary>
    /// Reserve ammo for a weapon id, or 0 when it was never saved.
    /// </summary>
    public int GetMaxBullet(int id)
    {
        //获取子弹
        if (PlayerPrefs.HasKey("MaxBullet" + id))
        {
            return PlayerPrefs.GetInt("MaxBullet" + id);
        }
        else
        {
            //不存在
            return 0;
        }
    }
    /// <summary>
    /// 设置弹夹里的子弹个数
    /// </summary>
    /// <param name="id"></param>
    public void SetBullet(int id,int num) {
        // Overwrites the magazine count, unlike SetBackBullet, which adds to it.
        PlayerPrefs.SetInt("Bullet"+id,num);
    }
    /// <summary>
    /// 设置背包里的子弹个数
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    public void SetMaxBullet(int id, int num)
    {
        PlayerPrefs.SetInt("MaxBullet" + id, num);
    }
    /// <summary>
    /// 设置弹夹里的子弹个数加
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    public void SetBackBullet(int id, int num)
    {
        // Adds num to the saved magazine count, starting from 0 when no key exists. A negative num
        // subtracts, with no lower bound here.
        if (PlayerPrefs.HasKey("Bullet" + id))
        {
            PlayerPrefs.SetInt("Bullet" + id, PlayerPrefs.GetInt("Bullet" + id) + num);
        }
        else {
            PlayerPrefs.SetInt("Bullet" + id, num);
        }
    }
    /// <summary>
    /// 设置背包里的子弹个数加
    /// </summary>
    /// <param name="id"></param>
    /// <param name="num"></param>
    public void SetBackMaxBullet(int id, int num)
    {
        // Same add-or-create rule as SetBackBullet, applied to the "MaxBullet" key.
        if (PlayerPrefs.HasKey("MaxBullet" + id))
        {
            PlayerPrefs.SetInt("MaxBullet" + id, PlayerPrefs.GetInt("MaxBullet" + id) + num);
        }
        else
        {
            PlayerPrefs.SetInt("MaxBullet" + id, num);
        }
    }
    /// <summary>
    /// Removes both counts, so the next GetBullet falls back to Clip and GetMaxBullet returns 0.
    /// </summary>
    public void DeleteBullet(int id) {
        PlayerPrefs.DeleteKey("Bullet" + id);
        PlayerPrefs.DeleteKey("MaxBullet" + id);
    }
    /// <summary>
    /// 获取血量和体力
    /// </summary>
    public void GetPlayerInfo() {
        // A missing key means a fresh save, so stamina starts at 100.1, the full-bar value.
        if (PlayerPrefs.HasKey("PlayerStrength"))
        {
            Strength = PlayerPrefs.GetFloat("PlayerStrength")+0.1f;
            TheStrength.fillAmount = Strength / 100.1f;
        }
        else {
            Strength = 100.1f;
            TheStrength.fillAmount = Strength / 100.1f;
        }
        //血量
        if (PlayerPrefs.HasKey("PlayerBlood"))
        {
            // BloodText shows the raw float here (for example "100.1") until the first
            // UpdateBloodAndStrength rewrites it as an integer.
            Blood = PlayerPrefs.GetFloat("PlayerBlood")+0.1f;
            BloodText.text = Blood.ToString();
            TheBlood.fillAmount = Blood / 100.1f;
            // The trailing bar starts equal to the health bar, so no drain animation plays on
            // load.
            TheWhiteBlood.fillAmount = TheBlood.fillAmount;
        }
        else {
            Blood = 100.1f;
            BloodText.text = Blood.ToString();
            TheBlood.fillAmount = Blood / 100.1f;
            TheWhiteBlood.fillAmount = TheBlood.fillAmount;
        }
        //金钱
        if (PlayerPrefs.HasKey("Money"))
        {
            MoneyText.text = PlayerPrefs.GetInt("Money").ToString();
        }
        else {
            MoneyText.text = "0";
        }
        //电筒
        if (PlayerPrefs.HasKey("FlashlightIndex"))
        {
            FlashlightIndex = PlayerPrefs.GetInt("FlashlightIndex");
        }
        else {
            FlashlightIndex = 0;
        }
        
        // For index 1 to 3, charge comes from that flashlight's key; if the key is missing, Power
        // keeps the value it already had. Index 0 or any other value sets Power to 100.
        switch (FlashlightIndex)
        {
            case 1:
                if (PlayerPrefs.HasKey("Flashlight1Power") && FlashlightIndex == 1)
                {
                    Power = PlayerPrefs.GetFloat("Flashlight1Power") + 0.1f;
                }
                break;
            case 2:
                if (PlayerPrefs.HasKey("Flashlight2Power") && FlashlightIndex == 2)
                {
                    Power = PlayerPrefs.GetFloat("Flashlight2Power") + 0.1f;
                }
                break;
            case 3:
                if (PlayerPrefs.HasKey("Flashlight3Power") && FlashlightIndex == 3)
                {
                    Power = PlayerPrefs.GetFloat("Flashlight3Power") + 0.1f;
                }
                break;
            default:
                Power = 100;
                break;
        }
    }
    /// <summary>
    /// 获取背包里的物品
    /// </summary>
    /// <param name="id"></param>
    public void GetItems(int id) {
        //物品
        if (PlayerPrefs.HasKey("Item" + id))
        {
            // Entries pile up in BagItems, which is never cleared, so calling GetBag again would
            // add the same entries twice.
            BagItems.Add(PlayerPrefs.GetString("Item" + id));
        }
    }
    /// <summary>
    /// 设置背包里的物品
    /// </summary>
    /// <param name="id"></param>
    public void SetItem(int id,int num) {
        // Values are stored as "Item{id},{count}". A positive num adds to the stored count or
        // creates the entry; for example, "Item905,5" plus 3 gives "Item905,8".
        if (num > 0)
        {
            if (PlayerPrefs.HasKey("Item" + id))
            {
                string[] strs = PlayerPrefs.GetString("Item" + id).Split(',');
                PlayerPrefs.SetString("Item" + id, ("Item" + id) +','+(int.Parse(strs[1]) + num));
            }
            else
            {
                PlayerPrefs.SetString("Item" + id, ("Item" + id) + ',' + num);
            }
        }
        else {
            // A zero or negative num removes items. The count is reduced only while it stays above
            // zero; otherwise the key is deleted. For example, 5 with -3 leaves 2, while 5 with -5
            // or -7 deletes the entry. With no saved entry, nothing happens.
            if (PlayerPrefs.HasKey("Item" + id))
            {
                string[] strs = PlayerPrefs.GetString("Item" + id).Split(',');
                if (int.Parse(strs[1]) > -num)
                {
                    PlayerPrefs.SetString("Item" + id, ("Item" + id) + ',' + (int.Parse(strs[1]) + num));
                }
                else {
                    DeleteItem(id);
                }
            }
        }
    }
    /// <summary>
    /// 删除背包物品
    /// </summary>
    /// <param name="id"></param>
    public void DeleteItem(int id) {
        PlayerPrefs.DeleteKey("Item"+id);
    }

    /// <summary>
    /// 获取仓库里的物品
    /// </summary>
    /// <param name="id"></param>
    public void GetWarehouseItems(int id)
    {
        //物品
        if (PlayerPrefs.HasKey("WarehouseItem" + id))
        {
            WarehouseItems.Add(PlayerPrefs.GetString("WarehouseItem" + id));
        }
    }
    /// <summary>
    /// 设置仓库的物品
    /// </summary>
    /// <param name="id"></param>
    public void SetWarehouseItem(int id, int num)
    {
        // Same add, subtract and delete rules as SetItem, applied to "WarehouseItem{id},{count}"
        // values.
        if (num > 0)
        {
            if (PlayerPrefs.HasKey("WarehouseItem" + id))
            {
                string[] strs = PlayerPrefs.GetString("WarehouseItem" + id).Split(',');
                PlayerPrefs.SetString("WarehouseItem" + id, ("WarehouseItem" + id) + ',' + (int.Parse(strs[1]) + num));
            }
            else
            {
                PlayerPrefs.SetString("WarehouseItem" + id, ("WarehouseItem" + id) + ',' + num);
            }
        }
        else {
            if (PlayerPrefs.HasKey("WarehouseItem" + id))
            {
                string[] strs = PlayerPrefs.GetString("WarehouseItem" + id).Split(',');
                if (int.Parse(strs[1]) > -num)
                {
                    PlayerPrefs.SetString("WarehouseItem" + id, ("WarehouseItem" + id) + ',' + (int.Parse(strs[1]) + num));
                }
                else
                {
                    DeleteWarehouseItem(id);
                }
            }
        }
    }
    /// <summary>
    /// 删除仓库物品
    /// </summary>
    /// <param name="id"></param>
    public void DeleteWarehouseItem(int id)
    {
        PlayerPrefs.DeleteKey("WarehouseItem" + id);
    }

    /// <summary>
    /// 设置玩家金钱数
    /// </summary>
    /// <param name="m"></param>
    public void Money(int m) {
        // Adds m to the saved total, or stores m as the first value; a negative m subtracts. The
        // label is reread from PlayerPrefs after the write.
        if (PlayerPrefs.HasKey("Money"))
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money")+m);
            MoneyText.text = PlayerPrefs.GetInt("Money").ToString();
        }
        else {
            PlayerPrefs.SetInt("Money",m);
            MoneyText.text = PlayerPrefs.GetInt("Money").ToString();
        }
    }
    /// <summary>
    /// 获取广告奖励
    /// </summary>
    public void OkGetAdItem()
    {
        // Index 5 is the aim reward. Before it is granted, the player's AiMBot timers, cooldown
        // and indicators are cleared and its button is re-enabled.
        if (AdItemindex == 5)
        {
            Player.instance.StartAiMBotCool = false;
            Player.instance.StartAiMBot = false;
            Player.instance.AiMBotTime = 0;
            Player.instance.AiMBotTimer.gameObject.SetActive(false);
            Player.instance.AiMBotCooling.gameObject.SetActive(false);
            Player.instance.AiMBotCoolintTime = 0;
            Player.instance.AiMBotImage.GetComponent<Button>().interactable = true;
        }
        // The grant reads AdItemindex, and GetAdItem then sets it back to -1.
        GetAdItem(AdItemindex);
        // With AdTime deleted, a later confirmation without a new ChangeAdItemindex call goes to
        // NoGetAdItem.
        PlayerPrefs.DeleteKey("AdTime");
        GetAdItemButton.SetActive(false);
        Ad.SetActive(false);
        Ada.SetActive(false);
        // Starts a 60 s cooldown; Update shows Ada again when it ends.
        AdCoolTimer = 60;
        AdCool = true;
    }
    /// <summary>
    /// 获取广告奖励失败
    /// </summary>
    public void NoGetAdItem()
    {
        // Clears the pending start time and the reward index, and starts a 5 s cooldown. The ad
        // panel itself stays open.
        PlayerPrefs.DeleteKey("AdTime");
        //我的信息生效
        MyBag.instance.ItemTextStartTime = true;
        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得奖励失败": "Watch the screen ads or cli ck ads will be rewarded!";
        AdItemindex = -1;
        AdCoolTimer =5;
        AdCool = true;
        GetAdItemButton.SetActive(false);
    }
    /// <summary>
    /// 点击观看广告确定获取广告奖励
    /// </summary>
    public void GetAdItema(){
        // Only carrier data or a local network count as online; NotReachable shows a notice and
        // drops the reward index.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork|| Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            if (PlayerPrefs.HasKey("AdTime"))
            {
                // AdTime holds "minute,second", as written by ChangeAdItemindex.
                string[] times = PlayerPrefs.GetString("AdTime").Split(',');
                int adMinute = int.Parse(times[0]);
                int adSecond = int.Parse(times[1]);
                // Elapsed seconds are compared within one hour, and adding 3600 before the modulo
                // keeps the result positive across an hour boundary. For example, a start at 59:50
                // (3590) and now at 00:10 (10) give (10 - 3590 + 3600) % 3600 = 20, which passes
                // the 15 s GetAdTime. A gap of one hour and 5 s reads as 5.
                if ((System.DateTime.Now.Minute * 60 + System.DateTime.Now.Second - adMinute * 60 - adSecond + 3600) % 3600 >= GetAdTime)
                {
                    OkGetAdItem();
                }
                else
                {
                    NoGetAdItem();
                }
            }
            else
            {
                // Without a recorded start time, the reward is refused.
                NoGetAdItem();
            }
        }
        else if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            //我的信息生效
            MyBag.instance.ItemTextStartTime = true;
            MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"当前设备未联网": "Your mobile phone is not connected";
            AdItemindex = -1;
        }
    }
    /// <summary>
    /// 改变广告奖励索引
    /// </summary>
    /// <param name="i"></param>
    public void ChangeAdItemindex(int i)
    {
        // Starts an ad: it remembers the chosen reward i, shows the claim button, records the
        // current minute and second in AdTime for GetAdItema, then calls
        // admobdemo.Instacce.ShowId.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork|| Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
           AdItemindex = i;
           GetAdItemButton.SetActive(true);
           // Only the minute and second are stored, so the elapsed check in GetAdItema works
           // modulo one hour.
           PlayerPrefs.SetString("AdTime", System.DateTime.Now.Minute+","+ System.DateTime.Now.Second);
           admobdemo.Instacce.ShowId();
        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            //我的信息生效
            MyBag.instance.ItemTextStartTime = true;
            MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"当前设备未联网": "Your mobile phone is not connected";
            AdItemindex = -1;
        }
       
    }
    /// <summary>
    /// 获取广告奖励 
    /// </summary>
    /// <param name="i"></param>
    public void GetAdItem(int i) {
        // Indices 2 and 3 are rerolled. Random.Range with int arguments excludes the upper bound,
        // so it returns 0 to 100. Values 80 to 100 (21 of 101 outcomes, about 21%) give 3; the
        // rest give 2.
        if (i == 3 || i == 2)
        {
            i = UnityEngine.Random.Range(0, 100 + 1) >= 80 ? 3 : 2;
        }
        // Each item grant goes through MyBag.SetItem; when it returns false, the reward becomes
        // 500 money instead.
        switch (i)
        {
            //钱
            case 1:
                Money(500);
                //我的信息生效
                MyBag.instance.ItemTextStartTime = true;
                MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得500金币": "Get 500 gold coins";
                break;
            //矿泉水
            case 2:
                if (MyBag.instance.SetItem(1, 905,5)) {
                    //我的信息生效
                    MyBag.instance.ItemTextStartTime = true;
                    MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得5瓶矿泉水": "Get 5 bottles of NongFu Spring";
                }
                else
                {
                    Money(500);
                    //我的信息生效
                    MyBag.instance.ItemTextStartTime = true;
                    MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币" : "Backpack full, get 500 gold coins";
                }
                break;
            //威士忌
            case 3:
                if (MyBag.instance.SetItem(1, 906,5))
                {
                    //我的信息生效
                    MyBag.instance.ItemTextStartTime = true;
                    MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得5瓶威士忌": "Get 5 bottles of whiskey";
                }
                else
                {
                    Money(500);
                    //我的信息生效
                    MyBag.instance.ItemTextStartTime = true;
                    MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币": "Backpack full, get 500 gold coins";
                }
                break;
            //弹夹
            case 4:
                // Ammo depends on Player.instance.id, and integer division by 1000 picks the
                // thousands band. For example, 1002 / 1000 = 1 gives item 101, while 1003 and 1004
                // are handled by the next branch with item 102.
                if (Player.instance.id /1000==1 && Player.instance.id!= 1003&& Player.instance.id != 1004)
                {
                    if (MyBag.instance.SetItem(1, 101, 5))
                    {
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得5个手枪弹夹": "Get 5 HandGun Cartridge";
                    }
                    else
                    {
                        Money(500);
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币": "Backpack full, get 500 gold coins";
                    }
                }
                else if (Player.instance.id == 1003 || Player.instance.id == 1004)
                {
                    if (MyBag.instance.SetItem(1, 102, 5))
                    {
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得5个左轮弹夹": "Get 5 Revolver Cartridge";
                    }
                    else
                    {
                        Money(500);
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币": "Backpack full, get 500 gold coins";
                    }
                }
                else if (Player.instance.id/2000==1 || Player.instance.id/4000 == 1)
                {
                    if (MyBag.instance.SetItem(1, 401, 5))
                    {
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得5个步枪弹夹": "Get 5 Rifle Cartridge";
                    }
                    else
                    {
                        Money(500);
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币": "Backpack full, get 500 gold coins";
                    }
                }
                else if (Player.instance.id / 3000 == 1 && Player.instance.id != 3002 && Player.instance.id != 3007)
                {
                    if (MyBag.instance.SetItem(1, 301, 5))
                    {
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得5个散弹枪弹药盒": "Get 5 ShotGun Cartridge";
                    }
                    else
                    {
                        Money(500);
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币": "Backpack full, get 500 gold coins";
                    }
                }
                else if (Player.instance.id == 3002 || Player.instance.id == 3007)
                {
                    if (MyBag.instance.SetItem(1, 302, 5))
                    {
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得5个榴弹枪弹药盒": "Get 5 Grenade Launcher Cartridge";
                    }
                    else
                    {
                        Money(500);
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币": "Backpack full, get 500 gold coins";
                    }
                }
                else if (Player.instance.id / 5000 == 1)
                {
                    if (MyBag.instance.SetItem(1, 501, 3))
                    {
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得3个狙击枪弹药盒": "Get 3 Sniper Rifle Cartridge";
                    }
                    else
                    {
                        Money(500);
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币": "Backpack full, get 500 gold coins";
                    }
                }
                else if (Player.instance.id == 6001)
                {
                    if (MyBag.instance.SetItem(1, 601, 1))
                    {
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得1个机枪弹药箱": "Get 5 Machine Gun Cartridge";
                    }
                    else
                    {
                        Money(500);
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币": "Backpack full, get 500 gold coins";
                    }
                }
                else if (Player.instance.id /7000 == 1 && Player.instance.id != 7003)
                {
                    if (MyBag.instance.SetItem(1, 701, 5))
                    {
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得5个火箭弹": "Get 5 Rockets";
                    }
                    else
                    {
                        Money(500);
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币": "Backpack full, get 500 gold coins";
                    }
                }
                else if (Player.instance.id == 7003)
                {
                    if (MyBag.instance.SetItem(1, 702, 5))
                    {
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得5个RPG-7火箭弹": "Get 5 RPG-7 Rockets";
                    }
                    else
                    {
                        Money(500);
                        //我的信息生效
                        MyBag.instance.ItemTextStartTime = true;
                        MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"背包满了,获得500金币": "Backpack full, get 500 gold coins";
                    }
                }
                else if (Player.instance.id==0 || Player.instance.id == 8001)
                {
                    Money(500);
                    //我的信息生效
                    MyBag.instance.ItemTextStartTime = true;
                    MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"你没有使用任何枪,奖励自动转为500金币": "You did not use any gun, the reward automatically turned to 500 gold coins";
                }
                break;
            //自瞄
            case 5:
                // Sets AimNum to -3; the message tells the player three uses are granted.
                Player.instance.AimNum = -3;
                //我的信息生效
                MyBag.instance.ItemTextStartTime = true;
                MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"获得三次自瞄技能": "You can use three skills now";
                break;
        }
        // Cleared for every index, including values outside 1 to 5 that match no case.
        AdItemindex = -1;
    }
    /// <summary>
    /// 打开广告
    /// </summary>
    public void OpenAD() {
        // Opens the ad panel in its first state: the reward description for the current language
        // (Jiangli1 for non-Chinese, Jiangli for Chinese), the "好的" child shown and the "奖励按钮"
        // child hidden. ADOk later swaps these.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Ad.SetActive(true);
            if (!SetUpController.instance.Chinese)
            {
                SetUpController.instance.Jiangli1.gameObject.SetActive(true);
                SetUpController.instance.Jiangli.gameObject.SetActive(false);
            }
            else {
                SetUpController.instance.Jiangli.gameObject.SetActive(true);
                SetUpController.instance.Jiangli1.gameObject.SetActive(false);
            }
            // Transform.Find searches direct children by name, so renaming these children makes
            // Find return null and this line throw.
            Ad.transform.Find("好的").gameObject.SetActive(true);
            Ad.transform.Find("奖励按钮").gameObject.SetActive(false);
            GetAdItemButton.SetActive(false);


        }
        else if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            //我的信息生效
            MyBag.instance.ItemTextStartTime = true;
            MyBag.instance.ItemText.text = SetUpController.instance.Chinese ?"当前设备未联网" : "Your mobile phone is not connected";
        }
    }
    /// <summary>
    /// 关闭广告
    /// </summary>
    public void CloseAD() {
        Ad.SetActive(false);
    }
    /// <summary>
    /// 广告提示
    /// </summary>
    public void ADOk() {
        // Second panel state: hides the "Text" child and both reward descriptions, and swaps "好的"
        // for "奖励按钮". When offline, it leaves the panel as it is and shows the notice.
        if (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork || Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            Ad.transform.Find("Text").gameObject.SetActive(false);
            SetUpController.instance.Jiangli1.gameObject.SetActive(false);
            SetUpController.instance.Jiangli.gameObject.SetActive(false);
            Ad.transform.Find("好的").gameObject.SetActive(false);
            Ad.transform.Find("奖励按钮").gameObject.SetActive(true);

        }
        else if ( Application.internetReachability == NetworkReachability.NotReachable)
        {
            //我的信息生效
            MyBag.instance.ItemTextStartTime = true;
            MyBag.instance.ItemText.text =SetUpController.instance.Chinese ? "当前设备未联网" :"Your mobile phone is not connected";
        }
    }
}
