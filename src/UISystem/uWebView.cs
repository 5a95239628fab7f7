/*
 * Sub-UI popup that hosts an embedded web page. OnOpen reads a Value and, in SetURL, creates a
 * WebViewObject or reuses the existing one. SetURL parents it under this UI, sets margins from the
 * screen height and loads the URL that the Value's enum maps to. OnClose destroys the web view.
 * The back and forward buttons move through page history, and the close button goes through the
 * current sub-UI.
 */
using UnityEngine;
using System;
using System.Collections;

namespace UISystem
{
    public class uWebView : SubUIBase
    {
        const float m_MarginTopRatio = .118f;
        const float m_MarginSideRatio = .04167f;

        WebViewObject m_WebView;

        [SerializeField]
        GameObject m_BackBtn;

        [SerializeField]
        GameObject m_FrontBtn;

        Value m_Value;

        public override eSubUI GetUIType() { return eSubUI.SU_POPUP_WEBVIEW; }

        public override IEnumerator OnOpen(UIValueBase _value)
        {
            m_Value = _value as Value;
            SetURL();

            // This override is not an iterator, so SetURL runs as soon as OnOpen is called, before
            // the caller iterates the returned base coroutine.
            return base.OnOpen(_value);
        }

        public override IEnumerator OnClose()
        {
            if(m_WebView != null) Destroy(m_WebView);

            return base.OnClose();
        }

        void SetURL()
        {
            // An existing web view is reused, so repeated SetURL calls do not create extra panels.
            if (m_WebView == null)
                m_WebView = new GameObject("WebPagePanel").AddComponent<WebViewObject>();

            // Both margins scale with the real screen height: at 1080 px, top is (int)127.44 = 127
            // and side is (int)45.0036 = 45.
            int marginTop = (int)(Revolt3.GameManager.Instance.RealScreenHeight * m_MarginTopRatio);
            int marginSide = (int)(Revolt3.GameManager.Instance.RealScreenHeight * m_MarginSideRatio);

            m_WebView.transform.parent = trans_;

            m_WebView.Init(
                (msg) =>
                {
                    // The callback only logs messages sent back from the page.
                    Debug.Log(string.Format("CallFrom {0}", msg));
                },
                false
                , "Mozilla/5.0 (iPhone; CPU iPhone OS 7_1_2 like Mac OS X) AppleWebKit/537.51.2 (KHTML, like Gecko) Version/7.0 Mobile/11D257 Safari/9537.53",
                null, null, false);

            // marginSide is passed for three edges and marginTop for one.
            m_WebView.SetMargins(marginSide, marginTop, marginSide, marginSide);
            m_WebView.LoadURL(m_Value.GetURL());
            m_WebView.SetVisibility(true);
        }

        public void OnClick_CloseButton()
        {
            // Closes whichever sub-UI is current, through its own OnBtnClose.
            SubUIBase curSubUIBase = UIManager.Instance.GetCurSubUI();
            curSubUIBase.OnBtnClose();
        }

        public void OnClick_BackButton()
        {
            // Clicks do nothing when no web view exists or there is no page to go back to.
            if (m_WebView != null && m_WebView.CanGoBack())
                m_WebView.GoBack();
        }

        public void OnClick_FrontButton()
        {
            if (m_WebView != null && m_WebView.CanGoForward())
                m_WebView.GoForward();
        }

        public class Value : UIValueBase
        {
            public eWEBVIEW_URL m_URL;

            public Value(eWEBVIEW_URL eURL)
            {
                m_URL = eURL;
            }

            public string GetURL()
            {
                // Any enum value without a case returns string.Empty.
                string strURL = string.Empty;

                switch(m_URL)
                {
                    case eWEBVIEW_URL.FACEBOOK_REVOLT3_MAIN:
                        {
                            // The URL text comes from the game's string table by numeric key.
                            strURL = Revolt3.GameManager.GetString(11610);
                        }
                        break;
                }

                return strURL;
            }

        }
    }

   
}
