/*
 * Measures frame rate over windows of just over half a second and writes the average to the Text
 * on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestFuncView : MonoBehaviour
{
    Text fps;
    private float timePassed;
    private int mFrameCount;
    private float mFPS;
    float fpsMeasuringDelta = 0.5f; 

    // Use this for initialization
    void Start()
    {
        fps = GetComponent<Text>();
        timePassed = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        // Without a Text component, no frames are counted.
        if (fps == null)
        {
            return;
        }
        mFrameCount++;
        timePassed += Time.deltaTime;

        if (timePassed > fpsMeasuringDelta)
        {
            // For example, 31 frames in 0.52 s gives about 59.6.
            mFPS = mFrameCount / timePassed;
            timePassed = 0;
            mFrameCount = 0;
            fps.text = "FPS: " + mFPS;
        }
    }
}
