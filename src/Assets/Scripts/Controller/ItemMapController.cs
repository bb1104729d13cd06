/*
 * Stocks spawn points with item pickups and zombies for a given day, and manages those zombies
 * afterwards. ZombiePossibility turns Home.Instance.Day into a roll and a zombie damage value. For
 * any day from 1 to 50, CreateItem clears the previous round and places 50 items, each on a
 * distinct point drawn from MapItems. It moves every used point into MapItems2 and puts a zombie
 * beside each of the first ZombieNum items. OnlyCreateZombie and CreateAppointZombie add more
 * zombies under the same container, while CloseLight and the two speed methods act on the lists
 * CreateItem filled. OnlyCreateZombie depends on CreateItem having run first, since it reads
 * ZombieStartNum and spawns only on points in MapItems2.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Two lists trade spawn points: MapItems holds points still free this round and MapItems2 those
/// that already carry an item. Their combined count stays the same, because this class only moves
/// points between them.
/// </summary>
public class ItemMapController : MonoBehaviour
{
	/// <summary>
	/// Assigned in Start, so it stays null until this component's Start has run.
	/// </summary>
	public static ItemMapController instance;
	/// <summary>
	/// Prefabs are matched by the id on their Item component, and the first match in array order
	/// wins. When an id has no match, the index left from earlier in the same entry is used, which
	/// starts at 0.
	/// </summary>
	public GameObject[] Items;
	/// <summary>
	/// Points still free in the current round. Each must carry a Light component, which CreateItem
	/// switches on and CloseLight off. CreateItem removes a point here as soon as it receives an
	/// item.
	/// </summary>
	public List<Transform> MapItems = new List<Transform>();
	/// <summary>
	/// Points that received an item this round. CreateItem moves them all back into MapItems only
	/// when MapItems is empty, and OnlyCreateZombie draws its spawn positions from here.
	/// </summary>
	public List<Transform> MapItems2 = new List<Transform>();
	/// <summary>
	/// Item instances from the latest CreateItem call; they are destroyed and the list is cleared
	/// at the start of the next call.
	/// </summary>
	public List<GameObject> ItemsGameObjects = new List<GameObject>();

	/// <summary>
	/// Instantiated for every zombie. CreateAppointZombie needs both a ZombieMoveAi and a Zombie
	/// component on it, while the other spawners use only ZombieMoveAi.
	/// </summary>
	public GameObject ZombiePrefab;
	
	/// <summary>
	/// Container prefab. Its instance is parented to this object and found again by the name
	/// "Zombies(Clone)", which Unity gives to an instantiated copy of an object named Zombies;
	/// every spawned zombie is parented under it.
	/// </summary>
	public GameObject Zombies;
	
	/// <summary>
	/// Zombies still to be placed beside items. CreateItem decrements it once per zombie while it
	/// is above 0, and this class never resets it. With 8 left before a 50-item round, it ends at 0
	/// and only the first 8 items get a zombie.
	/// </summary>
	public int ZombieNum;
	/// <summary>
	/// ZombieNum times ZombieWave, taken before the placement loops use ZombieNum up.
	/// OnlyCreateZombie divides it by ZombieWave to get back that starting ZombieNum: 4 × 3 = 12
	/// and 12 / 3 = 4.
	/// </summary>
	public int ZombieStartNum;
	/// <summary>
	/// Copy of ZombieStartNum made in CreateItem; nothing in this class changes it afterwards.
	/// </summary>
	public int ZombieStartNowNum;
	
	/// <summary>
	/// Every zombie spawned by any method of this class; this class only ever adds to it.
	/// OnlyCreateZombie stops once it holds 11, and the speed methods loop over it.
	/// </summary>
	public List<GameObject> ZombieGameObjects = new List<GameObject>();
	/// <summary>
	/// Multiplier for ZombieStartNum. OnlyCreateZombie divides by it, so it must not be 0 when that
	/// method runs.
	/// </summary>
	public int ZombieWave = 1;

	/// <summary>
	/// Set by ZombiePossibility to a roll from the band for the current day; Start resets it to 0
	/// just before that call.
	/// </summary>
	public int Possibility ;

	public float time ;
	public int Bossindex;
	//丧尸伤害
	public int ZombleDamage = 5;

	private void Start()
	{
		Possibility = 0;
		// instance is assigned before ZombiePossibility runs. That method reads Home.Instance, so
		// Home.Instance must already be set when this Start runs.
		instance = this;
		ZombiePossibility();
	}

	//丧尸产出
	public void ZombiePossibility()
	{
		// Maps Home.Instance.Day onto seven-day bands. The integer Random.Range excludes its upper
		// bound, so days 1 to 7 roll 30 to 40 and each later band starts ten higher. A day outside
		// 1 to 50 matches no branch and leaves both fields unchanged, which right after Start
		// means Possibility 0 and damage 5.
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
			// The upper bound 99 is exclusive, so days 43 to 49 roll 90 to 98.
			Possibility = Random.Range(90, 99);
			ZombleDamage = 11;
		}

		// Day 50 alone gets a fixed 100 instead of a roll.
		if (Home.Instance.Day == 50)
		{
			Possibility = 100;
			ZombleDamage = 12;
		}
	}

	public void CreateItem(int day)
	{
		// A "Zombies(Clone)" container from an earlier round is destroyed only while
		// Home.Instance.IsOut is false. A new container is created further down in either case.
		if (transform.Find("Zombies(Clone)") != null && !Home.Instance.IsOut)
		{
			Destroy(transform.Find("Zombies(Clone)").gameObject);
			
		}
		
		// num and itemId keep their values across loop entries. An entry that only sets ItemType
		// keeps the previous itemId until the inner switch overwrites it.
		var num = 0;
		var itemId = 0;
		string ItemType = string.Empty;
		var randomEachItem = false;

		// Removes the previous round's item instances so the new round starts with none.
		if (ItemsGameObjects.Count > 0)
		{
			for (int j = 0; j < ItemsGameObjects.Count; j++)
			{
				Destroy(ItemsGameObjects[j]);

			}
			ItemsGameObjects.Clear();
		}

		// Points are recycled only when every one has been used. If some remain in MapItems, the
		// used ones stay in MapItems2 and this round draws only from the remaining ones.
		if (MapItems.Count == 0 && MapItems2.Count > 0)
		{
			for (int j = 0; j < MapItems2.Count; j++)
			{
				MapItems.Add(MapItems2[j]);
			}
			MapItems2.Clear();
		}

		// Every free point is lit for the round. Lights on points still in MapItems2 are left as
		// they are.
		for (int j = 0; j < MapItems.Count; j++)
		{
			MapItems[j].GetComponent<Light>().enabled = true;
		}
		// Fixed before the loops below decrement ZombieNum, so it reflects the count at the start
		// of the round.
		ZombieStartNum = ZombieNum * ZombieWave;
		ZombieStartNowNum = ZombieStartNum;
		// Container for this round's zombies; the placement loops look it up by name for each
		// zombie.
		var zombies = Instantiate(Zombies, Vector3.zero, Quaternion.identity);
		zombies.transform.parent = transform;

		//第一天能扔到的物品
		if (day == 1)
		{
			// Six fixed entries for day 1. Their counts 5, 5, 11, 11, 11 and 7 add up to 50 items,
			// one per point, so MapItems must hold at least 50 points. Otherwise Random.Range(0,
			// 0) returns 0 and MapItems[0] throws.
			for (int j = 0; j < 6; j++)
			{
				switch (j)
				{
					case 0:
						num = 5;
						itemId = 1001;
						break;
					case 1:
						num = 5;
						itemId = 1002;
						break;
					case 2:
						num = 11;
						itemId = 101;
						break;
					case 3:
						num = 11;
						itemId = 806;
						break;
					case 4:
						num = 11;
						itemId = 905;
						break;
					case 5:
						num = 7;
						itemId = 801;
						break;
				}

				// The id is fixed per entry, so the prefab search runs on the first placement and
				// findPrefab keeps its result for the rest. With no match, prefabIndex stays 0.
				int prefabIndex = 0;
				var findPrefab = true;
				for (int i = 0; i < num; i++)
				{
					if (findPrefab)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								findPrefab = false;
								break;
							}
						}

					}

					// Draws a free point. The same point is removed from MapItems below, so no
					// point gets two items in one call.
					var pointIndex = Random.Range(0, MapItems.Count);

					// Zombies go to the first ZombieNum points drawn, at the same spot as the
					// item, and store that point's name in PointName.
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[pointIndex].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
                        zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[pointIndex].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					// The item becomes a child of its point, so it sits in the hierarchy under
					// that point.
					var item = Instantiate(Items[prefabIndex], MapItems[pointIndex].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[pointIndex];
					// Moves the used point from the free list to the used list. It is added to
					// MapItems2 first, while MapItems[pointIndex] still refers to it.
					MapItems2.Add(MapItems[pointIndex]);
					MapItems.Remove(MapItems[pointIndex]);
				}
			}
		}

		//前七天能扔到的物品
		if (day >= 2 && day <= 7)
		{
			// Seven entries for days 2 to 7, totalling 5 + 10 + 5 + 5 + 9 + 8 + 8 = 50 items.
			// Entries with an ItemType label draw their id on each placement; the others carry a
			// fixed itemId.
			for (int j = 0; j < 7; j++)
			{
				int prefabIndex = 0;
				var findPrefab = true;
				// Reset for each entry so the previous entry's label cannot carry over. itemId is
				// not reset, but it is overwritten before use.
				randomEachItem = false;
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
						itemId = 401;
						ItemType = string.Empty;
						break;
					case 3:
						num = 5;
						ItemType = "AB手电筒";
						break;
					case 4:
						num = 9;
						itemId = 806;
						ItemType = string.Empty;
						break;
					case 5:
						num = 8;
						itemId = 905;
						ItemType = string.Empty;
						break;
					case 6:
						num = 8;
						itemId = 901;
						ItemType = string.Empty;
						break;
				}

				// One pass per item of this entry; num comes from the switch above.
				for (int i = 0; i < num; i++)
				{
					if (findPrefab)
					{
						// For a labelled entry, this rolls a new id each time; for example,
						// Random.Range(1001, 1006) gives one of 1001 to 1005. randomEachItem then
						// stays true, so findPrefab is never cleared and the roll repeats on the
						// next placement. An empty label goes to default and keeps the fixed
						// itemId.
						switch (ItemType)
						{
							case "手枪":
								itemId = Random.Range(1001, 1006);
								randomEachItem = true;
								break;
							case "手枪弹夹":
								itemId = Random.Range(101, 103);
								randomEachItem = true;
								break;
							case "AB手电筒":
								itemId = Random.Range(801, 803);
								randomEachItem = true;
								break;
							default:
								randomEachItem = false;
								break;
						}

						// Takes the first prefab whose Item.id equals itemId. If none does,
						// prefabIndex keeps the index from the previous placement of this entry,
						// or 0 on the first.
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								// Only fixed-id entries stop searching after their first hit.
								if (!randomEachItem)
								{
									findPrefab = false;
								}

								break;
							}
						}
					}
                    // Runs the same id search again whenever prefabIndex is 0, except for id 1003.
                    // Its outcome matches the first search, so index 0 still results when the
                    // match sits at index 0 or when nothing matches.
                    if (prefabIndex == 0 && itemId != 1003)
                    {
                        for (int k = 0; k < Items.Length; k++)
                        {
                            if (Items[k].GetComponent<Item>().id == itemId)
                            {
                                prefabIndex = k;
                                break;
                            }
                        }
                    }

					// Same placement as on day 1: draw a free point, add a zombie if any remain,
					// then the item, then move the point to MapItems2.
					var pointIndex = Random.Range(0, MapItems.Count);
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[pointIndex].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[pointIndex].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
					}

					var item = Instantiate(Items[prefabIndex], MapItems[pointIndex].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[pointIndex];
					MapItems2.Add(MapItems[pointIndex]);
					MapItems.Remove(MapItems[pointIndex]);
				}
			}
		}

		//8号到14天能扔到的物品
		if (day >= 8 && day <= 14)
		{
			// Eight entries totalling 5 + 5 + 5 + 10 + 5 + 8 + 6 + 6 = 50 items. The "冲锋枪" label
			// first appears here and rolls 2001 or 2002.
			for (int j = 0; j < 8; j++)
			{
				int prefabIndex = 0;
				var findPrefab = true;
				randomEachItem = false;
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
						itemId = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 5;
						itemId = 301;
						ItemType = string.Empty;
						break;
					case 5:
						num = 8;
						itemId = 806;
						ItemType = string.Empty;
						break;
					case 6:
						num = 6;
						itemId = 905;
						ItemType = string.Empty;
						break;
					case 7:
						num = 6;
						itemId = 901;
						ItemType = string.Empty;
						break;
				}

				for (int i = 0; i < num; i++)
				{
					if (findPrefab)
					{
						switch (ItemType)
						{
							case "手枪":
								itemId = Random.Range(1001, 1006);
								randomEachItem = true;
								break;
							case "手枪弹夹":
								itemId = Random.Range(101, 103);
								randomEachItem = true;
								break;
							case "冲锋枪":
								itemId = Random.Range(2001, 2003);
								randomEachItem = true;
								break;
							default:
								randomEachItem = false;
								break;
						}

						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								if (!randomEachItem)
								{
									findPrefab = false;
								}

								break;
							}
						}
					}

					if (prefabIndex == 0 && itemId != 1003)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								break;
							}
						}
					}

					var pointIndex = Random.Range(0, MapItems.Count);
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[pointIndex].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[pointIndex].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[prefabIndex], MapItems[pointIndex].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[pointIndex];
					MapItems2.Add(MapItems[pointIndex]);
					MapItems.Remove(MapItems[pointIndex]);
				}
			}
		}

		if (day >= 15 && day <= 21)
		{
			// Ten entries totalling 2 + 5 + 3 + 5 + 5 + 10 + 5 + 7 + 4 + 4 = 50 items. Case 8 uses
			// 905 as a fixed id, while several labels roll across wider ranges.
			for (int j = 0; j < 10; j++)
			{
				int prefabIndex = 0;
				var findPrefab = true;
				randomEachItem = false;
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
						itemId = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 5;
						ItemType = "散弹枪";
						break;
					case 5:
						num = 10;
						itemId = 301;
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
                        itemId = 905;
                        ItemType = string.Empty;
                        break;
					case 9:
						num = 4;
						ItemType = "AB罐头";
						break;
				}

				for (int i = 0; i < num; i++)
				{
					if (findPrefab)
					{
						switch (ItemType)
						{
							case "手枪":
								itemId = Random.Range(1001, 1006);
								randomEachItem = true;
								break;
							case "手枪弹夹":
								itemId = Random.Range(101, 103);
								randomEachItem = true;
								break;
							case "冲锋枪":
								itemId = Random.Range(2001, 2003);
								randomEachItem = true;
								break;
							case "散弹枪":
								// Random.Range(3001, 3008) yields one of seven ids, 3001 to 3007.
								itemId = Random.Range(3001, 3008);
								randomEachItem = true;
								break;
							case "ABC手电筒":
								itemId = Random.Range(801, 804);
								randomEachItem = true;
								break;
							case "大小电池":
								itemId = Random.Range(806, 808);
								randomEachItem = true;
								break;
							case "AB罐头":
								itemId = Random.Range(901, 903);
								randomEachItem = true;
								break;
							default:
								randomEachItem = false;
								break;
						}

						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								if (!randomEachItem)
								{
									findPrefab = false;
								}

								break;
							}
						}
					}

					if (prefabIndex == 0 && itemId != 1003)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								break;
							}
						}
					}

					var pointIndex = Random.Range(0, MapItems.Count);

					
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[pointIndex].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[pointIndex].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[prefabIndex], MapItems[pointIndex].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[pointIndex];
					MapItems2.Add(MapItems[pointIndex]);
					MapItems.Remove(MapItems[pointIndex]);
				}
			}
		}

		if (day >= 22 && day <= 28)
		{
			// Eleven entries totalling 2 + 2 + 3 + 10 + 5 + 5 + 5 + 6 + 5 + 5 + 2 = 50 items.
			for (int j = 0; j < 11; j++)
			{
				int prefabIndex = 0;
				var findPrefab = true;
				randomEachItem = false;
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
						itemId = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 5;
						ItemType = "散弹枪";
						break;
					case 5:
						num = 5;
						itemId = 301;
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
						itemId = 501;
						ItemType = string.Empty;
						break;
				}

				for (int i = 0; i < num; i++)
				{
					if (findPrefab)
					{
						switch (ItemType)
						{
							case "手枪":
								itemId = Random.Range(1001, 1006);
								randomEachItem = true;
								break;
							case "手枪弹夹":
								itemId = Random.Range(101, 103);
								randomEachItem = true;
								break;
							case "冲锋枪":
								itemId = Random.Range(2001, 2003);
								randomEachItem = true;
								break;
							case "散弹枪":
								itemId = Random.Range(3001, 3008);
								randomEachItem = true;
								break;
							case "步枪":
								itemId = Random.Range(4001, 4003);
								randomEachItem = true;
								break;
							case "大小电池":
								itemId = Random.Range(806, 808);
								randomEachItem = true;
								break;
							case "AB罐头":
								itemId = Random.Range(901, 903);
								randomEachItem = true;
								break;
							case "AB饮料":
								itemId = Random.Range(905, 907);
								randomEachItem = true;
								break;
							default:
								randomEachItem = false;
								break;
						}

						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								if (!randomEachItem)
								{
									findPrefab = false;
								}

								break;
							}
						}
					}
                    if (prefabIndex == 0 && itemId != 1003)
                    {
                        for (int k = 0; k < Items.Length; k++)
                        {
                            if (Items[k].GetComponent<Item>().id == itemId)
                            {
                                prefabIndex = k;
                                break;
                            }
                        }
                    }

					var pointIndex = Random.Range(0, MapItems.Count);

					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[pointIndex].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[pointIndex].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[prefabIndex], MapItems[pointIndex].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[pointIndex];
					MapItems2.Add(MapItems[pointIndex]);
					MapItems.Remove(MapItems[pointIndex]);
				}
			}
		}

		if (day >= 29 && day <= 35)
		{
			// Fourteen entries totalling 1 + 1 + 2 + 7 + 2 + 2 + 5 + 5 + 10 + 5 + 3 + 3 + 2 + 2 =
			// 50 items.
			for (int j = 0; j < 14; j++)
			{
				int prefabIndex = 0;
				var findPrefab = true;
				randomEachItem = false;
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
						itemId = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 2;
						ItemType = "散弹枪";
						break;
					case 5:
						num = 2;
						itemId = 301;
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
						itemId = 501;
						ItemType = string.Empty;
						break;
					case 9:
						num = 5;
						itemId = 601;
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
					if (findPrefab)
					{
						switch (ItemType)
						{
							case "手枪":
								itemId = Random.Range(1001, 1006);
								randomEachItem = true;
								break;
							case "手枪弹夹":
								itemId = Random.Range(101, 103);
								randomEachItem = true;
								break;
							case "冲锋枪":
								itemId = Random.Range(2001, 2003);
								randomEachItem = true;
								break;
							case "散弹枪":
								itemId = Random.Range(3001, 3008);
								randomEachItem = true;
								break;
							case "步枪":
								itemId = Random.Range(4001, 4003);
								randomEachItem = true;
								break;
							case "狙击枪":
								itemId = Random.Range(5001, 5003);
								randomEachItem = true;
								break;
							case "ABC手电筒":
								itemId = Random.Range(801, 804);
								randomEachItem = true;
								break;
							case "大小电池":
								itemId = Random.Range(806, 808);
								randomEachItem = true;
								break;
							case "ABC罐头":
								itemId = Random.Range(901, 904);
								randomEachItem = true;
								break;
							case "AB饮料":
								itemId = Random.Range(905, 907);
								randomEachItem = true;
								break;
							default:
								randomEachItem = false;
								break;
						}

						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								if (!randomEachItem)
								{
									findPrefab = false;
								}

								break;
							}
						}
					}

					if (prefabIndex == 0 && itemId != 1003)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								break;
							}
						}
					}

					var pointIndex = Random.Range(0, MapItems.Count);
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[pointIndex].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[pointIndex].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[prefabIndex], MapItems[pointIndex].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[pointIndex];
					MapItems2.Add(MapItems[pointIndex]);
					MapItems.Remove(MapItems[pointIndex]);
				}
			}
		}

		//36号到42天能扔到的物品
		if (day >= 36 && day <= 42)
		{
			// Fifteen entries totalling 1 + 1 + 2 + 7 + 2 + 2 + 5 + 2 + 3 + 5 + 10 + 5 + 2 + 2 + 1
			// = 50 items.
			for (int j = 0; j < 15; j++)
			{
				int prefabIndex = 0;
				var findPrefab = true;
				randomEachItem = false;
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
						itemId = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 2;
						ItemType = "散弹枪";
						break;
					case 5:
						num = 2;
						itemId = 301;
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
						itemId = 501;
						ItemType = string.Empty;
						break;
					case 9:
						num = 5;
						itemId = 6001;
						ItemType = string.Empty;
						break;
					case 10:
						num = 10;
						itemId = 601;
						ItemType = string.Empty;
						break;
					case 11:
						num = 5;
						itemId = 701;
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
					if (findPrefab)
					{
						switch (ItemType)
						{
							case "手枪":
								itemId = Random.Range(1001, 1006);
								randomEachItem = true;
								break;
							case "手枪弹夹":
								itemId = Random.Range(101, 103);
								randomEachItem = true;
								break;
							case "冲锋枪":
								itemId = Random.Range(2001, 2003);
								randomEachItem = true;
								break;
							case "散弹枪":
								itemId = Random.Range(3001, 3008);
								randomEachItem = true;
								break;
							case "步枪":
								itemId = Random.Range(4001, 4003);
								randomEachItem = true;
								break;
							case "狙击枪":
								itemId = Random.Range(5001, 5003);
								randomEachItem = true;
								break;
							case "大小电池":
								itemId = Random.Range(806, 808);
								randomEachItem = true;
								break;
							case "ABC罐头":
								itemId = Random.Range(901, 904);
								randomEachItem = true;
								break;
							case "AB饮料":
								itemId = Random.Range(905, 907);
								randomEachItem = true;
								break;
							default:
								randomEachItem = false;
								break;
						}

						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								if (!randomEachItem)
								{
									findPrefab = false;
								}

								break;
							}
						}
					}

					if (prefabIndex == 0 && itemId != 1003)
					{
						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								break;
							}
						}
					}

					var pointIndex = Random.Range(0, MapItems.Count);

					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[pointIndex].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[pointIndex].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }

					var item = Instantiate(Items[prefabIndex], MapItems[pointIndex].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[pointIndex];
					MapItems2.Add(MapItems[pointIndex]);
					MapItems.Remove(MapItems[pointIndex]);
				}
			}
		}


		// This band includes day 50, so the last item table covers eight days, while
		// ZombiePossibility treats day 50 on its own.
		if (day >= 43 && day <= 50)
		{
			// Seventeen entries totalling 1 + 1 + 2 + 10 + 2 + 2 + 2 + 2 + 5 + 2 + 2 + 2 + 10 + 1
			// + 2 + 2 + 2 = 50 items.
			for (int j = 0; j < 17; j++)
			{
				int prefabIndex = 0;
				var findPrefab = true;
				randomEachItem = false;
				ItemType = string.Empty;
				switch (j)
				{
					case 0:
						num = 1;
						ItemType = "手枪";
						// The inner switch sets randomEachItem again before it is read, so this
						// assignment does not change the outcome.
						randomEachItem = true;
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
						itemId = 401;
						ItemType = string.Empty;
						break;
					case 4:
						num = 2;
						ItemType = "散弹枪";
						break;
					case 5:
						num = 2;
						itemId = 301;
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
						itemId = 501;
						ItemType = string.Empty;
						break;
					case 10:
						num = 2;
						itemId = 6001;
						ItemType = string.Empty;
						break;
					case 11:
						num = 2;
						itemId = 601;
						ItemType = string.Empty;
						break;
					case 12:
						num = 10;
						itemId = 701;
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
					if (findPrefab)
					{
						switch (ItemType)
						{
							case "手枪":
								itemId = Random.Range(1001, 1006);
								randomEachItem = true;
								break;
							case "手枪弹夹":
								itemId = Random.Range(101, 103);
								randomEachItem = true;
								break;
							case "冲锋枪":
								itemId = Random.Range(2001, 2003);
								randomEachItem = true;
								break;
							case "散弹枪":
								itemId = Random.Range(3001, 3008);
								randomEachItem = true;
								break;
							case "步枪":
								itemId = Random.Range(4001, 4003);
								randomEachItem = true;
								break;
							case "狙击枪":
								itemId = Random.Range(5001, 5003);
								randomEachItem = true;
								break;
							case "大小电池":
								itemId = Random.Range(806, 808);
								randomEachItem = true;
								break;
							case "ABCD罐头":
								itemId = Random.Range(901, 905);
								randomEachItem = true;
								break;
							case "AB饮料":
								itemId = Random.Range(905, 907);
								randomEachItem = true;
								break;
							case "ABC手电筒":
								itemId = Random.Range(801, 804);
								randomEachItem = true;
								break;
							case "火箭筒":
								// Random.Range(7001, 7005) rolls one of 7001 to 7004.
								itemId = Random.Range(7001, 7005);
								randomEachItem = true;
								break;
							default:
								randomEachItem = false;
								break;
						}

						for (int k = 0; k < Items.Length; k++)
						{
							if (Items[k].GetComponent<Item>().id == itemId)
							{
								prefabIndex = k;
								if (!randomEachItem)
								{
									findPrefab = false;
								}

								break;
							}
						}
					}
                    if (prefabIndex == 0 && itemId != 1003)
                    {
                        for (int k = 0; k < Items.Length; k++)
                        {
                            if (Items[k].GetComponent<Item>().id == itemId)
                            {
                                prefabIndex = k;
                                break;
                            }
                        }
                    }

					var pointIndex = Random.Range(0, MapItems.Count);
					if (ZombieNum>0)
					{
						GameObject zombie = Instantiate(ZombiePrefab,MapItems[pointIndex].position,Quaternion.identity);
						zombie.transform.parent = transform.Find("Zombies(Clone)");
						zombie.GetComponent<ZombieMoveAi>().PointName = MapItems[pointIndex].name;
						ZombieNum--;
						ZombieGameObjects.Add(zombie);
                    }
					
					var item = Instantiate(Items[prefabIndex], MapItems[pointIndex].position, Quaternion.identity);
					ItemsGameObjects.Add(item);
					item.transform.parent = MapItems[pointIndex];
					MapItems2.Add(MapItems[pointIndex]);
					MapItems.Remove(MapItems[pointIndex]);
				}
			}
		}
	}
	//只是产生怪
	public void OnlyCreateZombie()
	{
		// Runs ZombieStartNum / ZombieWave times, which is ZombieNum as it stood when CreateItem
		// last ran; ZombieNum 4 and wave 3 give 12 / 3 = 4 spawns. ZombieNum itself is not
		// decremented here.
		for (int i = 0; i < ZombieStartNum/ZombieWave; i++)
		{
			// The cap counts every zombie in ZombieGameObjects, including those from CreateItem.
			// The first time the list holds 11, the method returns rather than skipping, so later
			// iterations never run.
			if (ZombieGameObjects.Count < 11)
			{
				// Spawn points come from MapItems2, the points that received items. The same point
				// can be drawn more than once, and an empty MapItems2 makes MapItems2[0] throw.
				var pointIndex = UnityEngine.Random.Range(0, MapItems2.Count);
				

				var zombie = Instantiate(ZombiePrefab, MapItems2[pointIndex].position, Quaternion.identity);
				zombie.transform.parent = transform.Find("Zombies(Clone)");
				zombie.GetComponent<ZombieMoveAi>().PointName = MapItems2[pointIndex].name;
				ZombieGameObjects.Add(zombie);
				
			}
			else
			{
				return;
			}
			
		}
	}

	//产生指定僵尸
	public void CreateAppointZombie(int skinIndex,float blood,float nowBlood,Vector3 size,float attackRange,float attackDamage,bool bugPlayer,bool isBug)
	{
		// Redraws a random entry of GameController.Instance.ZombelPos until it lies more than 200
		// units from the player. If no entry does, the loop never ends, and an empty list makes
		// ZombelPos[0] throw.
		int index = 0;
		do
		{
			index = UnityEngine.Random.Range(0, GameController.Instance.ZombelPos.Count);

		} while (Vector3.Distance(GameController.Instance.ZombelPos[index].transform.position,Player.instance.transform.position)<=200f);
		// Unlike the other spawners, this zombie takes all its settings from the caller: attack
		// range and damage, skin, Blood and NowBlood, the two bug flags, and its scale.
		var zombie = Instantiate(ZombiePrefab, GameController.Instance.ZombelPos[index].position, Quaternion.identity);
		ZombieGameObjects.Add(zombie);
		zombie.transform.parent = transform.Find("Zombies(Clone)");
		zombie.GetComponent<ZombieMoveAi>().PointName = GameController.Instance.ZombelPos[index].name;
		zombie.GetComponent<ZombieMoveAi>().AttackRange = attackRange;
		zombie.GetComponent<ZombieMoveAi>().AttackDamage = attackDamage;
		zombie.GetComponent<Zombie>().SkinIndex = skinIndex;
		zombie.GetComponent<Zombie>().Blood = blood;
		zombie.GetComponent<Zombie>().NowBlood = nowBlood;
		zombie.GetComponent<ZombieMoveAi>().BugPlayer = bugPlayer;
		zombie.GetComponent<ZombieMoveAi>().IsBug = isBug;
		// localScale is set after parenting, so size is relative to the scale of the
		// "Zombies(Clone)" container.
		zombie.transform.localScale = size;
	}

	//关闭灯光
	public void CloseLight()
	{
        	// Lights go off only when one list holds exactly 50 points; after a 50-item CreateItem
        	// round that list is MapItems2. With a split such as 20 free and 30 used, neither
        	// branch runs and every light stays as it is.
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
		// Each zombie loses 7 RunSpeed per call with no lower limit, so two calls take 35 down to
		// 21.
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
				// Adds 7 back only when the result stays at or below 35: 28 becomes 35, while 30
				// would reach 37 and so stays at 30. A zombie slowed by several calls needs as
				// many calls to recover.
				if ((ZombieGameObjects[j].GetComponent<ZombieMoveAi>().RunSpeed + 7) <= 35)
				{
					ZombieGameObjects[j].GetComponent<ZombieMoveAi>().RunSpeed += 7;
                }
			}
		}
	}
}
