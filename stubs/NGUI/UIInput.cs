// Stand-in for NGUI (Tasharen): value controls UIProgressBar, UISlider, UIScrollBar, UIInput and UIPopupList (setting value fires onChange).
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public enum FillDirection { LeftToRight, RightToLeft, BottomToTop, TopToBottom }
    public delegate void OnDragFinished();

    public static UIProgressBar current;

    public OnDragFinished onDragFinished;
    public int numberOfSteps = 0;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected UIWidget mBG;
    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;
    [SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

    public UIWidget foregroundWidget { get { return mFG; } set { mFG = value; ForceUpdate(); } }
    public UIWidget backgroundWidget { get { return mBG; } set { mBG = value; } }
    public FillDirection fillDirection { get { return mFill; } set { mFill = value; ForceUpdate(); } }
    protected bool isHorizontal { get { return mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft; } }
    protected bool isInverted { get { return mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom; } }

    public float value
    {
        get
        {
            if (numberOfSteps > 1) return Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1);
            return mValue;
        }
        set { Set(value, true); }
    }

    public float alpha
    {
        get
        {
            if (mFG != null) return mFG.alpha;
            if (mBG != null) return mBG.alpha;
            return 1f;
        }
        set
        {
            if (mFG != null) mFG.alpha = value;
            if (mBG != null) mBG.alpha = value;
        }
    }

    protected void Set(float input, bool notify)
    {
        float val = Mathf.Clamp01(input);
        if (mValue == val) return;
        float before = value;
        mValue = val;
        ForceUpdate();
        if (notify && before != value && current == null)
        {
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }

    protected virtual void Start()
    {
        ForceUpdate();
        if (current == null && onChange.Count > 0)
        {
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }

    public virtual void ForceUpdate()
    {
        UIBasicSprite sprite = mFG as UIBasicSprite;
        if (sprite != null && sprite.type == UIBasicSprite.Type.Filled) sprite.fillAmount = value;
    }

    // The length along which a drag moves the value from 0 to 1: the background's.
    protected virtual float dragLength { get { return mBG != null ? (isHorizontal ? mBG.width : mBG.height) : 100f; } }

    // A drag over the bar moves the value by the dragged share of dragLength.
    protected virtual void OnDrag(Vector2 delta)
    {
        if (!enabled) return;
        float d = (isHorizontal ? delta.x : delta.y) / Mathf.Max(1f, dragLength);
        value = mValue + (isInverted ? -d : d);
        if (UICamera.currentTouch != null) UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
    }

    protected virtual void OnPress(bool pressed)
    {
        if (!pressed && onDragFinished != null) onDragFinished();
    }
}

public class UISlider : UIProgressBar { }

public class UIScrollBar : UISlider
{
    [SerializeField] protected float mSize = 1f;

    public float barSize
    {
        get { return mSize; }
        set { mSize = Mathf.Clamp01(value); }
    }

    // The thumb travels the background less its own size.
    protected override float dragLength { get { return base.dragLength * (1f - mSize); } }
}

public class UIInput : MonoBehaviour
{
    public enum InputType { Standard, AutoCorrect, Password }
    public enum Validation { None, Integer, Float, Alphanumeric, Username, Name }
    public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
    public enum OnReturnKey { Default, Submit, NewLine }

    public static UIInput current;
    public static UIInput selection;

    public UILabel label;
    public InputType inputType = InputType.Standard;
    public OnReturnKey onReturnKey = OnReturnKey.Default;
    public KeyboardType keyboardType = KeyboardType.Default;
    public bool hideInput = false;
    public Validation validation = Validation.None;
    public int characterLimit = 0;
    public string savedAs;
    public Color activeTextColor = Color.white;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected string mValue = "";
    [System.NonSerialized] protected string mDefaultText = "";
    [System.NonSerialized] bool mStarted;

    public string defaultText { get { return mDefaultText; } set { mDefaultText = value; UpdateLabel(); } }

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = "";
            if (characterLimit > 0 && value.Length > characterLimit) value = value.Substring(0, characterLimit);
            if (mValue == value) return;
            mValue = value;
            UpdateLabel();
            if (current == null)
            {
                current = this;
                EventDelegate.Execute(onChange);
                current = null;
            }
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value) selection = this;
            else if (selection == this) selection = null;
        }
    }

    protected virtual void Start()
    {
        if (mStarted) return;
        mStarted = true;
        if (label != null && string.IsNullOrEmpty(mDefaultText)) mDefaultText = label.text;
        UpdateLabel();
    }

    protected virtual void OnSelect(bool selected) { isSelected = selected; }

    protected virtual void OnDisable() { if (selection == this) selection = null; }

    public void Submit()
    {
        if (!NGUITools.GetActive(this) || current != null) return;
        current = this;
        EventDelegate.Execute(onSubmit);
        current = null;
    }

    public void RemoveFocus() { isSelected = false; }

    public void UpdateLabel()
    {
        if (label == null) return;
        if (string.IsNullOrEmpty(mValue)) label.text = mDefaultText;
        else label.text = inputType == InputType.Password ? new string('*', mValue.Length) : mValue;
    }
}

public class UIPopupList : UIWidgetContainer
{
    public enum Position { Auto, Above, Below }

    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<object> itemData = new List<object>();
    public Position position = Position.Auto;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    [SerializeField] protected string mSelectedItem;

    public bool isOpen { get { return false; } }

    // As in NGUI 3.x, every assignment reports the selection.
    public string value
    {
        get { return mSelectedItem; }
        set
        {
            mSelectedItem = value;
            if (mSelectedItem != null) TriggerCallbacks();
        }
    }

    public object data
    {
        get
        {
            int index = items.IndexOf(mSelectedItem);
            return index > -1 && index < itemData.Count ? itemData[index] : null;
        }
    }

    public void Clear()
    {
        items.Clear();
        itemData.Clear();
    }

    public void AddItem(string text) { AddItem(text, null); }

    public void AddItem(string text, object data)
    {
        items.Add(text);
        itemData.Add(data);
    }

    public void RemoveItem(string text)
    {
        int index = items.IndexOf(text);
        if (index < 0) return;
        items.RemoveAt(index);
        if (index < itemData.Count) itemData.RemoveAt(index);
    }

    protected void TriggerCallbacks()
    {
        if (current == this) return;
        UIPopupList old = current;
        current = this;
        try { EventDelegate.Execute(onChange); }
        finally { current = old; }
    }

    protected virtual void Start()
    {
        if (string.IsNullOrEmpty(mSelectedItem))
        {
            if (items.Count > 0) value = items[0];
        }
        else
        {
            string s = mSelectedItem;
            mSelectedItem = null;
            value = s;
        }
    }
}
