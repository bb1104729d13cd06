/*
 * Plays weapon sounds chosen by the player's current id. Each public method switches on
 * Player.instance.id, assigns the matching clip to the cached AudioSource and calls Play only if
 * the source is idle; some branches also set the player's Animator speed. Update ties the source's
 * volume to the shared sound slider every frame. Start must run before any method is called,
 * because every method uses the AudioSource that Start caches. For ids 5001 and 5002, AutoGunU
 * also moves bullet counts and writes them to PlayerInformation.
 */
using UnityEngine;

public class GunReloadAudio : MonoBehaviour
{
	/// <summary>
	/// Clips are set in the Inspector. Ids 1003 and 1004 both use the HandGun3 pair, and there is
	/// no M clip for 1005.
	/// </summary>
	public AudioClip HandGun1U;
	public AudioClip HandGun1M;
	
	public AudioClip HandGun2U;
	public AudioClip HandGun2M;
	
	public AudioClip HandGun3U;
	public AudioClip HandGun3M;

	public AudioClip HandGun5U;

	public AudioClip SubGun1U;
	public AudioClip SubGun1M;
	
	public AudioClip SubGun2U;
	public AudioClip SubGun2M;
	
	public AudioClip ShootGun1U;
	public AudioClip ShootGun2U;
	public AudioClip ShootGun3U;
	public AudioClip ShootGun4U;
	public AudioClip ShootGun5U;
	public AudioClip ShootGun6U;
	public AudioClip ShootGun7U;

	public AudioClip AutoGun1U;
	public AudioClip AutoGun1M;
	public AudioClip AutoGun1Up;

	public AudioClip AutoGun2U;
	public AudioClip AutoGun2M;
	public AudioClip AutoGun2Up;

	public AudioClip AutoGun3U;

	public AudioClip AutoGun4U;

	/// <summary>
	/// Cached in Start from this GameObject. Every method below reads it, so a call made before
	/// Start would find it null.
	/// </summary>
	private AudioSource AudioSource;

	// Use this for initialization
	void Start ()
	{
		AudioSource = GetComponent<AudioSource> ();
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Slider values at or below 0.05 mute the source instead of leaving it very quiet. For
		// example, 0.04 gives volume 0 and 0.3 gives 0.3.
		if (SetUpController.instance.SoundSlider.value > 0.05f) {
			AudioSource.volume = SetUpController.instance.SoundSlider.value;
		} else {
			AudioSource.volume = 0f;
		}
		
		
	}

	/// <summary>
	/// An id with no matching case leaves the clip, the playback and the animator speed unchanged.
	/// Only some branches set the speed, so the other branches keep whatever speed an earlier call
	/// left.
	/// </summary>
	public void HandGunU ()
	{
		switch (Player.instance.id) {
		case 1001:
			AudioSource.clip = HandGun1U;
			// Play is called only when the source is idle, so a call made during playback does not
			// call Play again.
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 1002:
			Player.instance.Animator.speed = 0.7f;
			AudioSource.clip = HandGun2U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 1003:
			Player.instance.Animator.speed = 0.7f;
			AudioSource.clip = HandGun3U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 1004:
			Player.instance.Animator.speed = 0.7f;
			AudioSource.clip = HandGun3U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 1005:
			AudioSource.clip = HandGun5U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 2001:
			AudioSource.clip = SubGun1U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 2002:
			AudioSource.clip = SubGun2U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 3001:
			AudioSource.clip = ShootGun1U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 3002:
			AudioSource.clip = ShootGun2U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 3003:
			AudioSource.clip = ShootGun3U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 3004:
			// 3004 raises animator speed to 1.3, while 3005 and 3006 lower it to 0.7 and 0.5.
			Player.instance.Animator.speed = 1.3f;
			AudioSource.clip = ShootGun4U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 3005:
			Player.instance.Animator.speed = 0.7f;
			AudioSource.clip = ShootGun5U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 3006:
			Player.instance.Animator.speed = 0.5f;
			AudioSource.clip = ShootGun6U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 3007:
			AudioSource.clip = ShootGun7U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		}
	}

