/*
 * Holds a zombie's health, its two-layer health bar, the handling of knife hits and what follows
 * its death. Start picks and shows a skin, then caches the bar images, colliders, animator and the
 * blade point for blood effects by child path. OnTriggerEnter reduces NowBlood when an active
 * knife swing touches the zombie. Update watches NowBlood: when it falls to 0.1 or less, the
 * zombie records the kill, leaves the shared enemy lists, plays a random death animation, shrinks
 * its colliders and sets IsDead here and on ZombieMoveAi. Later frames pay the reward once and
 * destroy the object after the death delay. Each zombie's Start overwrites the static Instance, so
 * it refers to the most recently started one.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Zombie : MonoBehaviour
{
    public static Zombie Instance;
    public Image TheBlood;
    public Image TheWhiteBlood;
    public GameObject BloodEffect;
    public GameObject BloodEffectGameObject;
    public Transform BloodEffectPos;
    public AudioClip KnifeAudio;
    private Animator _animator;
    public Renderer Renderer;
    private Color _color;
    /// <summary>
    /// Counts how long the red hit flash has shown; _startRedTime turns the count on.
    /// </summary>
    private float _redTime = 0;
    private bool _startRedTime;

    public bool IsDead;
    public Transform BloodPos;
    private BoxCollider _boxCollider;
    private CharacterController _characterController;
    /// <summary>
    /// Blood is the maximum and NowBlood the current health; the red bar shows NowBlood / Blood.
    /// </summary>
    public float Blood = 100;
    public float NowBlood = 100;

    private void Start()
    {
        NowBlood = Blood;
        Instance = this;
        // A SkinIndex of 0 is treated as unset and replaced by a random index. The integer Range
        // excludes Length, so it can return 0 again, and a nonzero preset index is kept.
        if (SkinIndex == 0)
        {
            SkinIndex = UnityEngine.Random.Range(0, Skins.Length);
        }

        Skins[SkinIndex].SetActive(true);
        BloodPos = transform.Find("BloodPos");
        _boxCollider = GetComponent<BoxCollider>();
        _characterController = GetComponent<CharacterController>();
        // These lookups depend on the exact child names and hierarchy under the zombie.
        TheBlood = transform.Find("血条").Find("BloodBg").Find("Blood").GetComponent<Image>();
        TheWhiteBlood = transform.Find("血条").Find("BloodBg").Find("WhiteBlood").GetComponent<Image>();
        transform.Find("血条").GetComponent<Canvas>().worldCamera = Camera.main;
        // Blood effects spawn at a point on the blade held in the player's right hand.
        BloodEffectPos = GameController.Instance.PlayRightHand.transform.Find("武士刀").Find("BloodEffectPos");
        _animator = GetComponent<Animator>();

        Renderer = Skins[SkinIndex].GetComponent<Renderer>();

        // The skin's own colour is saved so the red flash and death can restore it.
        _color = Renderer.material.color;
    }

    /// <summary>
    /// _deadtime grows only after death, and _destroyDelay is set to 2 or 4 seconds when the zombie
    /// dies. Before death both are 0, so the destroy check (0 &gt; 0) stays false.
    /// </summary>
    private float _deadtime, _destroyDelay;
    public GameObject[] Skins;
    public int SkinIndex;
    /// <summary>
    /// Keeps the death reward and the counter update to a single frame.
    /// </summary>
    private bool _countedDeath = false;

    private void Update()
    {
        if (IsDead)
        {
            TheBlood.fillAmount = 0;
        }

        if (IsDead)
        {
            _deadtime += Time.deltaTime;
            if (_countedDeath == false)
            {
                // Pays 40 to 59 money, because the integer Range excludes 60.
                PlayerInformation.instance.Money(Random.Range(40, 60));
                ItemMapController.instance.ZombieStartNowNum--;
                if (ItemMapController.instance.ZombieStartNowNum == 0)
                {
                    // When the last zombie of the wave dies, a bonus scaled by day is paid; with
                    // Day 7 it is 300 * 7 / 7 + 1 = 301.
                    PlayerInformation.instance.Money(300 * Home.Instance.Day / 7 + 1);
                }

                // The values are copied into floats so the division is not done in integers. For
                // example, with 10 started and 4 left the fill is 0.6.
                float startNum = ItemMapController.instance.ZombieStartNum;
                float nowNum = ItemMapController.instance.ZombieStartNowNum;
                Home.Instance.ZomNumImage.fillAmount = (startNum - nowNum) / startNum;
                _countedDeath = true;
            }
        }

        if (_deadtime > _destroyDelay)
        {
            Destroy(gameObject);
        }

        if (!IsDead)
        {
            TheBlood.fillAmount = NowBlood / Blood;
        }

        // Death is detected at 0.1 or below rather than exactly 0. The knife-kill counter rises
        // only when the player's id is 8001, while the total kill counter rises on every death.
        if (NowBlood <= 0.1f && !IsDead)
        {
            if (Player.instance.id == 8001)
            {
                GameOver.Instance.SetKnfieKillZombleNum();
            }
            GameOver.Instance.KillZombleNum();
            ItemMapController.instance.ZombieGameObjects.Remove(gameObject);
            if (Player.instance.ZombleList.Contains(transform))
            {
                Player.instance.ZombleList.Remove(transform);
            }
            // Hides this zombie's minimap marker.
            transform.Find("小地图").gameObject.SetActive(false);

            // Range(1, 3) returns 1 or 2, so each death animation is chosen half the time, and
            // each has its own delay before removal.
            if (Random.Range(1, 3) == 1)
            {
                _animator.SetTrigger("Dead1");
                _destroyDelay = 2f;
            }
            else
            {
                _animator.SetTrigger("Dead2");
                _destroyDelay = 4f;
            }


            transform.Find("血条").GetComponent<Canvas>().gameObject.SetActive(false);

            // Takes the zombie out of the knife's target list so later hits no longer count it.
            RemoveThis();
            // Shrinking the box and the controller to 0.01 leaves the corpse with almost no volume
            // while its death animation plays.
            _boxCollider.size = new Vector3(0.01f, 0.01f, 0.01f);
            _boxCollider.center = new Vector3(_boxCollider.center.x, 0f, _boxCollider.center.z);
            _characterController.radius = 0.01f;
            _characterController.height = 0.01f;
            _characterController.center = new Vector3(_characterController.center.x, 0f, _characterController.center.z);
            // Restores the skin colour in case the zombie died during a red flash.
            Renderer.material.color = _color;
            IsDead = true;
            // Also marks the movement AI dead, which stops its movement and turning.
            GetComponent<ZombieMoveAi>().IsDead = true;
        }

        // The white bar trails the red one: when health drops it closes 5% of the gap each frame,
        // and when health rises it snaps up at once. For example, white 1.0 and red 0.6 become
        // 0.98 on the next frame.
        TheWhiteBlood.fillAmount = TheBlood.fillAmount < TheWhiteBlood.fillAmount
            ? Mathf.Lerp(TheWhiteBlood.fillAmount, TheBlood.fillAmount, 0.05f)
            : TheBlood.fillAmount;
        if (_startRedTime)
        {
            _redTime += Time.deltaTime;
            // The red flash lasts about 0.3 seconds.
            if (_redTime > 0.3f)
            {
                Renderer.material.color = _color;
                _redTime = 0;
                _startRedTime = false;
            }
        }

        // Keeps the latest blood effect following the blade point.
        if (BloodEffectGameObject != null)
        {
            BloodEffectGameObject.transform.position = BloodEffectPos.position;
        }
    }


    private void OnTriggerEnter(Collider other)
    {
        // There are two separate damage blocks. The first applies once per swing and then sets
        // IsDamaged. The second applies whenever KnifeIndex is 4 or more and does not check
        // IsDamaged, so a single contact can run both.
        if (other.gameObject.CompareTag("Knife"))
        {
            if (!IsDead)
            {
                if (PlayerKnifeAttack.instance.IsAttcaked)
                {
                    if (!PlayerKnifeAttack.instance.IsDamaged)
                    {
                        BloodEffectGameObject = Instantiate(BloodEffect, BloodEffectPos.position,
                            Player.instance.transform.rotation);
                        Instantiate(BloodEffect, transform.position + new Vector3(0, 5f, 0f), Random.rotation);
                        // Damage is 5 plus 8% of Strength; Strength 50 gives 9.
                        NowBlood -= 5f + PlayerInformation.instance.Strength / 100f * 8f;
                        // The player heals (2 + Strength / 800 * 16 * knifeKills / 40) divided
                        // among the enemies in knife range, and this is doubled when there are 5
                        // or more. For example, Strength 100 and 40 knife kills give 2 + 2 = 4:
                        // that is 2 with two enemies and 4 / 5 * 2 = 1.6 with five.
                        if (KnifeRange.instance.Enemys.Count >= 5)
                        {
                            PlayerInformation.instance.Blood +=
                                (2f + PlayerInformation.instance.Strength / 800f * 16f *
                                    PlayerPrefs.GetInt("KnifeKillZomble") / 40f)
                                / KnifeRange.instance.Enemys.Count * 2f;
                        }
                        else
                        {
                            PlayerInformation.instance.Blood +=
                                (2f + PlayerInformation.instance.Strength / 800f * 16f *
                                    PlayerPrefs.GetInt("KnifeKillZomble") / 40f)
                                / KnifeRange.instance.Enemys.Count;
                        }

                        // Range(1, 6) returns 1 to 5, so the hit animation plays 40% of the time
                        // here and 20% in the second block.
                        if (Random.Range(1, 6) <= 2)
                        {
                            _animator.SetTrigger("Damage");
                        }

                        Red();
                        // The hit sound plays only when the sound slider is above 0.05, and at the
                        // game controller's position with the slider as volume.
                        if (SetUpController.instance.SoundSlider.value > 0.05f)
                        {
                            AudioSource.PlayClipAtPoint(KnifeAudio, GameController.Instance.transform.position,
                                SetUpController.instance.SoundSlider.value);
                        }

                        PlayerKnifeAttack.instance.IsDamaged = true;
                    }
                }

                if (PlayerKnifeAttack.instance.IsAttcaked)
                {
                    if (PlayerKnifeAttack.instance.KnifeIndex >= 4)
                    {
                        BloodEffectGameObject = Instantiate(BloodEffect, BloodEffectPos.position,
                            Player.instance.transform.rotation);
                        Instantiate(BloodEffect, transform.position + new Vector3(0, 5f, 0f), Random.rotation);
                        // The second block deals 5 plus 10% of Strength and always splits the heal
                        // among the enemies, without doubling it.
                        NowBlood -= 5f + PlayerInformation.instance.Strength / 100f * 10f;
                        PlayerInformation.instance.Blood +=
                            (2f + PlayerInformation.instance.Strength / 800f * 16f *
                                PlayerPrefs.GetInt("KnifeKillZomble") / 40f)
                            / KnifeRange.instance.Enemys.Count;
                        if (Random.Range(1, 6) <= 1)
                        {
                            _animator.SetTrigger("Damage");
                        }

                        Red();
                        if (SetUpController.instance.SoundSlider.value > 0.05f)
                        {
                            AudioSource.PlayClipAtPoint(KnifeAudio, GameController.Instance.transform.position,
                                SetUpController.instance.SoundSlider.value);
                        }

                        PlayerKnifeAttack.instance.IsDamaged = true;
                    }
                }
            }
        }
    }


    /// <summary>
    /// Turns the skin red and starts the timer that Update uses to restore the colour after 0.3
    /// seconds.
    /// </summary>
    public void Red()
    {
        Renderer.material.color = Color.red;
        _startRedTime = true;
    }

    /// <summary>
    /// Removes this zombie from the knife's enemy list; the death step calls it.
    /// </summary>
    public void RemoveThis()
    {
        KnifeRange.instance.Enemys.Remove(gameObject);
    }
}
