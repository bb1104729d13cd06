/*
 * Runs the player's backpack panel as a scene-wide singleton. Start clones cells under a UI grid,
 * and SetItem puts an item id into the first cell that accepts it. UseItem and DiscardItem act on
 * the cell picked through UseId and UseIndex: ids 1001–7999 are equipped into slots by thousands
 * digit, ammo ids refill a matching weapon, 8xx ids power flashlights and 9xx ids restore health
 * or strength. The same calls move items to or from the Warehouse, or sell weapons in the gun
 * shop, depending on the Opened flags. OpenBag and CloseBag animate the panel, and Update fades
 * the status text.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class MyBag : MonoBehaviour {
    /// <summary>
    /// Set in Awake. If a scene has more than one MyBag, the last one to wake owns the reference.
    /// </summary>
    public static MyBag instance;
    /// <summary>
    /// This is not the number of cells. Start passes Cells / 4 to SetCells, so the default of 100
    /// builds 25 cells. Integer division drops the remainder, so 102 would also give 25.
    /// </summary>
    public int Cells = 100;
    /// <summary>
    /// Template cell cloned by SetCells. It must carry both a MyGrid and a UIGrid: each clone's
    /// MyGrid gets its Index, and its UIGrid is stored in ItemGridsList.
    /// </summary>
    public UIGrid Grid;
    /// <summary>
    /// Cells in creation order. UseIndex is a position in this list, and SetItem offers items to
    /// the cells front to back.
    /// </summary>
    private List<UIGrid> ItemGridsList = new List<UIGrid>();
    private int ItemNum;
    /// <summary>
    /// Start replaces this with the TweenScale on this object, so any inspector value is not used
    /// after Start.
    /// </summary>
    public TweenScale TweenScale;
    /// <summary>
    /// Toggle state read by OpenBag. It is true after OpenBag opened the panel and false after
    /// OpenBag or CloseBag closed it.
    /// </summary>
    public bool IsOpen;
    /// <summary>
    /// Four buttons that OpenBag slides to fixed spots while the panel is open. The positions below
    /// bring them back on close.
    /// </summary>
    public RectTransform Reload;
    public RectTransform Knife;
    public RectTransform Jump;
    public RectTransform Run;
    /// <summary>
    /// Rest positions of the four buttons, read in Start before any tween has moved them. CloseBag
    /// and the closing branch of OpenBag tween back to these values.
    /// </summary>
    public Vector3 _reloadPos;
    public Vector3 _knifePos;
    public Vector3 JumpPos;
    public Vector3 RunPos;
    /// <summary>
    /// Start overwrites this with the ItemInfo child of SetUpController. It is hidden whenever the
    /// panel closes.
    /// </summary>
    public GameObject InfoItem;
    public UIScrollBar UIScrollBar;
    /// <summary>
    /// Equipment slots. Awake stamps each slot's UseItem with its array position. A UseItem id of 0
    /// marks an empty slot for the equip search in UseItem.
    /// </summary>
    public GameObject[] UseItems;
    /// <summary>
    /// Id of the selected item, with UseIndex below as its position in ItemGridsList. Nothing in
    /// this class assigns either one; UseItem and DiscardItem read both.
    /// </summary>
    public int UseId;
    public int UseIndex;
    /// <summary>
    /// Start re-points this at SetUpController's ItemText child. Every message set in this class
    /// also sets ItemTextStartTime, so that Update shows the text and later fades it.
    /// </summary>
    public UILabel ItemText;
    /// <summary>
    /// While true, Update holds the label opaque and counts _itemTextTime. After 3 seconds it
    /// starts a 1-second fade and clears this flag.
    /// </summary>
    public bool ItemTextStartTime;
    /// <summary>
    /// Not reset when a new message arrives. A message posted 2 seconds into a running display
    /// therefore starts fading after about 1 more second.
    /// </summary>
    private float _itemTextTime;
    /// <summary>
    /// Index 0 is the follow-up clip that Update plays. Audio plays index 1 for id 905 and index 2
    /// for id 906, so the array needs at least three clips.
    /// </summary>
    public AudioClip[] ItemAudio;
    private float _itemAudioTime;
    /// <summary>
    /// -1 means no follow-up is queued. Audio sets it to 0, and Update plays that clip when the
    /// wait ends, then sets it back to -1.
    /// </summary>
    private int _itemAudioIndex=-1;
    private bool _itemAudioStartTime;
    /// <summary>
    /// Wait in seconds before the follow-up clip, set by Audio to 2.016 or 1.584.
    /// </summary>
    private float _itemAudioLength;
    /// <summary>
    /// Found in Start through the Items/Scroll View/Grid path. It is the parent of every cloned
    /// cell.
    /// </summary>
    UIGrid ManGrid;
    /// <summary>
    /// True while the bag is the active inventory view. UseItem takes the bag route, and
    /// DiscardItem touches bag cells, only when this is set. Opening the bag clears
    /// Warehouse.Opened so that the two do not overlap.
    /// </summary>
    public bool Opened;
    private UISprite _scrollBar;
    bool IsGet;
    float GetTime;
    private void Awake()
    {
        instance = this;
        // Runs in Awake, so the indices exist before any Start method or click handler uses them.
        // ChangeUseItemColor compares against these values.
        for (int i = 0; i < UseItems.Length; i++)
        {
            UseItems[i].GetComponent<UseItem>().UseItemIndex = i;
        }
    }
    // Use this for initialization
    void Start () {
        // Each Find takes one child name. If a child is renamed, Find returns null and the next
        // call on it throws.
        ManGrid = transform.Find("Items").Find("Scroll View").Find("Grid").GetComponent<UIGrid>();
        _scrollBar= transform.Find("BagScrollBar").Find("ScrollBar").GetComponent<UISprite>();
        // ItemText and InfoItem are read from SetUpController's children, so
        // SetUpController.instance must already be set when this Start runs.
        ItemText =SetUpController.instance.transform.Find("ItemText").GetComponent<UILabel>();
        InfoItem = SetUpController.instance.transform.Find("ItemInfo").gameObject;
        // Read here before any OpenBag tween runs. Reading them after a tween would store a
        // shifted position as the rest position.
        _reloadPos = Reload.localPosition;
        _knifePos = Knife.localPosition;
        JumpPos = Jump.localPosition;
        RunPos = Run.localPosition;
        TweenScale = GetComponent<TweenScale>();
        // Builds the cells, 25 of them with the default Cells of 100.
        SetCells(Cells / 4);
        // Turning the UIGrid off and back on makes it lay out its new children again. SetItem
        // repeats this after a cell changes.
        ManGrid.enabled = false;
        ManGrid.enabled = true;
    }
    /// <summary>
    /// Looks up WeaponController's record for id and offers its Id and Name, together with really
    /// and num, to each cell's MyGrid.SetItem in list order. The first cell that returns true ends
    /// the search; the grid is then refreshed and true is returned. If no cell accepts, or the list
    /// is empty, the result is false. Example: if cells 0–2 refuse and cell 3 accepts, cells 4
    /// onward are never asked.
    /// </summary>
    public bool SetItem(int really,int id,int num)
    {
        WeaponController.Weapons SendGridInfo = WeaponController.Instance.GetObjectInfoById(id);
        for (int i = 0; i < ItemGridsList.Count; i++)
        {
            if (ItemGridsList[i].GetComponent<MyGrid>().SetItem(really,1, SendGridInfo.Id, SendGridInfo.Name, num))
            {
                 ManGrid.enabled = false;
                 ManGrid.enabled = true;
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Clones Grid under ManGrid num times, zeroes each clone's local position so the grid can
    /// place it, numbers its MyGrid from 0 and appends its UIGrid. Index restarts at 0 on every
    /// call, so it equals the list position only for cells made by the first call. A num of 0 or
    /// less adds nothing.
    /// </summary>
    public void SetCells(int num)
    {
        for (int i = 0; i < num; i++)
        {
            GameObject go = NGUITools.AddChild(ManGrid.gameObject, Grid.gameObject);
            go.transform.localPosition = Vector3.zero;
            go.GetComponent<MyGrid>().Index = i;
            ItemGridsList.Add(go.GetComponent<UIGrid>());
        }
    }
    /// <summary>
    /// Acts on the selected item. When the Warehouse is not open and this panel is Opened, the id
    /// chooses the route: equip a weapon, refill a matching weapon, or apply a flashlight, battery,
    /// medicine or food effect. The bag cell at UseIndex is cleared only when the action succeeds.
    /// When the Warehouse is open, its selected item is moved into the bag instead.
    /// </summary>
    public void UseItem()
    {
        if(!Warehouse.Instance.Opened)
        {
            if (Opened)
            {
                //获取装备栏信息
                int index = -1;
                // use marks a successful swap and WeaponReplica marks a duplicate. Together with
                // index, they decide whether the empty-slot fallback or the "full" message runs
                // after the loop.
                bool use = false;
                bool noEmptySlot = true;
                bool WeaponReplica = false;
                // Equip route. Slots are grouped by the thousands digit of their id: UseId 3005
                // and a slot holding 3001 both give 3, so 3005 replaces 3001. An empty slot gives
                // 0, which can never equal the 1 to 7 that UseId gives here.
                if (UseId > 1000 && UseId < 8000)
                {
                    for (int i = 0; i < UseItems.Length; i++)
                    {
                        // Records only the first empty slot. noEmptySlot becomes false at the same
                        // moment index is set, so index is -1 exactly while noEmptySlot is true.
                        if (noEmptySlot == true && UseItems[i].GetComponent<UseItem>().id == 0)
                        {
                            index = i;
                            noEmptySlot = false;
                        }
                        // The loop stops at the first slot in the same category, so an empty slot
                        // that comes after it is never recorded.
                        if (UseId / 1000 == UseItems[i].GetComponent<UseItem>().id / 1000)
                        {

                            int slotId = UseItems[i].GetComponent<UseItem>().id;
                            // A different weapon of the same category is swapped in. The same id
                            // instead sets WeaponReplica and only shows a message.
                            if (slotId != UseId)
                            {
                                // slotId was read before SetItem, so the message names the weapon
                                // that was taken out. The bag cell is cleared only after SetItem
                                // succeeds.
                                if (UseItems[i].GetComponent<UseItem>().SetItem(UseId))
                                {
                                    WeaponController.Weapons replacedWeapon = WeaponController.Instance.GetObjectInfoById(slotId);
                                    ItemTextStartTime = true;
                                    ItemText.text = SetUpController.instance.Chinese ? "装备成功,替换了 " + replacedWeapon.Name : "You have successfully equipped this weapon and replaced the " + replacedWeapon.Ename;
                                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);

                                    // If the player is holding the replaced weapon, the animator
                                    // flags are reset to weapon type 0 and the player's id is
                                    // switched before UpdateGun runs. The slot is then
                                    // highlighted. A replaced weapon that was not in hand leaves
                                    // the held gun alone.
                                    if (Player.instance.id == slotId)
                                    {
                                        Player.instance.Animator.SetInteger("WeaponType", 0);
                                        Player.instance.Animator.SetBool("Full", false);
                                        Player.instance.Animator.SetBool("Shoot", false);
                                        Player.instance.Animator.SetBool("Reload", false);
                                        Player.instance.id = UseId;
                                        Player.instance.UpdateGun();
                                        ChangeUseItemColor(UseItems[i].GetComponent<UseItem>().UseItemIndex);
                                    }

                                    use = true;
                                }
                            }
                            else
                            {
                                // The same id is already in the category slot: nothing changes and
                                // the bag cell is kept.
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "装备栏已经有这把武器了" : "You're armed with this weapon";
                                WeaponReplica = true;
                            }
                            break;
                        }
                    }
                    // Falls back to the first empty slot when no same-category slot took the
                    // weapon and it is not a duplicate. This also covers a same-category slot
                    // whose SetItem returned false, using an empty slot found before that match,
                    // if there was one.
                    if (!use && !WeaponReplica)
                    {
                        if (index != -1)
                        {
                            // If the empty slot's SetItem returns false, nothing is cleared and no
                            // message is shown.
                            if (UseItems[index].GetComponent<UseItem>().SetItem(UseId))
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "装备成功" : "Equipment success";
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                        }
                    }
                    // Because index and noEmptySlot change together, this runs exactly when no
                    // empty slot was seen before the loop ended and nothing was swapped or flagged
                    // as a duplicate.
                    if (index == -1 && noEmptySlot && !use&&!WeaponReplica)
                    {
                        ItemTextStartTime = true;
                        ItemText.text = SetUpController.instance.Chinese ? "无法使用,装备栏已满" : "The backpacks and equipment are full, so you can't equip the weapon";
                    }
                }
                //武器刷新
                WeaponController.Weapons handWeapon = WeaponController.Instance.GetObjectInfoById(Player.instance.id);

                //装填子弹
                if (Player.instance.id / 1000 == UseId / 100 && UseId > 3 && UseId <= 6)
                {
                    // Refills the held weapon by one Clip and clears the bag cell, with no
                    // message.
                    Player.instance.UpdateBullets(0, handWeapon.Clip);
                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                }
                else
                {
                    // Each ammo case first checks the held weapon and refills it with
                    // UpdateBullets. Otherwise it walks the slots in order: the first slot holding
                    // a matching weapon gets SetBackMaxBullet with that weapon's Clip, the bag
                    // cell is cleared and the slot's count is refreshed. Each non-matching slot
                    // writes the "does not fit" text, which a later match overwrites. If no slot
                    // matches, that text stays and the cell is kept.
                    switch (UseId)
                    {
                        //0.45子弹
                        case 101:

                            // This held-weapon branch sets no success text, unlike most of the
                            // ammo cases further down.
                            if (Player.instance.id == 1001 || Player.instance.id == 1002 || Player.instance.id == 1005)
                            {
                                Player.instance.UpdateBullets(0, handWeapon.Clip);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                            else
                            {
                                // Example: held weapon 3001, slots [0, 1002, 1001]. Slot 0 writes
                                // the "does not fit" text, slot 1 refills 1002 and the loop stops,
                                // so 1001 gets nothing.
                                for (int i = 0; i < UseItems.Length; i++)
                                {
                                    WeaponController.Weapons slotWeapon = WeaponController.Instance.GetObjectInfoById(UseItems[i].GetComponent<UseItem>().id);
                                    bool UseBullet = false;
                                    switch (UseItems[i].GetComponent<UseItem>().id)
                                    {
                                        case 1001:
                                            // Passes the slot weapon's id and its own Clip to
                                            // SetBackMaxBullet, then UpdateBulletNum refreshes
                                            // that slot's display.
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            UseBullet = true;
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 1002:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            UseBullet = true;
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 1005:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            UseBullet = true;
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        default:
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "你的装备栏没有相关武器,无法补给子弹" : "Your weapon in the equipment bar does not fit the bullet";
                                            break;
                                    }
                                    // Leaves the slot loop after the first refill, so one item
                                    // refills one weapon.
                                    if (UseBullet) break;
                                }
                            }
                            break;
                        //.45子弹
                        case 102:

                            // Serves 1003 and 1004, the 1xxx ids that case 101 does not list.
                            if (Player.instance.id == 1003 || Player.instance.id == 1004)
                            {
                                Player.instance.UpdateBullets(0, handWeapon.Clip);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                            else
                            {
                                for (int i = 0; i < UseItems.Length; i++)
                                {
                                    bool UseBullet = false;
                                    WeaponController.Weapons slotWeapon = WeaponController.Instance.GetObjectInfoById(UseItems[i].GetComponent<UseItem>().id);
                                    switch (UseItems[i].GetComponent<UseItem>().id)
                                    {
                                        case 1003:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 1004:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        default:
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "你的装备栏没有相关武器,无法补给子弹" : "Your weapon in the equipment bar does not fit the bullet";
                                            break;
                                    }
                                    if (UseBullet) break;
                                }
                            }
                            break;
                        //12号子弹
                        case 301:

                            // All five listed ids share this ammo but receive different amounts:
                            // 3001 gets five clips, 3003 gets two and the rest get one. With a
                            // Clip of 6, that is 30 rounds for 3001 and 12 for 3003.
                            if (Player.instance.id == 3001 || Player.instance.id == 3003 || Player.instance.id == 3004|| Player.instance.id == 3005 || Player.instance.id == 3006)
                            {
                                if (Player.instance.id == 3001)
                                {
                                    Player.instance.UpdateBullets(0, handWeapon.Clip * 5);
                                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                    ItemTextStartTime = true;
                                    ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                }
                                else if (Player.instance.id == 3003)
                                {
                                    Player.instance.UpdateBullets(0, handWeapon.Clip * 2);
                                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                    ItemTextStartTime = true;
                                    ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                }
                                else
                                {
                                    Player.instance.UpdateBullets(0, handWeapon.Clip);
                                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                    ItemTextStartTime = true;
                                    ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                }
                            }
                            else
                            {
                                for (int i = 0; i < UseItems.Length; i++)
                                {
                                    bool UseBullet = false;
                                    WeaponController.Weapons slotWeapon = WeaponController.Instance.GetObjectInfoById(UseItems[i].GetComponent<UseItem>().id);
                                    switch (UseItems[i].GetComponent<UseItem>().id)
                                    {
                                        // Slot refills use the same multipliers as the held
                                        // branch: five clips for 3001, two for 3003 and one for
                                        // 3004 to 3006.
                                        case 3001:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip * 5);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 3003:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip * 2);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 3004:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 3005:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 3006:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        default:
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "你的装备栏没有相关武器,无法补给子弹" : "Your weapon in the equipment bar does not fit the bullet";
                                            break;
                                    }
                                    if (UseBullet) break;
                                }
                            }
                            break;
                        //8号子弹
                        case 302:

                            // Covers 3002 and 3007, the 3xxx ids that case 301 leaves out.
                            if (Player.instance.id == 3002 || Player.instance.id == 3007)
                            {
                                Player.instance.UpdateBullets(0, handWeapon.Clip);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                            }
                            else
                            {
                                for (int i = 0; i < UseItems.Length; i++)
                                {
                                    bool UseBullet = false;
                                    WeaponController.Weapons slotWeapon = WeaponController.Instance.GetObjectInfoById(UseItems[i].GetComponent<UseItem>().id);
                                    switch (UseItems[i].GetComponent<UseItem>().id)
                                    {
                                        case 3002:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 3007:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        default:
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "你的装备栏没有相关武器,无法补给子弹" : "Your weapon in the equipment bar does not fit the bullet";
                                            break;
                                    }
                                    if (UseBullet) break;
                                }
                            }
                            break;
                        //7.62子弹
                        case 401:

                            // This ammo fits 4001 and 4002 and also 2001 and 2002, so it is not
                            // tied to one thousands group.
                            if (Player.instance.id == 4001 || Player.instance.id == 4002|| Player.instance.id == 2001 || Player.instance.id == 2002)
                            {
                                Player.instance.UpdateBullets(0, handWeapon.Clip);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                            }
                            else
                            {
                                for (int i = 0; i < UseItems.Length; i++)
                                {
                                    bool UseBullet = false;
                                    WeaponController.Weapons slotWeapon = WeaponController.Instance.GetObjectInfoById(UseItems[i].GetComponent<UseItem>().id);
                                    switch (UseItems[i].GetComponent<UseItem>().id)
                                    {
                                        case 4001:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 4002:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 2001:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 2002:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        default:
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "你的装备栏没有相关武器,无法补给子弹" : "Your weapon in the equipment bar does not fit the bullet";
                                            break;
                                    }
                                    if (UseBullet) break;
                                }
                            }
                            break;
                        //5.56子弹
                        case 501:

                            // Only 5001 and 5002 take this ammo, whether held or in a slot.
                            if (Player.instance.id == 5001 || Player.instance.id == 5002)
                            {
                                Player.instance.UpdateBullets(0, handWeapon.Clip);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                            }
                            else
                            {
                                for (int i = 0; i < UseItems.Length; i++)
                                {
                                    bool UseBullet = false;
                                    WeaponController.Weapons slotWeapon = WeaponController.Instance.GetObjectInfoById(UseItems[i].GetComponent<UseItem>().id);
                                    switch (UseItems[i].GetComponent<UseItem>().id)
                                    {
                                        case 5001:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 5002:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        default:
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "你的装备栏没有相关武器,无法补给子弹" : "Your weapon in the equipment bar does not fit the bullet";
                                            break;
                                    }
                                    if (UseBullet) break;
                                }
                            }
                            break;
                        //5.45子弹
                        case 601:

                            // Unlike the other ammo cases, the clip size goes in UpdateBullets'
                            // first argument with 0 as the second. The slot branch also calls
                            // SetBackBullet rather than SetBackMaxBullet.
                            if (Player.instance.id == 6001)
                            {
                                Player.instance.UpdateBullets(handWeapon.Clip, 0);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                            }
                            else
                            {
                                for (int i = 0; i < UseItems.Length; i++)
                                {
                                    bool UseBullet = false;
                                    WeaponController.Weapons slotWeapon = WeaponController.Instance.GetObjectInfoById(UseItems[i].GetComponent<UseItem>().id);
                                    switch (UseItems[i].GetComponent<UseItem>().id)
                                    {
                                        case 6001:
                                            PlayerInformation.instance.SetBackBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        default:
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "你的装备栏没有相关武器,无法补给子弹" : "Your weapon in the equipment bar does not fit the bullet";
                                            break;
                                    }
                                    if (UseBullet) break;
                                }
                            }
                            break;
                        //安博利子弹
                        case 701:
                            // Three clips per use for 7001, 7002 and 7004, whether held or in a
                            // slot; a Clip of 10 gives 30.
                            if (Player.instance.id == 7001 || Player.instance.id == 7002 || Player.instance.id == 7004)
                            {
                                Player.instance.UpdateBullets(0, handWeapon.Clip*3);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                            }
                            else
                            {
                                for (int i = 0; i < UseItems.Length; i++)
                                {
                                    bool UseBullet = false;
                                    WeaponController.Weapons slotWeapon = WeaponController.Instance.GetObjectInfoById(UseItems[i].GetComponent<UseItem>().id);
                                    switch (UseItems[i].GetComponent<UseItem>().id)
                                    {
                                        case 7001:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip*3);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 7002:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip*3);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        case 7004:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip * 3);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        default:
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "你的装备栏没有相关武器,无法补给子弹" : "Your weapon in the equipment bar does not fit the bullet";
                                            break;
                                    }
                                    if (UseBullet) break;
                                }
                            }
                            break;
                        case 702:
                            // 7003 has its own ammo id with the same three-clip amount.
                            if (Player.instance.id == 7003)
                            {
                                Player.instance.UpdateBullets(0, handWeapon.Clip*3);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "successfully added bullets";
                            }
                            else
                            {
                                for (int i = 0; i < UseItems.Length; i++)
                                {
                                    bool UseBullet = false;
                                    WeaponController.Weapons slotWeapon = WeaponController.Instance.GetObjectInfoById(UseItems[i].GetComponent<UseItem>().id);
                                    switch (UseItems[i].GetComponent<UseItem>().id)
                                    {
                                        case 7003:
                                            PlayerInformation.instance.SetBackMaxBullet(UseItems[i].GetComponent<UseItem>().id, slotWeapon.Clip*3);
                                            ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                            UseBullet = true;
                                            UseItems[i].GetComponent<UseItem>().UpdateBulletNum();
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "成功添加子弹" : "Successfully added bullets";
                                            break;
                                        default:
                                            ItemTextStartTime = true;
                                            ItemText.text = SetUpController.instance.Chinese ? "你的装备栏没有相关武器,无法补给子弹" : "Your weapon in the equipment bar does not fit the bullet";
                                            break;
                                    }
                                    if (UseBullet) break;
                                }
                            }
                            break;
                        //手电筒
                        case 801:
                            // A flashlight item can be fitted only while the light is off.
                            // FlashlightIndex changes even when Power is already at the cap, and
                            // in that case the item is not used up. Example: switching from type 3
                            // at Power 200 to item 801 gives type 1 with Power still 200, and the
                            // item stays in the bag.
                            if (!Player.instance.IsFlashlight)
                            {
                                PlayerInformation.instance.FlashlightIndex = 1;
                                if (PlayerInformation.instance.Power < 100)
                                {
                                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                    PlayerInformation.instance.Power = 100;
                                }
                            }
                            else
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "请先关掉手电筒" : "Please turn off the flashlight first";
                            }
                            break;
                        case 802:
                            if (!Player.instance.IsFlashlight)
                            {
                                PlayerInformation.instance.FlashlightIndex = 2;
                                if (PlayerInformation.instance.Power < 100)
                                {
                                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                    PlayerInformation.instance.Power = 100;
                                }
                            }
                            else
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "请先关掉手电筒" : "Please turn off the flashlight first";
                            }
                            break;
                        case 803:
                            if (!Player.instance.IsFlashlight)
                            {
                                PlayerInformation.instance.FlashlightIndex = 3;
                                // Type 3 has a cap of 200 instead of 100.
                                if (PlayerInformation.instance.Power <200)
                                {
                                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                    PlayerInformation.instance.Power = 200;
                                }
                            }
                            else
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "请先关掉手电筒" : "Please turn off the flashlight first";
                            }
                            break;
                        //手电筒电池
                        case 806:
                            // The small battery fits types 1 and 2 and fills Power to 100. Type 0
                            // means no flashlight is fitted. Any other type, such as 3, gets the
                            // wrong-battery text. If Power is already full, the item is kept.
                            if (PlayerInformation.instance.FlashlightIndex >= 1 && PlayerInformation.instance.FlashlightIndex <= 2)
                            {
                                if (PlayerInformation.instance.Power < 100)
                                {
                                    PlayerInformation.instance.Power = 100;
                                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                }
                                else
                                {
                                    ItemTextStartTime = true;
                                    ItemText.text = SetUpController.instance.Chinese ? "你的电力很充足" : "Your flashlight is full of electricity";
                                }
                            }
                            else if (PlayerInformation.instance.FlashlightIndex == 0)
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "你还没有装备手电筒" : "You are not equipped with flashlights";
                            }
                            else
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "电池不支持,请使用大号电池" : "This battery does not support the flashlight you are using. Please use a large battery";
                            }
                            break;
                        case 807:
                            // The large battery fits only type 3 and fills Power to 200. Types 1
                            // and 2 fall to the last branch.
                            if (PlayerInformation.instance.FlashlightIndex == 3)
                            {
                                if (PlayerInformation.instance.Power < 200)
                                {
                                    PlayerInformation.instance.Power = 200;
                                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                }
                                else
                                {
                                    ItemTextStartTime = true;
                                    ItemText.text = SetUpController.instance.Chinese ? "你的电力很充足" : "Your flashlight is full of electricity";
                                }
                            }
                            else if (PlayerInformation.instance.FlashlightIndex == 0)
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "你还没有装备手电筒" : "You are not equipped with flashlights";
                            }
                            else
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "电池不支持,请使用大号电池" : "This battery does not support the flashlight you are using, please use a small battery";
                            }
                            break;
                        //医疗包
                        case 901:
                            // Heals 10, capped at 100, and saves the result under PlayerBlood.
                            // Blood 95 becomes 100, because 105 is over the cap; Blood 80 becomes
                            // 90. At exactly 100 none of the branches match, so nothing happens
                            // and no text shows. Only 100.1, the value Getgun sets, shows the
                            // healthy text.
                            if (PlayerInformation.instance.Blood + 10 > 100 && PlayerInformation.instance.Blood < 100)
                            {
                                PlayerInformation.instance.Blood = 100;
                                PlayerPrefs.SetFloat("PlayerBlood", PlayerInformation.instance.Blood);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                            else if (PlayerInformation.instance.Blood + 10 <= 100 && PlayerInformation.instance.Blood < 100)
                            {
                                PlayerInformation.instance.Blood = PlayerInformation.instance.Blood + 10;
                                PlayerPrefs.SetFloat("PlayerBlood", PlayerInformation.instance.Blood);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                            else if (PlayerInformation.instance.Blood == 100.1f)
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "你很健康" : "You are very healthy";
                            }
                            break;
                        //高级医疗包
                        case 902:
                            // Same rule with +30: Blood 75 rises to 100 and Blood 60 to 90.
                            if (PlayerInformation.instance.Blood + 30 > 100 && PlayerInformation.instance.Blood < 100)
                            {
                                PlayerInformation.instance.Blood = 100;
                                PlayerPrefs.SetFloat("PlayerBlood", PlayerInformation.instance.Blood);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                            else if (PlayerInformation.instance.Blood + 30 <= 100 && PlayerInformation.instance.Blood < 100)
                            {
                                PlayerInformation.instance.Blood = PlayerInformation.instance.Blood + 30;
                                PlayerPrefs.SetFloat("PlayerBlood", PlayerInformation.instance.Blood);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                            else if (PlayerInformation.instance.Blood == 100.1f)
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "你很健康" : "You are very healthy";
                            }
                            break;
                        //超高级医疗包
                        case 903:
                            // Same rule with +50: Blood 60 rises to 100 and Blood 40 to 90.
                            if (PlayerInformation.instance.Blood + 50 > 100 && PlayerInformation.instance.Blood < 100)
                            {
                                PlayerInformation.instance.Blood = 100;
                                PlayerPrefs.SetFloat("PlayerBlood", PlayerInformation.instance.Blood);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                            else if (PlayerInformation.instance.Blood + 50 <= 100 && PlayerInformation.instance.Blood < 100)
                            {
                                PlayerInformation.instance.Blood = PlayerInformation.instance.Blood + 50;
                                PlayerPrefs.SetFloat("PlayerBlood", PlayerInformation.instance.Blood);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                            else if (PlayerInformation.instance.Blood == 100.1f)
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "你很健康" : "You are very healthy";
                            }
                            break;
                        //神级医疗包
                        case 904:
                            // Same rule with +70: Blood 40 rises to 100 and Blood 20 to 90.
                            if (PlayerInformation.instance.Blood + 70 > 100 && PlayerInformation.instance.Blood < 100)
                            {
                                PlayerInformation.instance.Blood = 100;
                                PlayerPrefs.SetFloat("PlayerBlood", PlayerInformation.instance.Blood);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                            else if (PlayerInformation.instance.Blood + 70 <= 100 && PlayerInformation.instance.Blood < 100)
                            {
                                PlayerInformation.instance.Blood = PlayerInformation.instance.Blood + 70;
                                PlayerPrefs.SetFloat("PlayerBlood", PlayerInformation.instance.Blood);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                            }
                            else if (PlayerInformation.instance.Blood == 100.1f)
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "你很健康" : "You are very healthy";
                            }
                            break;
                        //纯净水
                        case 905:
                            // Strength follows the health rule with +30 and is saved under
                            // PlayerStrength. Audio then plays this item's sound and queues the
                            // follow-up clip. The 100.1 value gives the not-thirsty text.
                            if (PlayerInformation.instance.Strength + 30 > 100 && PlayerInformation.instance.Strength < 100)
                            {
                                PlayerInformation.instance.Strength = 100;
                                PlayerPrefs.SetFloat("PlayerStrength", PlayerInformation.instance.Strength);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                Audio(UseId);
                            }
                            else if (PlayerInformation.instance.Strength + 30 <= 100 && PlayerInformation.instance.Strength < 100)
                            {
                                PlayerInformation.instance.Strength = PlayerInformation.instance.Strength + 30;
                                PlayerPrefs.SetFloat("PlayerStrength", PlayerInformation.instance.Strength);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                Audio(UseId);
                            }
                            else if (PlayerInformation.instance.Strength == 100.1f)
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "你一点也不渴" : "You are not thirsty now";
                            }
                            break;
                        //贝克干
                        case 906:
                            // +70 Strength: 40 rises to 100 and 20 to 90. As with 905, an exact
                            // 100 does nothing.
                            if (PlayerInformation.instance.Strength + 70 > 100 && PlayerInformation.instance.Strength < 100)
                            {
                                PlayerInformation.instance.Strength = 100;
                                PlayerPrefs.SetFloat("PlayerStrength", PlayerInformation.instance.Strength);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                Audio(UseId);
                            }
                            else if (PlayerInformation.instance.Strength + 70 <= 100 && PlayerInformation.instance.Strength < 100)
                            {
                                PlayerInformation.instance.Strength = PlayerInformation.instance.Strength + 70;
                                PlayerPrefs.SetFloat("PlayerStrength", PlayerInformation.instance.Strength);
                                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                                Audio(UseId);

                            }
                            else if (PlayerInformation.instance.Strength == 100.1f)
                            {
                                ItemTextStartTime = true;
                                ItemText.text = SetUpController.instance.Chinese ? "你一点也不渴" : "You are not thirsty now";
                            }
                            break;
                    }
                }
            }
        }
        else if (Warehouse.Instance.Opened)
        {
            // The Warehouse is open, so its selected item goes into the first bag cell that
            // accepts it. The warehouse cell is cleared only on success. The prints are debug
            // output.
            if (SetItem(1,Warehouse.Instance.UseId, 1))
            {
                Warehouse.Instance.ItemGridsList[Warehouse.Instance.UseIndex].GetComponent<MyGrid>().ClearItem(1, 2, Warehouse.Instance.UseId);
                ItemTextStartTime = true;
                ItemText.text = SetUpController.instance.Chinese ? "已经放入背包" : "It's already in the backpack.";
                print("Index：" + Warehouse.Instance.UseIndex);
                print(Warehouse.Instance.UseId);
            }
            else
            {
                ItemTextStartTime = true;
                ItemText.text = SetUpController.instance.Chinese ? "无法携带,背包已满" : "You can't carry this because your backpack is full";
            }
        }
    }
    //丢弃道具函数
    public void DiscardItem()
    {
        // Outside the gun shop this button stores or discards; inside the gun shop it sells. The
        // three checks below are separate ifs, so one call can run more than one of them,
        // depending on Opened, Warehouse.IsWarehouse and Warehouse.Opened.
        if (!GunShop.Instance.GunShopa)
        {
            if (Opened && Warehouse.Instance.IsWarehouse)
            {
                // Moves the bag item into the first warehouse cell that accepts it. Only on
                // success is the bag cell cleared and the NullWarehouseItem key written as 0.
                if (Warehouse.Instance.SetItem(1, UseId, 1))
                {
                    ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                    ItemTextStartTime = true;
                    ItemText.text = SetUpController.instance.Chinese ? "已经放入仓库" : "It has been put into a weapons warehouse";
                    PlayerPrefs.SetInt("NullWarehouseItem", 0);
                }
                else
                {
                    ItemTextStartTime = true;
                    ItemText.text = SetUpController.instance.Chinese ? "仓库满了" : "The warehouse is full";
                }
            }
            // Discards the Warehouse's selected item. OpenBag clears Warehouse.Opened when it
            // opens over an open warehouse panel, and CloseBag sets it again.
            if (Warehouse.Instance.Opened)
            {
                Warehouse.Instance.ItemGridsList[Warehouse.Instance.UseIndex].GetComponent<MyGrid>().DiscardItem(1, 2, Warehouse.Instance.UseId);
            }
            // Plain discard of the bag item, used when Warehouse.IsWarehouse is false.
            if (!Warehouse.Instance.IsWarehouse && Opened)
            {
                ItemGridsList[UseIndex].GetComponent<MyGrid>().DiscardItem(1, 1, UseId);
            }
        }
        else
        {
            // Only weapon ids sell, for Price / 8; a Price of 800 pays 100. The bag cell is
            // cleared before the gold is added. Other ids keep their cell and get the cannot-sell
            // text.
            if (UseId > 1000 && UseId < 8000)
            {
                WeaponController.Weapons soldWeapon = WeaponController.Instance.GetObjectInfoById(UseId);
                ItemGridsList[UseIndex].GetComponent<MyGrid>().ClearItem(1, 1, UseId);
                ItemTextStartTime = true;
                ItemText.text = SetUpController.instance.Chinese ? "获得: " + soldWeapon.Price / 8 + " 金币" : "Get: " + soldWeapon.Price / 8 + " Gold";
                PlayerInformation.instance.Money(soldWeapon.Price / 8);
            }
            else
            {
                ItemTextStartTime = true;
                ItemText.text = SetUpController.instance.Chinese ? "无法出售" : "It can't be sold";
            }
        }
    }
    //改变使用的物品栏
    public void ChangeUseItemColor(int index)
    {
        // Tints orange (1, 0.6, 0) the slot whose UseItemIndex equals index, and tints every other
        // slot white. An index that matches no slot, such as -1, leaves all of them white.
        for (int i = 0; i < UseItems.Length; i++)
        {
            if (UseItems[i].GetComponent<UseItem>().UseItemIndex != index)
            {
                UseItems[i].GetComponent<UISprite>().color = new Color(1, 1, 1, 1);
            }
            else
            {
                UseItems[i].GetComponent<UISprite>().color = new Color(1, 0.6f, 0, 1);
            }
        }
    }
    // Update is called once per frame
    void Update () {
        // Runs two timers. The sound timer waits _itemAudioLength after Audio, plays clip 0 and
        // then clears the queue. The text timer holds the label opaque for just over 3 seconds,
        // then hands it to a 1-second DOTween fade to alpha 0.
        if(_itemAudioStartTime)
        {
            _itemAudioTime += Time.deltaTime;
            if (_itemAudioTime > _itemAudioLength)
            {
                _itemAudioTime = 0;
                _itemAudioStartTime = false;
                if(SetUpController.instance.SoundSlider.value>0.05f)
                {
                    // The slider is read again here, so turning the volume down to 0.05 or below
                    // during the wait mutes the follow-up clip.
                    AudioSource.PlayClipAtPoint(ItemAudio[_itemAudioIndex], GameController.Instance.transform.position, SetUpController.instance.SoundSlider.value);
                 
                }
                _itemAudioIndex = -1;
            }
        }
        if (ItemTextStartTime)
        {
            // Set to opaque on every frame while the timer runs, so a new message shows even if an
            // earlier fade left the label transparent.
            ItemText.color = new Color(1, 1, 1, 1);
            _itemTextTime += Time.deltaTime;
            if (_itemTextTime > 3)
            {
                // The fade tween runs on its own. Clearing the flag stops Update from starting
                // another tween on every frame.
                DOTween.To(() => ItemText.color, x => ItemText.color = x, new Color(1, 1, 1, 0f), 1);
                _itemTextTime = 0;
                ItemTextStartTime = false;
            }
        }
    }
    /// <summary>
    /// Plays an item sound at GameController's position at the slider volume and queues clip 0 to
    /// follow. For 905 it plays clip 1 and waits 2.016 seconds; for 906 it plays clip 2 and waits
    /// 1.584 seconds. At a slider of 0.05 or below, nothing plays or queues. Other ids do nothing.
    /// </summary>
    public void Audio(int id)
    {
        switch (id)
        {
            case 905:
                if (SetUpController.instance.SoundSlider.value > 0.05f)
                {
                    AudioSource.PlayClipAtPoint(ItemAudio[1], GameController.Instance.transform.position, SetUpController.instance.SoundSlider.value);
                    _itemAudioIndex = 0;
                    _itemAudioLength = 2.016f;
                    _itemAudioStartTime = true;
                }
                break;
            case 906:
                if(SetUpController.instance.SoundSlider.value>0.05f)
                {
                    AudioSource.PlayClipAtPoint(ItemAudio[2], GameController.Instance.transform.position, SetUpController.instance.SoundSlider.value);
                    _itemAudioIndex = 0;
                    _itemAudioLength = 1.584f;
                    _itemAudioStartTime = true;
                }
                break;
            default:
                break;
        }
    }
    //更新武器语言
    public void UpdateName()
    {
        // Asks each cell, in list order, to refresh its name text through MyGrid.UpdateName.
        for (int i = 0; i < ItemGridsList.Count; i++)
        {
           ItemGridsList[i].GetComponent<MyGrid>().UpdateName();
        }
    }
    //获得枪支
    public void Getgun()
    {
        // Advances Home's Hour by 3, picks a random entry of ItemMapController.Items and adds its
        // Item id to the bag. With int bounds, Random.Range excludes the top, so any index from 0
        // to Length - 1 can come up. Items must not be empty, because Range(0, 0) returns 0, which
        // is not a valid index.
        Home.Instance.Hour += 3;
        int index=Random.Range(0, ItemMapController.instance.Items.Length);
        int itemId = ItemMapController.instance.Items[index].GetComponent<Item>().id;
        // Sets Strength and Blood to 100.1, the exact value that UseItem's medicine and food cases
        // test before showing their healthy and not-thirsty texts.
        PlayerInformation.instance.Strength = 100.1f;
        PlayerInformation.instance.Blood = 100.1f;
        // Stops the AiMBot timer and its cooldown, zeroes both counters and hides their displays.
        Player.instance.StartAiMBotCool = false;
        Player.instance.StartAiMBot = false;
        Player.instance.AiMBotTime = 0;
        Player.instance.AiMBotTimer.gameObject.SetActive(false);
        Player.instance.AiMBotCooling.gameObject.SetActive(false);
        Player.instance.AiMBotCoolintTime = 0;
        // On success the NullItem key is saved as 0. The prints are debug output in either case.
        if (SetItem(1,  itemId, 1))
        {
            PlayerPrefs.SetInt("NullItem", 0);
            print("成功");
        }
        else
        {
            print("失败");
        }
    }
    /// <summary>
    /// Toggles the panel on IsOpen. It first labels the Warehouse's shared buttons for the current
    /// mode, in Chinese or English: Store when a warehouse is present, Sell in the gun shop,
    /// Discard otherwise. Opening scales the panel in and slides the four buttons to fixed spots
    /// over 0.5 seconds. Closing reverses this and restores the warehouse's own labels.
    /// </summary>
    public void OpenBag()
    {
        if (!GunShop.Instance.GunShopa)
        {
            if (Warehouse.Instance.IsWarehouse)
            {
                if (SetUpController.instance.Chinese)
                {
                    Warehouse.Instance.UseButton.text = "使用";
                    Warehouse.Instance.DiscardButton.text = "放仓库";
                }
                else
                {
                    Warehouse.Instance.UseButton.text = "Use";
                    Warehouse.Instance.DiscardButton.text = "Store";
                }
            }
            else
            {
                if (SetUpController.instance.Chinese)
                {
                    Warehouse.Instance.UseButton.text = "使用";
                    Warehouse.Instance.DiscardButton.text = "丢弃";
                }
                else
                {
                    Warehouse.Instance.UseButton.text = "Use";
                    Warehouse.Instance.DiscardButton.text = "Discard";
                }
            }
        }
        else
        {
            if (SetUpController.instance.Chinese)
            {
                Warehouse.Instance.UseButton.text = "使用";
                Warehouse.Instance.DiscardButton.text = "出售";
            }
            else
            {
                Warehouse.Instance.UseButton.text = "Use";
                Warehouse.Instance.DiscardButton.text = "Sell";
            }
        }
        if (!IsOpen)
        {
            // Opened makes UseItem and DiscardItem act on bag cells. Clearing Warehouse.Opened
            // below makes UseItem take the bag route rather than the warehouse route.
            Opened = true;
            TweenScale.PlayForward();
            // The open positions are fixed local coordinates. The rest positions saved in Start
            // are used on the way back.
            DG.Tweening.DOTween.To(()=>Reload.localPosition,x=>Reload.localPosition=x,new Vector3(264, -111.5f, 0),0.5f);
            DG.Tweening.DOTween.To(()=>Knife.localPosition,x=>Knife.localPosition=x,new Vector3(300, -79.5f, 0),0.5f);
            DG.Tweening.DOTween.To(()=>Jump.localPosition,x=>Jump.localPosition=x,new Vector3(350, -79.5f, 0),0.5f);
            DG.Tweening.DOTween.To(()=>Run.localPosition,x=>Run.localPosition=x,new Vector3(363.1f, -86.5f, 0),0.5f);
            // The gun shop and warehouse panels are pushed out while the bag is open and brought
            // back on close. Their GunSopOpen and IsOpen flags are read here but not changed.
            if (GunShop.Instance.GunSopOpen)
            {
                GunShop.Instance.TweenPosition.PlayReverse();
            }
            if (Warehouse.Instance.IsOpen)
            {
                Warehouse.Instance.TweenScale.PlayReverse();
                Warehouse.Instance.InfoItem.SetActive(false);
                Warehouse.Instance.Opened = false;
            }
            IsOpen = true;
        }
        else
        {
            // Closing hides the info popup and hands Warehouse.Opened back if its panel was open.
            // It then relabels the warehouse's buttons Carry/Discard or Use/Discard, overwriting
            // the labels set at the top of this method.
            InfoItem.SetActive(false);
            Opened = false;
            TweenScale.PlayReverse();
            DG.Tweening.DOTween.To(()=>Reload.localPosition,x=>Reload.localPosition=x,_reloadPos,0.5f);
            DG.Tweening.DOTween.To(()=>Knife.localPosition,x=>Knife.localPosition=x,_knifePos,0.5f);
            DG.Tweening.DOTween.To(()=>Jump.localPosition,x=>Jump.localPosition=x,JumpPos,0.5f);
            DG.Tweening.DOTween.To(()=>Run.localPosition,x=>Run.localPosition=x,RunPos,0.5f);
            if (GunShop.Instance.GunSopOpen)
            {
                GunShop.Instance.TweenPosition.PlayForward();
            }
            if (Warehouse.Instance.IsOpen)
            {
                Warehouse.Instance.TweenScale.PlayForward();
                Warehouse.Instance.Opened = true;
                if (Warehouse.Instance.IsWarehouse)
                {
                    if (SetUpController.instance.Chinese)
                    {
                        Warehouse.Instance.UseButton.text = "携带";
                        Warehouse.Instance.DiscardButton.text = "丢弃";
                    }
                    else
                    {
                        Warehouse.Instance.UseButton.text = "Carry";
                        Warehouse.Instance.DiscardButton.text = "Discard";
                    }
                }
                else
                {
                    if (SetUpController.instance.Chinese)
                    {
                        Warehouse.Instance.UseButton.text = "使用";
                        Warehouse.Instance.DiscardButton.text = "丢弃";
                    }
                    else
                    {
                        Warehouse.Instance.UseButton.text = "Use";
                        Warehouse.Instance.DiscardButton.text = "Discard";
                    }
                }
            }
            IsOpen = false;
        }
    }
    /// <summary>
    /// Closes without checking IsOpen. If the panel is already closed, it still replays the reverse
    /// tweens and the gun shop and warehouse forward tweens. The labels are set for the warehouse
    /// view first, whether or not a warehouse panel is open.
    /// </summary>
    public void CloseBag()
    {
        if (Warehouse.Instance.IsWarehouse)
        {
            if (SetUpController.instance.Chinese)
            {
                Warehouse.Instance.UseButton.text = "携带";
                Warehouse.Instance.DiscardButton.text = "丢弃";
            }
            else
            {
                Warehouse.Instance.UseButton.text = "Carry";
                Warehouse.Instance.DiscardButton.text = "Discard";
            }
        }
        else
        {
            if (SetUpController.instance.Chinese)
            {
                Warehouse.Instance.UseButton.text = "使用";
                Warehouse.Instance.DiscardButton.text = "丢弃";
            }
            else
            {
                Warehouse.Instance.UseButton.text = "Use";
                Warehouse.Instance.DiscardButton.text = "Discard";
            }
        }
        // Hides the item info popup, whether or not it was showing.
        InfoItem.SetActive(false);

        Opened = false;
        TweenScale.PlayReverse();
        DG.Tweening.DOTween.To(() => Reload.localPosition, x => Reload.localPosition = x, _reloadPos, 0.5f);
        DG.Tweening.DOTween.To(() => Knife.localPosition, x => Knife.localPosition = x, _knifePos, 0.5f);
        DG.Tweening.DOTween.To(() => Jump.localPosition, x => Jump.localPosition = x, JumpPos, 0.5f);
        DG.Tweening.DOTween.To(() => Run.localPosition, x => Run.localPosition = x, RunPos, 0.5f);
        if (GunShop.Instance.GunSopOpen)
        {
            GunShop.Instance.TweenPosition.PlayForward();
        }
        if (Warehouse.Instance.IsOpen)
        {
            Warehouse.Instance.TweenScale.PlayForward();
            // Gives Warehouse.Opened back, so that UseItem takes the warehouse route again.
            Warehouse.Instance.Opened = true;
        }

        // Keeps IsOpen in step with the panel, so the next OpenBag call opens it rather than
        // closing it again.
        IsOpen = false;

    }
}
