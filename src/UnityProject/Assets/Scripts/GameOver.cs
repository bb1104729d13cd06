/*
 * Keeps lifetime kill and death counters in PlayerPrefs and shows a fading end screen built from
 * them. ShowGameOver starts the screen: it swaps in the end clip, hides the gameplay UI, makes the
 * two images and two texts fully transparent, fills in the stats line and sets GameOverbool. From
 * then on Update fades all four elements in together each frame. Instance is assigned in Start, so
 * calls made through it before this object's Start has run find it null.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class GameOver : MonoBehaviour
{
    public static GameOver Instance;
    public Text Text;
    public Text Text1;
    public Image image;

    public Image image1;

    /// <summary>
    /// Set by ShowGameOver; while it is true, Update runs the fade-in.
    /// </summary>
    public bool GameOverbool;

    public AudioClip aaa;
    // Use this for initialization
    void Start()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        // The G key opens the end screen directly.
        if (Input.GetKeyDown(KeyCode.G))
        {
            ShowGameOver();
        }

        if (GameOverbool)
        {
            // All four elements fade only while the background image is below 155/255 alpha, so
            // they stop together when it gets there. Each frame Lerp closes deltaTime/5 of the
            // remaining gap (about 0.33% at 60 fps), so the alpha approaches the limit ever more
            // slowly.
            if (image.color.a < 155f/255f)
            {
                image.color = new Color(1, 1, 1, Mathf.Lerp(image.color.a, 155f / 255f, Time.deltaTime / 5));
                Text1.color = new Color(1, 1, 1, Mathf.Lerp(Text1.color.a, 1, Time.deltaTime / 5));
                Text.color = new Color(1, 1, 1, Mathf.Lerp(Text.color.a, 1, Time.deltaTime / 5));
                image1.color = new Color(1, 1, 1, Mathf.Lerp(image1.color.a, 1, Time.deltaTime / 5));
            }

           
        }
      
    }


    /// <summary>
    /// Adds one to the stored knife-kill count, creating the key with 1 on its first use.
    /// </summary>
    public void SetKnfieKillZombleNum()
    {
        if (PlayerPrefs.HasKey("KnifeKillZomble"))
        {
            PlayerPrefs.SetInt("KnifeKillZomble", PlayerPrefs.GetInt("KnifeKillZomble") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("KnifeKillZomble", 1);
        }
    }

    /// <summary>
    /// Overwrites the knife-kill count with the given value; for example, 0 resets it.
    /// </summary>
    public void SetKnfieKillZombleNum1(int i)
    {
        PlayerPrefs.SetInt("KnifeKillZomble",i);
    }
    /// <summary>
    /// Adds one to the stored total kill count, starting at 1 when the key is missing.
    /// </summary>
    public void KillZombleNum()
    {
        if (PlayerPrefs.HasKey("KillZombleNum"))
        {
            PlayerPrefs.SetInt("KillZombleNum", PlayerPrefs.GetInt("KillZombleNum") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("KillZombleNum", 1);
        }
    }

    /// <summary>
    /// Adds one to the stored death count, starting at 1 when the key is missing.
    /// </summary>
    public void PlayerDead()
    {
        if (PlayerPrefs.HasKey("PlayerDead"))
        {
            PlayerPrefs.SetInt("PlayerDead", PlayerPrefs.GetInt("PlayerDead") + 1);
        }
        else
        {
            PlayerPrefs.SetInt("PlayerDead", 1);
        }
    }

    public void ShowGameOver()
    {
        GameController.Instance.GetComponent<AudioSource>().clip = aaa;
        GameController.Instance.GetComponent<AudioSource>().Play();
        Dead.Instance.HideUi();
        Dead.Instance.PlayGame.SetActive(false);

        image.gameObject.SetActive(true);


        // Alpha starts at 0 so the Update fade begins from invisible.
        image.color = new Color(1, 1, 1, 0);
        image1.color = new Color(1, 1, 1, 0);
        Text.color = new Color(1, 1, 1, 0);
        Text1.color = new Color(1, 1, 1, 0);
        // The totals come from PlayerPrefs, so they add up across every session rather than only
        // this run. The Chinese flag picks the language of the labels.
        Text.text = (SetUpController.instance.Chinese ? "消灭僵尸:" : "Number of zombies killed:") + PlayerPrefs.GetInt("KillZombleNum") + "         " + (SetUpController.instance.Chinese ? "死亡次数:" : "Death times:") + PlayerPrefs.GetInt("PlayerDead");
        GameOverbool = true;
    }
}
