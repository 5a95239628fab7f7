/*
 * Displays one car stat with a comparison overlay: two extra slider bars (plus and minus), an
 * arrow, a bracket and a difference label on top of the base stat bar. The two-argument Set clears
 * the overlay before the base display runs. The four-argument Set compares a next stat with the
 * current one and sets the overlay's bar, colour, arrow direction and label from the sign of the
 * difference. SetUpgradePartStat moves the base bar's fill into the plus or minus bar.
 * ACCELERATION is inverted throughout, so a lower value counts as the better one.
 */
namespace UISystem
{
    using MyData;
    using UnityEngine;

    public class uCarStateItem_Compare : uCarStateItem
    {
        [SerializeField]
        private UISlider barSlider_Plus_;
        [SerializeField]
        private UISlider barSlider_Minus_;
        [SerializeField]
        private UIWidget iconArrow_;
        [SerializeField]
        private UIWidget bracket_;
        [SerializeField]
        private UILabel labCompareValue_;
        private int sliderPlusWidth_;

        protected override void Awake()
        {
            base.Awake();
            if (barSlider_Plus_ != null)
            {
                // Cache the plus bar's width here, before any Set call resizes it, so later
                // scaling always starts from this width and does not compound.
                this.sliderPlusWidth_ = this.barSlider_Plus_.foregroundWidget.width;
            }
            this.initSliders();
        }

        public override void Set(Revolt3.Car.UIState _nowStat, Revolt3.Car.UIState _maxStat)
        {
            this.labCompareValue_.cachedGameObject.SetActive(false);
            if ((this.barSlider_Plus_ != null) && (this.barSlider_Minus_ != null))
            {
                // Zero both overlay bars so a highlight from an earlier comparison does not stay
                // visible on a plain display.
                this.barSlider_Minus_.value = this.barSlider_Plus_.value = 0f;
            }
            base.Set(_nowStat, _maxStat);
        }

        public void Set(Revolt3.Car.UIState _nowStat, Revolt3.Car.UIState _nextStat, Revolt3.Car.UIState _maxStat, bool _isUpgrade)
        {
            // On an upgrade the base bar shows the current stat, and the difference is measured
            // against whatever base.Set leaves in currentValue_. Otherwise the base bar shows the
            // next stat, and currentValue_ is set from the current stat.
            if (_isUpgrade)
            {
                base.Set(_nowStat, _maxStat);
            }
            else
            {
                base.Set(_nextStat, _maxStat);
                this.currentValue_ = base.GetValue(_nowStat);
            }
            float num = base.GetValue(_nextStat);
            // The sign of this difference picks the branch below. For example, next 1.250 minus
            // current 1.000 gives 0.25, so the positive branch runs and the label text becomes
            // "0.250)".
            float num2 = num - this.currentValue_;
            string numFormat = string.Empty;
            if ((this.barSlider_Plus_ != null) && (this.barSlider_Minus_ != null))
            {
                UIWidget plusForeground = this.barSlider_Plus_.foregroundWidget;
                // Both overlay bars are sized to the cached width times sliderSize_. For example,
                // 200 × 0.5 gives 100 pixels.
                int sliderWidth = (int)(this.sliderPlusWidth_ * this.sliderSize_);
                this.barSlider_Minus_.foregroundWidget.width = sliderWidth;
                plusForeground.width = sliderWidth;
            }
            // HEAD_PUBLIC_RELATIONS and NITRO show one decimal place; every other stat shows
            // three.
            if ((this.type_ == StateType.HEAD_PUBLIC_RELATIONS) || (this.type_ == StateType.NITRO))
            {
                numFormat = "0.0";
            }
            else
            {
                numFormat = "0.000";
            }
            if (num2 < 0f)
            {
                // A drop in ACCELERATION is drawn as an improvement (plus). The overlay fills to
                // the old value here and to the new value in the rise branch, so it always reaches
                // the larger of the two values.
                if (this.type_ == StateType.ACCELERATION)
                {
                    this.SetColor(_isUpgrade, true, Mathf.InverseLerp(this.minValue_, this.maxValue_, this.currentValue_));
                }
                else
                {
                    this.SetColor(_isUpgrade, false, Mathf.InverseLerp(this.minValue_, this.maxValue_, this.currentValue_));
                }
                // The label holds only the absolute difference. Direction is conveyed by the arrow
                // and the colour.
                this.SetLabel(_isUpgrade, false, Values.MakeString(new string[] { Mathf.Abs(num2).ToString(numFormat), ")" }));
            }
            else if (num2 > 0f)
            {
                if (this.type_ == StateType.ACCELERATION)
                {
                    this.SetColor(_isUpgrade, false, Mathf.InverseLerp(this.minValue_, this.maxValue_, num));
                }
                else
                {
                    this.SetColor(_isUpgrade, true, Mathf.InverseLerp(this.minValue_, this.maxValue_, num));
                }
                this.SetLabel(_isUpgrade, false, Values.MakeString(new string[] { Mathf.Abs(num2).ToString(numFormat), ")" }));
            }
            else
            {
                if ((this.barSlider_Plus_ != null) && (this.barSlider_Minus_ != null))
                {
                    this.barSlider_Minus_.value = this.barSlider_Plus_.value = 0f;
                }
                // White must be set before SetLabel, because outside an upgrade SetLabel copies
                // this colour onto the value and unit labels.
                this.labCompareValue_.color = Values.white_;
                this.SetLabel(_isUpgrade, true, null);
            }
            // Re-anchor the unit widget after the label text and colours have changed.
            this.unit_.UpdateAnchors();
        }

