using UnityEngine;
using Revolt3;
using Revolt3.Car;

namespace UISystem
{
    namespace Customize
    {
        // uCustomize's decal/paint part: one of the body's five decal slots (a locked one is bought on
        // apply) and its four paint colours, applied to the selected car through the server.
        public class uSetCustomize : MonoBehaviour
        {
            public const int DecalSlotCount = 5;
            public const int PaintCount = 4;

            static readonly Color[] palette_ = {
                Color.white, Color.black, Color.gray, Color.red, new Color(1f, 0.5f, 0f),
                Color.yellow, Color.green, Color.cyan, Color.blue, Color.magenta,
            };

            public static uSetCustomize Instance { get; private set; }

            [SerializeField] private uColorItem[] decalItems_ = new uColorItem[DecalSlotCount];
            [SerializeField] private uColorItem[] partItems_ = new uColorItem[PaintCount];
            [SerializeField] private uColorItem[] colorItems_ = new uColorItem[palette_.Length];
            [SerializeField] private GameObject objLock_;

            // The choice on screen differs from the car's own (not applied yet).
            public bool reset_;

            CarTableData car_;
            int slot_;
            int part_;
            int[] colors_ = new int[PaintCount];

            void Awake()
            {
                Instance = this;
            }

            void Start()
            {
                Init();
            }

            void OnDestroy()
            {
                if (Instance == this)
                    Instance = null;
            }

            // Takes the selected car's decal slot and paint.
            public void Init()
            {
                car_ = GameManager.Instance.UserData.SelectedCarTableData;
                slot_ = car_.BodyDecalSlot;
                System.Array.Copy(car_.paintInfo[0], colors_, PaintCount);
                part_ = 0;
                reset_ = false;

                for (int i = 0; i < decalItems_.Length; ++i)
                    decalItems_[i].Set(i, IsBought(i) ? Color.white : Color.gray, OnSelectDecal);

                for (int i = 0; i < colorItems_.Length; ++i)
                    colorItems_[i].Set(i, palette_[i], OnSelectColor);

                Refresh();
            }

            // Drops the choice that was not applied.
            public void ResetCustomize()
            {
                Init();
            }

            public void OnClick_Reset()
            {
                ResetCustomize();
            }

            public void OnClick_Apply()
            {
                if (!reset_)
                    return;

                uMsgBox_YesNo.Value value = new uMsgBox_YesNo.Value(Constants.STR.ApplyDecal_Title, eCautionButtonType.CONFIRM_CANCLE, Apply, null);
                value.SetMsg(Constants.STR.ApplyDecal_Msg);

                UIManager.Instance.OpenSubUI(eSubUI.SU_MSGBOX_YESNO, value);
            }

            void Apply()
            {
                if (IsBought(slot_))
                    SelectDecal();
                else
                    NetworkManager.Instance.BuyDecal(car_.CarJointID, slot_, car_.DecalGroupTable.ID, SelectDecal);
            }

            void SelectDecal()
            {
                NetworkManager.Instance.SelectDecal(car_.CarJointID, slot_, colors_, Init);
            }

            void OnSelectDecal(int _slot)
            {
                slot_ = _slot;
                Changed();
            }

            void OnSelectPart(int _part)
            {
                part_ = _part;
                Refresh();
            }

            void OnSelectColor(int _index)
            {
                colors_[part_] = ToARGB(palette_[_index]);
                Changed();
            }

            void Changed()
            {
                reset_ = slot_ != car_.BodyDecalSlot;
                for (int i = 0; i < PaintCount; ++i)
                    reset_ |= colors_[i] != car_.paintInfo[0][i];

                Refresh();
            }

            void Refresh()
            {
                for (int i = 0; i < decalItems_.Length; ++i)
                    decalItems_[i].SetSelect(i == slot_);

                for (int i = 0; i < partItems_.Length; ++i)
                {
                    partItems_[i].Set(i, FromARGB(colors_[i]), OnSelectPart);
                    partItems_[i].SetSelect(i == part_);
                }

                for (int i = 0; i < colorItems_.Length; ++i)
                    colorItems_[i].SetSelect(ToARGB(palette_[i]) == colors_[part_]);

                objLock_.SetActive(!IsBought(slot_));
            }

            // Slot 0 comes with the car; the others once bought.
            bool IsBought(int _slot)
            {
                return _slot == 0 || System.Array.IndexOf(car_.decalBuyInfo, _slot) >= 0;
            }

            // Paint is kept as AARRGGBB, the form CarModelBody reads back (0 = not painted).
            static int ToARGB(Color _color)
            {
                Color32 c = _color;
                return (c.a << 24) | (c.r << 16) | (c.g << 8) | c.b;
            }

            static Color FromARGB(int _argb)
            {
                return new Color32((byte)(_argb >> 16), (byte)(_argb >> 8), (byte)_argb, 255);
            }
        }
    }
}
