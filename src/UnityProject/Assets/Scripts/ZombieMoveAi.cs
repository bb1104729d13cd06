/*
 * Moves a zombie with the Pathfinding Seeker and a CharacterController, and handles its sight,
 * attacks and sounds. Start picks a target, either the player or a random point, and requests a
 * path; OnPathComplete stores it, and PathFind steps along its waypoints every frame. Update stops
 * everything into a dance once the player is dead, checks vision, replaces the zombie if it has
 * been stuck far from the player, and keeps re-pathing while it chases. When a walk ends at a
 * point holding an item, the zombie eats the item, grows stronger and picks a new target. Target,
 * Path and CurrentWaypoint are shared by all of these methods.
 */
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;

public class ZombieMoveAi : MonoBehaviour
{
    public Transform Target;

    public Transform Player;

    public Player Play;

    private Seeker _seeker;


    private CharacterController _characterController;
    /// <summary>
    /// A waypoint counts as reached within this many units.
    /// </summary>
    public float NextWaypointDistance = 3;
    public float AttackRange = 20;
    public float AttackDamage = 10;
    /// <summary>
    /// DistancePlayer, AnglePlayer and AttackDistance are SeePlayer's vision limits; chasing from
    /// Start sets them wide enough to cover everything.
    /// </summary>
    public float DistancePlayer = 150;
    public float AnglePlayer = 110;
    public float AttackDistance = 75;
    public float Speed = 100;
    public float TurningSpeed = 5;
    public Path Path;
    public float AttackTime = 0;
    /// <summary>
    /// Times the stuck check and the periodic refresh of bar and re-path settings.
    /// </summary>
    private float _bugTime = 0;
    public float RunSpeed = 0;
    private float _time;
    public float FindRoadTime;
    public int CurrentWaypoint;
    public int AttackSoundIndex, MoveSoundIndex;
    /// <summary>
    /// Percent chance, from ItemMapController, that GetMoveTarget picks the player.
    /// </summary>
    public int Probably;
    public string PointName;
    public bool PlayerIdel;
    public bool RunAwayPlayer;
    public bool StopMove;
    public bool BugPlayer;
    public Vector3 LastPos = Vector3.zero;
    /// <summary>
    /// While true, the zombie neither moves nor re-paths; Start clears it unless IsBug keeps the
    /// target's name equal to PointName.
    /// </summary>
    private bool _pointProtect = true;
    private bool _isDance = false;
    public Animator Animator;
    public AudioClip AttackAudioClip;
    public AudioClip PlayerDamageSound;
    public AudioClip DeadSound;
    public AudioClip[] FootSounds, MoveSounds, AttackSoundAudioClip;
    public AudioSource FootAudioSource, MoveAudioSource;
    private Transform _theBlood;
    public bool IsDead;
    public bool IsBug;

    private void Awake()
    {
        Player = GameController.Instance.transform.Find("Player");
        Play = Player.GetComponent<Player>();

        // Beyond 150 units the health bar is hidden by a zero x scale.
        transform.Find("血条").Find("BloodBg").localScale = Vector3.Distance(Player.position, transform.position) > 150f
            ? new Vector3(0f, 1f, 1f)
            : new Vector3(1f, 1f, 1f);
    }

