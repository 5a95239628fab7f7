/*
 * Fills one row of the multiplayer friend-invite list from a Friend record and sends a race
 * invitation when the row is clicked. Set must run before OnClick_Invite, because it stores the
 * Friend whose token the click sends and looks up the child button that both methods enable or
 * disable. The nation flag loads asynchronously from an asset bundle, and that bundle is unloaded
 * once the texture has been taken from it.
 */
using Revolt3;
using UnityEngine;
using UISystem.UserInfo;
using static Revolt3.User.Data;
using Revolt3.Mode;

namespace Multi
{
    public class uFriendInviteItem : MonoBehaviour
    {
        [SerializeField] private UILabel Label_Name;
        [SerializeField] private uUserPhoto Photo;
        [SerializeField] private MyUITexture Tex_NationFlag;
        [SerializeField] private UISprite Sprite_BG;
        private Friend Info;
        private MyUIButton Btn;

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Set(Friend _Info)
        {
            gameObject.SetActive(true);

            Info = _Info;

            Label_Name.text = Info.DescInfo_.nickname;

            if (Info.DescInfo_.country != null && Info.DescInfo_.country.Length > 0)
            {
                Tex_NationFlag.gameObject.SetActive(true);

                UnityEngine.Assertions.Assert.IsNotNull(Tex_NationFlag, "Tex_NationFlag is null");

                string path_ = Constants.PrefabPath.NationFlag + Info.DescInfo_.country;
                // The callback captures path_, so the bundle it unloads is the same one the flag
                // texture was just read from.
                StartCoroutine(BundleMgr.Ins.LoadAssetAsync(path_, (_request) =>
                {
                    Tex_NationFlag.mainTexture = _request.GetAsset<Texture>();
                    BundleMgr.UnloadAssetBundle(path_);
                }, typeof(Texture)));
            }
            else Tex_NationFlag.gameObject.SetActive(false);

            // 사진 (https)
            if (Photo != null)
            {
                Photo.Set(Info.DescInfo_.pic_url);
            }

            Btn = GetComponentInChildren<MyUIButton>();
            if(Btn != null)
            {
                // The button is clickable only when MultiMgr reports that an invite may be sent to
                // this friend's token.
                Btn.isEnabled = MultiMgr.Instance.IsSendInviteFriend(_Info.token);
            }
        }

        public void SetBgColor(int _index)
        {
            Sprite_BG.color = (_index % 2 == 0) ? Constants.Col.BlueSlotBG : Constants.Col.BlueSlot2BG;
        }

        public void OnClick_Invite()
        {
            // The button is disabled before the invite goes out, and it stays disabled until Set
            // runs again and asks MultiMgr.
            if (Btn != null) Btn.isEnabled = false;

            MultiMgr.Instance.SendInviteFriendRace(Info.token);
        }
    }
}
