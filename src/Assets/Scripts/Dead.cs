/*
 * Drives the start and death panels. Awake hides the start panel when PlayerPrefs has a StartTime
 * key, and StartGame starts Home's clock. Death hides every control UI and shows the death panel,
 * and Continue refills blood and strength, stores StartTime and reloads scene 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

//开始界面和死亡界面
public class Dead : MonoBehaviour
{
    public static Dead Instance;
    //开始界面: 玩法说明和开始按钮
    public GameObject PlayGame;
    //死亡界面
    public GameObject DeadPanel;

    void Awake()
    {
        Instance = this;
        //继续游戏时时间已经在走,不再显示开始界面
        if (PlayerPrefs.HasKey("StartTime"))
        {
            PlayGame.SetActive(false);
        }
    }

    //开始按钮: 开始计时
    public void StartGame()
    {
        PlayGame.SetActive(false);
        Home.Instance.HomeTimeStart = true;
    }

    //隐藏操作界面
    public void HideUi()
    {
        for (int i = 0; i < SetUpController.instance.ControllerUI.Length; i++)
        {
            SetUpController.instance.ControllerUI[i].SetActive(false);
        }
    }

    //死亡
    public void Death(int safeTime)
    {
        HideUi();
        DeadPanel.SetActive(true);
    }

    //死亡界面的确定按钮: 满血满体力,回家继续
    public void Continue()
    {
        PlayerInformation.instance.Blood = 100.1f;
        PlayerInformation.instance.Strength = 100.1f;
        PlayerPrefs.SetFloat("PlayerBlood", 100f);
        PlayerPrefs.SetFloat("PlayerStrength", 100f);
        // Storing StartTime here is what makes Awake in the reloaded scene skip the start panel.
        PlayerPrefs.SetInt("StartTime", 1);
        SceneManager.LoadScene(0);
    }
}
