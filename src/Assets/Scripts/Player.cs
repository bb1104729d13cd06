/*
 * Runs the player character each frame and answers its input calls. Update drives several things:
 * a timed auto-aim session with a cooldown and a nearest-target search, death, stamina
 * regeneration, automatic reloads, animator poses when out of ammo, a shared countdown, and a
 * delayed switch to the knife. Weapons are chosen by integer id ranges. Shoot sends each gun to a
 * per-type method (HandGun, SubGun, ...) that places the muzzle points and raises the shoot
 * animator flags. The matching public *Fire methods spawn the projectiles, and _bulletCreated lets
 * only one spawn through per cycle. Every ammo change goes through UpdateBullets, which saves the
 * counts to PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
	/// <summary>
	/// Static handle set in Start, so the last Player to run Start is the one it holds; SaveBullet
	/// reads the current weapon's counts through it.
	/// </summary>
	public static Player instance;
	public Animator Animator;
	public TweenPosition GunTweenPosition;
	public Image FireMask;
	public Image RunButton;
	public Button ReloadButton;
	/// <summary>
	/// Starts true; StartShoot clears it, and StopShoot and Reload set it again; the per-weapon
	/// firing methods only animate and advance _time while it is false.
	/// </summary>
	private bool _fireStopped = true;
	private CharacterController _characterController;
	public GameObject Rpg;
	/// <summary>
	/// When true (and _targetTime &gt; 0), Update counts _time up to _targetTime, drives FireMask,
	/// then either fires again or returns the gun to rest.
	/// </summary>
	private bool _startTime;
	/// <summary>
	/// Shared with the firing methods, which also add Time.deltaTime to it and reset it, so a
	/// running countdown and a firing cycle affect the same value.
	/// </summary>
	private float _time;
	private float _targetTime;
	/// <summary>
	/// Seconds the player has been slow, not shooting, alive and not knife-attacking; stamina only
	/// starts to refill once this passes 5.
	/// </summary>
	private float StrengthTime;
	/// <summary>
	/// Set by ChangeKnife; Update waits 0.5 s of _changeKnifeTime before it switches id to 8001 and
	/// attacks.
	/// </summary>
	private bool _startChangeKnifeTime;
	private float _changeKnifeTime;
	/// <summary>
	/// True means this cycle's projectile has already been spawned, or spawning is blocked; each
	/// *Fire method spawns only while it is false.
	/// </summary>
	private bool _bulletCreated;
	public bool IsFlashlight;
	public bool IsFire;
	public bool IsReload;
	public bool IsFireDown;
	public bool IsRun;
	/// <summary>
	/// id is the weapon the player asked for and NowId is the one shown; UpdateGun brings NowId in
	/// line with id.
	/// </summary>
	public int id;
	public int NowId;
	/// <summary>
	/// Copied from the weapon's info on each firing frame; Rate2 is the interval the hand gun,
	/// shotgun, AWM and bazooka wait between shots.
	/// </summary>
	public float Rate;
	public float Rate2;
	/// <summary>
	/// BulletNum is the loaded clip and BulletMaxNum the reserve; both change only through
	/// UpdateBullets, so each change is saved.
	/// </summary>
	public int BulletNum;
	public int BulletMaxNum;
	/// <summary>
	/// Posx/Posy keep the last movement-stick vector and Posx1/Posy1 the last fire-stick vector;
	/// StopMove and StopShoot zero them.
	/// </summary>
	public float Posx;
	public float Posy;
	public float Posx1;
	public float Posy1;
	public bool Move;
	/// <summary>
	/// Run toggle delay: RunDown arms _runDownStartTime, and after 0.3 s Update turns IsRun on.
	/// </summary>
	private float _runDownTime;
	private bool _runDownStartTime;
	public GameObject[] Flashlights;
	/// <summary>
	/// Which of the four minigun barrels fires next, cycling 0 to 3.
	/// </summary>
	private int _miniGunIndex;
	public float Damaged;
	public bool IsDead;
	public bool Isout;
	public float Speed=14f;
	/// <summary>
	/// Seconds used in the current auto-aim session; a session ends at 30.
	/// </summary>
	public float AiMBotTime;
	public float AiMBotCoolintTime;
	/// <summary>
	/// Length of the auto-aim cooldown, recomputed every cooling frame: 30 s while AimNum is below
	/// 0, else 120 s.
	/// </summary>
	public int CoolTime = 120;
	public bool StartAiMBotCool;
	public bool StartAiMBot;
	public AudioClip AiMBotClip;
	public Image AiMBotCooling;
	public Image AiMBotImage;
	public Text AiMBotTimer;
	public PlayerInformation Playinfo;
	/// <summary>
	/// Index into ZombleList of the nearest tracked target, or -1 when the list is empty; Shoot
	/// aims at it during auto-aim.
	/// </summary>
	public int _zombleindex;
	/// <summary>
	/// Counts finished auto-aim sessions up toward 0, and auto-aim can only start while it is
	/// negative. Starting at -2 this allows two sessions: after the first AimNum is -1 and the
	/// cooldown is 30 s, after the second it is 0 and the cooldown is 120 s.
	/// </summary>
	public int AimNum = -2;
	public float zombletime;
	public List<Transform>ZombleList=new List<Transform>();
	/// <summary>
	/// Extra yaw added to the facing when firing: 0 for ids up to 1005, 43 for the other guns below
	/// 7000.
	/// </summary>
	public float FireAngle;
    /// <summary>
    /// Caches the CharacterController and Animator and registers this object as the shared
    /// instance.
    /// </summary>
    void Start()
    {
	    _characterController = GetComponent<CharacterController>();
	    instance = this;
	    Animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
	    // Auto-aim countdown, shown as seconds left to one decimal: with AiMBotTime 12.34, 30 -
	    // 12.34 = 17.66 rounds to 17.7 and shows "17.7s"; the clamp keeps it from going below 0 on
	    // the last frame.
	    if (StartAiMBot&&AimNum<0)
	    {
			AiMBotTimer.gameObject.SetActive(true);
		    float secondsLeft = (float) Math.Round(30 - AiMBotTime,1);
		    AiMBotTimer.gameObject.SetActive(true);
		    secondsLeft = Mathf.Clamp(secondsLeft, 0, 30);
		    AiMBotTimer.text = secondsLeft + "s";
		    AiMBotTime += Time.deltaTime;
		    AiMBotTimer.gameObject.SetActive(true);
		    // Ends the session: uses up one of the allowed sessions, resets the time and starts
		    // the cooldown.
		    if (AiMBotTime >= 30)
		    {
			    if (AimNum < 0)
			    {
				    AimNum += 1;
			    }

			    AiMBotTime = 0;
			    StartAiMBotCool = true;
			    StartAiMBot = false;
			    AiMBotTimer.gameObject.SetActive(false);
		    }
	    }

	    // Cooldown: the button stays disabled and the fill drains from 1 to 0, e.g. CoolTime 30
	    // after 15 s gives 1 - 15/30 = 0.5. The overlay is only shown while the settings are
	    // closed and the player is alive.
	    if (StartAiMBotCool)
	    {
		    AiMBotImage.GetComponent<Button>().interactable = false;
		    CoolTime = AimNum<0?30:120;
		    AiMBotCoolintTime += Time.deltaTime;
		    if (!SetUpController.instance.Set&&PlayerInformation.instance.Blood>.1f)
		    {
			    AiMBotCooling.gameObject.SetActive(true);
		    }
		    AiMBotCooling.fillAmount = 1- AiMBotCoolintTime / CoolTime;
		    if (AiMBotCoolintTime >= CoolTime)
		    {
			    AiMBotImage.GetComponent<Button>().interactable = true;
			    AiMBotCoolintTime = 0;
			    StartAiMBotCool = false;
			    AiMBotCooling.gameObject.SetActive(false);
		    }
	    }

	    // Collects targets only while Isout is set and an auto-aim session is running without a
	    // cooldown.
	    if (Isout&&StartAiMBot&&!StartAiMBotCool&&ItemMapController.instance.ZombieGameObjects.Count>0)
	    {
		    for (int i = 0; i < ItemMapController.instance.ZombieGameObjects.Count; i++)
		    {
			    // A destroyed entry is removed and i is stepped back so the element that moves
			    // into slot i is not skipped.
			    if (ItemMapController.instance.ZombieGameObjects[i] == null)
			    {
				    ItemMapController.instance.ZombieGameObjects.Remove(ItemMapController.instance
					    .ZombieGameObjects[i]);
				    i--;
			    }
			    else if (ItemMapController.instance.ZombieGameObjects[i] != null)
			    {
				    GameObject obj = ItemMapController.instance.ZombieGameObjects[i];
				    // A target is tracked only while it is within 300 units and its ZombieMoveAi
				    // is chasing this player; otherwise it is dropped from the list.
				    if (Vector3.Distance(transform.position, obj.transform.position) < 300 &&
				        obj.GetComponent<ZombieMoveAi>().Target == transform)
				    {

					    if (!ZombleList.Contains(obj.transform))
					    {
						    ZombleList.Add(obj.transform);

					    }

				    }
				    else
				    {
					    if (ZombleList.Contains(obj.transform))
					    {
						    ZombleList.Remove(obj.transform);
					    }
				    }
			    }
			    else
			    {
				    ItemMapController.instance.ZombieGameObjects.Remove(null);
			    }
		    }

		    // Linear nearest search: each next element is compared with the best so far. For
		    // distances [50, 20, 35] the index goes 0, then 1, and stays 1.
		    if (ZombleList.Count > 1)
		    {
			    _zombleindex = 0;
			    for (int i = 0; i < ZombleList.Count - 1; i++)
			    {
				    if (ZombleList[i] == null)
				    {
					    ZombleList.Remove(ZombleList[i]);
				    }
				    else if (ZombleList[_zombleindex] != null && ZombleList[i + 1] != null &&
				             Vector3.Distance(transform.position, ZombleList[_zombleindex].position) >
				             Vector3.Distance(transform.position, ZombleList[i + 1].position))
				    {
					    _zombleindex = i + 1;
				    }
			    }
		    }
		    else if (ZombleList.Count == 1)
		    {
			    _zombleindex = 0;
		    }
		    else
		    {
			    _zombleindex = -1;
		    }
	    }
	    
	    // Once dead, nothing below runs, including gravity, stamina and ammo handling.
	    if (IsDead)
	    {
		    return;
	    }
	    // Death runs once. It shows game over, clears every weapon animator flag, hides the guns
	    // and hands Home's SafeTime to Dead.Death.
	    if (PlayerInformation.instance.Blood <= 0.1f && !IsDead)
	    {
		    GameOver.Instance.PlayerDead();
		    Animator.SetInteger("WeaponType", 0);
		    Animator.SetBool("Full", false);
		    Animator.SetBool("Shoot", false);
		    Animator.SetBool("Reload", false);
		    GameController.Instance.HideAllGuns();
		    Dead.Instance.Death(Home.Instance.SafeTime);
		    // Integer Random.Range excludes its upper bound, so this yields 1 or 2 and picks each
		    // death animation about half the time.
		    if (UnityEngine.Random.Range(1, 3) == 1)
		    {
			    Animator.SetBool("Death",true);
			    Animator.SetInteger("DeathType", 1);
		    }
		    else
		    {
			    Animator.SetBool("Death",true);
			    Animator.SetInteger("DeathType", 2);
		    }
		    IsDead = true;
	    }
	    // SimpleMove ignores the y component and applies gravity itself, so this keeps the
	    // controller grounded without moving it sideways.
	    _characterController.SimpleMove(Vector3.down * 10);

	    if (_runDownStartTime)
	    {
		    _runDownTime += Time.deltaTime;
		    if (_runDownTime >= 0.3f)
		    {
			    IsRun = true;
			    _runDownStartTime = false;
			    _runDownTime = 0;
		    }
	    }

	    // A Speed below 2 includes walking (1.5) but not running (2.5), so stamina refills while
	    // standing or walking. After 5 s it rises by 1 per second, e.g. 60 to 100 takes about 40
	    // more seconds; reaching 100 resets the timer.
	    if (Animator.GetFloat("Speed")<2
	        &&Animator.GetBool("Shoot")==false
	        &&Animator.GetBool("Death")==false
	        &&PlayerKnifeAttack.instance.IsAttcaked==false)
	    {
		    StrengthTime += Time.deltaTime;
		    if (StrengthTime > 5)
		    {
			    PlayerInformation.instance.Strength=Mathf.MoveTowards(PlayerInformation.instance.Strength,100,Time.deltaTime);
			    if (PlayerInformation.instance.Strength==100)
			    {
				    StrengthTime = 0;
			    }
		    }
	    }
	    else
	    {
		    StrengthTime = 0;
	    }
	    

	    // Starts a reload whenever the clip is empty for ids 1001 to 4002; Reload itself skips it
	    // when the reserve is empty or a reload is already running.
	    if (id != 0 && BulletNum <= 0&&id>=1001&&id<=4002)
	    {
		    Reload();
	    }
	    
	    // With clip and reserve both empty, the pose is set from id and movement every frame: the
	    // holding pose while moving, and pose 0 when still or for ids 1001 to 1005.
	    if (id != 0 && BulletNum <= 0&&BulletMaxNum<=0&&id<8000)
	    {
		    if (Move)
		    {
			    if (id > 1005 && id < 8000&&!IsReload)
			    {
				    Animator.SetInteger("WeaponType", GetWeaponType(id));
				    Animator.SetBool("Full", false);
				    Animator.SetBool("Shoot", false);
				    Animator.SetBool("Reload", false);
			    }

			    if (id >= 1001 && id <= 1005 && !IsReload)
			    {
				    Animator.SetInteger("WeaponType", 0);
				    Animator.SetBool("Full", false);
				    Animator.SetBool("Shoot", false);
				    Animator.SetBool("Reload", false);
			    }
		    }
		    else
		    {
			    Animator.SetInteger("WeaponType", 0);
			    Animator.SetBool("Full", false);
			    Animator.SetBool("Shoot", false);
			    Animator.SetBool("Reload", false);
		    }
		    
		    // Keeps the Speed parameter matching run or walk while moving, and clears Move once
		    // Speed reaches 0.
		    if (Animator.GetFloat("Speed") > 0&&Move)
		    {
			    Animator.SetBool("Move", true);
			    if (IsRun&&Move)
			    {
				    Animator.SetFloat("Speed", 2.5f);
			    }
			    else
			    {
				    if (Move)
				    {
					    Animator.SetFloat("Speed", 1.5f);
				    }
			    }

		    }

		    if (Animator.GetFloat("Speed") == 0)
		    {
			    Animator.SetBool("Move", false);
		    }
	    }

	    // Countdown display: FireMask shows the fraction left, e.g. target 0.5 with 0.2 elapsed
	    // gives 0.6.
	    if (_startTime && _targetTime > 0)
	    {
		    FireMask.gameObject.SetActive(true);
		    _time += Time.deltaTime;
		    FireMask.fillAmount = (_targetTime - _time) / _targetTime;
		    if (_time >= _targetTime)
		    {
			    FireMask.gameObject.SetActive(false);
			    ReloadButton.interactable = true;
			    // If fire is still held when the countdown ends, shooting restarts; launchers 7001
			    // to 7004 first load one round from the reserve. Otherwise the gun goes back to
			    // the hand position and IsFire clears.
			    if (IsFireDown == true&&IsReload==false)
			    {
				    if (id>=7001&&id<=7004)
				    {
					    if (BulletNum <= 0&&BulletMaxNum>0)
					    {
						    UpdateBullets(1,-1);
					    }

				    }
				    StartShoot();
				    IsFireDown = false;
			    }
			    else
			    {
				    GameController.Instance.SetHandGunPos();
				    IsFire = false;
			    }
			    _time = 0;
			    _startTime = false;
		    }
	    }

	    // After 0.5 s the knife becomes the weapon, UpdateGun shows it, and the attack starts.
	    if (_startChangeKnifeTime)
	    {
		    _changeKnifeTime += Time.deltaTime;
		    if (_changeKnifeTime > 0.5f)
		    {
			    id = 8001;
			    UpdateGun();
			    PlayerKnifeAttack.instance.Attack();
			    _startChangeKnifeTime = false;
			    _changeKnifeTime = 0;
		    }
	    }
    }

    /// <summary>
    /// Resets the animator speed that the firing methods may have changed, picks run or walk by
    /// stamina, then sets the holding pose unless a reload is running.
    /// </summary>
    public void WalkOrRun()
    {
	    Animator.speed = 1;
	    if (IsDead)
	    {
		    return;
	    }
	    Move = true;
	    if (IsRun&&PlayerInformation.instance.Strength>0)
	    {
		    Run();
	    }
	    else
	    {
		    Walk();
		    IsRun = false;
	    }

	    if (id > 1005 && id < 8000&&!IsReload)
	    {
		    Animator.SetInteger("WeaponType", GetWeaponType(id));
		    Animator.SetBool("Full", false);
		    Animator.SetBool("Shoot", false);
		    Animator.SetBool("Reload", false);
	    }

	    if (id >= 1001 && id <= 1005 && !IsReload)
	    {
		    Animator.SetInteger("WeaponType", 0);
		    Animator.SetBool("Full", false);
		    Animator.SetBool("Shoot", false);
		    Animator.SetBool("Reload", false);
	    }
    }

    /// <summary>
    /// Movement speed by weapon band: below 2000 is 16, 2001 to 2999 is 17, 3001 to 3999 is 18,
    /// 4001 to 4999 is 19, 5001 to 5999 is 17, 6001 is 23. Anything else, including the exact
    /// values 2000, 3000, 4000 and 5000, gets 16.
    /// </summary>
    public void UpdateGun()
    {
	    if (id < 2000)
	    {
		    Speed = 16f;
	    }
	    else if (id < 3000 && id > 2000)
	    {
		    Speed = 17f;
	    }
	    else if (id > 3000 && id < 4000)
	    {
		    Speed = 18f;
	    }
	    else if(id > 4000 && id < 5000)
	    {
		    Speed = 19f;
	    }
	    else if(id>5000&&id<6000)
	    {
		    Speed = 17f;
	    }
	    else if(id==6001)
	    {
		    Speed = 23f;
	    }
	    else if(id==8001)
	    {
		    Speed = 16f;
	    }
	    else
	    {
		    Speed = 16f;
	    }
	    // Switching to a gun (id below 8000) hides the old model, shows the new one and loads its
	    // saved clip, reserve and damage from PlayerInformation and WeaponController.
	    if (NowId != id&&id<8000)
	    {
		    if (NowId!=0)
		    {
			    GameController.Instance.HideGun(NowId);
		    }
		    NowId = id;
		    GameController.Instance.ShowGun(NowId);
		    BulletNum = PlayerInformation.instance.GetBullet(id);
		    BulletMaxNum = PlayerInformation.instance.GetMaxBullet(id);
		    Damaged = WeaponController.Instance.GetObjectInfoById(id).Damage;
	    }

	    // Ids above 8000 only swap the visible model; ammo and damage are left as they were.
	    if (NowId != id&&id>8000)
	    {
		    if (NowId!=0)
		    {
			    GameController.Instance.HideGun(NowId);
		    }
		    NowId = id;
		    GameController.Instance.ShowGun(NowId);
	    }
    }

    /// <summary>
    /// Handles the movement stick. Facing and movement use the negated stick vector.
    /// </summary>
    public void Orientation(Vector2 position)
    {
	    
	    if (IsDead)
	    {
		    return;
	    }
	    Move = true;
	    Posx = position.x;
	    Posy = position.y;
	    // Running drains stamina at Speed/23 per second: 1.0/s with weapon 6001 (Speed 23), about
	    // 0.7/s at Speed 16. With no stamina the player drops back to walking.
	    if (IsRun&&PlayerInformation.instance.Strength>0)
	    {
		    Animator.SetFloat("Speed", 2.5f);
		    PlayerInformation.instance.Strength = Mathf.MoveTowards(PlayerInformation.instance.Strength, 0, Time.deltaTime * Speed / 23);
	    }
	    else
	    {
		    IsRun = false;
		    Animator.SetFloat("Speed", 1.5f);
	    }
	    
	    // While the settings are open or a knife attack is running, input stops movement instead.
	    if (SetUpController.instance.Set==false&&PlayerKnifeAttack.instance.IsAttcaked==false)
	    {
		    // While firing, the player strafes at Speed units per second without turning, and
		    // keeps shooting while the fire stick is pushed past 0.3 on either axis with ammo in
		    // the clip.
		    if (IsFire)
		    {
			    if (BulletNum < 0 && BulletMaxNum < 0)
			    {
				    IsFire = false;
			    }

			    Animator.SetFloat("Speed", 1.5f);
			    Animator.SetBool("Move", false);
			    transform.position += new Vector3(-position.x, 0, -position.y) * Time.fixedDeltaTime * Speed;
			    if (IsFireDown && Mathf.Abs(Posx1) > .3f && BulletNum > 0 || IsFireDown && Mathf.Abs(Posy1) > .3f && BulletNum > 0)
			    {
				    StartShoot();
				    Shoot(new Vector2(Posx1, Posy1));
			    }
		    }
		    else
		    {
			    // The body only turns toward the movement direction when it is not aiming: out of
			    // ammo, reloading a gun below 7000, or fire not held. The slerp rate scales with
			    // the settings' MoveSlider.
			    if (BulletNum <= 0 && BulletMaxNum <= 0|| IsReload&&id<7000 || IsFireDown==false)
			    {	
				    Quaternion fromRotation = transform.rotation;
				    transform.rotation = Quaternion.LookRotation(new Vector3(-position.x, 0, -position.y));
				    transform.rotation = Quaternion.Slerp(fromRotation, transform.rotation,
					    Time.deltaTime * 20 * SetUpController.instance.MoveSlider.value);

			    }
			    
			    if (id > 1005 && id < 8000&&!IsReload)
			    {
				    Animator.SetInteger("WeaponType", GetWeaponType(id));
				    Animator.SetBool("Full", false);
				    Animator.SetBool("Shoot", false);
				    Animator.SetBool("Reload", false);
			    }

			    if (id >= 1001 && id <= 1005 && !IsReload)
			    {
				    Animator.SetInteger("WeaponType", 0);
				    Animator.SetBool("Full", false);
				    Animator.SetBool("Shoot", false);
				    Animator.SetBool("Reload", false);
			    }
			    if (IsRun&&PlayerInformation.instance.Strength>0)
			    {
				    Animator.SetFloat("Speed", 2.5f);
				    Animator.SetBool("Move", true);
			    }
			    else
			    {
				    IsRun = false;
				    Animator.SetFloat("Speed", 1.5f);
				    Animator.SetBool("Move", true);
			    }

			    // Launchers 7001 to 7004 with fire held and any ammo keep the aim pose and move at
			    // a fixed 20 units per second.
			    if (id > 7000 && id < 7005 && BulletNum > 0 && IsFireDown ||
			        id > 7000 && id < 7005 && BulletMaxNum > 0 && IsFireDown)
			    {
				    Animator.SetFloat("Speed", 1.5f);
				    Animator.SetBool("Move", false);
				    transform.position += new Vector3(-position.x, 0, -position.y) * Time.deltaTime * 20;
			    }
		    }
	    }
	    else
	    {
		    StopMove();
	    }
    }

    /// <summary>
    /// Starts an auto-aim session for 15 stamina. The 15.1 floor is checked first, so with low
    /// stamina the shortage message wins over the "already used" message.
    /// </summary>
    public void AiMBot()
    {
	    if (PlayerInformation.instance.Strength>=15.1f&&!StartAiMBot&&AimNum<0)
	    {
		    PlayerInformation.instance.Strength -= 15;
		    StartAiMBot = true;
	    }
	    else if (PlayerInformation.instance .Strength<=15.1f)
	    {
		    MyBag.instance.ItemTextStartTime = true;
		    MyBag.instance.ItemText.text = SetUpController.instance.Chinese?"体力不足":"You don't have enough physical energy";
	    }
	    else if (!StartAiMBot&&AimNum>=0)
	    {
		    MyBag.instance.ItemTextStartTime = true;
		    MyBag.instance.ItemText.text = SetUpController.instance.Chinese?"你今天已经使用过了":"You have used it today";
	    }
    }

    /// <summary>
    /// Walk and Run set the Speed parameter values (1.5 and 2.5) that Update compares against 2 to
    /// decide whether stamina may refill.
    /// </summary>
    public void Walk()
    {
	    Animator.SetFloat("Speed",1.5f);
	    Animator.SetBool("Move",true);
    }
    public void Run()
    {
	    Animator.SetFloat("Speed",2.5f);
	    Animator.SetBool("Move",true);
    }

    /// <summary>
    /// Clears the movement state and stored stick vector and puts the animator at rest.
    /// </summary>
    public void StopMove()
    {
	    Move = false;
	    Posx = 0;
	    Posy = 0;
	    Animator.SetFloat("Speed",0f);
	    Animator.SetBool("Move",false);
    }

    /// <summary>
    /// For guns (ids 1001 to 7999), shows the gun icon by tween, or places it directly when the
    /// tween option is off. With ammo and no reload, it arms a new firing cycle by clearing
    /// _fireStopped and _bulletCreated and zeroing _time.
    /// </summary>
    public void StartShoot()
    {
	    if (IsDead)
	    {
		    return;
	    }
	    if (id<8000&&id>1000)
	    {
		    if (SetUpController.instance.HidGunIco)
		    {
			    GunTweenPosition.PlayForward();
		    }
		    else
		    {
			    GunTweenPosition.gameObject.transform.localPosition=new Vector3(885,230,0);
		    }
		    
		    if (IsReload==false&&BulletNum> 0)
		    {
			    Animator.SetInteger("WeaponType",GetWeaponType(id));
			    Animator.SetBool("Full",false);
			    Animator.SetBool("Shoot",false);
			    Animator.SetBool("Reload",false);
			    _bulletCreated = false;
			    _fireStopped = false;
			    _time = 0;
			    
		    }

	    }
    }
    /// <summary>
    /// Handles the fire stick: stores it, turns the body toward the auto-aim target or the opposite
    /// of the stick plus FireAngle, then calls the per-type firing method for weapon types 1 to 7.
    /// The turn slerps at a rate set by the settings' FireSlider.
    /// </summary>
    public void Shoot(Vector2 position)
    {
	    if (IsDead)
	    {
		    return;
	    }
	    Posx1 = position.x;
	    Posy1 = position.y;
	    if (id < 8000)
	    {
		    IsFireDown = true;
		    Quaternion fromRotation = transform.rotation;
		    if (id < 7000&&BulletNum>0)
		    {
			    FireAngle = id <= 1005?0:43;
			    if (_zombleindex>-1&&_zombleindex<ZombleList.Count&&ZombleList[_zombleindex]!=null&&StartAiMBot)
			    {
				    transform.LookAt(new Vector3(ZombleList[_zombleindex].transform.position.x,transform.position.y,ZombleList[_zombleindex].transform.position.z));
				    transform.rotation *= Quaternion.Euler(0, FireAngle, 0);
			    }
			    else
			    {
				    transform.rotation = Quaternion.LookRotation(new Vector3(-position.x, 0, -position.y)) * Quaternion.Euler(0, FireAngle, 0);
			    }
			    transform.rotation = Quaternion.Slerp(fromRotation, transform.rotation,Time.deltaTime * 30 * SetUpController.instance.FireSlider.value);

		    }
		    else if(id>7000&&BulletNum>0||id>7000&&BulletMaxNum>0)
		    {
			    // Launchers aim at the target either during a session, or when not cooling with
			    // AimNum still negative.
			    if (_zombleindex>-1&&_zombleindex<ZombleList.Count&&ZombleList[_zombleindex]!=null&&StartAiMBot||_zombleindex>-1&&!StartAiMBotCool&&_zombleindex<ZombleList.Count&&ZombleList[_zombleindex]!=null&&AimNum<0&&!StartAiMBotCool)
			    {
				    transform.LookAt(new Vector3(ZombleList[_zombleindex].transform.position.x,transform.position.y,ZombleList[_zombleindex].transform.position.z));
				    transform.rotation *= Quaternion.Euler(0, 43, 0);
			    }
			    else
			    {
				    transform.rotation = Quaternion.LookRotation(new Vector3(-position.x, 0, -position.y)) * Quaternion.Euler(0, 43, 0);
			    }
                
			    transform.rotation = Quaternion.Slerp(fromRotation, transform.rotation,Time.deltaTime * 30 * SetUpController.instance.FireSlider.value);
		    }
		    else
		    {
			   IsFire = false;
		    }
		    
		    //射击事件
		    if (BulletNum > 0 && IsReload == false && id > 1000 && id < 8000)
		    {
			    if (IsReload == false && BulletNum > 0|| IsReload == false && BulletMaxNum > 0)
			    {
				    IsFire = true;
				    switch (GetWeaponType(id))
				    {
					    case 1:
						    HandGun();
						    break;
					    case 2:
						    SubGun();
						    break;
					    case 3:
						    ShotGun();
						    break;
					    case 4:
						    Rifle();
						    break;
					    case 5:
						    Awm();
						    break;
					    case 6:
						    MiniGun();
						    break;
					    case 7:
						    Bazooka();
						    break;
				    }
			    }
			    else
			    {
				    IsFire = false;
			    }

		    }
	    }
	    
    }
    /// <summary>
    /// Saves a clip count under "Bullet" plus the id, e.g. id 2001 uses key "Bullet2001";
    /// SetMaxBullet uses "MaxBullet" the same way.
    /// </summary>
    public void SetBullet(int id, int num)//存储子弹数量
    {
	    PlayerPrefs.SetInt("Bullet"+ id, num);
    }
    public void SetMaxBullet(int id, int num)//存储子弹数量
    {
	    PlayerPrefs.SetInt("MaxBullet"+ id, num);
    }
    /// <summary>
    /// Only gun ids (1001 to 7999) are saved; knife ids leave PlayerPrefs as they are.
    /// </summary>
    void SaveBullet()//保存数量
    {
	    if (id > 1000 && id < 8000)
	    {
		    SetBullet(instance.id, instance.BulletNum);
		    SetMaxBullet( instance.id, instance.BulletMaxNum);
	    }
    }
    /// <summary>
    /// Runs each firing frame. It fixes the gun's local y at -0.096, moves the shared muzzle and
    /// flash under this gun, and sets the shoot pose. Once _time passes Rate2, _bulletCreated
    /// clears so HandFire may spawn again, e.g. Rate2 0.4 allows one shot per 0.4 s.
    /// </summary>
    void HandGun()
    {
	    if (_fireStopped == false&&BulletNum>0)
	    {
		    GameController.Instance.GetGun(id).localPosition = new Vector3(
			    GameController.Instance.GetGun(id).localPosition.x, -0.096f,
			    GameController.Instance.GetGun(id).localPosition.z);
		    var w = WeaponController.Instance.GetObjectInfoById(id);
		    Rate = w.Rate1;
		    Rate2 = w.Rate2;
		    GameController.Instance.BulletPos1.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.Light1.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.BulletPos1.localPosition = new Vector3(
			    w.Bpos1,
			    w.Bpos2,
			    w.Bpos3);
		    GameController.Instance.Light1.transform.localPosition = new Vector3(
			    w.Spos1,
			    w.Spos2,
			    w.Spos3);

		    _time += Time.deltaTime;
		    Animator.SetInteger("WeaponType", GetWeaponType(id));
		    Animator.SetBool("Full", true);
		    Animator.SetBool("Shoot", true);
		    Animator.SetBool("Reload", false);
		    if (_time > Rate2)
		    {
			    _bulletCreated = false;
			    _time = 0;
		    }

	    }
    }

    /// <summary>
    /// Spawns one hand-gun bullet per cycle. The animator speed is scaled so the shot clip fits the
    /// rate, e.g. Rate2 0.28 gives 0.56/0.28 = 2. The bullet takes the player's angles: ids 1003
    /// and 1004 roll by -90, the others also turn by -90 in yaw.
    /// </summary>
    public void HandFire()
    {
	    if (_bulletCreated == false&&BulletNum>0)
	    {
		    _bulletCreated = true;
		    Animator.speed = 0.56f / Rate2;
		    GameController.Instance.Light1.SetActive(true);
		    GameObject obj = Instantiate(GameController.Instance.GetBullet(id).gameObject,
			    GameController.Instance.BulletPos1.position, GameController.Instance.BulletPos1.rotation);
		    UpdateBullets(-1, 0);
		    if (id == 1003 || id == 1004)
		    {
			    obj.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,
				    transform.localEulerAngles.y, transform.localEulerAngles.z - 90);
		    }
		    else
		    {
			    obj.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x,
				    transform.localEulerAngles.y - 90, transform.localEulerAngles.z - 90);
		    }

	    }
    }
    /// <summary>
    /// Sets up the submachine-gun muzzle each frame. There is no Rate2 gate here; SubFire clears
    /// _bulletCreated itself.
    /// </summary>
    void SubGun()
    {
	    if (_fireStopped == false&&BulletNum>0)
	    {
		    var w = WeaponController.Instance.GetObjectInfoById(id);
		    Rate = w.Rate1;
		    Rate2 = w.Rate2;

		    GameController.Instance.BulletPos1.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.Light1.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.BulletPos1.localPosition = new Vector3(
			    w.Bpos1,
			    w.Bpos2,
			    w.Bpos3);
		    GameController.Instance.Light1.transform.localPosition = new Vector3(
			    w.Spos1,
			    w.Spos2,
			    w.Spos3);

		    _time += Time.deltaTime;
		    Animator.SetInteger("WeaponType", GetWeaponType(id));
		    Animator.SetBool("Full", true);
		    Animator.SetBool("Shoot", true);
		    Animator.SetBool("Reload", false);

	    }
    }

    /// <summary>
    /// Sets the animator speed for ids 2001 to 2003, then spawns one bullet. It clears
    /// _bulletCreated and _time right away, so each call spawns while the clip has rounds.
    /// </summary>
    public void SubFire()
    {
	    switch (id)
	    {
		    case 2001:
			    Animator.speed = 1f;
			    break;
		    case 2002:
			    Animator.speed =1.3f;
			    break;
		    case 2003:
			    Animator.speed =1.15f;
			    break;
	    }
	    if (_bulletCreated == false&&BulletNum>0)
	    {
		    _bulletCreated = true;

		    GameController.Instance.Light1.SetActive(true);
		    Instantiate(GameController.Instance.GetBullet(id).gameObject,
			    GameController.Instance.BulletPos1.position, GameController.Instance.BulletPos1.rotation);
		    UpdateBullets(-1, 0);

		    _bulletCreated = false;
		    _time = 0;
	    }
    }
    /// <summary>
    /// Ids 3001 and 3003 use two muzzles and two flashes; the other shotguns use one. The shoot
    /// pose is dropped and _bulletCreated cleared every Rate2 seconds.
    /// </summary>
    void ShotGun()
    {
	    if (_fireStopped == false&&BulletNum>0)
	    {
		    var w = WeaponController.Instance.GetObjectInfoById(id);
		    Rate = w.Rate1;
		    Rate2 = w.Rate2;
		    if (id == 3001||id==3003)
		    {
			    GameController.Instance.BulletPos1.transform.parent = GameController.Instance.GetGun(id);
			    GameController.Instance.BulletPos2.transform.parent = GameController.Instance.GetGun(id);
			    GameController.Instance.Light1.transform.parent = GameController.Instance.GetGun(id);
			    GameController.Instance.Light2.transform.parent = GameController.Instance.GetGun(id);

			    GameController.Instance.BulletPos1.localPosition = new Vector3(
				    w.Bpos1,
				    w.Bpos2,
				    w.Bpos3);
			    GameController.Instance.BulletPos2.localPosition = new Vector3(
				    w.Bpos4,
				    w.Bpos5,
				    w.Bpos6);
			    GameController.Instance.Light1.transform.localPosition = new Vector3(
				    w.Spos1,
				    w.Spos2,
				    w.Spos3);
			    GameController.Instance.Light2.transform.localPosition = new Vector3(
				    w.Spos4,
				    w.Spos5,
				    w.Spos6);
		    }
		    else
		    {
			    GameController.Instance.BulletPos1.transform.parent = GameController.Instance.GetGun(id);
			    GameController.Instance.Light1.transform.parent = GameController.Instance.GetGun(id);
			    GameController.Instance.BulletPos1.localPosition = new Vector3(
				    w.Bpos1,
				    w.Bpos2,
				    w.Bpos3);
			    GameController.Instance.Light1.transform.localPosition = new Vector3(
				    w.Spos1,
				    w.Spos2,
				    w.Spos3);
		    }



		    _time += Time.deltaTime;
		    Animator.SetInteger("WeaponType", GetWeaponType(id));
		    Animator.SetBool("Full", true);
		    Animator.SetBool("Shoot", true);
		    Animator.SetBool("Reload", false);
		    if (_time > Rate2)
		    {
			    Animator.SetInteger("WeaponType", GetWeaponType(id));
			    Animator.SetBool("Full", false);
			    Animator.SetBool("Shoot", false);
			    Animator.SetBool("Reload", false);
			    _bulletCreated = false;
			    _time = 0;
		    }
	    }
    }

    /// <summary>
    /// Per id: 3001 and 3003 fire two rounds from both muzzles and spend 2; 3004 to 3006 fire one
    /// with flash; 3002 and 3007 fire one with no flash and a -90 roll instead of -180. Other ids
    /// set _bulletCreated without spawning.
    /// </summary>
    public void ShotFirea()
    {
	    if (_bulletCreated == false&&BulletNum>0)
	    {
		    _bulletCreated = true;


		    if (id == 3001||id==3003)
		    {
			    GameController.Instance.Light1.SetActive(true);
			    GameController.Instance.Light2.SetActive(true);
			    GameObject b = Instantiate(GameController.Instance.GetBullet(id).gameObject,
				    GameController.Instance.BulletPos1.position, GameController.Instance.BulletPos1.rotation);
			    b.transform.localEulerAngles=new Vector3(b.transform.localEulerAngles.x,b.transform.localEulerAngles.y,b.transform.localEulerAngles.z-180);
			    GameObject c = Instantiate(GameController.Instance.GetBullet(id).gameObject,
				    GameController.Instance.BulletPos2.position, GameController.Instance.BulletPos2.rotation);
			    c.transform.localEulerAngles=new Vector3(c.transform.localEulerAngles.x,c.transform.localEulerAngles.y,c.transform.localEulerAngles.z-180);
			    UpdateBullets(-2, 0);
		    }
		    else if(id==3004||id==3005||id==3006)
		    {
			    GameController.Instance.Light1.SetActive(true);
			    GameObject b = Instantiate(GameController.Instance.GetBullet(id).gameObject,
				    GameController.Instance.BulletPos1.position, GameController.Instance.BulletPos1.rotation);
			    b.transform.localEulerAngles=new Vector3(b.transform.localEulerAngles.x,b.transform.localEulerAngles.y,b.transform.localEulerAngles.z-180);
			    UpdateBullets(-1, 0);
		    }
		    else if(id==3002||id==3007)
		    {
			    GameObject b = Instantiate(GameController.Instance.GetBullet(id).gameObject,
				    GameController.Instance.BulletPos1.position, GameController.Instance.BulletPos1.rotation);
			    b.transform.localEulerAngles=new Vector3(b.transform.localEulerAngles.x,b.transform.localEulerAngles.y,b.transform.localEulerAngles.z-90);
			    UpdateBullets(-1, 0);
		    }
	    }
    }
    /// <summary>
    /// Sets up the rifle muzzle; the clip check is left to RifleFire.
    /// </summary>
    void Rifle()
    {
	    if (_fireStopped == false)
	    {
		    var w = WeaponController.Instance.GetObjectInfoById(id);
		    Rate = w.Rate1;
		    Rate2 = w.Rate2;
		    GameController.Instance.BulletPos1.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.Light1.transform.parent = GameController.Instance.GetGun(id);

		    GameController.Instance.BulletPos1.localPosition = new Vector3(
			    w.Bpos1,
			    w.Bpos2,
			    w.Bpos3);
		    GameController.Instance.Light1.transform.localPosition = new Vector3(
			    w.Spos1,
			    w.Spos2,
			    w.Spos3);

		    _time += Time.deltaTime;
		    Animator.SetInteger("WeaponType", GetWeaponType(id));
		    Animator.SetBool("Full", true);
		    Animator.SetBool("Shoot", true);
		    Animator.SetBool("Reload", false);
	    }

    }

    /// <summary>
    /// Sets the animator speed for ids 4001 and 4002, then spawns one bullet and at once re-allows
    /// the next spawn.
    /// </summary>
    public void RifleFire()
    {
	    switch (id)
	    {
		    case 4001:
			    Animator.speed =1.1f;
			    break;
		    case 4002:
			    Animator.speed =0.8f;
			    break;
	    }
	    if (_bulletCreated == false && BulletNum > 0)
	    {
		    _bulletCreated = true;

		    GameController.Instance.Light1.SetActive(true);
		    Instantiate(GameController.Instance.GetBullet(id).gameObject,
			    GameController.Instance.BulletPos1.position, GameController.Instance.BulletPos1.rotation);
		    UpdateBullets(-1, 0);
		    _bulletCreated = false;
		    _time = 0;
	    }
    }

    /// <summary>
    /// Same muzzle setup as the rifle, but gated by Rate2 like the hand gun: the pose drops and
    /// _bulletCreated clears every Rate2 seconds.
    /// </summary>
    void Awm()
    {
	    if (_fireStopped == false && BulletNum > 0)
	    {
		    var w = WeaponController.Instance.GetObjectInfoById(id);
		    Rate = w.Rate1;
		    Rate2 = w.Rate2;

		    GameController.Instance.BulletPos1.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.Light1.transform.parent = GameController.Instance.GetGun(id);

		    GameController.Instance.BulletPos1.localPosition = new Vector3(
			    w.Bpos1,
			    w.Bpos2,
			    w.Bpos3);
		    GameController.Instance.Light1.transform.localPosition = new Vector3(
			    w.Spos1,
			    w.Spos2,
			    w.Spos3);
		    _time += Time.deltaTime;

		    Animator.SetInteger("WeaponType", GetWeaponType(id));
		    Animator.SetBool("Full", true);
		    Animator.SetBool("Shoot", true);
		    Animator.SetBool("Reload", false);
		    if (_time > Rate2)
		    {
			    Animator.SetInteger("WeaponType", GetWeaponType(id));
			    Animator.SetBool("Full", false);
			    Animator.SetBool("Shoot", false);
			    Animator.SetBool("Reload", false);
			    _bulletCreated = false;
			    _time = 0;
		    }
	    }
    }
    /// <summary>
    /// Spawns one sniper round with a -90 roll on its own angles.
    /// </summary>
    public void AwpFire()
    {
	    if (_bulletCreated == false&&BulletNum>0)
	    {
		    GameController.Instance.Light1.SetActive(true);
		    _bulletCreated = true;
		    GameObject obj = Instantiate(GameController.Instance.GetBullet(id).gameObject,
			    GameController.Instance.BulletPos1.position, GameController.Instance.BulletPos1.rotation);
		    UpdateBullets(-1, 0);
		    obj.transform.localEulerAngles = new Vector3(obj.transform.localEulerAngles.x,
			    obj.transform.localEulerAngles.y, obj.transform.localEulerAngles.z - 90);
	    }
    }
    /// <summary>
    /// The weapon's rates are divided by 4 and shared across four barrels, e.g. Rate2 0.4 becomes
    /// 0.1. Four muzzle points and four flashes are placed under the gun.
    /// </summary>
    void MiniGun()
    {
	    if (_fireStopped == false && BulletNum > 0)
	    {
		    var w = WeaponController.Instance.GetObjectInfoById(id);
		    Rate = w.Rate1 / 4;
		    Rate2 = w.Rate2 / 4;
		    GameController.Instance.BulletPos1.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.BulletPos2.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.BulletPos3.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.BulletPos4.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.Light1.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.Light2.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.Light3.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.Light4.transform.parent = GameController.Instance.GetGun(id);

		    GameController.Instance.BulletPos1.position = new Vector3(
			    w.Bpos1,
			    w.Bpos2,
			    w.Bpos3);
		    GameController.Instance.BulletPos2.position = new Vector3(
			    w.Bpos4,
			    w.Bpos5,
			    w.Bpos6);
		    GameController.Instance.BulletPos3.position = new Vector3(
			    w.Bpos7,
			    w.Bpos8,
			    w.Bpos9);
		    GameController.Instance.BulletPos4.position = new Vector3(
			    w.Bpos10,
			    w.Bpos11,
			    w.Bpos12);
		    GameController.Instance.Light1.transform.localPosition = new Vector3(w.Spos1, w.Spos2, w.Spos3);
		    GameController.Instance.Light2.transform.localPosition = new Vector3(w.Spos4, w.Spos5, w.Spos6);
		    GameController.Instance.Light3.transform.localPosition = new Vector3(w.Spos7, w.Spos8, w.Spos9);
		    GameController.Instance.Light4.transform.localPosition = new Vector3(w.Spos10, w.Spos11, w.Spos12);
		    _time += Time.deltaTime;

		    Animator.SetInteger("WeaponType", GetWeaponType(id));
		    Animator.SetBool("Full", true);
		    Animator.SetBool("Shoot", true);
		    Animator.SetBool("Reload", false);
	    }
    }

    /// <summary>
    /// Fires from the next barrel in turn, at that flash's position with that barrel's rotation,
    /// then advances the index modulo 4 (3 goes back to 0) and re-allows spawning at once.
    /// </summary>
    public void MiniFire()
    {
	    if (_bulletCreated == false&&BulletNum>0)
	    {
		    _bulletCreated = true;
		    switch (_miniGunIndex)
		    {
			    case 0:
				    GameController.Instance.Light1.SetActive(true);
				    Instantiate(GameController.Instance.GetBullet(id).gameObject,
					    GameController.Instance.Light1.transform.position, GameController.Instance.BulletPos1.rotation);
				    break;
			    case 1:
				    GameController.Instance.Light2.SetActive(true);
				    Instantiate(GameController.Instance.GetBullet(id).gameObject,
					    GameController.Instance.Light2.transform.position, GameController.Instance.BulletPos2.rotation);
				    break;
			    case 2:
				    GameController.Instance.Light3.SetActive(true);
				    Instantiate(GameController.Instance.GetBullet(id).gameObject,
					    GameController.Instance.Light3.transform.position, GameController.Instance.BulletPos3.rotation);
				    break;
			    case 3:
				    GameController.Instance.Light4.SetActive(true);
				    Instantiate(GameController.Instance.GetBullet(id).gameObject,
					    GameController.Instance.Light4.transform.position, GameController.Instance.BulletPos4.rotation);
				    break;
		    }

		    _miniGunIndex++;
		    _miniGunIndex = _miniGunIndex % 4;
		    UpdateBullets(-1, 0);
		    _bulletCreated = false;
		    _time = 0;
	    }
    }

    /// <summary>
    /// Sets up the launcher muzzle and pose; id 7003 also shows the Rpg model while aiming.
    /// _bulletCreated clears every Rate2 seconds.
    /// </summary>
    void Bazooka()
    { 
	    if (_fireStopped == false)
	    {
		    var w = WeaponController.Instance.GetObjectInfoById(id);
		    Rate = w.Rate1;
		    Rate2 = w.Rate2;
		    GameController.Instance.BulletPos1.transform.parent = GameController.Instance.GetGun(id);
		    GameController.Instance.BulletPos1.localPosition = new Vector3(
			    w.Bpos1,
			    w.Bpos2,
			    w.Bpos3);
		    _time += Time.deltaTime;
		    Animator.SetInteger("WeaponType", GetWeaponType(id));
		    Animator.SetBool("Full", true);
		    Animator.SetBool("Shoot", true);
		    Animator.SetBool("Reload", false);
		    if (id == 7003)
		    {
			    Rpg.SetActive(true);
		    }

		    if (_time > Rate2)
		    {
			    _bulletCreated = false;
			    _time = 0;
		    }
	    }
    }
    /// <summary>
    /// Spawns one rocket, hides the Rpg for 7003, drops the shoot pose and starts the Rate2
    /// countdown. When the countdown ends, Update loads one round from the reserve and fires again
    /// if fire is still held.
    /// </summary>
    public void BazookaFire()
    {
	    var w = WeaponController.Instance.GetObjectInfoById(id);
	    if (_bulletCreated == false&&BulletNum>0)
	    {
		    _bulletCreated = true;

		    if (id == 7003)
		    {
			  Rpg.SetActive(false);
		    }
		    Instantiate(GameController.Instance.GetBullet(id).gameObject,
			    GameController.Instance.BulletPos1.position, GameController.Instance.BulletPos1.rotation);
		    
		    UpdateBullets(-1, 0);
		    Animator.SetInteger("WeaponType", GetWeaponType(id));
		    Animator.SetBool("Full", false);
		    Animator.SetBool("Shoot", false);
		    Animator.SetBool("Reload", false);
		    _targetTime = w.Rate2;
		    _startTime = true;
	    }
    }

    /// <summary>
    /// Starts a reload for ids 1001 to 4999, only when not already reloading, with the clip below
    /// the weapon's Clip and a reserve left. Setting _fireStopped and _bulletCreated blocks firing
    /// until Reloaded runs. WalkOrRun keeps the legs moving when Speed is above 0.
    /// </summary>
    public void Reload()
    {
	    CloseLight();		
	    if (id >= 1001 && id < 5000)
	    {
		    var w = WeaponController.Instance.GetObjectInfoById(id);
		    if (IsReload == false && BulletNum < w.Clip&&BulletMaxNum>0)
		    {
			    ReloadButton.interactable = false;
			    _time = 0;
			    IsFire = false;
			    _fireStopped = true;
			    _bulletCreated = true;
			    IsReload = true;
			    if (Animator.GetFloat("Speed")>0)
			    {
				    WalkOrRun();
			    }
			    Animator.speed = 1;
			    Animator.SetInteger("WeaponType", GetWeaponType(id));
			    Animator.SetBool("Full", false);
			    Animator.SetBool("Shoot", false);
			    Animator.SetBool("Reload", true);
		    }


	    }
    }

    /// <summary>
    /// Moves min(needed, reserve) rounds into the clip. Clip 30, 12 loaded, reserve 50: need 18,
    /// giving 30 loaded and 32 in reserve. Reserve 10: giving 22 loaded and 0 in reserve. The
    /// result is saved to PlayerInformation and PlayerPrefs, then a 0.5 s countdown starts.
    /// IsReload clears last.
    /// </summary>
    public void Reloaded()
    {
	    var w = WeaponController.Instance.GetObjectInfoById(id);
	    if (BulletMaxNum >= (w.Clip - BulletNum))
	    {
		    UpdateBullets(0,-(w.Clip - BulletNum));
		    UpdateBullets(w.Clip - BulletNum, 0);
		    PlayerInformation.instance.SetMaxBullet(id, BulletMaxNum);
		    PlayerPrefs.SetInt("Bullet"+ id, BulletNum);
		    PlayerPrefs.SetInt("MaxBullet"+ id, BulletMaxNum);
	    }
	    else
	    {
		    UpdateBullets(BulletMaxNum, -BulletMaxNum);
		    PlayerInformation.instance.SetMaxBullet(id, BulletMaxNum);
		    PlayerPrefs.SetInt("Bullet"+ id, BulletNum);
		    PlayerPrefs.SetInt("MaxBullet"+ id, BulletMaxNum);
	    }
       
	    Animator.SetInteger("WeaponType", GetWeaponType(id));
	    Animator.SetBool("Full", false);
	    Animator.SetBool("Shoot", false);
	    Animator.SetBool("Reload", false);
	    _targetTime = 0.5f;
	    _startTime = true;
	    GameController.Instance.GetGun(id).localPosition = new Vector3(
		    GameController.Instance.GetGun(id).localPosition.x, -0.096f,
		    GameController.Instance.GetGun(id).localPosition.z);
	    IsReload = false;
    }
    /// <summary>
    /// Turns off all four muzzle flashes; Reload and StopShoot call this.
    /// </summary>
    public void CloseLight()
    {
	    //关闭开火特效
	    GameController.Instance.Light1.SetActive(false);
	    GameController.Instance.Light2.SetActive(false);
	    GameController.Instance.Light3.SetActive(false);
	    GameController.Instance.Light4.SetActive(false);
    }

    /// <summary>
    /// Releases the trigger. The icon tween reverses, and while not reloading, firing stops and
    /// later spawns are blocked.
    /// </summary>
    public void StopShoot()
    {
	    if (IsDead)
	    {
		    return;
	    }
	    IsFireDown = false;
	    Posx1 = 0;
	    Posy1 = 0;
	    
	    
	    if (id<8000)
	    {
		    if (SetUpController.instance.HidGunIco)
		    {
			    GunTweenPosition.PlayReverse();
		    }

		    if (!IsReload)
	    {
		    IsFire = false;
		    Animator.speed = 1;
		    var w = WeaponController.Instance.GetObjectInfoById(id);
		    // Ids 5001 and 5002 refill only on release with an empty clip: min(reserve, Clip),
		    // e.g. reserve 7 and Clip 10 loads 7.
		    if (id >= 5001&&id<=5002&&BulletNum==0&&BulletMaxNum>0)
		    {
			    if (BulletMaxNum <= w.Clip)
			    {
				    UpdateBullets(BulletMaxNum,-BulletMaxNum);
			    }
			    else
			    {
				    UpdateBullets(w.Clip,-w.Clip);
			    }
			    PlayerInformation.instance.SetBullet(id, instance.BulletNum);
			    PlayerInformation.instance.SetMaxBullet(id, instance.BulletMaxNum);
		    }

		    // Launchers 7001 to 7004 load one round from the reserve on release.
		    if (id >= 7001&&id<=7004&&BulletNum==0&&BulletMaxNum>0)
		    {
			    UpdateBullets(1,-1);
			    PlayerInformation.instance.SetBullet(id, instance.BulletNum);
			    PlayerInformation.instance.SetMaxBullet(id, instance.BulletMaxNum);
		    }
		    CloseLight();
		    _fireStopped = true;
		    _bulletCreated = true;
		    // Weapon 6001 keeps its holding pose; other weapons go to pose 0 only when the player
		    // is not moving.
		    if (id == 6001)
		    {
			    Animator.SetInteger("WeaponType", GetWeaponType(id));
			    Animator.SetBool("Full", false);
			    Animator.SetBool("Shoot", false);
			    Animator.SetBool("Reload", false);
		    }
		    else if (Move == false)
		    {
			    Animator.SetInteger("WeaponType", 0);
			    Animator.SetBool("Full", false);
			    Animator.SetBool("Shoot", false);
			    Animator.SetBool("Reload", false);
		    }


		    // Starts a 0.5 s countdown if none is running and the clip has ammo; when it ends,
		    // Update returns the gun to the hand unless fire is held again.
		    if (_startTime == false && BulletNum > 0 && _time != _targetTime)
		    {
			    _time = 0;
			    _targetTime = 0.5f;
			    _startTime = true;
		    }

	    }
	    }
    }

    /// <summary>
    /// Drops the weapon pose now; Update does the switch to 8001 and the attack 0.5 s later.
    /// </summary>
    public void ChangeKnife()
    {
	    Animator.SetInteger("WeaponType",0);
	    Animator.SetBool("Full", false);
	    Animator.SetBool("Shoot", false);
	    Animator.SetBool("Reload", false);
	    _startChangeKnifeTime = true;
    }

    /// <summary>
    /// Reads the animator weapon type from the weapon's info; Shoot's switch uses it to pick the
    /// firing method.
    /// </summary>
    public int GetWeaponType(int id)//获取武器的type
    {
	    return WeaponController.Instance.GetObjectInfoById(id).WeaponType;
    }
    public void AnimatorOne()
    {
	    Animator.speed = 1;
    }

    /// <summary>
    /// Pressing while running stops at once. Otherwise running starts after the 0.3 s delay in
    /// Update, and only with stamina left.
    /// </summary>
    public void RunDown()
    {
	    if (IsDead)
	    {
		    return;
	    }
	    if (IsRun)
	    {
		    _runDownStartTime = false;
		    _runDownTime = 0;
		    IsRun = false;
	    }
	    else
	    {
		    if (PlayerInformation.instance.Strength > 0)
		    {
			    _runDownStartTime = true;
		    }
		    else
		    {
			    _runDownStartTime = false;
			    IsRun = false;
		    }
	    }
    }

    /// <summary>
    /// Returns true when a weapon switch is allowed. When weaponKind equals the literal here, a
    /// running knife attack does not block the switch; reloading, firing, open settings or saving
    /// always do.
    /// </summary>
    public bool IsNoToChange(string weaponKind)
    {
	    if (weaponKind=="刀")
	    {
		    if (IsReload||IsFireDown||IsFire||SetUpController.instance.Set||PlayerInformation.instance.IsSaving)
		    {
			    return false;	
		    }
		    else
		    {
			    return true;
		    }
	    }
	    else
	    {
		    if (IsReload||IsFireDown||IsFire||SetUpController.instance.Set||PlayerKnifeAttack.instance.IsAttcaked||PlayerInformation.instance.IsSaving)
		    {
			    return false;	
		    }
		    else
		    {
			    return true;
		    }
	    }

    }
    /// <summary>
    /// Toggles the flashlight. Turning it on needs a weapon id below 2000 or above 8000, an
    /// equipped flashlight (FlashlightIndex 0 means none) and power. FlashlightIndex is 1-based, so
    /// index 2 activates only Flashlights[1].
    /// </summary>
    public void Flashlight()
    {
	    if (IsFlashlight==false)
	    {
		    if (id<2000||id>8000)
		    {
			    if (PlayerInformation.instance.FlashlightIndex !=0)
			    {
				    if (PlayerInformation.instance.Power>0)
				    {
					    Animator.SetBool("Flashlight",true);
					    for (int i = 0; i < Flashlights.Length; i++)
					    {
						    Flashlights[i].SetActive(i==PlayerInformation.instance.FlashlightIndex-1);
					    }
					    IsFlashlight = true;
					    PlayerInformation.instance.PowerText.gameObject.SetActive(true);
				    }
				    else
				    {
					    MyBag.instance.ItemTextStartTime = true;
					    MyBag.instance.ItemText.text =SetUpController.instance.Chinese?"你的电力不够了,赶快去找电池吧": "Your flashlight no electricity, and quickly find the battery bar";
				    }
			    }
			    else
			    {
				    MyBag.instance.ItemTextStartTime = true;
				    MyBag.instance.ItemText.text =SetUpController.instance.Chinese?"你没有装备手电筒":"You're not equipped with a flashlight";
			    }
		    }
		    else
		    {
			    MyBag.instance.ItemTextStartTime = true;
			    MyBag.instance.ItemText.text = SetUpController.instance.Chinese?"你所拿的武器不支持你使用手电筒":"You can't use a flashlight when you use a submachine gun or a rifle or sniping gun or a shotgun or a grenade launcher";
		    }
	    
	    }
	    else
	    {
		    IsFlashlight = false;
		    Animator.SetBool("Flashlight",false);
		    for (int i = 0; i < Flashlights.Length; i++)
		    {
			    Flashlights[i].SetActive(false);
		    }
	    }
    }

    /// <summary>
    /// Turns the flashlight off without any checks.
    /// </summary>
    public void StopFlashlight()
    {
	    IsFlashlight = false;
	    Animator.SetBool("Flashlight",false);
	    for (int i = 0; i < Flashlights.Length; i++)
	    {
		    Flashlights[i].SetActive(false);
	    }
    }
    /// <summary>
    /// Adds the two deltas (negative to spend) to the clip and reserve, then saves them through
    /// SaveBullet.
    /// </summary>
    public void UpdateBullets(int bulletChange,int maxBulletChange)
    {
	    BulletNum += bulletChange;
	    BulletMaxNum += maxBulletChange;
	    SaveBullet();
    }
}