	/// <summary>
	/// Only the 100x and 200x ids have cases here, so 1005 and the 300x ids do nothing. 2001 resets
	/// animator speed to 1.
	/// </summary>
	public void HandGunM ()
	{
		switch (Player.instance.id) {
		case 1001:
			AudioSource.clip = HandGun1M;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 1002:
			Player.instance.Animator.speed = 0.7f;
			AudioSource.clip = HandGun2M;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 1003:
			Player.instance.Animator.speed = 0.7f;
			AudioSource.clip = HandGun3M;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 1004:
			Player.instance.Animator.speed = 0.7f;
			AudioSource.clip = HandGun3M;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 2001:
			Player.instance.Animator.speed = 1f;
			AudioSource.clip = SubGun1M;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 2002:
			AudioSource.clip = SubGun2M;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
			
		}
	}

	/// <summary>
	/// Unlike the other methods, the 5001 and 5002 branches here also change bullet counts as well
	/// as playing a clip.
	/// </summary>
	public void AutoGunU(){
		switch (Player.instance.id) {
		case 4001:
			AudioSource.clip = AutoGun1U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 4002:
			AudioSource.clip = AutoGun2U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 5001:
			// The weapon entry is fetched for its Clip value, which caps how many bullets one call
			// moves.
			WeaponController.Weapons W1 = WeaponController.Instance.GetObjectInfoById (5001);
			AudioSource.clip = AutoGun3U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			// This runs only when BulletNum is exactly 0 and BulletMaxNum is positive. The amount
			// moved is the smaller of BulletMaxNum and Clip. With 50 and a Clip of 30 the call is
			// UpdateBullets(30, -30); with 12 it is UpdateBullets(12, -12).
			if (Player.instance.BulletMaxNum > 0 && Player.instance.BulletNum == 0) {
				if (Player.instance.BulletMaxNum <= W1.Clip) {
					Player.instance.UpdateBullets (Player.instance.BulletMaxNum, -Player.instance.BulletMaxNum);
					// The counts are read back from Player after UpdateBullets and stored under
					// the same id.
					PlayerInformation.instance.SetBullet(5001,Player.instance.BulletNum);
					PlayerInformation.instance.SetMaxBullet(5001,Player.instance.BulletMaxNum);
				} else {
					Player.instance.UpdateBullets (W1.Clip, -W1.Clip);
					PlayerInformation.instance.SetBullet(5001,Player.instance.BulletNum);
					PlayerInformation.instance.SetMaxBullet(5001,Player.instance.BulletMaxNum);
				}
			}
			break;
		case 5002:
			WeaponController.Weapons W2 = WeaponController.Instance.GetObjectInfoById (5002);
			Player.instance.Animator.speed = 1.4f;
			AudioSource.clip = AutoGun4U;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			// This is the same transfer as for 5001, but it uses the Clip value of the 5002
			// weapon.
			if (Player.instance.BulletMaxNum > 0 && Player.instance.BulletNum == 0) {
				if (Player.instance.BulletMaxNum <= W2.Clip) {
					Player.instance.UpdateBullets (Player.instance.BulletMaxNum, -Player.instance.BulletMaxNum);
					PlayerInformation.instance.SetBullet(5002,Player.instance.BulletNum);
					PlayerInformation.instance.SetMaxBullet(5002,Player.instance.BulletMaxNum);
				} else {
					Player.instance.UpdateBullets (W2.Clip, -W2.Clip);
					PlayerInformation.instance.SetBullet(5002,Player.instance.BulletNum);
					PlayerInformation.instance.SetMaxBullet(5002,Player.instance.BulletMaxNum);
				}
			}
			break;
		}
	}

	/// <summary>
	/// Only 4001 and 4002 have clips here; any other id does nothing.
	/// </summary>
	public void AutoGunM(){
		switch (Player.instance.id) {
		case 4001:
			AudioSource.clip = AutoGun1M;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 4002:
			AudioSource.clip = AutoGun2M;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		}
	}

	/// <summary>
	/// This follows the same pattern as AutoGunM but plays the Up clips.
	/// </summary>
	public void AutoGunUp(){
		switch (Player.instance.id) {
		case 4001:
			AudioSource.clip = AutoGun1Up;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		case 4002:
			AudioSource.clip = AutoGun2Up;
			if (!AudioSource.isPlaying) {
				AudioSource.Play ();
			}
			break;
		}
	}
}