    public void Start()
    {
        Probably = ItemMapController.instance.Possibility;
        AttackSoundIndex = UnityEngine.Random.Range(0, AttackSoundAudioClip.Length);
        MoveSoundIndex = UnityEngine.Random.Range(0, MoveSounds.Length);
        Animator = GetComponent<Animator>();
        _seeker = GetComponent<Seeker>();
        _characterController = GetComponent<CharacterController>();
        _theBlood = transform.Find("血条").Find("BloodBg");
        if (!BugPlayer)
        {
            // Keeps choosing until the target's name differs from PointName; each try also
            // requests a path.
            if (IsBug)
            {
                do
                {
                    GetMoveTarget();
                } while (Target.name == PointName);
            }
            else
            {
                GetMoveTarget();
            }
        }
        else
        {
            Target = Player;
        }

        if (Target.name != PointName)
        {
            _pointProtect = false;
        }

        // A zombie that starts on the player gets distance limits of 9999 and a full 360° view, so
        // SeePlayer always sees it.
        if (Target == Player)
        {
            DistancePlayer = 9999f;
            AnglePlayer = 360f;
            AttackDistance = 9999f;
            BugPlayer = true;
        }

        LastPos = transform.position;
        // Chase speed is a random integer from 25 to 34.
        RunSpeed = Random.Range(25, 35);
        if (!IsBug)
        {
            AttackDamage = ItemMapController.instance.ZombleDamage;
            _pointProtect = false;
        }
    }


    /// <summary>
    /// A failed path leaves the old one in place. When chasing the player, the zombie skips ahead
    /// to the second waypoint (last one excluded) that is nearer, on the flat, than the player. For
    /// example, with waypoints 1, 2 and 5 units away and the player 10 away, CurrentWaypoint
    /// becomes 1. If fewer than two qualify, it starts at 0.
    /// </summary>
    public void OnPathComplete(Path p)
    {
        int nearerCount = 0;
        if (!p.error)
        {
            CurrentWaypoint = 0;
            Path = p;

            if (Target == Player)
            {
                for (int k = 0; k < Path.vectorPath.Count - 1; k++)
                {
                    if (Vector3.Distance(transform.position,
                            new Vector3(Path.vectorPath[k].x, transform.position.y, Path.vectorPath[k].z)) <
                        Vector3.Distance(transform.position, Player.position))
                    {
                        nearerCount++;
                        if (nearerCount > 1)
                        {
                            CurrentWaypoint = k;
                            break;
                        }
                    }
                }
            }
        }
    }


    public void Update()
    {
        // The first frame after the player dies hides the bar, idles and starts the dance. Later
        // frames only turn toward the camera and return before PathFind.
        if (Play.IsDead && !_isDance)
        {
            _theBlood.gameObject.SetActive(false);
            Idel();
            Animator.SetBool("Dance", true);
            _isDance = true;
        }

        if (Play.IsDead && _isDance)
        {
            Vector3 target = Camera.main.transform.position;
            target = new Vector3(target.x, transform.position.y, target.z);
            transform.LookAt(target);
            return;
        }

        // A dead zombie stops; StopMove also makes PathFind return early.
        if (IsDead)
        {
            StopMove = true;
            Speed = 0;
            TurningSpeed = 0;
        }
        else
        {
            SeePlayer();

            if (!StopMove && !_pointProtect)
            {
                _bugTime += Time.deltaTime;
                // From the first second until the reset at 5 seconds, every frame re-sets the
                // re-path interval (5 s beyond 300 units, otherwise 1 s) and the bar visibility.
                if (_bugTime >= 1f)
                {
                    if (Target == Player)
                    {
                        FindRoadTime = Vector3.Distance(Player.position, transform.position) > 300f ? 5 : 1;
                    }

                    _theBlood.localScale = Vector3.Distance(Player.position, transform.position) > 150f
                        ? new Vector3(0f, 1f, 1f)
                        : new Vector3(1f, 1f, 1f);
                }

                if (_bugTime >= 5f)
                {
                    // Moving less than 3 units in about 5 seconds while more than 150 units from
                    // the player counts as stuck. A replacement is spawned with the same skin,
                    // health, scale and attack stats; AnglePlayer == 360 tells it whether this
                    // zombie was chasing from the start.
                    if (Vector3.Distance(transform.position, LastPos) < 3f &&
                        Vector3.Distance(Player.position, transform.position) > 150f)
                    {
                        ItemMapController.instance.CreateAppointZombie(transform.GetComponent<Zombie>().SkinIndex,
                            transform.GetComponent<Zombie>().Blood, transform.GetComponent<Zombie>().NowBlood,
                            transform.localScale, AttackRange, AttackDamage, AnglePlayer == 360f, true);
                        ItemMapController.instance.ZombieGameObjects.Remove(gameObject);
                        Destroy(gameObject);
                    }

                    LastPos = transform.position;
                    _bugTime = 0;
                }
            }





            // While chasing, a new path to the player's current position is requested every
            // FindRoadTime seconds.
            if (Target == Player && !StopMove && !_pointProtect)
            {
                _time += Time.deltaTime;
                if (_time >= FindRoadTime)
                {
                    if (Target != null)
                    {
                        _seeker.StartPath(transform.position, Player.position, OnPathComplete);
                    }

                    _time = 0;
                }
            }
        }

        PathFind();
    }

