/*
 * Handles picking up a weapon lying in the world. When a collider tagged Player enters its
 * trigger, it tries to add the weapon to MyBag, shows a localized message on a shared UILabel,
 * plays a sound and removes itself from the map. If the weapon was already held or stored before
 * this pickup, it also tries to add a matching clip. The label is found once in Start, so
 * SetUpController.instance must exist before any trigger fires.
 */
using UnityEngine;

public class Item : MonoBehaviour
{

		/// <summary>
		/// Each Item's Start overwrites this, so it points to whichever Item started last, not to
		/// any particular pickup.
		/// </summary>
		public static Item instance;
		/// <summary>
		/// Weapon id looked up in WeaponController and passed to MyBag. In the owned branch it also
		/// chooses which clip id is added.
		/// </summary>
		public int id;
		private UILabel ItemText;

		void Start ()
		{
				instance = this;
				// The label is the child named ItemText under SetUpController. Every Item writes
				// to this same label, so the latest message replaces any earlier one.
				ItemText = SetUpController.instance.transform.Find ("ItemText").GetComponent<UILabel> ();
		}

		void OnTriggerEnter (Collider collider)
		{
				WeaponController.Weapons data = WeaponController.Instance.GetObjectInfoById (id);
				if (collider.tag == "Player") {
						// Ownership is read before SetItem runs, so the clip bonus depends on the
						// state before this pickup, whether the weapon was held as an item or
						// stored in the warehouse.
						bool owned = PlayerPrefs.HasKey ("Item" + id) || PlayerPrefs.HasKey ("WarehouseItem" + id);
						// SetItem returning false takes the else path: the item stays in the
						// world, nothing is recorded, and only the full-bag message is shown.
						if (MyBag.instance.SetItem (1, id, 1)) {
								//进入时间计数状态
								MyBag.instance.ItemTextStartTime = true;
								//获得武器显示
								if (SetUpController.instance.Chinese) {
										ItemText.text = "获得 " + data.Name;
								} else {
										ItemText.text = "Get " + data.Ename;
								}
								//音效
								if (SetUpController.instance.SoundSlider.value > 0.05f) {
										// Plays only when the sound slider is above 0.05. The
										// slider value is the volume, and the sound plays at the
										// GameController position rather than at the item.
										AudioSource.PlayClipAtPoint (MyBag.instance.ItemAudio [3], GameController.Instance.transform.position, SetUpController.instance.SoundSlider.value);
								}
								//已经拥有该武器  补弹夹
								if (owned) {
										// Each group of ids maps to one clip id. For example, an
										// owned 1003 tries SetItem(1, 102, 1). An id outside every
										// group gets no clip. Only a failed clip add changes the
										// text: it overwrites the earlier Get message with a
										// full-bag notice, and the weapon itself stays picked up.
										if (id == 1001 || id == 1002 || id == 1005) {
												if (!MyBag.instance.SetItem (1, 101, 1)) {
														//进入时间计数状态
														MyBag.instance.ItemTextStartTime = true;
														//获得武器显示
														if (SetUpController.instance.Chinese) {
																ItemText.text = "获得 " + data.Name + ",背包已满,无法获得弹夹";
														} else {
																ItemText.text = "Get " + data.Ename + "You can't get a clip from the weapon you just picked up because your backpack is full";
														}
												}
										} else if (id == 1003 || id == 1004) {
												if (!MyBag.instance.SetItem (1, 102, 1)) {
														//进入时间计数状态
														MyBag.instance.ItemTextStartTime = true;
														//获得武器显示
														if (SetUpController.instance.Chinese) {
																ItemText.text = "获得 " + data.Name + ",背包已满,无法获得弹夹";
														} else {
																ItemText.text = "Get " + data.Ename + "You can't get a clip from the weapon you just picked up because your backpack is full";
														}
												}
										} else if (id == 2001 || id == 2002 || id == 4001 || id == 4002) {
												if (!MyBag.instance.SetItem (1, 401, 1)) {
														//进入时间计数状态
														MyBag.instance.ItemTextStartTime = true;
														//获得武器显示
														if (SetUpController.instance.Chinese) {
																ItemText.text = "获得 " + data.Name + ",背包已满,无法获得弹夹";
														} else {
																ItemText.text = "Get " + data.Ename + "You can't get a clip from the weapon you just picked up because your backpack is full";
														}
												}
										} else if (id == 3001 || id == 3003 || id == 3004 || id == 3005 || id == 3006) {
												if (!MyBag.instance.SetItem (1, 301, 1)) {
														//进入时间计数状态
														MyBag.instance.ItemTextStartTime = true;
														//获得武器显示
														if (SetUpController.instance.Chinese) {
																ItemText.text = "获得 " + data.Name + ",背包已满,无法获得弹夹";
														} else {
																ItemText.text = "Get " + data.Ename + "You can't get a clip from the weapon you just picked up because your backpack is full";
														}
												}
										} else if (id == 3002 || id == 3007) {
												if (!MyBag.instance.SetItem (1, 302, 1)) {
														//进入时间计数状态
														MyBag.instance.ItemTextStartTime = true;
														//获得武器显示
														if (SetUpController.instance.Chinese) {
																ItemText.text = "获得 " + data.Name + ",背包已满,无法获得弹夹";
														} else {
																ItemText.text = "Get " + data.Ename + "You can't get a clip from the weapon you just picked up because your backpack is full";
														}
												}
										} else if (id == 5001 || id == 5002) {
												if (!MyBag.instance.SetItem (1, 501, 1)) {
														//进入时间计数状态
														MyBag.instance.ItemTextStartTime = true;
														//获得武器显示
														if (SetUpController.instance.Chinese) {
																ItemText.text = "获得 " + data.Name + ",背包已满,无法获得弹夹";
														} else {
																ItemText.text = "Get " + data.Ename + "You can't get a clip from the weapon you just picked up because your backpack is full";
														}
												}
										} else if (id == 6001) {
												if (!MyBag.instance.SetItem (1, 601, 1)) {
														//进入时间计数状态
														MyBag.instance.ItemTextStartTime = true;
														//获得武器显示
														if (SetUpController.instance.Chinese) {
																ItemText.text = "获得 " + data.Name + ",背包已满,无法获得弹夹";
														} else {
																ItemText.text = "Get " + data.Ename + "You can't get a clip from the weapon you just picked up because your backpack is full";
														}
												}
										} else if (id == 7001 || id == 7002 || id == 7004) {
												if (!MyBag.instance.SetItem (1, 701, 1)) {
														//进入时间计数状态
														MyBag.instance.ItemTextStartTime = true;
														//获得武器显示
														if (SetUpController.instance.Chinese) {
																ItemText.text = "获得 " + data.Name + ",背包已满,无法获得弹夹";
														} else {
																ItemText.text = "Get " + data.Ename + "You can't get a clip from the weapon you just picked up because your backpack is full";
														}
												}
										} else if (id == 7003) {
												if (!MyBag.instance.SetItem (1, 702, 1)) {
														//进入时间计数状态
														MyBag.instance.ItemTextStartTime = true;
														//获得武器显示
														if (SetUpController.instance.Chinese) {
																ItemText.text = "获得 " + data.Name + ",背包已满,无法获得弹夹";
														} else {
																ItemText.text = "Get " + data.Ename + "You can't get a clip from the weapon you just picked up because your backpack is full";
														}
												}
										}
								}
								//记录
								PlayerPrefs.SetInt ("NullItem", 0);
								// Removed from the map's list before Destroy so that the list
								// keeps no reference to the destroyed object.
								ItemMapController.instance.ItemsGameObjects.Remove (this.gameObject);
								//关光
								transform.parent.GetComponent<Light> ().enabled = false;
								//逻辑销毁
								Destroy (this.gameObject);
						} else {
								//进入时间计数状态
								MyBag.instance.ItemTextStartTime = true;
								//获得武器显示
								ItemText.text = SetUpController.instance.Chinese ? "无法拾起,背包已满" : "You can't pick up a weapon because your backpack is full";
						}
				}
		}
}
