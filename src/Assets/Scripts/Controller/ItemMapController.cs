using System.Collections.Generic;
using UnityEngine;

public class ItemMapController : MonoBehaviour
{
	public static ItemMapController instance;
	public GameObject[] Items;
	public List<Transform> MapItems = new List<Transform>();
	public List<Transform> MapItems2 = new List<Transform>();
	public List<GameObject> ItemsGameObjects = new List<GameObject>();

	public GameObject ZombiePrefab;
	
	public GameObject Zombies;
	
	public int ZombieNum;
	public int ZombieStartNum;
	public int ZombieStartNowNum;
	
	public List<GameObject> ZombieGameObjects = new List<GameObject>();
	public int ZombieWave = 1;

	public int Possibility ;

	public float time ;
	public int Bossindex;
	//丧尸伤害
	public int ZombleDamage = 5;

	private void Start()
	{
		Possibility = 0;
		instance = this;
		ZombiePossibility();
	}

	//丧尸产出
	public void ZombiePossibility()
	{
		if (Home.Instance.Day >= 1 && Home.Instance.Day <= 7)
		{
			Possibility = Random.Range(30, 41);
			ZombleDamage = 5;
		}

		if (Home.Instance.Day >= 8 && Home.Instance.Day <= 14)
		{
			Possibility = Random.Range(40, 51);
			ZombleDamage = 6;
		}

		if (Home.Instance.Day >= 15 && Home.Instance.Day <= 21)
		{
			Possibility = Random.Range(50, 61);
			ZombleDamage = 7;
		}

		if (Home.Instance.Day >= 22 && Home.Instance.Day <= 28)
		{
			Possibility = Random.Range(60, 71);
			ZombleDamage = 8;
		}

		if (Home.Instance.Day >= 29 && Home.Instance.Day <= 35)
		{
			Possibility = Random.Range(70, 81);
			ZombleDamage = 9;
		}

		if (Home.Instance.Day >= 36 && Home.Instance.Day <= 42)
		{
			Possibility = Random.Range(80, 91);
			ZombleDamage = 10;
		}

		if (Home.Instance.Day >= 43 && Home.Instance.Day <= 49)
		{
			Possibility = Random.Range(90, 99);
			ZombleDamage = 11;
		}

		if (Home.Instance.Day == 50)
		{
			Possibility = 100;
			ZombleDamage = 12;
		}
	}

