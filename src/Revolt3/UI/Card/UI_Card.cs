/*
 * Builds the reward card: Main holds a two-faced card, chooses which content block to show and
 * flips the card between faces. BackBG colours one face from a card type and picks one of two
 * shadow objects. Car, Item and CubeBox each fill one kind of item reward, and a uCostReward shows
 * every other reward type. Main.Set(type, index, count) stores the reward and fills it in, and
 * each VisibleFront call fills it in again from that stored state. A flip runs StartTweenRotation,
 * then EndFTweenRotation to swap faces and play the second tween, then EndBTweenRotation to fire
 * the stored callback.
 */
using UnityEngine;
using Revolt3.UI.Card;
using MyData.Data;
using UISystem;

namespace Revolt3.UI.Card
{
    //---------------------------------------------------------------------------------
    //	BackBG
    //---------------------------------------------------------------------------------
    public class BackBG : MonoBehaviour
    {
        /// <summary>
        /// Chooses which goShadow entry Set turns on: UI turns on index 0, and RACE (any other
        /// value) turns on index 1.
        /// </summary>
        public enum eSHADOW_TYPE
        {
            UI,
            RACE,
        }
        /// <summary>
        /// Cast to int and used as an index into Constants.Col.CardBackBG and CardBackOutLineBG, so
        /// its value must be inside both arrays.
        /// </summary>
        eTYPE Type_;
        eSHADOW_TYPE ShadowType_;

        public UISprite Sprite_OutLine;

        public UISprite[] Sprite_Gradation;
        public GameObject[] goShadow = new GameObject[2];
        /// <summary>
        /// Set always walks exactly four slots, so this array needs at least four entries; null
        /// entries are skipped.
        /// </summary>
        public UISprite[] Sprite_BG = new UISprite[4];

        //	Set
        public void Set(eTYPE _Type, eSHADOW_TYPE _ShadowType)
        {
            Type_ = _Type;
            ShadowType_ = _ShadowType;

            if (ShadowType_ == eSHADOW_TYPE.UI)
            {
                if (goShadow[0]) { goShadow[0].SetActive(true); }
                if (goShadow[1]) { goShadow[1].SetActive(false); }
            }
            else
            {
                if (goShadow[0]) { goShadow[0].SetActive(false); }
                if (goShadow[1]) { goShadow[1].SetActive(true); }
            }


            // The bound is a fixed 4, not Sprite_BG.Length, so an array shorter than four throws
            // when the loop reaches the missing slot.
            for (int i = 0; i < 4; i++)
            {
                if (Sprite_BG[i]) { Sprite_BG[i].color = Constants.Col.CardBackBG[(int)Type_]; }
            }

            if (Sprite_OutLine) { Sprite_OutLine.color = Constants.Col.CardBackOutLineBG[(int)Type_]; }

            // Premium and Vip each get their own gradation colour, and every other type uses the
            // normal colour.
            if (Type_ == eTYPE.Premium) { SetGradationColor(Values.premiumCardColor_); }
            else if (Type_ == eTYPE.Vip) { SetGradationColor(Values.vipCardColor_); }
            else { SetGradationColor(Values.normalCardColor_); }
        }

        void SetGradationColor(Color _color)
        {
            if (Sprite_Gradation.Length < 1) { return; }
            for (int i = 0; i < Sprite_Gradation.Length; i++)
            {
                // Unlike Sprite_BG, entries here are not null-checked, so every assigned slot must
                // hold a sprite.
                Sprite_Gradation[i].color = _color;
            }
        }
    }
    //---------------------------------------------------------------------------------
    //	Car
    //---------------------------------------------------------------------------------
    public class Car : MonoBehaviour
    {
        [SerializeField]
        UISprite Sprite_Rank;
        [SerializeField]
        UILabel Label_Name;
        [SerializeField]
        UILabel Label_Count;
        [SerializeField]
        UILabel Label_Piece;
        [SerializeField]
        UISprite Sprite_Grade;

        [SerializeField]
        TweenPosition Tween_Name;

        [SerializeField]
        UITexture Tex_Icon;
        [SerializeField]
        uAlignCenter centerCount_;

        RV3_ItemTable ItemTable;
        Revolt3.Car.CarTableData CarData;