    /// <summary>
    /// Slerps toward the direction at TurningSpeed * deltaTime and then zeroes pitch and roll, so
    /// only yaw changes. A zero vector has no direction to look along, so it is ignored.
    /// </summary>
    private void RotateTowards(Vector3 dir)
    {
        if (dir == Vector3.zero)
        {
            return;
        }

        Quaternion targetRotation = transform.rotation;
        Quaternion lookRotation = Quaternion.LookRotation(dir);
        targetRotation = Quaternion.Slerp(targetRotation, lookRotation, TurningSpeed * Time.deltaTime);
        Vector3 eulerAngles = targetRotation.eulerAngles;
        eulerAngles.z = 0f;
        eulerAngles.x = 0;
        targetRotation = Quaternion.Euler(eulerAngles);
        transform.rotation = targetRotation;
    }

    public void GetMoveTarget()
    {
        // Range(0, 100) returns 0 to 99, so Probably 30 means a 30% chance to chase the player at
        // run speed. Otherwise the zombie walks to a random point, or targets the player without
        // changing its animation when there are no points.
        if (Random.Range(0, 100) < Probably)
        {
            Target = Player;
            Run();
        }
        else
        {
            if (GameController.Instance.ZombelPos.Count > 0)
            {
                int n = Random.Range(0, GameController.Instance.ZombelPos.Count);
                Target = GameController.Instance.ZombelPos[n];
                Walk();
            }
            else
            {
                Target = Player;
            }
        }

        if (Target != null)
        {
            _seeker.StartPath(transform.position, Target.position, OnPathComplete);
        }
    }


    /// <summary>
    /// The player is seen when closer than DistancePlayer and either within AnglePlayer of forward
    /// or closer than AttackDistance. Losing the player after a sighting picks a new target once.
    /// </summary>
    public void SeePlayer()
    {
        if (Vector3.Distance(transform.position, Player.position) < DistancePlayer)
        {
            Vector3 lineToPosition = Player.position - transform.position;
            float angle = Vector3.Angle(transform.forward, lineToPosition);
            if (angle <= AnglePlayer || Vector3.Distance(transform.position, Player.position) < AttackDistance)
            {
                RunAwayPlayer = true;
                Target = Player;
                if (!PlayerIdel)
                {
                    Run();
                }
                else
                {
                    // PlayerIdel comes from the attack range; the zombie idles only within 15
                    // units.
                    if (Vector3.Distance(transform.position, Player.position) < 15)
                    {
                        Idel();
                    }
                }
            }
        }
        else
        {
            if (RunAwayPlayer)
            {
                GetMoveTarget();
            }

            RunAwayPlayer = false;
        }
    }

    /// <summary>
    /// Called every physics step while the player stays in the attack range. The first call
    /// triggers an attack, and another follows each 1.5 seconds; resetting to 0.1 instead of 0
    /// keeps the first-call branch from firing again.
    /// </summary>
    public void Attcak()
    {
        if (!IsDead)
        {
            if (AttackTime == 0)
            {
                Animator.SetTrigger(Random.Range(1, 3) == 1 ? "Attack1" : "Attack2");
            }

            AttackTime += Time.deltaTime;
            Vector3 target = Player.position;
            target = new Vector3(target.x, transform.position.y, target.z);
            transform.LookAt(target);
            if (AttackTime > 1.5f)
            {
                Animator.SetTrigger(Random.Range(1, 3) == 1 ? "Attack1" : "Attack2");
                AttackTime = 0.1f;
            }
        }
    }

