using UnityEngine;

//说明框位置
public class informationPos : MonoBehaviour
{
	private Vector3 _offsect;

	public Transform Player;

	private void Start()
	{
		_offsect = Player.position - base.transform.position;
	}

	private void Update()
	{
		base.transform.position = Player.position - _offsect;
	}
}
