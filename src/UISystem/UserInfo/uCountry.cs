/*
 * Shows a country by loading a flag texture from the asset bundle, using the upper-cased country
 * code. When a title label is wired, it shows the same code as text. Release, also run on destroy,
 * drops both widget references.
 */
namespace UISystem.UserInfo
{
    using UnityEngine;

    using MyData.Data;
    using Revolt3;
    using static Revolt3.Constants;

    public class uCountry : MonoBehaviour 
    {
        [SerializeField] 
        private UILabel			labFlagTitle_;
        [SerializeField]
        private MyUITexture		flag_;

        public void Set(string _country)
        {
            // _country must not be null, because ToUpper is called on it. The path is the folder
            // prefix joined with the upper-cased code, so "jp" loads "UI/NationFlag/JP". If the
            // loaded asset is not a Texture, the cast leaves the flag with no texture.
            flag_.mainTexture = BundleMgr.Ins.LoadAsset(Values.MakeString("UI/NationFlag/", _country.ToUpper()),
                typeof(Texture)) as Texture;

            if (labFlagTitle_ != null)
            {
                labFlagTitle_.text = _country.ToUpper();
            }
        }

        public void Release()
        {
            labFlagTitle_ = null;
            flag_ = null;
        }

        private void OnDestroy()
        {
            Release();
        }
    }
}