    /// <summary>
    /// Walking uses speed 5, well below the 25–34 run speed.
    /// </summary>
    public void Walk()
    {
        Animator.SetFloat("Speed", 1.5f);
        Animator.SetBool("Move", true);
        Speed = 5;
    }

    public void Run()
    {
        Animator.SetFloat("Speed", 2.5f);
        Animator.SetBool("Move", true);
        Speed = RunSpeed;
    }

    public void Idel()
    {
        Animator.SetFloat("Speed", 0);
        Animator.SetBool("Move", false);
        Speed = 0;
    }


    /// <summary>
    /// Deals AttackDamage only if the player is within AttackRange on the horizontal plane. The
    /// sounds are skipped when the slider is 0.05 or less, but the damage still applies.
    /// </summary>
    public void AttackPlayer()
    {
        Vector3 playerPosition = new Vector3(Player.position.x, transform.position.y, Player.position.z);
        if (!(Vector3.Distance(playerPosition, transform.position) < AttackRange) || IsDead)
        {
            return;
        }

        PlayerInformation.instance.Blood -= AttackDamage;

        if (!(SetUpController.instance.SoundSlider.value > 0.05f))
        {
            return;
        }

        AudioSource.PlayClipAtPoint(AttackAudioClip, GameController.Instance.transform.position,
            SetUpController.instance.SoundSlider.value);
        AudioSource.PlayClipAtPoint(PlayerDamageSound, GameController.Instance.transform.position,
            SetUpController.instance.SoundSlider.value);
    }

    public void AttackSound()
    {
        if (SetUpController.instance.SoundSlider.value > 0.05f)
        {
            // Range(1, 4) returns 1 to 3, so the attack cry plays one time in three.
            if (Random.Range(1, 4) == 2)
            {
                if (!IsDead)
                {
                    AudioSource.PlayClipAtPoint(AttackSoundAudioClip[AttackSoundIndex],
                        GameController.Instance.transform.position, SetUpController.instance.SoundSlider.value);
                }
            }
        }
    }

    /// <summary>
    /// Volume falls linearly with distance, from 0.5 at the zombie to 0 at 300 units; at 150 units
    /// it is 0.25. At 300 or more the footstep still plays, silently. With the slider at 0.05 or
    /// less the method returns before playing. The moan has a 10% chance and does not restart while
    /// it is playing.
    /// </summary>
    public void FootSound(int index)
    {
        if (Vector3.Distance(transform.position, Player.position) >= 300)
        {
            FootAudioSource.volume = 0;
            MoveAudioSource.volume = 0;
        }
        else
        {
            if (SetUpController.instance.SoundSlider.value <= 0.05f)
            {
                return;
            }

            FootAudioSource.volume = (300 - Vector3.Distance(transform.position, Player.position)) / 600f;
            MoveAudioSource.volume = (300 - Vector3.Distance(transform.position, Player.position)) / 600f;
        }

        FootAudioSource.clip = FootSounds[index];
        FootAudioSource.Play();

        if (Random.Range(0, 100) < 10)
        {
            MoveAudioSource.clip = MoveSounds[MoveSoundIndex];
            if (SetUpController.instance.SoundSlider.value <= 0.05f)
            {
                return;
            }

            if (!MoveAudioSource.isPlaying)
            {
                MoveAudioSource.Play();
            }
        }
    }

    public void Dead()
    {
        if (SetUpController.instance.SoundSlider.value > 0.05f)
        {
            AudioSource.PlayClipAtPoint(DeadSound, GameController.Instance.transform.position,
                SetUpController.instance.SoundSlider.value);
        }
    }


