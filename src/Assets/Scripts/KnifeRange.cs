/*
 * Keeps a list of enemy-tagged objects inside this trigger, reachable through the static instance
 * after Start runs; exits leave removal to the enemy's Zombie component.
 */
using System.Collections.Generic;
using UnityEngine;

public class KnifeRange : MonoBehaviour {
    public static KnifeRange instance;
    public List<GameObject> Enemys = new List<GameObject>();
    void Start () {
        instance = this;
	}
	
    // Update is called once per frame
    void Update () {
		
	}
    void OnTriggerEnter(Collider collider)
    {
        if (collider != null && collider.tag == "Enemy")
        {
            Enemys.Add(collider.gameObject);
        }
    }
    void OnTriggerExit(Collider collider)
    {
        if (collider != null && collider.tag == "Enemy")
        {
            // Enemys is not changed here; this line calls RemoveThis instead.
            collider.gameObject.GetComponent<Zombie>().RemoveThis();
        }
    }
}
