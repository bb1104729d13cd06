/*
 * Trigger child of a zombie that drives its melee. While the player stays inside, it calls Attcak
 * and widens the capsule from 2.5 to 5, so the player must move farther away to leave than to
 * enter. Leaving resets the attack timer, the radius and PlayerIdel. Both handlers do nothing once
 * the player is dead.
 */
using UnityEngine;

public class ZombieAttackRange : MonoBehaviour
{
    private ZombieMoveAi _moveAi;
    private Player _player;


    private CapsuleCollider _capsule;


    private void Start()
    {
        _moveAi = transform.parent.GetComponent<ZombieMoveAi>();
        _player = GameController.Instance.transform.Find("Player").GetComponent<Player>();
        _capsule = GetComponent<CapsuleCollider>();
    }


    private void OnTriggerStay(Collider other)
    {
        if (_player.IsDead)
        {
            return;
        }

        if (!other.gameObject.CompareTag("Player"))
        {
            return;
        }

        // A standing player makes the AI idle instead of run; SeePlayer applies this within 15
        // units.
        if (!_player.Move)
        {
            _moveAi.PlayerIdel = true;
        }

        _capsule.radius = 5;
        _moveAi.Attcak();
    }

    private void OnTriggerExit(Collider other)
    {
        if (_player.IsDead)
        {
            return;
        }

        if (!other.gameObject.CompareTag("Player"))
        {
            return;
        }

        _moveAi.AttackTime = 0;
        _capsule.radius = 2.5f;
        _moveAi.PlayerIdel = false;
    }
}
