using UnityEngine;

public class GunShopBug : MonoBehaviour
{
    private BoxCollider _boxCollider;
    private BoxCollider _thisBoxCollider;
    private Vector3 c, s;
    // Use this for initialization
    void Start()
    {
        _boxCollider = transform.parent.GetComponent<BoxCollider>();
        _thisBoxCollider = GetComponent<BoxCollider>();
        c = _thisBoxCollider.center;
        s = _thisBoxCollider.size;
    }

    // Update is called once per frame
    void Update()
    {

    }
    void OnTriggerStay(Collider collider)
    {
        if (collider.tag == "Player")
        {
            _boxCollider.isTrigger = true;
            _thisBoxCollider.center = new Vector3((float)0.04872589, (float)2.435395, (float)2.435395);
            _thisBoxCollider.size = new Vector3((float)6.090763, (float)3.493701, (float)11.23171);
        }


    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.tag == "Player")
        {
            _thisBoxCollider.center = c;
            _thisBoxCollider.size = s;
            _boxCollider.isTrigger = false;
        }
    }
}
