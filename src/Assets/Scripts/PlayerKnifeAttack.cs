/*
 * Runs a four-swing knife combo. Attack starts a swing only when none is in progress, steps
 * KnifeIndex 1, 2, 3, 4 and back to 1, and fires the animator's Knife trigger. Update ends the
 * swing after AttackTime and resets the combo to 0 when no new swing follows within ComboTime.
 */
using UnityEngine;

//玩家挥刀
public class PlayerKnifeAttack : MonoBehaviour
{
    public static PlayerKnifeAttack instance;
    //正在挥刀
    public bool IsAttcaked;
    //这一刀已经砍到僵尸
    public bool IsDamaged;
    //连击的第几刀,第四刀是重击
    public int KnifeIndex;
    //一刀的时间
    public float AttackTime = 0.5f;
    //一刀之后多久没有下一刀,连击重新开始
    public float ComboTime = 1f;
    private float _time;
    private Animator _animator;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        _animator = GetComponent<Animator>();
    }

    void Update()
    {
        _time += Time.deltaTime;
        if (IsAttcaked && _time >= AttackTime)
        {
            IsAttcaked = false;
        }
        // With the defaults a swing ends 0.5 s after it began and the combo resets at 1.5 s, so
        // the next Attack after that starts again at 1.
        if (!IsAttcaked && KnifeIndex != 0 && _time >= AttackTime + ComboTime)
        {
            KnifeIndex = 0;
        }
    }

    //挥一刀
    public void Attack()
    {
        if (IsAttcaked)
        {
            return;
        }
        KnifeIndex = KnifeIndex >= 4 ? 1 : KnifeIndex + 1;
        IsAttcaked = true;
        IsDamaged = false;
        _time = 0;
        _animator.SetInteger("KnifeIndex", KnifeIndex);
        _animator.SetTrigger("Knife");
    }

    //刀按钮
    public void Knife()
    {
        if (Player.instance.IsNoToChange("刀"))
        {
            Player.instance.ChangeKnife();
        }
    }
}
