/*
 * Trigger near the bed. A Player entering sets isok, and the next stay frame shows either a
 * daytime message or a sleep prompt through Home, depending on the clock; leaving hides it.
 */
using UnityEngine;

public class Sleep : MonoBehaviour
{
    public bool isok;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider collider)
    {
        if (collider.CompareTag("Player"))//如果碰到Player
        {
            isok = true;
        }
    }
    /// <summary>
    /// isok is cleared after one pass, so the prompt appears once per entry rather than every
    /// frame.
    /// </summary>
    private void OnTriggerStay(Collider collider)//停留在触发器内
    {
        if (isok)
        {
            if (collider.CompareTag("Player"))//如果碰到Player
            {
                if (Home.Instance.Clock>= 8 && Home.Instance.Clock < 19)
                {
                    Home.Instance.Sleep = true;
                    Home.Instance.ShowSpeak(SetUpController.instance.Chinese ? "天亮了!" : "It is day!");
                }
                // Hours 0 to 8 and 19 to 24 offer sleep, as does HasKilledZomble at any hour; in
                // the daytime case both calls run, the day message first.
                if ((Home.Instance.Clock >= 0 && Home.Instance.Clock< 8) || (Home.Instance.Clock >= 19 && Home.Instance.Clock < 24)|| Home.Instance.HasKilledZomble)//过了下午才能睡觉
                {
                    Home.Instance.Sleep = true;
                    Home.Instance.ShowSpeakAndButton(SetUpController.instance.Chinese ? "睡觉?" : "Sleep?");
                }

            }
            isok = false;
        }
    }
    /// <summary>
    /// Leaving clears Home's Sleep flag and hides the message.
    /// </summary>
    private void OnTriggerExit(Collider collider)
    {
        if (collider.CompareTag("Player"))//如果碰到Player
        {
            Home.Instance.Sleep = false;
            Home.Instance.Hide();
        }
    }
}