    /// <summary>
    /// Steps toward the current waypoint, flattened to the zombie's height, and advances once
    /// within NextWaypointDistance. The path ends only for a point target while the player is out
    /// of sight. An item under the point is then eaten: the point's Light goes off, scale grows by
    /// 0.5, health and maximum rise by 10, and AttackRange gains AttackDamage / 10 before damage
    /// gains 5. For example, damage 10 gives +1 range and then 15 damage. A new target follows.
    /// </summary>
    private void PathFind()
    {
        if (Path == null || StopMove || _pointProtect)
        {
            return;
        }

        if (CurrentWaypoint >= Path.vectorPath.Count)
        {
            return;
        }

        if (Play.IsDead)
        {
            return;
        }

        Vector3 target = new Vector3(Path.vectorPath[CurrentWaypoint].x, transform.position.y,
            Path.vectorPath[CurrentWaypoint].z);
        Vector3 moveDirection = (target - transform.position).normalized;
        float currentDistance = Vector3.Distance(transform.localPosition, target);

        if (currentDistance < NextWaypointDistance)
        {
            CurrentWaypoint++;
            if (CurrentWaypoint == Path.vectorPath.Count && !RunAwayPlayer && Target != Player)
            {
                Path = null;
                if (Target.transform.childCount > 0)
                {
                    Target.GetComponent<Light>().enabled = false;
                    transform.localScale += new Vector3(0.5f, 0.5f, 0.5f);
                    transform.GetComponent<Zombie>().Blood += 10;
                    transform.GetComponent<Zombie>().NowBlood += 10;

                    AttackRange += AttackDamage / 10;
                    AttackDamage += 5;
                    WeaponController.Weapons item =
                        WeaponController.Instance.GetObjectInfoById(Target.transform.GetChild(0).GetComponent<Item>().id);
                    // Shows a localized message naming the eaten weapon, found by the item's id.
                    MyBag.instance.ItemTextStartTime = true;
                    if (SetUpController.instance.Chinese)
                    {
                        MyBag.instance.ItemText.text = "僵尸吃掉了  " + item.Name;
                    }
                    else
                    {
                        MyBag.instance.ItemText.text = "Zombies ate  " + item.Ename;
                    }

                    Destroy(Target.transform.GetChild(0).gameObject);
                }

                if (Target != Player)
                {
                    GetMoveTarget();
                }
            }
        }
        else
        {
            if (moveDirection.magnitude > currentDistance)
            {
                moveDirection = moveDirection * (currentDistance / moveDirection.magnitude);
                CurrentWaypoint++;

                if (CurrentWaypoint == Path.vectorPath.Count && !RunAwayPlayer && Target != Player)
                {
                    Path = null;
                    if (Target.transform.childCount > 0)
                    {
                        Destroy(Target.transform.GetChild(0).gameObject);
                        Target.GetComponent<Light>().enabled = false;
                        transform.localScale += new Vector3(0.5f, 0.5f, 0.5f);
                        transform.GetComponent<Zombie>().Blood += 10;
                        transform.GetComponent<Zombie>().NowBlood += 10;

                        AttackRange += AttackDamage / 10;
                        AttackDamage += 5;
                        WeaponController.Weapons item =
                            WeaponController.Instance.GetObjectInfoById(Target.transform.GetChild(0).GetComponent<Item>()
                                .id);
                        MyBag.instance.ItemTextStartTime = true;
                        if (SetUpController.instance.Chinese)
                        {
                            MyBag.instance.ItemText.text = "僵尸吃掉了  " + item.Name;
                        }
                        else
                        {
                            MyBag.instance.ItemText.text = "Zombies ate  " + item.Ename;
                        }
                    }

                    if (Target != Player)
                    {
                        GetMoveTarget();
                    }
                }
            }
        }

        if (StopMove)
        {
            return;
        }

        // SimpleMove takes units per second and applies gravity itself. moveDirection is
        // normalized, so the ground speed equals Speed.
        _characterController.SimpleMove(moveDirection * Speed);

        RotateTowards(moveDirection);
    }
}
