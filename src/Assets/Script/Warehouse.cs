/*
 * Holds the items stored at home in rows of four MyGrid cells, cloned at Start from a shared row
 * prefab. It opens and closes its NGUI panel and rewrites the item-info buttons' wording to match.
 * A trigger marks the player as nearby and shows Home's prompt, and leaving the trigger closes the
 * panel and calls Home.Hide. Opening puts an open bag's panel away and closing brings it back.
 */
using System.Collections.Generic;
using UnityEngine;

//仓库: 放在家里的物品,和背包一样用MyGrid和MyItem
public class Warehouse : MonoBehaviour
{
    public static Warehouse Instance;
    /// <summary>
    /// Start divides Cells by four to get the number of rows, so 100 gives 25 rows of four; a
    /// remainder is dropped, so 102 also gives 25 rows.
    /// </summary>
    public int Cells = 100;
    //一行格子的预制体
    public UIGrid Grid;
    public List<UIGrid> ItemGridsList = new List<UIGrid>();
    //仓库界面
    public TweenScale TweenScale;
    //界面打开
    public bool IsOpen;
    //正在使用仓库界面
    public bool Opened;
    //玩家在仓库旁边
    public bool IsWarehouse;
    public GameObject InfoItem;
    public int UseId;
    public int UseIndex;
    //物品信息的两个按钮
    public UILabel UseButton;
    public UILabel DiscardButton;
    UIGrid ManGrid;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // The Items/Scroll View/Grid path must exist under the TweenScale's object; if a Find
        // returns null, the chained call throws here.
        ManGrid = TweenScale.transform.Find("Items").Find("Scroll View").Find("Grid").GetComponent<UIGrid>();
        InfoItem = SetUpController.instance.transform.Find("ItemInfo").gameObject;
        for (int i = 0; i < Cells / 4; i++)
        {
            GameObject go = NGUITools.AddChild(ManGrid.gameObject, Grid.gameObject);
            go.transform.localPosition = Vector3.zero;
            go.GetComponent<MyGrid>().Index = i;
            ItemGridsList.Add(go.GetComponent<UIGrid>());
        }
    }

    public bool SetItem(int really, int id, int num)
    {
        WeaponController.Weapons SendGridInfo = WeaponController.Instance.GetObjectInfoById(id);
        for (int i = 0; i < ItemGridsList.Count; i++)
        {
            // Rows are tried from the first, and the first MyGrid that accepts the item ends the
            // search; false means no row took it.
            if (ItemGridsList[i].GetComponent<MyGrid>().SetItem(really, 2, SendGridInfo.Id, SendGridInfo.Name, num))
            {
                return true;
            }
        }
        return false;
    }

    //更新物品语言
    public void UpdateName()
    {
        for (int i = 0; i < ItemGridsList.Count; i++)
        {
            ItemGridsList[i].GetComponent<MyGrid>().UpdateName();
        }
    }

    public void OpenWarehouse()
    {
        TweenScale.PlayForward();
        IsOpen = true;
        Opened = true;
        UseButton.text = SetUpController.instance.Chinese ? "携带" : "Carry";
        DiscardButton.text = SetUpController.instance.Chinese ? "丢弃" : "Discard";
        if (MyBag.instance.IsOpen)
        {
            MyBag.instance.TweenScale.PlayReverse();
            MyBag.instance.InfoItem.SetActive(false);
            MyBag.instance.Opened = false;
        }
    }

    public void CloseWarehouse()
    {
        TweenScale.PlayReverse();
        IsOpen = false;
        Opened = false;
        InfoItem.SetActive(false);
        // Closing restores the bag's wording; the second button reads store or discard depending
        // on whether the player is still beside the warehouse.
        UseButton.text = SetUpController.instance.Chinese ? "使用" : "Use";
        if (SetUpController.instance.Chinese)
        {
            DiscardButton.text = IsWarehouse ? "放仓库" : "丢弃";
        }
        else
        {
            DiscardButton.text = IsWarehouse ? "Store" : "Discard";
        }
        if (MyBag.instance.IsOpen)
        {
            MyBag.instance.TweenScale.PlayForward();
            MyBag.instance.Opened = true;
        }
    }

    private void OnTriggerStay(Collider co)
    {
        if (co.gameObject.CompareTag("Player"))
        {
            IsWarehouse = true;
            Home.Instance.PlayerSpeakText.text = SetUpController.instance.Chinese ? "打开仓库?" : "Open the warehouse?";
            Home.Instance.Information.localScale = new Vector3(1, 1, 1);
            // The prompt text and the full-size Information object are set on every stay, but the
            // talk button is shown only while SetUpController's Set is false.
            if (SetUpController.instance.Set == false)
                Home.Instance.PlayerSpeakButton.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider co)
    {
        if (co.tag == "Player")
        {
            IsWarehouse = false;
            CloseWarehouse();
            Home.Instance.Hide();
        }
    }
}