        /// <summary>
        /// Fills one overlay bar with _sliderValue and zeroes the other. It also colours the
        /// difference label, arrow and bracket: high colour with a vertically flipped arrow for
        /// plus, low colour with normal scale for minus.
        /// </summary>
        private void SetColor(bool _isUpgrade, bool _plus, float _sliderValue)
        {
            if (_plus)
            {
                if ((this.barSlider_Plus_ != null) && (this.barSlider_Minus_ != null))
                {
                    this.barSlider_Plus_.value = _sliderValue;
                    this.barSlider_Minus_.value = 0f;
                }
                this.iconArrow_.cachedTransform.localScale = new Vector3(1f, -1f, 1f);
                UIWidget widget = this.bracket_;
                Color color = Values.statHighColor_;
                this.labCompareValue_.color = color;
                this.iconArrow_.color = color;
                widget.color = color;
            }
            else
            {
                if ((this.barSlider_Plus_ != null) && (this.barSlider_Minus_ != null))
                {
                    this.barSlider_Minus_.value = _sliderValue;
                    this.barSlider_Plus_.value = 0f;
                }
                this.iconArrow_.cachedTransform.localScale = Values.vector3One_;
                UIWidget widget2 = this.bracket_;
                Color color2 = Values.statLowColor_;
                this.labCompareValue_.color = color2;
                this.iconArrow_.color = color2;
                widget2.color = color2;
            }
        }

        /// <summary>
        /// Outside an upgrade, the value label and unit take the difference label's current colour,
        /// so that colour has to be set before this runs. _isSame hides the difference label
        /// instead of showing _compareValue.
        /// </summary>
        private void SetLabel(bool _isUpgrade, bool _isSame, string _compareValue = null)
        {
            if (!_isUpgrade)
            {
                UILabel labValue = this.labValue_;
                Color color = this.labCompareValue_.color;
                this.unit_.color = color;
                labValue.color = color;
            }
            if (_isSame)
            {
                this.labCompareValue_.cachedGameObject.SetActive(false);
            }
            else
            {
                this.labCompareValue_.cachedGameObject.SetActive(true);
                this.labCompareValue_.text = _compareValue;
            }
        }

        public void SetUpgradePartStat(Revolt3.Car.UIState _nowStat, Revolt3.Car.UIState _nextStat, Revolt3.Car.UIState _maxStat)
        {
            // The two-argument override shows the next stat, hides the difference label and zeroes
            // both overlay bars before the transfer below.
            this.Set(_nextStat, _maxStat);
            float num = base.GetValue(_nowStat);
            float num2 = base.GetValue(_nextStat);
            Debug.Log(this.type_.ToString() + " from: " + num.ToString() + " to:" + num2.ToString());
            if (num != num2)
            {
                // Better means higher for most stats and lower for ACCELERATION. A better value
                // moves into the plus bar, a worse one into the minus bar.
                if (((num < num2) && (this.type_ != StateType.ACCELERATION)) || ((num > num2) && (this.type_ == StateType.ACCELERATION)))
                {
                    // Rescale by the ratio of widths so the fill keeps the same on-screen length.
                    // For example, base value 0.4 at width 300 into a 150-wide bar gives 0.8.
                    this.barSlider_Plus_.value =
                        this.barSlider_.value * ((float)this.barSlider_.foregroundWidget.width / (float)this.barSlider_Plus_.foregroundWidget.width);
                    this.barSlider_.value = 0f;
                }
                else
                {
                    this.barSlider_Minus_.value =
                        this.barSlider_.value * ((float)this.barSlider_.foregroundWidget.width / (float)this.barSlider_Minus_.foregroundWidget.width);
                    this.barSlider_.value = 0f;
                }
            }
        }

        private void initSliders()
        {
        }

        /// <summary>
        /// Adds a component of the original's runtime type to destination and copies each public
        /// field through reflection. Properties and non-public fields are not copied.
        /// </summary>
        public static T CopyComponent<T>(T original, GameObject destination) where T : Component
        {
            System.Type type = original.GetType();
            Component component = destination.AddComponent(type);
            foreach (var info in type.GetFields())
            {
                info.SetValue(component, info.GetValue(original));
            }
            return (component as T);
        }
    }
}
