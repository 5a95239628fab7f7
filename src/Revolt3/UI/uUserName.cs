/*
 * Shows a user's photo, name and national flag. Each Set overload activates the object first, then
 * fills only the parts whose references are assigned. The texture overloads take ready-made
 * textures, while the string overload loads the flag from an asset bundle by country code and lets
 * the photo component load its picture from a URL, optionally with a boss icon.
 */
using Revolt3;
using UISystem.UserInfo;
using UnityEngine;

namespace Revolt3.UI
{
    public class uUserName : MonoBehaviour
    {
        public UILabel Label_Name;
        [SerializeField] private uUserPhoto Photo;
        public MyUITexture Tex_NationFlag;

        public void Hide()
        {
            gameObject.SetActive(false);
        }

		public void Set(Texture _TexPhoto)
		{
            gameObject.SetActive(true);
            
			// This overload clears the name and hides the flag, so only the photo stays.
			if (Label_Name) Label_Name.text = string.Empty;

            if (Photo) Photo.Set(_TexPhoto);
            if (Tex_NationFlag) Tex_NationFlag.gameObject.SetActive(false);
		}

        public void SetPostionPhoto(Vector3 _Pos)
        {
            if(Photo) Photo.transform.localPosition = _Pos;
        }

        public void SetPostionName(Vector3 _Pos)
        {
            if(Label_Name) Label_Name.transform.localPosition = _Pos;
        }

        public void Set(Texture _TexPhoto, string _Name)
        {
            gameObject.SetActive(true);

            if (Label_Name) Label_Name.text = _Name;

            if (Photo) Photo.Set(_TexPhoto);
            if (Tex_NationFlag) Tex_NationFlag.gameObject.SetActive(false);
        }

        /// <summary>
        /// The only texture overload that shows the flag, assigning the given nation texture
        /// directly.
        /// </summary>
        public void Set(Texture _TexPhoto, Texture _TexNation, string _Name)
        {
            gameObject.SetActive(true);

            if (Label_Name) Label_Name.text = _Name;

            if (Photo) Photo.Set(_TexPhoto);
            if (Tex_NationFlag)
            {
                Tex_NationFlag.gameObject.SetActive(true);
                Tex_NationFlag.mainTexture = _TexNation;
            }
        }

        public void Set(string _PicUrl, string _NationFlag, string _Name, bool _IsBoss = false)
        {
            this.gameObject.SetActive(true);

            if (Label_Name) Label_Name.text = _Name;

            // A null or empty flag code hides the flag; otherwise the flag is loaded from the
            // NationFlag prefix plus the code, and its bundle is unloaded once the texture is
            // assigned.
            if (_NationFlag != null && _NationFlag.Length > 0)
            {
                Tex_NationFlag.gameObject.SetActive(true);
                string path_ = Constants.PrefabPath.NationFlag + _NationFlag;
                // The load runs through CoroutineMgr rather than this component's own
                // StartCoroutine.
                CoroutineMgr.StartCoroutine(BundleMgr.Ins.LoadAssetAsync(path_, (_request) =>
                {
                    Tex_NationFlag.mainTexture = _request.GetAsset<Texture>();
                    BundleMgr.UnloadAssetBundle(path_);
                }, typeof(Texture)), true);
            }
            else Tex_NationFlag.gameObject.SetActive(false);

            if (Photo != null)
            {
                // The boss icon is applied before the photo URL is set; a non-boss call leaves the
                // icon as it was.
                if (_IsBoss) Photo.SetIcon("icon_boss_mark");
                Photo.Set(_PicUrl);
            }
        }
    }
}
