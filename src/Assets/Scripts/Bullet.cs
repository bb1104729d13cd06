/*
 * Flies the bullet along its facing at Speed units per second and removes it after LifeTime
 * seconds, or on entering an Enemy-tagged collider, whose Zombie then loses
 * Player.instance.Damaged from NowBlood.
 */
using UnityEngine;

//子弹: 向前飞,打到僵尸扣血
public class Bullet : MonoBehaviour
{
    public float Speed = 300f;
    public float LifeTime = 2f;
    private float _time;

    void Update()
    {
        transform.position += transform.forward * Speed * Time.deltaTime;
        _time += Time.deltaTime;
        if (_time > LifeTime)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        if (collider.tag == "Enemy")
        {
            Zombie zombie = collider.GetComponent<Zombie>();
            zombie.NowBlood -= Player.instance.Damaged;
            zombie.Red();
            Destroy(gameObject);
        }
    }
}
