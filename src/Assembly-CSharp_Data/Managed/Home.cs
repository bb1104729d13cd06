/*
 * Runs the game clock, the day/night lighting, and the cycle of going out, coming home and
 * sleeping. Update adds real seconds to HourTime and advances Hour when HourTime passes
 * OneHourTime; it saves Hour to PlayerPrefs, and UpdateHourLightFire derives Day and Clock from
 * it. Every transition first calls ShowBlack, which fades in a black overlay and sets StartTime.
 * Once BlackTime passes six seconds, Update acts on IsOut, Sleep, _isSleeping and ZombleChoice,
 * which callers set beforehand. It moves the player, switches music, spawns or clears zombies,
 * then fades the overlay back out. While the player is out, zombie waves are timed from Second,
 * Totalsecond and _wavesLeft, which CreateZombie sets.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Home : MonoBehaviour
{
	public GameObject PlayerSpeakButton;

	public Text PlayerSpeakText;

	public Text DayAndTime;

	public Image GoHomeTimeImage;

	public Image ZomNumImage;

	public Image Black;

	/// <summary>
	/// Built once in Start with auto-kill off, so ShowBlack can replay it forwards and Update can
	/// play it backwards.
	/// </summary>
	public Tween BlackTween;

	public bool StartTime;

	/// <summary>
	/// Seconds since the fade began; it counts only while non-negative, and Update runs the
	/// transition once it passes 6.
	/// </summary>
	public float BlackTime;

	public Transform Information;

	public Transform Player;

	private Vector3 _playerPos;

	public Transform MapCamera;

	public Transform MainCamera;

	public Transform Out;

	public Transform In;

	public bool IsOut;

	private bool _haveGoOut;

	public bool Sleep;

	public bool HasKilledZomble;

	/// <summary>
	/// Total game hours, with day 1 at 0:00 being 0; saved under the "Hour" key.
	/// </summary>
	public int Hour;

	/// <summary>
	/// Real seconds spent in the current game hour; the hour ticks when this exceeds OneHourTime.
	/// </summary>
	public float HourTime;

	/// <summary>
	/// Hours the player must stay out, set to 19 - Clock on leaving, e.g. leaving at 9:00 gives 10.
	/// </summary>
	public int ReTime;

	public int OutClock;

	public int OutDay;

	public int OutTime;

	public GameObject HomeFire;

	public Light Light1;

	public int Day;

	public int Clock;

	/// <summary>
	/// Real seconds per game hour: 54 from 8:00 to 18:00, otherwise 23, as set by
	/// UpdateHourLightFire.
	/// </summary>
	public float OneHourTime = 54f;

	private bool _isSleeping;

	public GameObject Shop;

	public float Second;

	public float Totalsecond;

	public float Secondtime;

	/// <summary>
	/// Extra zombie waves still to spawn on this outing; Update decrements it.
	/// </summary>
	private int _wavesLeft;

	public int SafeTime;

	/// <summary>
	/// Remembered in Start because DesBlack moves the overlay to index 0 and ShowBlack must restore
	/// it.
	/// </summary>
	private int _blackSiblingIndex;

	public AudioClip OutMuisc;

	public AudioClip HomeMuisc;

	public bool HomeTimeStart;

	public Text BlackText;

	public bool ZombleChoice;

	/// <summary>
	/// Tweened from 0 up to the zombie possibility, so Update can show it as a rolling number.
	/// </summary>
	public int ZombleChoiceIndex;

	public Button ZombleChoiceButton;

	public Image GoOutImage;

	public bool GameOvera;

	/// <summary>
	/// While true, Hide does nothing, which keeps the wake-up speech visible.
	/// </summary>
	public bool SleepHide;

	public static Home Instance;
	
	//更新时间
	public void UpdateTime()
	{
		DayAndTime.text = (SetUpController.instance.Chinese ? ("第 " + Day + " 天 " + Clock + ":00") : ("The " + Day + " Day " + Clock + ":00"));
	}

	//更新时间灯光和篝火
	private void UpdateHourLightFire()
	{
		// For example, Hour 50 gives Day 3 and Clock 2; on day 1 Hour is below 24, so both
		// branches amount to Hour % 24.
		Day = Hour / 24 + 1;
		if (Day == 1 && Hour < 24)
		{
			Clock = Hour;
		}
		if (Day > 1)
		{
			Clock = Hour % 24;
		}
		UpdateTime();
		// Intensity ramps from 0.2 at 3:00 to a peak of 1.4 at 14:00, then falls to 0 by 22:00;
		// hours 0 to 2 take the default of 0.
		switch (Clock)
		{
		case 3:
			Light1.intensity = 0.2f;
			break;
		case 4:
			Light1.intensity = 0.3f;
			break;
		case 5:
			Light1.intensity = 0.4f;
			break;
		case 6:
			Light1.intensity = 0.5f;
			break;
		case 7:
			Light1.intensity = 0.7f;
			break;
		case 8:
			Light1.intensity = 0.8f;
			break;
		case 9:
			Light1.intensity = 0.9f;
			break;
		case 10:
			Light1.intensity = 1f;
			break;
		case 11:
			Light1.intensity = 1.1f;
			break;
		case 12:
			Light1.intensity = 1.2f;
			break;
		case 13:
			Light1.intensity = 1.3f;
			break;
		case 14:
			Light1.intensity = 1.4f;
			break;
		case 15:
			Light1.intensity = 1.2f;
			break;
		case 16:
			Light1.intensity = 1f;
			break;
		case 17:
			Light1.intensity = 0.8f;
			break;
		case 18:
			Light1.intensity = 0.6f;
			break;
		case 19:
			Light1.intensity = 0.4f;
			break;
		case 20:
			Light1.intensity = 0.3f;
			break;
		case 21:
			Light1.intensity = 0.1f;
			break;
		case 22:
			Light1.intensity = 0f;
			break;
		case 23:
			Light1.intensity = 0f;
			break;
		default:
			Light1.intensity = 0f;
			break;
		}
		// The fire burns from 19:00 through 7:00; Clock is Hour % 24, so it never reaches 24.
		if (Clock >= 19 && Clock <= 24 || (Clock >= 0 && Clock < 8))
		{
			HomeFire.SetActive(true);
		}
		else
		{
			HomeFire.SetActive(false);
		}
		// Set after Clock changes, so the new hour's length governs the next tick.
		if (Clock >= 8 && Clock < 19)
		{
			OneHourTime = 54f;
		}
		else
		{
			OneHourTime = 23f;
		}
	}

	private void Start()
	{
		GoOutImage.transform.parent.gameObject.SetActive(true);
		// The key's presence starts the clock at once; deleting it means this only happens on one
		// load.
		if (PlayerPrefs.HasKey("StartTime"))
		{
			HomeTimeStart = true;
			PlayerPrefs.DeleteKey("StartTime");
		}
		Instance = this;
		_blackSiblingIndex = Black.transform.GetSiblingIndex();
		// Fades to opaque over 2 seconds, paused until ShowBlack plays it.
		BlackTween = Black.DOFade(1f, 2f);
		BlackTween.Pause();
		BlackTween.SetAutoKill(false);
		if (PlayerPrefs.HasKey("Hour"))
		{
			Hour = PlayerPrefs.GetInt("Hour");
			// Clamps to 1184, which is day 50 at 8:00 (49 × 24 + 8).
			if (Hour >= 1185)
			{
				Hour = 1184;
				PlayerPrefs.SetInt("Hour", Hour);
			}
			Day = Hour / 24 + 1;
			if (Day == 1 && Hour < 24)
			{
				Clock = Hour;
			}
			if (Day > 1)
			{
				Clock = Hour % 24;
			}
			// A saved game past day 1 resumes at 8:00 of the same day. Hour 58 (10:00) becomes 58
			// - 10 + 8 = 56, and Hour 50 (2:00) becomes 50 + 6 = 56. The snapped Hour is not saved
			// here.
			if (Day > 1)
			{
				if (Clock >= 8)
				{
					Hour = Hour - Clock + 8;
					Clock = 8;
				}
				else
				{
					Hour += 8 - Clock;
					Clock = 8;
				}
				UpdateHourLightFire();
				HideTaskIco();
			}
			else
			{
				// Day 1 always restarts at 8:00, whatever hour was saved.
				Hour = 8;
				PlayerPrefs.SetInt("Hour", Hour);
				UpdateHourLightFire();
				DayAndTime.text = ((!SetUpController.instance.Chinese) ? "The 1 day   8:00" : "第1天   8:00");
				HideTaskIco();
			}
		}
		else
		{
			Hour = 8;
			PlayerPrefs.SetInt("Hour", Hour);
			UpdateHourLightFire();
			DayAndTime.text = ((!SetUpController.instance.Chinese) ? "The 1 day   8:00" : "第1天   8:00");
			HideTaskIco();
		}
		Shop.SetActive(false);
	}

	/// <summary>
	/// Ends the zombie-choice screen. Clearing the flag stops Update from re-hooking it, removing
	/// the completion callback stops the next fade from reopening it, and the text and button fade
	/// out over 2 s.
	/// </summary>
	public void ZombleChoiceZero()
	{
		ZombleChoice = false;
		BlackTween.OnComplete(null);
		BlackText.DOFade(0f, 2f).SetEase(Ease.InOutQuad);
		ZombleChoiceButton.GetComponent<Image>().DOFade(0f, 2f).SetEase(Ease.InOutQuad);
		ZombleChoiceButton.transform.Find("Text").GetComponent<Text>().DOFade(0f, 2f)
			.SetEase(Ease.InOutQuad);
	}

	/// <summary>
	/// Runs when the sleep fade completes. It has ItemMapController compute its possibility, then
	/// tweens ZombleChoiceIndex toward it over 2 s; from day 49 the target is a fixed 100.
	/// </summary>
	private void ShowZombleChoice()
	{
		ZombleChoiceIndex = 0;
		ItemMapController.instance.ZombiePossibility();
		BlackText.gameObject.SetActive(true);
		BlackText.color = new Color(1f, 1f, 1f, 0f);
		BlackText.DOFade(1f, 3f).SetEase(Ease.InOutQuad);
		if (Day < 49)
		{
			DOTween.To(() => ZombleChoiceIndex, delegate(int x)
			{
				ZombleChoiceIndex = x;
			}, ItemMapController.instance.Possibility, 2f);
		}
		else
		{
			DOTween.To(() => ZombleChoiceIndex, delegate(int x)
			{
				ZombleChoiceIndex = x;
			}, 100, 2f);
		}
	}

	/// <summary>
	/// Restores the overlay's draw order, resets it to transparent and plays the fade; StartTime
	/// makes Update count BlackTime.
	/// </summary>
	public void ShowBlack()
	{
		Black.transform.SetSiblingIndex(_blackSiblingIndex);
		Black.gameObject.SetActive(true);
		Black.color = new Color(0f, 0f, 0f, 0f);
		BlackTween.PlayForward();
		StartTime = true;
	}

	/// <summary>
	/// Invoked 2 s after the reverse fade starts, which is the tween's length. Index 0 puts the
	/// overlay behind its siblings.
	/// </summary>
	private void DesBlack()
	{
		Black.gameObject.SetActive(false);
		Black.transform.SetSiblingIndex(0);
		BlackText.gameObject.SetActive(false);
		ZombleChoiceButton.gameObject.SetActive(false);
	}

	private void HideSleep()
	{
		SleepHide = false;
	}

	private void Update()
	{
		// On day 50 after 9:00 with no zombies left, the game ends; GameOvera makes this happen
		// only once.
		if(Day == 50 && Clock > 9 && ItemMapController.instance.ZombieStartNowNum <= 0 && !GameOvera){
			GameOver.Instance.ShowGameOver();
			GameOvera = true;
		}
		if (GoOutImage.transform.parent.gameObject.activeSelf && HomeTimeStart && Clock == 8)
		{
			// During the 8:00 hour the go-out bar fills over 54 s and is full at 9:00, when the
			// hourly tick sends the player out.
			GoOutImage.fillAmount = HourTime / 54f;
		}
		if (StartTime)
		{
			if (ZombleChoice)
			{
				int nextDay = Day + 1;
				// Re-hooked every frame while choosing, so the fade's completion opens the choice;
				// the text shows the next day's number.
				BlackTween.OnComplete(ShowZombleChoice);
				if (ZombleChoiceIndex != 0)
				{
					BlackText.text = (SetUpController.instance.Chinese ? ("第 " + nextDay + " 天\n僵尸的抉择:  " + ZombleChoiceIndex) : ("The " + nextDay + " Day\nZombie's choice:  " + ZombleChoiceIndex));
				}
				// When the counter reaches its target, the button fades in; resetting the counter
				// to 0 stops the text refresh above.
				if (ZombleChoiceIndex == ItemMapController.instance.Possibility)
				{
					ZombleChoiceButton.gameObject.SetActive(true);
					ZombleChoiceButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
					ZombleChoiceButton.GetComponent<Image>().DOFade(1f, 3f).SetEase(Ease.InOutQuad);
					ZombleChoiceButton.transform.Find("Text").GetComponent<Text>().color = new Color(0f, 0f, 0f, 0f);
					ZombleChoiceButton.transform.Find("Text").GetComponent<Text>().DOFade(1f, 3f).SetEase(Ease.InOutQuad);
					ZombleChoiceIndex = 0;
				}
			}
			else
			{
				BlackText.gameObject.SetActive(false);
			}
			if (BlackTime >= 0f)
			{
				BlackTime += Time.deltaTime;
			}
			// Waits 6 s, which covers the 2 s fade and a hold, and for the choice to be dismissed.
			// Going out also needs a nonzero ReTime, set by GoOutOrGoHome or the 9:00 tick.
			if (BlackTime > 6f && !ZombleChoice)
			{
				if (!IsOut && !Sleep && ReTime != 0)
				{
					BlackText.gameObject.SetActive(false);
					ZombleChoiceButton.gameObject.SetActive(false);
					GoOutTime();
					OutPlayerPos();
					CreateZombie();
					ShowTaskIco();
				}
				else if (IsOut && !Sleep)
				{
					BlackText.gameObject.SetActive(false);
					ZombleChoiceButton.gameObject.SetActive(false);
					GoHomeTime();
					HideTaskIco();
					InPlayerPos();
				}
				// -1 stops BlackTime from counting; it is reset to 0 further down in the same
				// frame.
				BlackTime = -1f;
				BlackTween.PlayBackwards();
				if (_isSleeping)
				{
					// Moves the clock to 7:00 of the next morning. For example, bed at 22:00 adds
					// 24 - 22 + 7 = 9 hours, and bed at 3:00 adds 4.
					if (Clock > 8 && Clock < 24)
					{
						Hour += 24 - Clock + 7;
					}
					else
					{
						Hour += 7 - Clock;
					}
					// Presets HourTime to the bedtime hour's length, so the 7:00 hour is treated
					// as already spent.
					HourTime = OneHourTime;
					// Runs before UpdateHourLightFire, so SleepResume still sees the bedtime
					// Clock.
					SleepResume();
					UpdateHourLightFire();
					ZombieNumZero();
					InPlayerPos();
					if (SetUpController.instance.Chinese)
					{
						GameController.Instance.transform.GetComponent<AudioSource>().clip = HomeMuisc;
						GameController.Instance.transform.GetComponent<AudioSource>().Play();
						int giftIndex = 0;
						int giftId = 0;
						// Gift index ranges rise with the day; Random.Range excludes its int
						// maximum, so days 11 to 20 pick 5 to 13. The item is granted only on a
						// local-area-network connection.
						if (Day <= 10)
						{
							giftIndex = UnityEngine.Random.Range(0, 7);
							giftId = GameController.Instance.Id[giftIndex];
						}
						else if (Day > 10 && Day <= 20)
						{
							giftIndex = UnityEngine.Random.Range(5, 14);
							giftId = GameController.Instance.Id[giftIndex];
						}
						else if (Day > 20 && Day <= 30)
						{
							giftIndex = UnityEngine.Random.Range(7, 16);
							giftId = GameController.Instance.Id[giftIndex];
						}
						else if (Day > 30 && Day <= 40)
						{
							giftIndex = UnityEngine.Random.Range(11, 19);
							giftId = GameController.Instance.Id[giftIndex];
						}
						else if (Day > 40)
						{
							giftIndex = UnityEngine.Random.Range(14, 23);
							giftId = GameController.Instance.Id[giftIndex];
						}
						admobdemo.Instacce.ShowAda();
						if(Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork){
							GunShop.Instance.GetItem(giftId);
						}
						string[] words = new string[]
						{
							"睡的真舒服", "精神倍儿棒", "天气真好", "又是一天", "身体恢复了", "精力充沛", "好想出去啊", "出去找点东西吧", "还有僵尸吗", "新的一天开始了",
							"早上好", "作者真不知道人早上起来该说些啥,所以没多少词,不要难为他,他可能是傻子"
						};
						int wordIndex = UnityEngine.Random.Range(0, words.Length);
						SleepHide = true;
						ShowSpeak(words[wordIndex]);
						// HideSleep at 4.9 s clears SleepHide just before Hide runs at 5 s, so the
						// bubble can close.
						Invoke("HideSleep", 4.9f);
						Invoke("Hide", 5f);
					}
					else
					{
						GameController.Instance.transform.GetComponent<AudioSource>().clip = HomeMuisc;
						GameController.Instance.transform.GetComponent<AudioSource>().Play();
						string[] words = new string[]
						{
							"I'm really comfortable", "I was very conscious", "It's a nice day", "Another day", "Day after day", "I feel energetic", "I feel like going out", "Let's go out and find something", "Are there any zombies out there", "The new day begins",
							"Good morning"
						};
						int wordIndex = UnityEngine.Random.Range(0, words.Length);
						SleepHide = true;
						ShowSpeak(words[wordIndex]);
						Invoke("HideSleep", 4.9f);
						Invoke("Hide", 5f);
					}
					_isSleeping = false;
				}
				Player.LookAt(Out);
				if (!GameController.Instance.transform.GetComponent<AudioSource>().isPlaying)
				{
					GameController.Instance.transform.GetComponent<AudioSource>().Play();
				}
				BlackTime = 0f;
				StartTime = false;
				// Cleans up once the 2 s reverse fade has finished.
				Invoke("DesBlack", 2f);
			}
		}
		// While out, another wave spawns every Second seconds until _wavesLeft reaches 0.
		if (IsOut && Second > 0f && Totalsecond > 0f && _wavesLeft > 0)
		{
			Secondtime += Time.deltaTime;
			if (Secondtime >= Second)
			{
				_wavesLeft--;
				ItemMapController.instance.OnlyCreateZombie();
				Secondtime = 0f;
			}
		}
		if (HomeTimeStart)
		{
			HourTime += Time.deltaTime;
		}
		// Hourly tick; Hour is saved on every tick.
		if (HourTime > OneHourTime)
		{
			Hour++;
			PlayerPrefs.SetInt("Hour", Hour);
			if (IsOut)
			{
				OutTime++;
			}
			UpdateHourLightFire();
			// At 9:00 at home the player is sent out, exactly as in GoOutOrGoHome; ReTime becomes
			// 10, so the return is at 19:00.
			if (Clock == 9 && !IsOut)
			{
				Sleep = false;
				ShowBlack();
				ReTime = 19 - Clock;
				GameController.Instance.transform.GetComponent<AudioSource>().Stop();
				GoOutImage.transform.parent.gameObject.SetActive(false);
				global::Player.instance.Isout = true;
			}
			// While out, zombies slow at 20:00 and 2:00 and speed up at 8:00.
			if (Clock == 20 || Clock == 2)
			{
				if (IsOut)
				{
					ItemMapController.instance.ZombleReduceSpeed();
				}
			}
			if (Clock == 8)
			{
				if (IsOut)
				{
					ItemMapController.instance.ZomblePlusSpeed();
				}
				else
				{
					GoOutImage.transform.parent.gameObject.SetActive(true);
				}
			}
			// At midnight, AimNum drops by 1, or by 2 when it is 0. Zombies are cleared, the shop
			// gets a 70% roll and a new possibility is computed.
			if (Clock == 0)
			{
				if(global::Player.instance.AimNum == 0){
					global::Player.instance.AimNum -=2;
				}else{
					global::Player.instance.AimNum--;
				}
				
				ZombieNumZero();
				admobdemo.Instacce.ShowAda();
				ClearZombie();
				ShowShop(70);
				ItemMapController.instance.ZombiePossibility();
				// Stays marked as gone out only if still out past ReTime hours; being home resets
				// the flag for the new day.
				if (IsOut)
				{
					if (OutTime > ReTime)
					{
						_haveGoOut = true;
					}
				}
				else
				{
					_haveGoOut = false;
				}
			}
			// A player still out at 1:00 gets a fresh zombie batch for the new day.
			if (Clock == 1 && IsOut)
			{
				CreateZombie();
			}
			HourTime = 0f;
		}
	}
	
	/// <summary>
	/// Before day 50, going home is allowed after ReTime hours or once every zombie is killed; from
	/// day 50 only a message is shown while zombies remain.
	/// </summary>
	public void GoHome()
	{
		if (IsOut)
		{
			if (Day < 50)
			{
				if (OutTime >= ReTime || ItemMapController.instance.ZombieStartNowNum <= 0)
				{
					if (IsOut && !Sleep && !GunShop.Instance.GunShopa)
					{
						ClearZombie();
						ShowBlack();
						ItemMapController.instance.CloseLight();
						global::Player.instance.Isout = false;
						GameController.Instance.transform.GetComponent<AudioSource>().Stop();
					}
					if (ItemMapController.instance.ZombieStartNowNum <= 0)
					{
						HasKilledZomble = true;
					}
				}
				else
				{
					MyBag.instance.ItemTextStartTime = true;
					MyBag.instance.ItemText.text = (SetUpController.instance.Chinese ? "再待会吧!" : "It wasn't dark!");
				}
			}
			else if (ItemMapController.instance.ZombieStartNowNum > 0)
			{
				MyBag.instance.ItemTextStartTime = true;
				MyBag.instance.ItemText.text = (SetUpController.instance.Chinese ? "消灭地图上所有的僵尸!" : "Kill all zombies on the map");
			}
		}
	}

	/// <summary>
	/// Called each physics step while the player stays in the trigger. When out, the go-home prompt
	/// or wait message replaces the first message, since both write the same text.
	/// </summary>
	private void OnTriggerStay(Collider collider)
	{
		if (collider.tag != "Player")
		{
			return;
		}
		if (!IsOut && !_haveGoOut)
		{
			ShowSpeakAndButton(SetUpController.instance.Chinese ? "外出?" : "Am I going out?");
		}
		else
		{
			ShowSpeak(SetUpController.instance.Chinese ? "今天出去过了!" : "I have already gone out today!");
		}
		if (!IsOut)
		{
			return;
		}
		if (Day < 50)
		{
			if (OutTime >= ReTime || ItemMapController.instance.ZombieStartNowNum <= 0)
			{
				ShowSpeakAndButton(SetUpController.instance.Chinese ? "回家?" : "Go Home?");
				if (ItemMapController.instance.ZombieStartNowNum <= 0)
				{
					HasKilledZomble = true;
				}
			}
			else
			{
				ShowSpeak(SetUpController.instance.Chinese ? "再待会吧!" : "It wasn't dark!");
			}
		}
		else if (ItemMapController.instance.ZombieStartNowNum > 0)
		{
			ShowSpeak(SetUpController.instance.Chinese ? "消灭地图上所有的僵尸" : "Kill all zombies on the map");
		}
	}

	private void OnTriggerExit(Collider collider)
	{
		if (collider.tag == "Player")
		{
			Hide();
		}
	}

	/// <summary>
	/// Button handler; the first branch whose IsOut, Sleep, shop and warehouse flags match wins.
	/// The travel branches only start the fade, and Update finishes the move 6 s later.
	/// </summary>
	public void GoOutOrGoHome()
	{
		if (!IsOut && !Sleep && !Warehouse.Instance.IsWarehouse)
		{
			ShowBlack();
			ReTime = 19 - Clock;
			GameController.Instance.transform.GetComponent<AudioSource>().Stop();
			GoOutImage.transform.parent.gameObject.SetActive(false);
			global::Player.instance.Isout = true;
		}
		else if (IsOut && !Sleep && !GunShop.Instance.GunShopa)
		{
			ClearZombie();
			ShowBlack();
			ItemMapController.instance.CloseLight();
			global::Player.instance.Isout = false;
			GameController.Instance.transform.GetComponent<AudioSource>().Stop();
		}
		else if (!IsOut && Sleep && !Warehouse.Instance.IsWarehouse)
		{
			// Bedtime: there is a 50% shop roll, and ZombleChoice makes the fade open the choice
			// screen.
			_isSleeping = true;
			ShowBlack();
			_haveGoOut = false;
			ShowShop(50);
			ZombleChoice = true;
			HasKilledZomble = false;
			GameController.Instance.transform.GetComponent<AudioSource>().Stop();
		}
		else if (IsOut && GunShop.Instance.GunShopa)
		{
			GunShop.Instance.OpenShop();
		}
		else if (!IsOut && Warehouse.Instance.IsWarehouse)
		{
			Warehouse.Instance.OpenWarehouse();
		}
	}

	/// <summary>
	/// Moves the player to In and shifts both cameras by the same delta, so their framing stays the
	/// same.
	/// </summary>
	private void InPlayerPos()
	{
		_playerPos = Player.position;
		Player.localPosition = In.position;
		MapCamera.position += Player.position - _playerPos;
		MainCamera.position += Player.position - _playerPos;
	}

	private void OutPlayerPos()
	{
		_playerPos = Player.position;
		Player.localPosition = Out.position;
		MapCamera.position += Player.position - _playerPos;
		MainCamera.position += Player.position - _playerPos;
	}

	/// <summary>
	/// Days 1 to 7 get 4 + Day zombies in 2 waves. Later days use 4 + Day % 7 (11 on multiples of
	/// 7) and Day / 7 + 2 waves; day 10 gives 7 zombies and 3 waves, with 2 left to spawn.
	/// </summary>
	public void CreateZombie()
	{
		if (Day <= 7)
		{
			ItemMapController.instance.ZombieNum = 4 + Day;
			ItemMapController.instance.ZombieWave = 2;
			_wavesLeft = 1;
		}
		if (Day > 7)
		{
			if (Day % 7 == 0)
			{
				ItemMapController.instance.ZombieNum = 11;
			}
			else
			{
				ItemMapController.instance.ZombieNum = 4 + Day % 7;
			}
			ItemMapController.instance.ZombieWave = Day / 7 + 2;
			_wavesLeft = Day / 7 + 1;
		}
		// Totalsecond is the time left until 19:00 at 54 s per hour, minus what is spent of the
		// current hour. At 9:00 with HourTime 0, that is 540 s; with 3 waves, Second is 540 / 4 =
		// 135.
		if (HourTime == 0f)
		{
			Totalsecond = (19 - Clock) * 54f;
			Second = Totalsecond / (ItemMapController.instance.ZombieWave + 1);
		}
		else
		{
			Totalsecond = (19 - Clock - 1) * 54f + 54f - Convert.ToInt32(HourTime);
			Second = Totalsecond / (ItemMapController.instance.ZombieWave + 1);
		}
		ItemMapController.instance.CreateItem(Day);
	}

	/// <summary>
	/// Records the departure and starts counting OutTime from 0.
	/// </summary>
	private void GoOutTime()
	{
		GameController.Instance.transform.GetComponent<AudioSource>().clip = OutMuisc;
		GameController.Instance.transform.GetComponent<AudioSource>().Play();
		OutClock = Clock;
		OutDay = Day;
		IsOut = true;
		_haveGoOut = true;
		OutTime = 0;
	}

	/// <summary>
	/// Zeroing the timers and _wavesLeft stops Update's wave spawning.
	/// </summary>
	private void GoHomeTime()
	{
		GameController.Instance.transform.GetComponent<AudioSource>().clip = HomeMuisc;
		GameController.Instance.transform.GetComponent<AudioSource>().Play();
		SafeTime = 0;
		IsOut = false;
		OutTime = 0;
		Second = 0f;
		Totalsecond = 0f;
		_wavesLeft = 0;
	}

	private void ShowShop(int probability)
	{
		// Random.Range(1, 100) returns 1 to 99, so 50 succeeds on 50 of 99 outcomes. A miss hides
		// the shop, closes it if open and hides the bubble.
		if (UnityEngine.Random.Range(1, 100) <= probability)
		{
			Shop.SetActive(true);
			GunShop.Instance.UpdateGuns();
		}
		else
		{
			Shop.SetActive(false);
			GunShop.Instance.GunShopa = false;
			if (GunShop.Instance.GunSopOpen)
			{
				GunShop.Instance.CloseShop();
			}
			Hide();
		}
	}

	/// <summary>
	/// Stops further waves and empties the zombie-count bar.
	/// </summary>
	private void ZombieNumZero()
	{
		Second = 0f;
		Totalsecond = 0f;
		_wavesLeft = 0;
		ZomNumImage.fillAmount = 0f;
	}

	//显示说话内容与按钮
	public void ShowSpeakAndButton(string str)
	{
		// The bubble is shown by setting the x scale to 1 (Hide collapses it to 0). The button
		// appears only when SetUpController's Set is false.
		PlayerSpeakText.text = str;
		Information.localScale = new Vector3(1f, 1f, 1f);
		if(!SetUpController.instance.Set){
			PlayerSpeakButton.SetActive(true);
		}
	}

	//显示说话内容
	public void ShowSpeak(string str)
	{
		PlayerSpeakText.text = str;
		Information.localScale = new Vector3(1f, 1f, 1f);
	}

	//隐藏说话内容和外出按钮
	public void Hide()
	{
		if (!SleepHide)
		{
			Information.localScale = new Vector3(0f, 1f, 1f);
			PlayerSpeakButton.SetActive(false);
		}
	}

	/// <summary>
	/// Fill1 and Fill2 are found by name under GoHomeTimeImage's parent.
	/// </summary>
	private void ShowTaskIco()
	{
		GoHomeTimeImage.gameObject.SetActive(true);
		ZomNumImage.gameObject.SetActive(true);
		GoHomeTimeImage.transform.parent.Find("Fill1").gameObject.SetActive(true);
		GoHomeTimeImage.transform.parent.Find("Fill2").gameObject.SetActive(true);
	}

	private void HideTaskIco()
	{
		GoHomeTimeImage.gameObject.SetActive(false);
		ZomNumImage.gameObject.SetActive(false);
		GoHomeTimeImage.transform.parent.Find("Fill1").gameObject.SetActive(false);
		GoHomeTimeImage.transform.parent.Find("Fill2").gameObject.SetActive(false);
	}

	public void ClearZombie()
	{
		// Spawned zombies live under a child named "Zombies(Clone)"; destroying it removes them
		// all, and the list is cleared either way.
		if (ItemMapController.instance.transform.Find("Zombies(Clone)") != null)
		{
			Destroy(ItemMapController.instance.transform.Find("Zombies(Clone)").gameObject);
			ItemMapController.instance.ZombieGameObjects.Clear();
		}
		GoHomeTimeImage.fillAmount = 0f;
		ItemMapController.instance.ZombieGameObjects.Clear();
	}

	//睡觉后更新血量和疲劳度
	private void SleepResume()
	{
		//血量
		if(Clock >= 19 && Clock <= 20){
			// Bed at 19:00 or 20:00 restores health and strength fully. Bedtimes from 8:00 to
			// 18:00 match no branch and restore nothing.
			PlayerInformation.instance.Blood = 100;
			PlayerInformation.instance.Strength = 100;
			PlayerPrefs.SetFloat("PlayerBlood",PlayerInformation.instance.Blood);
			PlayerPrefs.SetFloat("PlayerStrength",PlayerInformation.instance.Strength);
		}else if(Clock > 20 && Clock <= 24){
			int  sleptHours = 0;
			if(Clock < 24){
				// Hours slept until 8:00, at 100/12 per hour, so 12 hours fill the bar. For
				// example, bed at 22:00 gives 10 hours, about +83.3, capped at 100.
				sleptHours += 24 - Clock + 8;
				if(PlayerInformation.instance.Blood + (100/12f)*sleptHours >= 100){
					PlayerInformation.instance.Blood = 100;
					PlayerPrefs.SetFloat("PlayerBlood",PlayerInformation.instance.Blood);
				}else{
					PlayerInformation.instance.Blood += (100/12f)*sleptHours;
					PlayerPrefs.SetFloat("PlayerBlood",PlayerInformation.instance.Blood);
				}
				if(PlayerInformation.instance.Strength + (100/12f)*sleptHours >= 100){
					PlayerInformation.instance.Strength = 100;
					PlayerPrefs.SetFloat("PlayerStrength",PlayerInformation.instance.Strength);
				}else{
					PlayerInformation.instance.Strength += (100/12f)*sleptHours;
					PlayerPrefs.SetFloat("PlayerStrength",PlayerInformation.instance.Strength);
				}
			}
		}else if(Clock >= 0 && Clock < 8){
			int  sleptHours = 0;
			if(Clock < 8){
				// For example, bed at 3:00 gives 5 hours, about +41.7, capped at 100; the result
				// is saved to PlayerPrefs.
				sleptHours += 8 - Clock;
				if(PlayerInformation.instance.Blood + (100/12f)*sleptHours >= 100){
					PlayerInformation.instance.Blood = 100;
					PlayerPrefs.SetFloat("PlayerBlood",PlayerInformation.instance.Blood);
				}else{
					PlayerInformation.instance.Blood += (100/12f)*sleptHours;
					PlayerPrefs.SetFloat("PlayerBlood",PlayerInformation.instance.Blood);
				}
				if(PlayerInformation.instance.Strength + (100/12f)*sleptHours >= 100){
					PlayerInformation.instance.Strength = 100;
					PlayerPrefs.SetFloat("PlayerStrength",PlayerInformation.instance.Strength);
				}else{
					PlayerInformation.instance.Strength += (100/12f)*sleptHours;
					PlayerPrefs.SetFloat("PlayerStrength",PlayerInformation.instance.Strength);
				}
			}
		}
	}
}
