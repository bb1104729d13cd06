using UnityEngine;

public class ZombieAttackRange : MonoBehaviour
{
    private ZombieMoveAi _moveAi;
    private Player _player;


    private CapsuleCollider _sphere;


    private void Start()
    {
        _moveAi = transform.parent.GetComponent<ZombieMoveAi>();
        _player = GameController.Instance.transform.Find("Player").GetComponent<Player>();
        _sphere = GetComponent<CapsuleCollider>();
    }


    private void OnTriggerStay(Collider co)
    {
        if (_player.IsDead)
        {
            return;
        }

        if (!co.gameObject.CompareTag("Player"))
        {
            return;
        }

        if (!_player.Move)
        {
            _moveAi.PlayerIdel = true;
        }

        _sphere.radius = 5;
        _moveAi.Attcak();
    }

    private void OnTriggerExit(Collider co)
    {
        if (_player.IsDead)
        {
            return;
        }

        if (!co.gameObject.CompareTag("Player"))
        {
            return;
        }

        transform.parent.GetComponent<ZombieMoveAi>().AttackTime = 0;
        _sphere.radius = 2.5f;
        transform.parent.GetComponent<ZombieMoveAi>().PlayerIdel = false;
    }
}