        /// <summary>
        /// Stacks each child panel just above the enclosing panel, in order: a parent depth of 5
        /// with three child panels gives 6, 7 and 8.
        /// </summary>
        public void Start()
        {
            var myPanel = GetComponentInParent<UIPanel>();
            var panels = GetComponentsInChildren<UIPanel>();
            for (int i = 0; i < panels.Length; i++)
            {
                panels[i].depth = myPanel.depth + 1 + i;
            }
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }
		
        /// <summary>
        /// Takes the table directly, so there is no lookup, and it passes false for _Select, so the
        /// stored old count is never written.
        /// </summary>
        public bool Set(RV3_ItemTable _ItemTable, int _Count)
        {
            ItemTable = _ItemTable;
			return Set(_Count, false);
        }
        /// <summary>
        /// Looks the table up by ID; when none is found it hides the card and returns false, which
        /// Main.Set passes on as its result.
        /// </summary>
        public bool Set(int _TableIndex, int _Count, bool _Select)
        {
			ItemTable = DataManager.GetRV3_ItemTable(_TableIndex);
            if (ItemTable == null)
            {
                gameObject.SetActive(false);
                Debug.LogError("Not Find ItemTable : ID = " + _TableIndex);
                return false;
            }
			return Set(_Count, _Select);
		}
		//	Set
		protected bool Set(int _Count, bool _Select)
		{
            // Both public overloads must assign ItemTable before this shared body runs, since
            // every line below reads it.
            gameObject.SetActive(true);

            // When selecting, the new count is stored first, so the read just below returns
            // _Count; otherwise the label shows whatever count was stored earlier.
            if(_Select)
            {
                GameManager.Instance.UserData.SetOldInvenCount(ItemTable.ID, _Count);
            }

            int count = GameManager.Instance.UserData.GetOldInvenCount(ItemTable.ID);

            CarData = GameManager.Instance.UserData.GetCarTable(ItemTable.CarConnect, false);
            // An owned car shows pieces against its upgrade cost until the upgrade level reaches
            // 2, then shows Max. An unowned car shows pieces against the kit count. For example, 3
            // pieces with CarKitValue 10 gives CompareValue formatted with 3 and 10.
            if (GameManager.Instance.UserData.CheckHaveCar(new int[1] { ItemTable.CarConnect }))
            {
                int l_UpgradeLevel = GameManager.Instance.UserData.GetUpgradeLevel(CarData, false);
                if (l_UpgradeLevel < 2)
                {
                    Label_Piece.text = string.Format(Constants.STR.CompareValue, count, CarData.UpgradeTable.CarUpgradeValue);
                }
                else
                {
                    Label_Piece.text = Constants.STR.Max;
                }
            }
            else
            {
                Label_Piece.text = string.Format(Constants.STR.CompareValue, count, CarData.BodyTable.CarKitValue);
            }

            Sprite_Rank.spriteName = Constants.GetCarClassIcon(CarData, false);
            Sprite_Grade.color = Values.CarGradeBgColor[CarData.BodyTable.CarGrade];
            Label_Name.text = GameManager.GetString(CarData.BodyTable.CarBodyName);
            // "###,##0" groups thousands and keeps at least one digit, so 0 shows as "0" and 12345
            // as "12,345", using the current culture's separator.
            Label_Count.text = _Count.ToString("###,##0");

            // Resizing the label first makes the width used in the tween target match the new name
            // text.
            Label_Name.MakePixelPerfect();
            if (Tween_Name != null)
            {
                // The target is the start offset plus the label width, negated: from.x 10 and
                // width 200 give to.x -210, so the name scrolls left past its full length.
                Tween_Name.to.x = (Tween_Name.from.x + Label_Name.width) * -1;
                Tween_Name.ResetToBeginning();
                Tween_Name.PlayForward();

            }

            BundleMgr.Ins.LoadCarIcon(Tex_Icon, CarData.BodyTable.CarBodyIcon, null, true);

            return true;
		}
    }
    //---------------------------------------------------------------------------------
    //	Box
    //---------------------------------------------------------------------------------
    public class CubeBox : MonoBehaviour
    {
        [SerializeField]
        UILabel Label_Name;
        [SerializeField]
        UISprite Sprite_Icon;

        RV3_ItemTable ItemTable;

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void Set(RV3_ItemTable _Table, int _Count)
        {
            // The object is shown before the null check, so a null table leaves it hidden again
            // and the labels unchanged.
            gameObject.SetActive(true);
            ItemTable = _Table;
            if (ItemTable == null)
            {
                gameObject.SetActive(false);
                return;
            }

            Label_Name.text = GameManager.GetString(ItemTable.MaterialName);
            Sprite_Icon.spriteName = ItemTable.MaterialIcon;

        }
    }

