/*
 * Shows the players in a friend race room the local player hosts. uFriendHost reads
 * MultiMgr.Instance.FRaceUserList and places observers in WatchList slots and everyone else in
 * PlayList slots, in list order; each uFriendEnterItem shows a nickname and, when a country code
 * is present, a flag loaded from an asset bundle. Set registers the refresh as MultiMgr's
 * onChangeFriendRaceInfo callback and runs it once at once; OnDestroy clears that callback. Slots
 * left unfilled are switched off.
 */
using Revolt3;
using Revolt3.Mode;
using UnityEngine;
using System.Collections.Generic;

namespace Multi
{
    //친구랑 대전 방정보
    public class uFriendEnterItem : MonoBehaviour
    {
        [SerializeField] private GameObject goOn;
        [SerializeField] private UILabel Label_Name;
        [SerializeField] private MyUITexture Tex_NationFlag;

        /// <summary>
        /// Hides the whole slot through goOn; the name and flag are left as they were and are
        /// overwritten by the next Set.
        /// </summary>
        public void Off() { goOn.SetActive(false); }

        public void Set(RoomPlayer _Info)
        {
            goOn.SetActive(true);

            Label_Name.text = _Info.nickName;

            // A null or empty country code hides the flag instead of loading one.
            if (_Info.country != null && _Info.country.Length > 0)
            {
                Tex_NationFlag.gameObject.SetActive(true);

                UnityEngine.Assertions.Assert.IsNotNull(Tex_NationFlag, "Tex_NationFlag is null");

                string path_ = Constants.PrefabPath.NationFlag + _Info.country;
                // The path is the NationFlag prefix plus the country code; once loaded, the
                // texture is assigned and the bundle is unloaded by that same path.
                StartCoroutine(BundleMgr.Ins.LoadAssetAsync(path_, (_request) =>
                {
                    Tex_NationFlag.mainTexture = _request.GetAsset<Texture>();
                    BundleMgr.UnloadAssetBundle(path_);
                }, typeof(Texture)));
            }
            else Tex_NationFlag.gameObject.SetActive(false);
        }
    }

    //내 Host 방에서
    public class uFriendHost : MonoBehaviour
    {
        [SerializeField] private List<uFriendEnterItem> PlayList = new List<uFriendEnterItem>();
        [SerializeField] private List<uFriendEnterItem> WatchList = new List<uFriendEnterItem>();

        /// <summary>
        /// Clears the callback so MultiMgr stops calling into this destroyed host view; the null
        /// check covers a manager that is already gone.
        /// </summary>
        private void OnDestroy()
        {
            if (MultiMgr.Instance != null)
                MultiMgr.Instance.onChangeFriendRaceInfo = null;
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
        public void Set()
        {
            gameObject.SetActive(true);
            // Replaces any earlier onChangeFriendRaceInfo handler rather than adding to it.
            MultiMgr.Instance.onChangeFriendRaceInfo = OnChangeFriendRaceInfo;

            OnChangeFriendRaceInfo();
        }

        void OnChangeFriendRaceInfo()
        {
            int PlayCount = 0;
            int WatchCount = 0;

            // Slots fill in list order per group; for example, users [player, observer, player]
            // set PlayList[0], PlayList[1] and WatchList[0], leaving PlayCount 2 and WatchCount 1.
            for(int i = 0; i < MultiMgr.Instance.FRaceUserList.Count; ++i)
            {
                if (MultiMgr.Instance.FRaceUserList[i].observer)
                    WatchList[WatchCount++].Set(MultiMgr.Instance.FRaceUserList[i]);
                else
                    PlayList[PlayCount++].Set(MultiMgr.Instance.FRaceUserList[i]);
            }

            // Continuing that example, every index i below PlayList.Count is checked against both
            // counts, so PlayList turns off from index 2 and WatchList from index 1.
            for(int i =0; i < PlayList.Count; ++i)
            {
                if (i >= PlayCount)
                    PlayList[i].Off();
                if (i >= WatchCount)
                    WatchList[i].Off();
            }
        }
    }
}
