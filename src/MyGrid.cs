/*
 * Holds a fixed set of item slots, each a MyItem, and routes add, remove, discard and rename
 * requests to them by item id. An id of 0 marks an empty slot; Index identifies this grid to
 * MyItem when a slot is selected.
 */
using UnityEngine;

public class MyGrid : MonoBehaviour {
	public static MyGrid instance;
	public GameObject[] Items;
	public int Index;
	public int Num = 4;
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () {
		// Drags on this object scroll the UIScrollView two levels up the hierarchy.
		GetComponent<UIDragScrollView>().scrollView=transform.parent.parent.GetComponent<UIScrollView>();
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	/// <summary>
	/// Stacks onto the first slot with the same id (ignoring really), else fills the first empty
	/// slot; returns false only when neither exists.
	/// </summary>
	public bool SetItem(int really,int type,int id,string  name,int num)
	{
		int emptyIndex=-1;
		for(int s=0;s<Items.Length;s++)
		{
			if(Items[s].GetComponent<MyItem>().id==id)
			{
				Items[s].GetComponent<MyItem>().AddNum(type,num);
				return true;
			}
		}
	   
		for(int j=0;j<Items.Length;j++)
		{
			if(Items[j].GetComponent<MyItem>().id==0)
			{
				emptyIndex=j;
				break;
			}
			
		}
		if(emptyIndex!=-1)
		{
			Items[emptyIndex].GetComponent<MyItem>().SetItem(really,type,id,name,num);
			return true;
		}
		else
		{
			return false;
		}
	}
	/// <summary>
	/// Removes one unit from each matching slot; a count of 1 empties the slot and hides the bag's
	/// info panel.
	/// </summary>
	public void ClearItem(int really,int type,int id)
	{
		for(int s=0;s<Items.Length;s++)
		{
			if(Items[s].GetComponent<MyItem>().id==id)
			{
				if(Items[s].GetComponent<MyItem>().Num==1){
					Items[s].GetComponent<MyItem>().Clear(really,type,id);
					MyBag.instance.InfoItem.SetActive(false);
				}
				else if(Items[s].GetComponent<MyItem>().Num>1)
				{
					Items[s].GetComponent<MyItem>().AddNum(type,-1);
				}
			}
		}
	}
	public void DiscardItem(int really,int type,int id)
	{
		for(int s=0;s<Items.Length;s++)
		{
			if(Items[s].GetComponent<MyItem>().id==id)
			{
				Items[s].GetComponent<MyItem>().Clear(really,type,id);
				MyBag.instance.InfoItem.SetActive(false);
				// Only ids 1001–7999 have a stored "Bullet" key to remove.
				if(id>1000&&id<8000){
					PlayerPrefs.DeleteKey("Bullet"+id);
				}
				break;
			}
		}
	}
	public void UpdateName(){
		for(int i=0;i<Items.Length;i++)
		{
			if(Items[i].GetComponent<MyItem>().id!=0)
			{
				Items[i].GetComponent<MyItem>().UpdateName();
			}
		
		}
	}
}