	//---------------------------------------------------------------------------------
	//	Item
	//---------------------------------------------------------------------------------
	public class Item : MonoBehaviour
	{
		[SerializeField] UILabel Label_Name;
        [SerializeField]
        UILabel Label_Count;
        [SerializeField]
        UISprite Sprite_Icon;

        [SerializeField]
        UILabel labLv_;

        [SerializeField]
        uAlignCenter centerCount_;

        RV3_ItemTable ItemTable;
        int count_;

        public void Hide()
        {
            gameObject.SetActive(false);
        }
		
		public void Set(RV3_ItemTable _Table, int _Count)
		{
			gameObject.SetActive(true);
			ItemTable = _Table;
            // The count is stored even when the table is null and the item is hidden.
            count_ = _Count;
			if (ItemTable == null)
			{
				gameObject.SetActive(false);
				return;
			}
			Label_Name.text = GameManager.GetString(ItemTable.MaterialName);
            Label_Count.text = _Count.ToString("###,##0");

            // The level label is optional; without it only the name, count and icon are filled.
            if (labLv_ != null)
            {
                labLv_.text = string.Format(Constants.STR.Lv, ItemTable.MaterialGrade);
            }

			Sprite_Icon.spriteName = ItemTable.MaterialIcon;
			// Called after the sprite name changes so the sprite takes the new sprite's native
			// size.
			Sprite_Icon.MakePixelPerfect();
		}
	}

	//---------------------------------------------------------------------------------
	//	Main
	//---------------------------------------------------------------------------------
	public class Main : MonoBehaviour
    {
        [SerializeField]
        protected BackBG Back;
        [SerializeField]
        protected BackBG Front;

        /// <summary>
        /// Holds the last duration passed to StartTweenRotation; the tweens themselves take their
        /// durations from that argument.
        /// </summary>
        float Duration_ = 0.5f;

        [SerializeField]
        Car CarInfo;
        [SerializeField]
        Item ItemInfo;
        [SerializeField]
        CubeBox CubeboxInfo;
        [SerializeField]
        uCostReward CostInfo;
        [SerializeField]
        MyUIButton Btn;
        [SerializeField]
        MyTweenAni EF;
        [SerializeField]
        GameObject ClickEF;

        /// <summary>
        /// Type_, Index_ and Count_ are set only by Set(type, index, count) and are read again on
        /// each content refresh.
        /// </summary>
        eRewardType Type_;
        int Index_;
        int Count_;
        EventDelegate.Callback OnFinish;

        [SerializeField]
        TweenRotation FTweenRot_;
        [SerializeField]
        TweenRotation BTweenRot_;

        bool IsFrontRotation_;
        bool IsStartRotation_;

        /// <summary>
        /// EnableBtn(true) raises this flag and the next VisibleFront clears it, so only that one
        /// refresh passes _Select as true and writes the count through Car.Set.
        /// </summary>
        bool isSelectAni = false;
        public void EnableBtn(bool _IsEnable)
		{
			if (Btn) { Btn.enabled = _IsEnable; }
            Debug.Log(gameObject.name + " Btn : " + _IsEnable);
            if (_IsEnable)
            {
                isSelectAni = true;
                if (EF) { EF.SetActive(true); }
            }
            else
            {
                if (EF) { EF.SetActive(false); }
            }
		}

