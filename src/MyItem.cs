/*
 * Drives one drag-and-drop inventory slot, shared by the bag and the warehouse. A slot is empty
 * when id is 0; otherwise id, Num and the labels describe its contents. Dropping an occupied slot
 * onto another slot moves, merges or swaps the contents. Whether a slot belongs to the bag or the
 * warehouse is read from the name of its fifth ancestor, and that choice selects type 1 or 2 and
 * MyBag or Warehouse. Pressing a slot records it as the selected one and fills a shared info panel
 * with text built from WeaponController data. Start must cache the label depths before Clear or
 * RecoveryDepth runs.
 */
using UnityEngine;

public class MyItem : UIDragDropItem {
	public static MyItem instance;
	public UISprite ItemSprite;
	public UISprite Bg;
	public UILabel ItemName;
	public UILabel ItemNum;
	/// <summary>
	/// Stack count; Clear sets it to 0, and AddNum and ANum change it by a delta.
	/// </summary>
	public int Num=1;
	public int id;
	/// <summary>
	/// The four depths are captured in Start so that RecoveryDepth can undo ChangeDepth.
	/// </summary>
	private int ItemSpriteDepth;
	private int BgDepth;
	private int ItemNameDepth;
	private int ItemNumDepth;
	/// <summary>
	/// While true, Update fades the background's alpha toward 0.5; while false, it keeps the
	/// background opaque.
	/// </summary>
	public bool StartChangeColor;
	private UISprite InfoItemSprite;
	private UILabel InfoItemDamageText;
	private UILabel InfoItemRateText;
	private UILabel InfoItemBulletText;
	private GameObject InfoItem;
	private float Cells;

