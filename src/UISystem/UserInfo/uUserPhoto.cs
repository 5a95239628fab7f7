/*
 * Shows a user picture either as a texture or as a fallback sprite icon, making one visible and
 * hiding the other. The Set overloads take a ready texture, a texture that may be null, or a URL.
 * The URL path downloads through a coroutine and caches the last texture in tex_pic, with its URL
 * in picUrl. A download whose URL has been replaced by a newer request is ignored.
 */
namespace UISystem.UserInfo
{
    using System.Collections;
    using UnityEngine;

    public class uUserPhoto : MonoBehaviour
    {
        [SerializeField]
        UISprite Icon;
        [SerializeField]
        private MyUITexture userTexture_;

        Texture2D tex_pic;
        public string picUrl = null;

        /// <summary>
        /// Shows the texture widget even when _Tex is null, unlike the Texture overload, which
        /// falls back to the icon on null.
        /// </summary>
        public void Set(Texture2D _Tex)
        {
            if (userTexture_)
            {
                userTexture_.gameObject.SetActive(true);
                userTexture_.mainTexture = _Tex;
            }

            if (Icon)
            {
                Icon.gameObject.SetActive(false);
            }
        }
        public void Set(Texture _Tex)
        {
            if (_Tex == null)
            {
                if (userTexture_)
                {
                    userTexture_.gameObject.SetActive(false);
                    userTexture_.mainTexture = _Tex;
                }
                
                if (Icon)
                {
                    Icon.gameObject.SetActive(true);
                }
            }
            else
            {
                if (userTexture_)
                {
                    userTexture_.gameObject.SetActive(true);
                    userTexture_.mainTexture = _Tex;
                }
                
                if (Icon)
                {
                    Icon.gameObject.SetActive(false);
                }
            }
        }

        public void SetIcon(string _name)
        {
            if (Icon)
            {
                Icon.gameObject.SetActive(true);
                Icon.spriteName = _name;
            }

            if (userTexture_ != null)
            {
                userTexture_.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The same URL as the cache reuses tex_pic without a download; if that load is still
        /// running, tex_pic is null until the coroutine fills the texture. A different URL clears
        /// the texture and starts a new load. A null URL only clears the texture and leaves picUrl
        /// unchanged. Unlike the other overloads, this one requires userTexture_ to be wired and
        /// does not hide the icon.
        /// </summary>
        public void Set(string _PicUrl)
        {
            userTexture_.gameObject.SetActive(true);
            if (picUrl == _PicUrl)
            {
                userTexture_.mainTexture = tex_pic;
            }
            else
            {
                tex_pic = null;
                userTexture_.mainTexture = null;
                if (_PicUrl != null)
                {
                    CoroutineMgr.StartCoroutine(LoadPicture(_PicUrl));
                }
            }
        }
        /// <summary>
        /// Acts only while no picture is loaded. It resets picUrl so that a pending download's
        /// result is discarded and a later Set with the same URL downloads again.
        /// </summary>
        public void StopLoadPicture()
        {
            if (tex_pic == null)
            {
                picUrl = string.Empty;
            }
        }

        IEnumerator LoadPicture(string _PicUrl)
        {
            // picUrl is set before waiting, so Set and StopLoadPicture can see which download is
            // in progress.
            picUrl = _PicUrl;
            if (_PicUrl.Length > 0)
            {
                WWW l_www = new WWW(_PicUrl);
                yield return l_www;
                // A newer Set or StopLoadPicture changed picUrl while this download waited, so the
                // result is dropped and an older download cannot overwrite the current picture.
                if (picUrl != _PicUrl)
                {
                    yield break;
                }
                // On error the widget keeps the empty texture that Set left; only the cache is
                // cleared.
                if (l_www.error != null)
                {
                    tex_pic = null;
                }
                else if (l_www.isDone)
                {
                    tex_pic = l_www.texture;
                    userTexture_.mainTexture = tex_pic;
                }
            }
            else
            {
                tex_pic = null;
            }
        }
    }
}
