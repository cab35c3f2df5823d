/*
 * Slides a tip banner up to the screen's top edge with a message and moves it back up, out of
 * view, after a delay. Awake measures the banner's height in screen pixels once, and Close uses it
 * as the hide offset.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class TipLayout : MonoBehaviour
{

    public Text textTip;
    private float mMoveY;

    protected IEnumerator mIEClose;

    public TipLayout()
    {
       
    }

    void Awake()
    {
        GameObject mainUI = GameObject.Find("MainUI");
        var scaler = mainUI.GetComponent<CanvasScaler>();
        var referenceWidth = scaler.referenceResolution.x;
        // Converts the rect height from canvas reference units to pixels, e.g. height 100 at scale
        // 1 with a 1920-wide screen and a 960 reference gives 200.
        mMoveY = transform.localScale.y * GetComponent<RectTransform>().rect.height * Screen.width / referenceWidth;
    }

    //显示tip
    public void ShowTip(string content,float time)
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", Screen.height, "time", 0.5f));
        textTip.text = content;
        // Stopping the previous timer keeps an earlier tip from hiding this new one early.
        if (mIEClose != null)
            StopCoroutine(mIEClose);
        mIEClose = Close(time);
        StartCoroutine(mIEClose);
      
    }

    private IEnumerator Close(float time)
    {
        yield return new WaitForSeconds(time);       
        iTween.MoveTo(transform.gameObject, iTween.Hash("y", Screen.height + mMoveY, "time", 0.5f));
    }

    // Update is called once per frame
    void Update()
    {

    }

    
}
