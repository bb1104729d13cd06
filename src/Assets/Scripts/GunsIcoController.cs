/*
 * Each frame, shows the current weapon's icon and ammo text, read from Player.instance and
 * WeaponController.
 */
using UnityEngine;

public class GunsIcoController : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it is set before any Start runs.
    /// </summary>
    public static GunsIcoController Instance;
    UISprite _gunIco;
    UILabel _bullet;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        _gunIco = transform.Find("GunIco").GetComponent<UISprite>();
        _bullet = transform.Find("Bullet").GetComponent<UILabel>();
    }

    void Update()
    {
        int id = Player.instance.id;
        WeaponController.Weapons weapon = WeaponController.Instance.GetObjectInfoById(id);

        if (id < 8000)
        {
            // For 6001 only the loaded count is shown, with no maximum.
            if (id == 6001)
            {
                _gunIco.spriteName = weapon.Name;
                _bullet.text = Player.instance.BulletNum.ToString();
            }
            else
            {
                // Id 0 keeps the previous icon and still shows the ammo counts.
                if (id != 0)
                {
                    _gunIco.spriteName = weapon.Name;
                }
                _bullet.text = Player.instance.BulletNum + "/" + Player.instance.BulletMaxNum;
            }
        }
        else
        {
            _gunIco.spriteName = weapon.Name;
            _bullet.text = SetUpController.instance.Chinese ? "武士刀" : "katana";
        }
    }
}
