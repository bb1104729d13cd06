using UnityEngine;

public class MapCamera : MonoBehaviour {

    Vector3 offect;
    public Transform Player;
	// Use this for initialization
	void Start () {
        offect = transform.position - Player.position;
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = Player.position + offect;
	}
}