        /// <summary>
        /// Both faces are reset to the Standard type with RACE shadows before the content is
        /// filled.
        /// </summary>
        public bool Set(eRewardType _Type, int _Index, int _Count)
        {
            if(ClickEF) { ClickEF.SetActive(false); }

            Type_ = _Type;
            Index_ = _Index;
            Count_ = _Count;

            Back.Set(eTYPE.Standard, BackBG.eSHADOW_TYPE.RACE);
            Front.Set(eTYPE.Standard, BackBG.eSHADOW_TYPE.RACE);

            Set(false);
            return true;
        }
        /// <summary>
        /// An item reward shows one block by material type: Piece shows the car, Container shows
        /// the cube box, and anything else shows the item. A non-item reward shows the cost block.
        /// It returns false when the table is missing or Car.Set fails. CubeboxInfo may be
        /// unassigned, but the other blocks must exist.
        /// </summary>
        public bool Set(bool _Select = false)
        {
            bool l_IsResult = true;

			if (Type_ == eRewardType.Item)
			{
				RV3_ItemTable Table = DataManager.GetRV3_ItemTable(Index_);
				if (Table == null)
				{
                    Debug.LogError("Not Find ItemTable : ID = " + Index_);
					gameObject.SetActive(false);
                    return false;
				}

                if (Table.MaterialType == eMaterialType.Piece)
                {
                    ItemInfo.Hide();

                    if (CubeboxInfo != null)
                    {
                        CubeboxInfo.Hide();
                    }
                    if (!CarInfo.Set(Index_, Count_, _Select)) { l_IsResult = false; }
                }
                else if (Table.MaterialType == eMaterialType.Container)
                {
                    // A container hides both other blocks; if CubeboxInfo is unassigned, no block
                    // is shown.
                    ItemInfo.Hide();
                    CarInfo.Hide();
                    if (CubeboxInfo != null)
                    {
                        CubeboxInfo.Set(Table, Count_);
                    }
                }
                else
                {
                    CarInfo.Hide();
                    if (CubeboxInfo != null)
                    {
                        CubeboxInfo.Hide();
                    }
                    ItemInfo.Set(Table, Count_);
                }
                // The cost block is hidden for every item reward, whichever content block was
                // chosen.
                CostInfo.Hide();
			}
			else
			{
				CarInfo.Hide();
				ItemInfo.Hide();
                if (CubeboxInfo != null)
                {
                    CubeboxInfo.Hide();
                }
                CostInfo.Set(Type_, Count_);
			}

            return l_IsResult;
        }

        public void VisibleBack()
        {
            Back.gameObject.SetActive(true);
            Front.gameObject.SetActive(false);
        }
        public void VisibleFront()
        {
            Back.gameObject.SetActive(false);
            Front.gameObject.SetActive(true);

            // The content is filled in again every time the front is shown, from the reward stored
            // by the last Set call.
            Set(isSelectAni);
            if(isSelectAni)
            {
                isSelectAni = false;
            }
        }


        public void OnClick_Select()
        {
            if(ClickEF) { ClickEF.SetActive(true); }
            // Invoke finds the method by its name string, so renaming DisibleClickEF would stop
            // the click effect from turning off.
            Invoke("DisibleClickEF", 0.5f);
            SoundMgr.PlayUISound(SoundMgr.eUISound.End_Card);
        }

        void DisibleClickEF()
        {
            if(ClickEF) { ClickEF.SetActive(false); }
        }

        /// <summary>
        /// Shows the starting face first (the back when turning to the front) and plays the first
        /// half-turn.
        /// </summary>
        public void StartTweenRotation(float _Duration, bool _IsFrontRotation, EventDelegate.Callback _Finish = null)
        {
            Duration_ = _Duration;
            OnFinish = _Finish;
            IsFrontRotation_ = _IsFrontRotation;

            if (IsFrontRotation_)
            {
                VisibleBack();
            }
            else
            {
                VisibleFront();
            }

            // Marks the first half as running, so the next EndFTweenRotation swaps faces instead
            // of finishing.
            IsStartRotation_ = true;
            FTweenRot_.duration = _Duration;
            FTweenRot_.ResetToBeginning();
            FTweenRot_.PlayForward();
        }

        /// <summary>
        /// The first call after a start swaps to the target face and plays the back tween. Any call
        /// made while the flag is clear fires OnFinish at once.
        /// </summary>
        public void EndFTweenRotation()
        {
            if (IsStartRotation_)
            {
                IsStartRotation_ = false;

                if (IsFrontRotation_)
                {
                    VisibleFront();
                }
                else
                {
                    VisibleBack();
                }

                // Both halves get the same duration, so a 0.5 second start gives a full flip of
                // 1.0 second.
                BTweenRot_.duration = FTweenRot_.duration;
                BTweenRot_.ResetToBeginning();
                BTweenRot_.PlayForward();
            }
            else
            {
                if (OnFinish != null)
                {
                    OnFinish();
                }
            }
        }

        /// <summary>
        /// OnFinish is never cleared, so every later call fires the same callback again until
        /// StartTweenRotation replaces it.
        /// </summary>
        public void EndBTweenRotation()
        {
            if (OnFinish != null)
            {
                OnFinish();
            }
        }
    }
}
