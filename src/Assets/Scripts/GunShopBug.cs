/*
 * While the player is inside this trigger, it makes the parent's box collider a trigger so the
 * player can pass through, and swaps in a fixed larger box; on exit it restores the saved box and
 * makes the parent solid again.
 */
using UnityEngine;

public class GunShopBug : MonoBehaviour
{
    private BoxCollider _parentBoxCollider;
    private BoxCollider _thisBoxCollider;
    private Vector3 _center, _size;
    // Use this for initialization
    void Start()
    {
        // Saves the original box so OnTriggerExit can put it back.
        _parentBoxCollider = transform.parent.GetComponent<BoxCollider>();
        _thisBoxCollider = GetComponent<BoxCollider>();
        _center = _thisBoxCollider.center;
        _size = _thisBoxCollider.size;
    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// The fixed center and size replace the saved ones until the player leaves.
    /// </summary>
    void OnTriggerStay(Collider collider)
    {
        if (collider.tag == "Player")
        {
            _parentBoxCollider.isTrigger = true;
            _thisBoxCollider.center = new Vector3(0.04872589f, 2.435395f, 2.435395f);
            _thisBoxCollider.size = new Vector3(6.090763f, 3.493701f, 11.23171f);
        }


    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.tag == "Player")
        {
            _thisBoxCollider.center = _center;
            _thisBoxCollider.size = _size;
            _parentBoxCollider.isTrigger = false;
        }
    }
}