	protected override void OnDragDropMove (Vector2 delta)
	{
		base.OnDragDropMove (delta);
		// A vertical drag step beyond 3 units moves the bag scroll bar toward 0 (upward drag) or 1
		// (downward drag) by at most 3 per second.
		if(delta.y>3f){
			MyBag.instance.UIScrollBar.value=Mathf.MoveTowards(MyBag.instance.UIScrollBar.value,0,Time.deltaTime*3f);
		}
		if(delta.y<-3f){
			MyBag.instance.UIScrollBar.value=Mathf.MoveTowards(MyBag.instance.UIScrollBar.value,1,Time.deltaTime*3f);

		}
	}
	/// <summary>
	/// Acts only when this slot is occupied and is dropped on a different object tagged "Item".
	/// There are three cases: an empty target receives the contents; a target with the same id
	/// absorbs the count; any other target swaps contents with this slot. Each SetItem and Clear
	/// call passes really 0, so nothing is reported to PlayerInformation on these paths.
	/// </summary>
	protected override void OnDragDropRelease(GameObject surface)
	{
		base.OnDragDropRelease(surface);
		if (id != 0) {
						if (surface.transform != transform && surface.tag == "Item") {
								if (surface.GetComponent<MyItem> ().id == 0) {
										// The name of the fifth ancestor decides between the bag
										// (type 1, MyBag) and the warehouse (type 2, Warehouse).
										if (transform.parent.parent.parent.parent.parent.name == "Bag") {
								if(SetUpController.instance.Chinese){
              		surface.GetComponent<MyItem> ().SetItem (0, 1, id, ItemSprite.spriteName, Num);
			  						// The target becomes the selected slot: its grid's Index and
			  						// its new id are recorded.
			  						MyBag.instance.UseIndex = surface.transform.parent.GetComponent<MyGrid> ().Index;
			  						MyBag.instance.UseId = surface.GetComponent<MyItem> ().id;
			  						Clear (0, 1, 0);
								}else{
									// With the Chinese flag off, the label is mapped to an id with
									// GetName, and that weapon's Name is passed on.
									WeaponController.Weapons mWeapon = WeaponController.Instance.GetObjectInfoById(GetName (ItemName.text));
                  Debug.Log(mWeapon.Name);
									surface.GetComponent<MyItem> ().SetItem (0, 1, id, mWeapon.Name, Num);
			  						MyBag.instance.UseIndex = surface.transform.parent.GetComponent<MyGrid> ().Index;
			  						MyBag.instance.UseId = surface.GetComponent<MyItem> ().id;
			  						Clear (0, 1, 0);
								}
										} else {
							if(SetUpController.instance.Chinese){
                surface.GetComponent<MyItem> ().SetItem (0, 2, id, ItemSprite.spriteName, Num);
							 	 Warehouse.Instance.UseIndex = surface.transform.parent.GetComponent<MyGrid> ().Index;
			 						Warehouse.Instance.UseId = surface.GetComponent<MyItem> ().id;
			  						Clear (0, 2, 0);  
							}else{
								WeaponController.Weapons mWeapon = WeaponController.Instance.GetObjectInfoById(GetName (ItemName.text));
                surface.GetComponent<MyItem> ().SetItem (0, 2, id, mWeapon.Name, Num);
							 	 Warehouse.Instance.UseIndex = surface.transform.parent.GetComponent<MyGrid> ().Index;
			 						Warehouse.Instance.UseId = surface.GetComponent<MyItem> ().id;
			  						Clear (0, 2, 0);  
							}
										}
								} else {
										if (surface.GetComponent<MyItem> ().id == id) {
												if (transform.parent.parent.parent.parent.parent.name == "Bag") {
														// ANum adds the dragged count without reporting it,
														// and this slot is then emptied.
														surface.GetComponent<MyItem> ().ANum (Num);
														Clear (0, 1, 0);
												} else {
														surface.GetComponent<MyItem> ().ANum (Num);
														Clear (0, 2, 0);
												}
										} else if (surface.GetComponent<MyItem> ().id != 0) {
												if (transform.parent.parent.parent.parent.parent.name == "Bag") {
														if(SetUpController.instance.Chinese){
															// The target's id, count and label are saved before
															// SetItem overwrites them, so they can be written
															// back into this slot.
															int temp = surface.GetComponent<MyItem> ().id;
															int tempnum = surface.GetComponent<MyItem> ().Num;
															string tempname = surface.GetComponent<MyItem> ().ItemName.text;
		                 									surface.GetComponent<MyItem> ().SetItem (0, 1, id, ItemSprite.spriteName, Num);
		                 									SetItem (0, 1, temp, tempname, tempnum);
		                 									MyBag.instance.UseIndex = surface.transform.parent.GetComponent<MyGrid> ().Index;
			   												MyBag.instance.UseId = temp;
														}else{
															WeaponController.Weapons mWeapon1 = WeaponController.Instance.GetObjectInfoById(GetName (surface.GetComponent<MyItem> ().ItemName.text));
															WeaponController.Weapons mWeapon2 = WeaponController.Instance.GetObjectInfoById(GetName (ItemName.text));
															int temp = surface.GetComponent<MyItem> ().id;
															int tempnum = surface.GetComponent<MyItem> ().Num;
															surface.GetComponent<MyItem> ().SetItem (0, 1, id, mWeapon2.Name, Num);
		                 									SetItem (0, 1, temp, mWeapon1.Name, tempnum);
		                 									MyBag.instance.UseIndex = surface.transform.parent.GetComponent<MyGrid> ().Index;
			   												MyBag.instance.UseId = temp;
														}
												} else {
								if(SetUpController.instance.Chinese){
									int temp = surface.GetComponent<MyItem> ().id;
									int tempnum = surface.GetComponent<MyItem> ().Num;
									string tempname = surface.GetComponent<MyItem> ().ItemName.text;
									surface.GetComponent<MyItem> ().SetItem (0, 2, id, ItemSprite.spriteName, Num);
	                 				SetItem (0, 1, temp, tempname, tempnum);
			 						Warehouse.Instance.UseIndex = surface.transform.parent.GetComponent<MyGrid> ().Index;
			 						Warehouse.Instance.UseId = temp;
								}else{
									WeaponController.Weapons mWeapon1 = WeaponController.Instance.GetObjectInfoById(GetName (surface.GetComponent<MyItem> ().ItemName.text));
													WeaponController.Weapons mWeapon2 = WeaponController.Instance.GetObjectInfoById(GetName (ItemName.text));
													int temp = surface.GetComponent<MyItem> ().id;
													int tempnum = surface.GetComponent<MyItem> ().Num;
													surface.GetComponent<MyItem> ().SetItem (0, 2, id, mWeapon2.Name, Num);
	                 				SetItem (0, 1, temp, mWeapon1.Name, tempnum);
			 						Warehouse.Instance.UseIndex = surface.transform.parent.GetComponent<MyGrid> ().Index;
			 						Warehouse.Instance.UseId = temp;
								}
												}
										}
								}
						}
				
		}
	}
	// Use this for initialization
	void Start () {
		// The info panel and its labels are found by child name under SetUpController's transform,
		// so those names must exist.
		InfoItem=SetUpController.instance.transform.Find("ItemInfo").gameObject;
		InfoItemSprite=SetUpController.instance.transform.Find("ItemInfo").Find("ItemSprite").GetComponent<UISprite>();
		InfoItemDamageText=SetUpController.instance.transform.Find("ItemInfo").Find("DamageText").GetComponent<UILabel>();
		InfoItemRateText=SetUpController.instance.transform.Find("ItemInfo").Find("RateText").GetComponent<UILabel>();
		InfoItemBulletText=SetUpController.instance.transform.Find("ItemInfo").Find("BulletNumText").GetComponent<UILabel>();
		Cells=MyBag.instance.Cells;
		// The depths are cached before the Clear call below, because Clear calls RecoveryDepth.
		ItemSpriteDepth=ItemSprite.depth;
		BgDepth=Bg.depth;
		ItemNameDepth=ItemName.depth;
		ItemNumDepth=ItemNum.depth;
		// An empty slot starts blank with its click sound disabled.
		if(id==0)
		{
			Clear(0,1,0);
			GetComponent<UIPlaySound>().enabled=false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(StartChangeColor){
			// At a rate of 1/3 per second, an alpha of 1 reaches 0.5 after about 1.5 seconds.
			Bg.color=new Color(1,0.76f,0,Mathf.MoveTowards(Bg.color.a,0.5f,Time.deltaTime/3));
		}
		else{
			Bg.color=new Color(1,0.76f,0,1);
		}
	}
	/// <summary>
	/// Relabels the slot after a language change. When the Chinese flag is true, the current text
	/// is looked up in the English-keyed table (GetName) and replaced with the weapon's Name.
	/// Otherwise it is looked up in the other table (GetEName) and replaced with Ename. Text found
	/// in neither table maps to id 0.
	/// </summary>
	public void UpdateName(){
		if(SetUpController.instance.Chinese){
			WeaponController.Weapons mWeapon = WeaponController.Instance.GetObjectInfoById(GetName (ItemName.text));
			print (ItemName.text);
			print (mWeapon.Name);
			print (GetName (ItemName.text));
			ItemName.text = mWeapon.Name;
		}else{
			WeaponController.Weapons mWeapon = WeaponController.Instance.GetObjectInfoById(GetEName (ItemName.text));
			print (ItemName.text);
			print (mWeapon.Ename);
			print (GetEName (ItemName.text));
			ItemName.text = mWeapon.Ename;
		}
	}
	public void SetItem(int really,int type,int  id,string name,int num)//设置物体
	{
		GetComponent<UIPlaySound>().enabled=true;
		this.id=id;
		// The name passed in is used as the sprite name as well as the label source.
		ItemSprite.spriteName=name;
		WeaponController.Weapons mWeapon = WeaponController.Instance.GetObjectInfoById(GetEName (name));
		ItemName.text=SetUpController.instance.Chinese?name:mWeapon.Ename;
		Num=num;
		ItemNum.text="×"+num;
		// Only really == 1 reports the new count to PlayerInformation, as bag (type 1) or
		// warehouse (type 2).
		if(really==1){
			if(type==1)
			{
				PlayerInformation.instance.SetItem(id,num);
	
			}else if(type==2)
			{
				PlayerInformation.instance.SetWarehouseItem(id,num);
			}
		}

		// Any highlight left over from OnDown is reset.
		ItemName.color=new Color(1,1,1,1);
		ItemNum.color=new Color(1,1,1,1);
		StartChangeColor=false;
		Bg.color=new Color(1,0.76f,0,1);
		Bg.gameObject.SetActive(false);
	}
	public void Clear(int really,int type,int id)//清除物体
	{
		GetComponent<UIPlaySound>().enabled=false;
		// The report subtracts the current Num, so it must run before Num is zeroed below. The id
		// parameter is used only for this report.
		if(really==1)
		{
			if(type==1)
			{
				PlayerInformation.instance.SetItem(id,-Num);
                
			}else if(type==2)
			{
				PlayerInformation.instance.SetWarehouseItem(id,-Num);
                
			}
		}
		RecoveryDepth();
		this.id=0;
		ItemSprite.spriteName=null;
		// The count label is hidden by a transparent colour as well as by its empty text.
		ItemNum.color=new Color(0,0,0,0);
		StartChangeColor=false;
		Bg.color=new Color(1,0.76f,0,1);
		Bg.gameObject.SetActive(false);
		ItemName.text=string.Empty;
		ItemNum.text=string.Empty;
		Num=0;
	}
	/// <summary>
	/// For an occupied slot, this opens the container's info panel, records the selection and fills
	/// the shared info panel. For an empty slot, it clears the selection and hides the container's
	/// panel instead.
	/// </summary>
	public void OnDown()
	{
		if(id!=0){
		if(transform.parent.parent.parent.parent.parent.name=="Bag")
		{
			MyBag.instance.InfoItem.SetActive(true);
			MyBag.instance.UseId=id;
			MyBag.instance.UseIndex=transform.parent.GetComponent<MyGrid>().Index;
		}else{
			Warehouse.Instance.InfoItem.SetActive(true);
			Warehouse.Instance.UseId=id;
			Warehouse.Instance.UseIndex=transform.parent.GetComponent<MyGrid>().Index;
		}
		WeaponController.Weapons mWeapon = WeaponController.Instance.GetObjectInfoById (id);
		// Ids from 1001 to 7999 show damage, rate and clip lines; all other ids show only the rate
		// label, used as a description.
		if(id>1000&&id<8000){
		InfoItem.SetActive(true);
		InfoItemSprite.spriteName=ItemSprite.spriteName;
		InfoItemDamageText.gameObject.SetActive(true);
		InfoItemRateText.gameObject.SetActive(true);
		InfoItemBulletText.gameObject.SetActive(true);
		InfoItemDamageText.text=SetUpController.instance.Chinese?"伤害: "+mWeapon.Damage+" /发":"Damage:"+mWeapon.Damage+" /bullet";
		// The result is truncated to hundredths: a Rate2 of 0.15 gives 6.666… minus 0.00666…,
		// about 6.66.
		float shotsPerSecond = 1f/mWeapon.Rate2-(1f/mWeapon.Rate2)%0.01f;
		// For id 6001 the displayed rate is four times the computed value.
		if(id==6001){
				InfoItemRateText.text=SetUpController.instance.Chinese?"射速: 每秒 "+shotsPerSecond*4f+" 发":"Speed:"+shotsPerSecond*4f+" /second";
		}else{
			InfoItemRateText.text=SetUpController.instance.Chinese?"射速: 每秒"+shotsPerSecond+" 发":"Speed:"+shotsPerSecond+" /second";
		}
		InfoItemBulletText.text=SetUpController.instance.Chinese?"弹夹容弹量: "+mWeapon.Clip+" 发":"Ammo:"+mWeapon.Clip+" /clip";
		}else{
		InfoItem.SetActive(true);
		InfoItemSprite.spriteName=ItemSprite.spriteName;
		InfoItemDamageText.gameObject.SetActive(false);
		InfoItemRateText.gameObject.SetActive(true);
		InfoItemBulletText.gameObject.SetActive(false);

		// These range checks are independent ifs and the switch covers 901–906. An id matched by
		// none of them, such as 8001, keeps whatever text the rate label last held.
		if(id>100&&id<800){
			if(SetUpController.instance.Chinese){
				InfoItemRateText.text="使用后增加子弹";
			}else{
				InfoItemRateText.text="Add bullets after use";
			}
		}
		if(id>=801&&id<=803){
			InfoItemRateText.text=SetUpController.instance.Chinese?"能给你带来安全感":"Light up the dark";
		}
		if(id==806){
			InfoItemRateText.text=SetUpController.instance.Chinese?"手电筒专用电池":"for flashlight";
		}
		if(id==807){
			InfoItemRateText.text=SetUpController.instance.Chinese?"强光手电专用电池":"for Strong Light Flashlight";
		}
		switch(id){
			case 901:
			 InfoItemRateText.text=SetUpController.instance.Chinese?"使用后增加10生命":"Add 10 lives after use";
				 break;
			case 902:
			InfoItemRateText.text=SetUpController.instance.Chinese?"使用后增加30生命":"Add 30 lives after use";
				 break;
			case 903:
			InfoItemRateText.text=SetUpController.instance.Chinese?"使用后增加50生命":"Add 50 lives after use";
				break;
			case 904:
			InfoItemRateText.text=SetUpController.instance.Chinese?"使用后增加70生命":"Add 70 lives after use";
				break;
			case 905:
			InfoItemRateText.text=SetUpController.instance.Chinese?"使用后增加30体力":"Add 30 strength after use";
				break;
			case 906:
			InfoItemRateText.text=SetUpController.instance.Chinese?"使用后增加70体力":"Add 70 strength after use";
				 break;
		}
		
			}
		// The pressed slot is raised to depths 9–10 so it draws above its neighbours, and then
		// starts its background fade.
		ChangeDepth();
		Bg.gameObject.SetActive(true);
		StartChangeColor=true;
		ItemName.color=new Color(0,0,0,1);
		ItemNum.color=new Color(0,0,0,1);
	}
		else if(transform.parent.parent.parent.parent.parent.name=="Bag")
		{
			MyBag.instance.UseId=0;
			MyBag.instance.UseIndex=0;
			MyBag.instance.InfoItem.SetActive(false);
		}
		else
		{
			Warehouse.Instance.UseId=0;
			Warehouse.Instance.UseIndex=0;
			Warehouse.Instance.InfoItem.SetActive(false);
		}
	}
	/// <summary>
	/// Depths are always restored; the highlight is reset only for an occupied slot.
	/// </summary>
	public void OnUp()
	{
		RecoveryDepth();
		if(id!=0){
		StartChangeColor=false;
		Bg.color=new Color(1,0.76f,0,1);
		Bg.gameObject.SetActive(false);
		ItemName.color=new Color(1,1,1,1);
		ItemNum.color=new Color(1,1,1,1);
		}

	}
	private void ChangeDepth()
	{
		ItemSprite.depth=10;
		Bg.depth=9;
		ItemName.depth=10;
		ItemNum.depth=10;
	}
	private void RecoveryDepth()
	{
		ItemSprite.depth=ItemSpriteDepth;
		Bg.depth=BgDepth;
		ItemName.depth=ItemNameDepth;
		ItemNum.depth=ItemNumDepth;
	}
	/// <summary>
	/// Changes the count by num, where a negative value removes units. Unlike SetItem and Clear, it
	/// always reports the delta for type 1 or 2, with no really check.
	/// </summary>
	public void AddNum(int type,int num)//加数量
	{
		Num+=num;
		ItemNum.text="×"+Num;
		if(type==1)
		{
			PlayerInformation.instance.SetItem(id,num);

		}else if(type==2)
		{
			PlayerInformation.instance.SetWarehouseItem(id,num);
		}
	}
	/// <summary>
	/// Changes only the displayed count; nothing is reported to PlayerInformation.
	/// </summary>
	public void ANum(int num)
	{
		Num+=num;
		ItemNum.text="×"+Num;
	}
    /// <summary>
    /// Maps the labels used in Chinese mode to item ids, and any unknown text to 0. Some labels,
    /// such as "UZI", appear in both tables with the same id.
    /// </summary>
    public int GetEName(string str)
    {
		switch(str)
		{	
		case "沙漠之鹰":
			 return 1001;
		case "Glock 18-消音":
			 return 1002;
		case "Anaconda":
			 return 1003;
		case "Ruger Bisley":
			return 1004;
		case "USP-消音":
			return 1005;
		case "MP5K-消音":
			return 2001;
		case "UZI":
			return 2002;
		case "双管猎枪":
			return 3001;
		case "L6式榴弹发射器":
			return 3002;
		case "双管霰弹枪":
			 return 3003;
		case "SPAS-12":
			return 3004;
		case "XM1014":
			return 3005;
		case "Striker-12":
			return 3006;
		case "M79式榴弹发射器":
			 return 3007;
		case "M4A1-消音":
			 return 4001;
		case "AK47":
			 return 4002;
		case "M65-A308":
			return 5001;
		case "SSG-2000":
			 return 5002;
		case "加特林":
			 return 6001;
		case "AT4火箭发射器":
			 return 7001;
		case "Javelin火箭发射器":
			 return 7002;
		case "RPG-7":
			 return 7003;
		case "Stinger Launcher":
			return 7004;
		case "武士刀":
			 return 8001;
		case "手枪弹夹":
			 return 101;
		case "左轮弹夹":
			 return 102;
		case "散弹枪弹药盒":
			 return 301;
		case "榴弹枪弹药盒":
			 return 302;
		case "步枪弹药盒":
			 return 401;
		case "狙击枪弹药盒":
			return 501;
		case "机枪弹药箱":
			 return 601;
		case "火箭弹":
			return 701;
		case "RPG-7火箭弹":
			 return 702;
		case "破旧的手电筒":
			 return 801;
		case "普通手电筒":
			 return 802;
		case "强光手电":
			 return 803;
		case "小号电池":
			 return 806;
		case "大号电池":
			 return 807;
		case "劣质罐头":
			 return 901;
		case "普通罐头":
			 return 902;
		case "上等罐头":
			 return 903;
		case "极品罐头":
			 return 904;
		case "矿泉水":
			 return 905;
		case "威士忌":
			return 906;
		default:
			 return 0;
		}
    }
	/// <summary>
	/// Maps the English labels to the same ids as GetEName, so the two tables must stay aligned:
	/// for example, "Rocket" here and its counterpart there both give 701.
	/// </summary>
	public int GetName(string str)
	{
		switch(str)
		{	
		case "Desert Eagle":
			return 1001;
		case "Glock 18":
			return 1002;
		case "Anaconda":
			return 1003;
		case "Ruger Bisley":
			return 1004;
		case "USP":
			return 1005;
		case "MP5K":
			return 2001;
		case "UZI":
			return 2002;
		case "Double barrel ShotGun":
			return 3001;
		case "L6 Grenade Launcher":
			return 3002;
		case "Saw Off ShotGun":
			return 3003;
		case "SPAS-12":
			return 3004;
		case "XM1014":
			return 3005;
		case "Striker-12":
			return 3006;
		case "M79 Grenade Launcher":
			return 3007;
		case "M4A1":
			return 4001;
		case "AK47":
			return 4002;
		case "M65-A308":
			return 5001;
		case "SSG-2000":
			return 5002;
		case "Minigun":
			return 6001;
		case "AT4 Rocket Launcher":
			return 7001;
		case "Javelin Rocket Launcher":
			return 7002;
		case "RPG-7":
			return 7003;
		case "Stinger Launcher":
			return 7004;
		case "katana":
			return 8001;
		case "HandGun Cartridge":
			return 101;
		case "Revolver Cartridge":
			return 102;
		case "ShotGun Cartridge":
			return 301;
		case "Grenade Launcher Cartridge":
			return 302;
		case "Rifle Cartridge":
			return 401;
		case "Sniper Rifle Cartridge":
			return 501;
		case "Machine Gun Cartridge":
			return 601;
		case "Rocket":
			return 701;
		case "Rpg-7 Rocket":
			return 702;
		case "Worn Flashlight":
			return 801;
		case "Ordinary Flashlight":
			return 802;
		case "Strong Light Flashlight":
			return 803;
		case "Small batteries":
			return 806;
		case "Large battery":
			return 807;
		case "Crappier Spam":
			return 901;
		case "Common Spam":
			return 902;
		case "Superior Spam":
			return 903;
		case "Gourmet Spam":
			return 904;
		case "NONGFU SPRING":
			return 905;
		case "Whisky":
			return 906;
		default:
			return 0;
		}
	}
}
