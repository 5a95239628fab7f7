// Stand-in for unity-webview (gree WebViewObject): no page is shown; calls are accepted, there is no history to go back or forward in.
using System;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    public void Init(Action<string> cb = null, bool transparent = false, string ua = "", Action<string> err = null, Action<string> ld = null, bool enableWKWebView = false) { }

    public void SetMargins(int left, int top, int right, int bottom) { }

    public void LoadURL(string url) { }

    public void SetVisibility(bool v) { }

    public bool CanGoBack() => false;

    public bool CanGoForward() => false;

    public void GoBack() { }

    public void GoForward() { }
}
