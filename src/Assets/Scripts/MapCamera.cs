using UnityEngine;

public class MapCamera : MonoBehaviour {

    Vector3 offset;
    public Transform Player;
	// Use this for initialization
	void Start () {
        // The starting gap to Player is kept fixed; rotation is never followed.
        offset = transform.position - Player.position;
	}
	
	// Update is called once per frame
	void Update () {
        transform.position = Player.position + offset;
	}
}
