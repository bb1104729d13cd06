/*
 * Builds a table of Weapons keyed by Id once in Awake, from the comma-separated lines of
 * WeaponsData, and serves lookups from it through Instance. Fields 0 to 8 fill the stats, and the
 * remaining fields fill Bpos1 to Bpos12 and then Spos1 to Spos12 in that order.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

//武器和物品的数据表
public class WeaponController : MonoBehaviour
{
    public static WeaponController Instance;
    //数据文件(Assets/Resources/Weapons.txt),每行一个物品
    public TextAsset WeaponsData;
    private readonly Dictionary<int, Weapons> _weapons = new Dictionary<int, Weapons>();

    public class Weapons
    {
        public int Id;
        //中文名,也是图标名
        public string Name;
        //英文名
        public string Ename;
        //每发伤害
        public float Damage;
        public float Rate1;
        //两发之间的时间
        public float Rate2;
        //弹夹容弹量
        public int Clip;
        //商店价格
        public int Price;
        //开火方式 1手枪 2冲锋枪 3散弹枪 4步枪 5狙击枪 6机枪 7火箭筒,其他0
        public int WeaponType;
        //子弹位置
        public float Bpos1, Bpos2, Bpos3, Bpos4, Bpos5, Bpos6, Bpos7, Bpos8, Bpos9, Bpos10, Bpos11, Bpos12;
        //枪口火光位置
        public float Spos1, Spos2, Spos3, Spos4, Spos5, Spos6, Spos7, Spos8, Spos9, Spos10, Spos11, Spos12;
    }

    void Awake()
    {
        Instance = this;
        //格式: Id,Name,Ename,Damage,Rate1,Rate2,Clip,Price,WeaponType,Bpos1..Bpos12,Spos1..Spos12(省略的为0)
        foreach (string line in WeaponsData.text.Split('\n'))
        {
            // Trim also drops the carriage return left by Windows line endings, so such files
            // still parse after splitting on '\n'.
            string row = line.Trim();
            if (row.Length == 0 || row.StartsWith("#"))
            {
                continue;
            }
            string[] c = row.Split(',');
            float[] pos = new float[24];
            // Stops at 24 values or at the row's end. A row of 21 fields sets Bpos1 to Bpos12 and
            // leaves every Spos at 0, and fields past the 33rd are ignored.
            for (int i = 0; i < pos.Length && i + 9 < c.Length; i++)
            {
                // InvariantCulture reads a dot as the decimal point on any locale. An empty or bad
                // field throws and stops Awake, so later rows never load.
                pos[i] = float.Parse(c[i + 9], CultureInfo.InvariantCulture);
            }
            Weapons w = new Weapons
            {
                Id = int.Parse(c[0]),
                Name = c[1],
                Ename = c[2],
                Damage = float.Parse(c[3], CultureInfo.InvariantCulture),
                Rate1 = float.Parse(c[4], CultureInfo.InvariantCulture),
                Rate2 = float.Parse(c[5], CultureInfo.InvariantCulture),
                Clip = int.Parse(c[6]),
                Price = int.Parse(c[7]),
                WeaponType = int.Parse(c[8]),
                Bpos1 = pos[0], Bpos2 = pos[1], Bpos3 = pos[2], Bpos4 = pos[3], Bpos5 = pos[4], Bpos6 = pos[5],
                Bpos7 = pos[6], Bpos8 = pos[7], Bpos9 = pos[8], Bpos10 = pos[9], Bpos11 = pos[10], Bpos12 = pos[11],
                Spos1 = pos[12], Spos2 = pos[13], Spos3 = pos[14], Spos4 = pos[15], Spos5 = pos[16], Spos6 = pos[17],
                Spos7 = pos[18], Spos8 = pos[19], Spos9 = pos[20], Spos10 = pos[21], Spos11 = pos[22], Spos12 = pos[23]
            };
            // Assigning through the indexer lets a repeated Id replace the earlier row instead of
            // throwing.
            _weapons[w.Id] = w;
        }
    }

    //按ID获取物品信息,没有则为null
    public Weapons GetObjectInfoById(int id)
    {
        Weapons w;
        return _weapons.TryGetValue(id, out w) ? w : null;
    }
}
