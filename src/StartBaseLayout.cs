using UnityEngine;
using UnityEngine.UI;

public class StartBaseLayout : MonoBehaviour
{
    protected float mCloseY = 0f;

    public Transform panel;
    // Use this for initialization
    protected void Awake()
    {
        CanvasScaler scaler = GameObject.Find("StartUI").GetComponent<CanvasScaler>();

        if (panel != null)
        {
            RectTransform rect = GetComponent<RectTransform>();
            float referenceRatio = scaler.referenceResolution.x / scaler.referenceResolution.y;
            float screenRatio = (float)Screen.width / Screen.height;
            // Grows the inner panel when the screen is wider than the reference aspect. A 2.0
            // screen over a 1.78 reference scales it by about 1.12.
            float panelRatio = screenRatio / referenceRatio;
            RectTransform panelRect = panel.GetComponent<RectTransform>();
            panelRect.localScale *= panelRatio;
            float referenceHeight = scaler.referenceResolution.y;
            // mCloseY is the y for Close, in screen pixels: half the reference height plus half this
            // panel's scaled height. With reference 1080, height 1080 and screen 720 it gives 720.
            mCloseY = (referenceHeight / 2 + rect.localScale.y * rect.rect.height/2) * Screen.height / referenceHeight;
        }
        else
        {
            float referenceHeight = scaler.referenceResolution.y;
            mCloseY = (referenceHeight / 2 + GetComponent<RectTransform>().localScale.y * GetComponent<RectTransform>().rect.height/2) * Screen.height / referenceHeight;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// 打开
    /// </summary>
    public void Open()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y",0,"time",0.5f));
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", mCloseY, "time", 0.5f));
    }
}
