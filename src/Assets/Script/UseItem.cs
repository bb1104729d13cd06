/*
 * Keeps one equipment slot: a weapon id saved in PlayerPrefs under "UseItem" plus the slot's
 * index, an icon named after WeaponController's entry for that id, and a bullet label filled from
 * PlayerInformation. Equipping first hands any weapon already in the slot back to MyBag. Clicking
 * the slot makes Player hold its weapon, and while Player holds it, Update copies Player's live
 * bullet count into the label every frame.
 */
using UnityEngine;

//装备栏的一格
public class UseItem : MonoBehaviour
{
    //装备的武器,0为空
    public int id;
    //第几格,由MyBag设置
    public int UseItemIndex;
    //武器图标
    public UISprite ItemSprite;
    //子弹数
    public UILabel BulletText;

    void Start()
    {
        //读取存档里这一格的武器
        if (PlayerPrefs.GetInt("UseItem" + UseItemIndex) != 0)
        {
            id = PlayerPrefs.GetInt("UseItem" + UseItemIndex);
            ItemSprite.spriteName = WeaponController.Instance.GetObjectInfoById(id).Name;
            UpdateBulletNum();
        }
    }

    //装备武器,原来的武器放回背包,背包放不下则不装备
    public bool SetItem(int id)
    {
        // If the slot is occupied and MyBag refuses the old weapon, the slot, the saved key and
        // the icon stay as they were and false is returned.
        if (this.id != 0 && !MyBag.instance.SetItem(1, this.id, 1))
        {
            return false;
        }
        this.id = id;
        PlayerPrefs.SetInt("UseItem" + UseItemIndex, id);
        ItemSprite.spriteName = WeaponController.Instance.GetObjectInfoById(id).Name;
        UpdateBulletNum();
        return true;
    }

    //更新子弹数,手里的就是这把武器时玩家也重新读取
    public void UpdateBulletNum()
    {
        int bullet = PlayerInformation.instance.GetBullet(id);
        int maxBullet = PlayerInformation.instance.GetMaxBullet(id);
        // Id 6001 shows only the current count, e.g. "12", while every other id shows current over
        // max, e.g. "12/30".
        BulletText.text = id == 6001 ? bullet.ToString() : bullet + "/" + maxBullet;
        if (Player.instance.id == id)
        {
            Player.instance.BulletNum = bullet;
            Player.instance.BulletMaxNum = maxBullet;
        }
    }

    //手里的就是这把武器时,子弹数跟着玩家的
    void Update()
    {
        if (id != 0 && Player.instance.id == id)
        {
            BulletText.text = id == 6001 ? Player.instance.BulletNum.ToString() : Player.instance.BulletNum + "/" + Player.instance.BulletMaxNum;
        }
    }

    //点击装备栏: 拿起这把武器
    void OnClick()
    {
        if (id != 0 && Player.instance.IsNoToChange("枪"))
        {
            Player.instance.id = id;
            Player.instance.UpdateGun();
            MyBag.instance.ChangeUseItemColor(UseItemIndex);
        }
    }
}
