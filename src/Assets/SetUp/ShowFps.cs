/*
 * Counts frames and elapsed time, and once more than fpsMeasuringDelta seconds have passed it
 * shows the rounded average rate in FpsText and restarts the count.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowFps : MonoBehaviour
{
    float timePassed = 0f;
    int m_FrameCount;
    float m_FPS;       //这一秒内的FPS（帧频）
    public float fpsMeasuringDelta = 2.0f;
    public UnityEngine.UI.Text FpsText;

    void Start()
    {
        timePassed = 0.0f;
    }

    void Update()
    {
        this.m_FrameCount = this.m_FrameCount + 1;
        this.timePassed = this.timePassed + Time.deltaTime;

        if (this.timePassed > this.fpsMeasuringDelta)
        {
            // Example: 121 frames over 2.02 s gives 59.9, shown as 60.
            this.m_FPS = this.m_FrameCount / this.timePassed;

            timePassed = 0.0f;
            this.m_FrameCount = 0;
            FpsText.text = "Fps:  " + System.Convert.ToInt32(this.m_FPS);
        }
    }
}
