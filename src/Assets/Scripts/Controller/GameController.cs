/*
 * Holds the scene references the weapon code uses and finds a weapon's model among the right
 * hand's children by the Name WeaponController stores for its id. Awake sets Instance and records
 * each hand child's local position, which SetHandGunPos later restores for the current gun of
 * Player.instance. GetGun, and so ShowGun and HideGun, need WeaponController's table already
 * loaded.
 */
using System.Collections.Generic;
using UnityEngine;

//游戏控制: 玩家, 背景音乐, 手里的枪, 子弹, 僵尸巡逻点
public class GameController : MonoBehaviour
{
    public static GameController Instance;
    //右手,下面是各把枪的模型(以中文名命名)和武士刀
    public Transform PlayRightHand;
    //僵尸巡逻的点
    public List<Transform> ZombelPos = new List<Transform>();
    //睡觉可能得到的武器,从弱到强
    public int[] Id;
    //子弹和枪口火光的位置
    public Transform BulletPos1;
    public Transform BulletPos2;
    public Transform BulletPos3;
    public Transform BulletPos4;
    public GameObject Light1;
    public GameObject Light2;
    public GameObject Light3;
    public GameObject Light4;
    //子弹预制体,按武器种类(id / 1000)排列
    public Transform[] Bullets;
    //每把枪放下时的位置
    private readonly Dictionary<Transform, Vector3> _gunPos = new Dictionary<Transform, Vector3>();

    void Awake()
    {
        Instance = this;
        for (int i = 0; i < PlayRightHand.childCount; i++)
        {
            _gunPos[PlayRightHand.GetChild(i)] = PlayRightHand.GetChild(i).localPosition;
        }
    }

    //获取手里那把枪的模型
    public Transform GetGun(int id)
    {
        return PlayRightHand.Find(WeaponController.Instance.GetObjectInfoById(id).Name);
    }

    public void ShowGun(int id)
    {
        GetGun(id).gameObject.SetActive(true);
    }

    public void HideGun(int id)
    {
        GetGun(id).gameObject.SetActive(false);
    }

    public void HideAllGuns()
    {
        for (int i = 0; i < PlayRightHand.childCount; i++)
        {
            PlayRightHand.GetChild(i).gameObject.SetActive(false);
        }
    }

    //获取这把武器的子弹
    public Transform GetBullet(int id)
    {
        // Integer division takes the thousands digit: id 3005 gives 3005 / 1000 - 1 = 2, the third
        // prefab, while an id under 1000 gives -1 and throws.
        return Bullets[id / 1000 - 1];
    }

    //停火后把枪放回原位
    public void SetHandGunPos()
    {
        int id = Player.instance.id;
        // Ids outside 1001 to 7999 leave the hand unchanged; only those are looked up among the
        // positions recorded in Awake.
        if (id > 1000 && id < 8000)
        {
            GetGun(id).localPosition = _gunPos[GetGun(id)];
        }
    }
}