	public void CreateItem(int day)
	{
		if (transform.Find("Zombies(Clone)") != null && !Home.Instance.IsOut)
		{
			Destroy(transform.Find("Zombies(Clone)").gameObject);
			
		}
		
		var num = 0;
		var index = 0;
		string ItemType = string.Empty;
		var CanNew = false;

		if (ItemsGameObjects.Count > 0)
		{
			for (int j = 0; j < ItemsGameObjects.Count; j++)
			{
				Destroy(ItemsGameObjects[j]);

			}
			ItemsGameObjects.Clear();
		}

		if (MapItems.Count == 0 && MapItems2.Count > 0)
		{
			for (int j = 0; j < MapItems2.Count; j++)
			{
				MapItems.Add(MapItems2[j]);
			}
			MapItems2.Clear();
		}

		for (int j = 0; j < MapItems.Count; j++)
		{
			MapItems[j].GetComponent<Light>().enabled = true;
		}
		ZombieStartNum = ZombieNum * ZombieWave;
		ZombieStartNowNum = ZombieStartNum;
		var zombies = Instantiate(Zombies, Vector3.zero, Quaternion.identity);
		zombies.transform.parent = transform;

		//第一天能扔到的物品
		if (day == 1)
		{
			for (int j = 0; j < 6; j++)
			{
				switch (j)
				{
					case 0:
						num = 5;
						index = 1001;
						break;
					case 1:
						num = 5;
						index = 1002;
						break;
					case 2:
						num = 11;
						index = 101;
						break;
					case 3:
						num = 11;
						index = 806;
						break;
					case 4:
						num = 11;
						index = 905;
						break;
					case 5:
						num = 7;
						index = 801;
						break;
				}

				int z = 0;
				var can = true;
				for (int i = 0; i < num; i++)
				{
					if (can)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								can = false;
								break;
							}
						}

					}

					var a = Random.Range(0, MapItems.Count);

					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[a].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
                        zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[a].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[z], MapItems[a].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[a];
					MapItems2.Add(MapItems[a]);
					MapItems.Remove(MapItems[a]);
				}
			}
		}

		//前七天能扔到的物品
		if (day >= 2 && day <= 7)
		{
			for (int j = 0; j < 7; j++)
			{
				int z = 0;
				var can = true;
				CanNew = false;
				ItemType = string.Empty;
				switch (j)
				{
					case 0:
						num = 5;
						ItemType = "手枪";
						break;
					case 1:
						num = 10;
						ItemType = "手枪弹夹";
						break;
					case 2:
						num = 5;
						index = 401;
						ItemType = string.Empty;
						break;
					case 3:
						num = 5;
						ItemType = "AB手电筒";
						break;
					case 4:
						num = 9;
						index = 806;
						ItemType = string.Empty;
						break;
					case 5:
						num = 8;
						index = 905;
						ItemType = string.Empty;
						break;
					case 6:
						num = 8;
						index = 901;
						ItemType = string.Empty;
						break;
				}

				for (int i = 0; i < num; i++)
				{
					if (can)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							switch (ItemType)
							{
								case "手枪":
									index = Random.Range(1001, 1006);
									CanNew = true;
									break;
								case "手枪弹夹":
									index = Random.Range(101, 103);
									CanNew = true;
									break;
								case "AB手电筒":
									index = Random.Range(801, 803);
									CanNew = true;
									break;
								default:
									CanNew = false;
									break;
							}

							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								if (!CanNew)
								{
									can = false;
								}

								break;
							}
						}
					}
                    if (z == 0 && index != 1003)
                    {
                        for (int k = 0; k < Items.Length; k++)
                        {
                            if (Items[k].GetComponent<Item>().id == index)
                            {
                                z = k;
                                break;
                            }
                        }
                    }

					var a = Random.Range(0, MapItems.Count);
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[a].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[a].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
					}

					var item = Instantiate(Items[z], MapItems[a].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[a];
					MapItems2.Add(MapItems[a]);
					MapItems.Remove(MapItems[a]);
				}
			}
		}

		//8号到14天能扔到的物品
		if (day >= 8 && day <= 14)
		{
			for (int j = 0; j < 8; j++)
			{
				int z = 0;
				var can = true;
				CanNew = false;
				ItemType = string.Empty;
				switch (j)
				{
					case 0:
						num = 5;
						ItemType = "手枪";
						break;
					case 1:
						num = 5;
						ItemType = "手枪弹夹";
						break;
					case 2:
						num = 5;
						ItemType = "冲锋枪";
						break;
					case 3:
						num = 10;
						index = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 5;
						index = 301;
						ItemType = string.Empty;
						break;
					case 5:
						num = 8;
						index = 806;
						ItemType = string.Empty;
						break;
					case 6:
						num = 6;
						index = 905;
						ItemType = string.Empty;
						break;
					case 7:
						num = 6;
						index = 901;
						ItemType = string.Empty;
						break;
				}

				for (int i = 0; i < num; i++)
				{
					if (can)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							switch (ItemType)
							{
								case "手枪":
									index = Random.Range(1001, 1006);
									CanNew = true;
									break;
								case "手枪弹夹":
									index = Random.Range(101, 103);
									CanNew = true;
									break;
								case "冲锋枪":
									index = Random.Range(2001, 2003);
									CanNew = true;
									break;
								default:
									CanNew = false;
									break;
							}

							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								if (!CanNew)
								{
									can = false;
								}

								break;
							}
						}
					}

					if (z == 0 && index != 1003)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								break;
							}
						}
					}

					var a = Random.Range(0, MapItems.Count);
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[a].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[a].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[z], MapItems[a].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[a];
					MapItems2.Add(MapItems[a]);
					MapItems.Remove(MapItems[a]);
				}
			}
		}

		if (day >= 15 && day <= 21)
		{
			for (int j = 0; j < 10; j++)
			{
				int z = 0;
				var can = true;
				CanNew = false;
				ItemType = string.Empty;
				switch (j)
				{
					case 0:
						num = 2;
						ItemType = "手枪";
						break;
					case 1:
						num = 5;
						ItemType = "手枪弹夹";
						break;
					case 2:
						num = 3;
						ItemType = "冲锋枪";
						break;
					case 3:
						num = 5;
						index = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 5;
						ItemType = "散弹枪";
						break;
					case 5:
						num = 10;
						index = 301;
						ItemType = string.Empty;
						break;
					case 6:
						num = 5;
						ItemType = "ABC手电筒";
						break;
					case 7:
						num = 7;
						ItemType = "大小电池";
						break;
                    case 8:
                        num = 4;
                        index = 905;
                        ItemType = string.Empty;
                        break;
					case 9:
						num = 4;
						ItemType = "AB罐头";
						break;
				}

				for (int i = 0; i < num; i++)
				{
					if (can)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							switch (ItemType)
							{
								case "手枪":
									index = Random.Range(1001, 1006);
									CanNew = true;
									break;
								case "手枪弹夹":
									index = Random.Range(101, 103);
									CanNew = true;
									break;
								case "冲锋枪":
									index = Random.Range(2001, 2003);
									CanNew = true;
									break;
								case "散弹枪":
									index = Random.Range(3001, 3008);
									CanNew = true;
									break;
								case "ABC手电筒":
									index = Random.Range(801, 804);
									CanNew = true;
									break;
								case "大小电池":
									index = Random.Range(806, 808);
									CanNew = true;
									break;
								case "AB罐头":
									index = Random.Range(901, 903);
									CanNew = true;
									break;
								default:
									CanNew = false;
									break;
							}

							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								if (!CanNew)
								{
									can = false;
								}

								break;
							}
						}
					}

					if (z == 0 && index != 1003)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								break;
							}
						}
					}

					var a = Random.Range(0, MapItems.Count);

					
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[a].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[a].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[z], MapItems[a].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[a];
					MapItems2.Add(MapItems[a]);
					MapItems.Remove(MapItems[a]);
				}
			}
		}

		if (day >= 22 && day <= 28)
		{
			for (int j = 0; j < 11; j++)
			{
				int z = 0;
				var can = true;
				CanNew = false;
				ItemType = string.Empty;
				switch (j)
				{
					case 0:
						num = 2;
						ItemType = "手枪";
						break;
					case 1:
						num = 2;
						ItemType = "手枪弹夹";
						break;
					case 2:
						num = 3;
						ItemType = "冲锋枪";
						break;
					case 3:
						num = 10;
						index = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 5;
						ItemType = "散弹枪";
						break;
					case 5:
						num = 5;
						index = 301;
						ItemType = string.Empty;
						break;
					case 6:
						num = 5;
						ItemType = "步枪";
						break;
					case 7:
						num = 6;
						ItemType = "大小电池";
						break;
					case 8:
						num = 5;
						ItemType = "AB饮料";
						break;
					case 9:
						num = 5;
						ItemType = "AB罐头";
						break;
					case 10:
						num = 2;
						index = 501;
						ItemType = string.Empty;
						break;
				}

				for (int i = 0; i < num; i++)
				{
					if (can)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							switch (ItemType)
							{
								case "手枪":
									index = Random.Range(1001, 1006);
									CanNew = true;
									break;
								case "手枪弹夹":
									index = Random.Range(101, 103);
									CanNew = true;
									break;
								case "冲锋枪":
									index = Random.Range(2001, 2003);
									CanNew = true;
									break;
								case "散弹枪":
									index = Random.Range(3001, 3008);
									CanNew = true;
									break;
								case "步枪":
									index = Random.Range(4001, 4003);
									CanNew = true;
									break;
								case "大小电池":
									index = Random.Range(806, 808);
									CanNew = true;
									break;
								case "AB罐头":
									index = Random.Range(901, 903);
									CanNew = true;
									break;
								case "AB饮料":
									index = Random.Range(905, 907);
									CanNew = true;
									break;
								default:
									CanNew = false;
									break;
							}

							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								if (!CanNew)
								{
									can = false;
								}

								break;
							}
						}
					}
                    if (z == 0 && index != 1003)
                    {
                        for (int k = 0; k < Items.Length; k++)
                        {
                            if (Items[k].GetComponent<Item>().id == index)
                            {
                                z = k;
                                break;
                            }
                        }
                    }

					var a = Random.Range(0, MapItems.Count);

					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[a].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[a].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[z], MapItems[a].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[a];
					MapItems2.Add(MapItems[a]);
					MapItems.Remove(MapItems[a]);
				}
			}
		}

		if (day >= 29 && day <= 35)
		{
			for (int j = 0; j < 14; j++)
			{
				int z = 0;
				var can = true;
				CanNew = false;
				ItemType = string.Empty;
				switch (j)
				{
					case 0:
						num = 1;
						ItemType = "手枪";
						break;
					case 1:
						num = 1;
						ItemType = "手枪弹夹";
						break;
					case 2:
						num = 2;
						ItemType = "冲锋枪";
						break;
					case 3:
						num = 7;
						index = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 2;
						ItemType = "散弹枪";
						break;
					case 5:
						num = 2;
						index = 301;
						ItemType = string.Empty;
						break;
					case 6:
						num = 5;
						ItemType = "步枪";
						break;
					case 7:
						num = 5;
						ItemType = "狙击枪";
						break;
					case 8:
						num = 10;
						index = 501;
						ItemType = string.Empty;
						break;
					case 9:
						num = 5;
						index = 601;
						ItemType = string.Empty;
						break;
					case 10:
						num = 3;
						ItemType = "ABC手电筒";
						break;
					case 11:
						num = 3;
						ItemType = "大小电池";
						break;
					case 12:
						num = 2;
						ItemType = "ABC罐头";
						break;
					case 13:
						num = 2;
						ItemType = "AB饮料";
						break;
				}

				for (int i = 0; i < num; i++)
				{
					if (can)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							switch (ItemType)
							{
								case "手枪":
									index = Random.Range(1001, 1006);
									CanNew = true;
									break;
								case "手枪弹夹":
									index = Random.Range(101, 103);
									CanNew = true;
									break;
								case "冲锋枪":
									index = Random.Range(2001, 2003);
									CanNew = true;
									break;
								case "散弹枪":
									index = Random.Range(3001, 3008);
									CanNew = true;
									break;
								case "步枪":
									index = Random.Range(4001, 4003);
									CanNew = true;
									break;
								case "狙击枪":
									index = Random.Range(5001, 5003);
									CanNew = true;
									break;
								case "ABC手电筒":
									index = Random.Range(801, 804);
									CanNew = true;
									break;
								case "大小电池":
									index = Random.Range(806, 808);
									CanNew = true;
									break;
								case "ABC罐头":
									index = Random.Range(901, 904);
									CanNew = true;
									break;
								case "AB饮料":
									index = Random.Range(905, 907);
									CanNew = true;
									break;
								default:
									CanNew = false;
									break;
							}

							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								if (!CanNew)
								{
									can = false;
								}

								break;
							}
						}
					}

					if (z == 0 && index != 1003)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								break;
							}
						}
					}

					var a = Random.Range(0, MapItems.Count);
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[a].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[a].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[z], MapItems[a].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[a];
					MapItems2.Add(MapItems[a]);
					MapItems.Remove(MapItems[a]);
				}
			}
		}

		//36号到42天能扔到的物品
		if (day >= 36 && day <= 42)
		{
			for (int j = 0; j < 15; j++)
			{
				int z = 0;
				var can = true;
				CanNew = false;
				ItemType = string.Empty;
				switch (j)
				{
					case 0:
						num = 1;
						ItemType = "手枪";
						break;
					case 1:
						num = 1;
						ItemType = "手枪弹夹";
						break;
					case 2:
						num = 2;
						ItemType = "冲锋枪";
						break;
					case 3:
						num = 7;
						index = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 2;
						ItemType = "散弹枪";
						break;
					case 5:
						num = 2;
						index = 301;
						ItemType = string.Empty;
						break;
					case 6:
						num = 5;
						ItemType = "步枪";
						break;
					case 7:
						num = 2;
						ItemType = "狙击枪";
						break;
					case 8:
						num = 3;
						index = 501;
						ItemType = string.Empty;
						break;
					case 9:
						num = 5;
						index = 6001;
						ItemType = string.Empty;
						break;
					case 10:
						num = 10;
						index = 601;
						ItemType = string.Empty;
						break;
					case 11:
						num = 5;
						index = 701;
						ItemType = string.Empty;
						break;
					case 12:
						num = 2;
						ItemType = "大小电池";
						break;
					case 13:
						num = 2;
						ItemType = "ABC罐头";
						break;
					case 14:
						num = 1;
						ItemType = "AB饮料";
						break;
				}

				for (int i = 0; i < num; i++)
				{
					if (can)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							switch (ItemType)
							{
								case "手枪":
									index = Random.Range(1001, 1006);
									CanNew = true;
									break;
								case "手枪弹夹":
									index = Random.Range(101, 103);
									CanNew = true;
									break;
								case "冲锋枪":
									index = Random.Range(2001, 2003);
									CanNew = true;
									break;
								case "散弹枪":
									index = Random.Range(3001, 3008);
									CanNew = true;
									break;
								case "步枪":
									index = Random.Range(4001, 4003);
									CanNew = true;
									break;
								case "狙击枪":
									index = Random.Range(5001, 5003);
									CanNew = true;
									break;
								case "大小电池":
									index = Random.Range(806, 808);
									CanNew = true;
									break;
								case "ABC罐头":
									index = Random.Range(901, 904);
									CanNew = true;
									break;
								case "AB饮料":
									index = Random.Range(905, 907);
									CanNew = true;
									break;
								default:
									CanNew = false;
									break;
							}

							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								if (!CanNew)
								{
									can = false;
								}

								break;
							}
						}
					}

					if (z == 0 && index != 1003)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								break;
							}
						}
					}

					var a = Random.Range(0, MapItems.Count);

					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[a].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[a].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[z], MapItems[a].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[a];
					MapItems2.Add(MapItems[a]);
					MapItems.Remove(MapItems[a]);
				}
			}
		}


		if (day >= 43 && day <= 50)
		{
			for (int j = 0; j < 17; j++)
			{
				int z = 0;
				var can = true;
				CanNew = false;
				ItemType = string.Empty;
				switch (j)
				{
					case 0:
						num = 1;
						ItemType = "手枪";
						CanNew = true;
						break;
					case 1:
						num = 1;
						ItemType = "手枪弹夹";
						break;
					case 2:
						num = 2;
						ItemType = "冲锋枪";
						break;
					case 3:
						num = 10;
						index = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 2;
						ItemType = "散弹枪";
						break;
					case 5:
						num = 2;
						index = 301;
						ItemType = string.Empty;
						break;
					case 6:
						num = 2;
						ItemType = "步枪";
						break;
					case 7:
						num = 2;
						ItemType = "狙击枪";
						break;
					case 8:
						num = 5;
						ItemType = "火箭筒";
						break;
					case 9:
						num = 2;
						index = 501;
						ItemType = string.Empty;
						break;
					case 10:
						num = 2;
						index = 6001;
						ItemType = string.Empty;
						break;
					case 11:
						num = 2;
						index = 601;
						ItemType = string.Empty;
						break;
					case 12:
						num = 10;
						index = 701;
						ItemType = string.Empty;
						break;
					case 13:
						num = 1;
						ItemType = "ABC手电筒";
						break;
					case 14:
						num = 2;
						ItemType = "大小电池";
						break;
					case 15:
						num = 2;
						ItemType = "ABCD罐头";
						break;
					case 16:
						num = 2;
						ItemType = "AB饮料";
						break;
				}

				for (int i = 0; i < num; i++)
				{
					if (can)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							switch (ItemType)
							{
								case "手枪":
									index = Random.Range(1001, 1006);
									CanNew = true;
									break;
								case "手枪弹夹":
									index = Random.Range(101, 103);
									CanNew = true;
									break;
								case "冲锋枪":
									index = Random.Range(2001, 2003);
									CanNew = true;
									break;
								case "散弹枪":
									index = Random.Range(3001, 3008);
									CanNew = true;
									break;
								case "步枪":
									index = Random.Range(4001, 4003);
									CanNew = true;
									break;
								case "狙击枪":
									index = Random.Range(5001, 5003);
									CanNew = true;
									break;
								case "大小电池":
									index = Random.Range(806, 808);
									CanNew = true;
									break;
								case "ABCD罐头":
									index = Random.Range(901, 905);
									CanNew = true;
									break;
								case "AB饮料":
									index = Random.Range(905, 907);
									CanNew = true;
									break;
								case "ABC手电筒":
									index = Random.Range(801, 804);
									CanNew = true;
									break;
								case "火箭筒":
									index = Random.Range(7001, 7005);
									CanNew = true;
									break;
								default:
									CanNew = false;
									break;
							}

							if (Items[k].GetComponent<Item>().id == index)
							{
								z = k;
								if (!CanNew)
								{
									can = false;
								}

								break;
							}
						}
					}
                    if (z == 0 && index != 1003)
                    {
                        for (int k = 0; k < Items.Length; k++)
                        {
                            if (Items[k].GetComponent<Item>().id == index)
                            {
                                z = k;
                                break;
                            }
                        }
                    }

					var a = Random.Range(0, MapItems.Count);
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[a].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[a].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }
					
					var item = Instantiate(Items[z], MapItems[a].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[a];
					MapItems2.Add(MapItems[a]);
					MapItems.Remove(MapItems[a]);
				}
			}
		}
	}
	//只是产生怪
	public void OnlyCreateZombie()
	{
		for (int i = 0; i < ZombieStartNum/ZombieWave; i++)
		{
			if (ZombieGameObjects.Count < 11)
			{
				var a = UnityEngine.Random.Range(0, MapItems2.Count);
				

				var zombie = Instantiate(ZombiePrefab, MapItems2[a].position, Quaternion.identity);
				zombie.transform.parent = transform.Find("Zombies(Clone)");
				zombie.GetComponent<ZombieMoveAi>().PointName = MapItems2[a].name;
				ZombieGameObjects.Add(zombie);
				
			}
			else
			{
				return;
			}
			
		}
	}

	//产生指定僵尸
	public void CreateAppointZombie(int skinIndex,float blood,float nowBlood,Vector3 size,float attackRamge,float attackDamage,bool bugplayer,bool isbug)
	{
		int index = 0;
		do
		{
			index = UnityEngine.Random.Range(0, GameController.Instance.ZombelPos.Count);

		} while (Vector3.Distance(GameController.Instance.ZombelPos[index].transform.position,Player.instance.transform.position)<=200f);
		var zombie = Instantiate(ZombiePrefab, GameController.Instance.ZombelPos[index].position, Quaternion.identity);
		ZombieGameObjects.Add(zombie);
		zombie.transform.parent = transform.Find("Zombies(Clone)");
		zombie.GetComponent<ZombieMoveAi>().PointName = GameController.Instance.ZombelPos[index].name;
		zombie.GetComponent<ZombieMoveAi>().AttackRange = attackRamge;
		zombie.GetComponent<ZombieMoveAi>().AttackDamage = attackDamage;
		zombie.GetComponent<Zombie>().SkinIndex = skinIndex;
		zombie.GetComponent<Zombie>().Blood = blood;
		zombie.GetComponent<Zombie>().NowBlood = nowBlood;
		zombie.GetComponent<ZombieMoveAi>().BugPlayer = bugplayer;
		zombie.GetComponent<ZombieMoveAi>().IsBug = isbug;
		zombie.transform.localScale = size;
	}

	//关闭灯光
	public void CloseLight()
	{
        	if (MapItems.Count == 50)
        	{
        		for (int j = 0; j < MapItems.Count; j++)
        		{
        			MapItems[j].GetComponent<Light>().enabled = false;
        		}
        	}else if (MapItems2.Count == 50)
        	{
        		for (int j = 0; j < MapItems2.Count; j++)
        		{
        			MapItems2[j].GetComponent<Light>().enabled = false;
        		}
            }
	}

	

    //躲开僵尸降低丧尸速度
	public void ZombleReduceSpeed()
	{
		if (ZombieGameObjects.Count > 0)
		{
			for (int j = 0; j < ZombieGameObjects.Count; j++)
			{
				ZombieGameObjects[j].GetComponent<ZombieMoveAi>().RunSpeed -= 7;
			}
		}
	}


	//恢复丧尸速度
	public void ZomblePlusSpeed()
	{
		if (ZombieGameObjects.Count > 0)
		{
			for (int j = 0; j < ZombieGameObjects.Count; j++)
			{
				if ((ZombieGameObjects[j].GetComponent<ZombieMoveAi>().RunSpeed + 7) <= 35)
				{
					ZombieGameObjects[j].GetComponent<ZombieMoveAi>().RunSpeed += 7;
                }
			}
		}
	}
}
