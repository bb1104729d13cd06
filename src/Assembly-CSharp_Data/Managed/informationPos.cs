/*
 * Keeps this object at the offset from Player that was captured in Start.
 */
using UnityEngine;

//说明框位置
public class informationPos : MonoBehaviour
{
	private Vector3 _offset;

	public Transform Player;

	private void Start()
	{
		_offset = Player.position - transform.position;
	}

	private void Update()
	{
		transform.position = Player.position - _offset;
	}
}
