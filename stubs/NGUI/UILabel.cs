// Stand-in for NGUI (Tasharen): UILabel (with the project's StringTableID/ResetText) and NGUIText, laid out with fixed-width glyphs.
using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow { ShrinkContent, ClampContent, ResizeHeight, ResizeFreely }
    public enum Effect { None, Shadow, Outline, Outline8 }

    // The project's copy localized labels from StringTableID through the game's string table
    // (Revolt3.GameManager.GetString(int) in Assembly-CSharp, found by name); a host or test may replace it.
    public static Func<string, string> localize = GameString;

    static System.Reflection.MethodInfo sGetString;

    static string GameString(string id)
    {
        int key;
        if (!int.TryParse(id, out key)) return null;
        if (sGetString == null)
        {
            Type gm = Type.GetType("Revolt3.GameManager, Assembly-CSharp");
            sGetString = gm != null ? gm.GetMethod("GetString", new[] { typeof(int) }) : null;
            if (sGetString == null) return null;
        }
        try { return sGetString.Invoke(null, new object[] { key }) as string; }
        catch (System.Reflection.TargetInvocationException) { return null; }
    }

    public string StringTableID = "";

    [SerializeField] Font mTrueTypeFont;
    [SerializeField] string mText = "";
    [SerializeField] int mFontSize = 16;
    [SerializeField] FontStyle mFontStyle = FontStyle.Normal;
    [SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
    [SerializeField] bool mEncoding = true;
    [SerializeField] int mMaxLineCount = 0;
    [SerializeField] int mSpacingX = 0;
    [SerializeField] int mSpacingY = 0;
    [SerializeField] Effect mEffectStyle = Effect.None;
    [SerializeField] Color mEffectColor = Color.black;

    string mProcessedText;
    bool mChanged = true;
    int mPrintedSize;

    public string text
    {
        get { return mText; }
        set
        {
            if (value == null) value = "";
            if (mText == value) return;
            mText = value;
            MarkAsChanged();
            ProcessText();
        }
    }

    public string processedText { get { if (mChanged) ProcessText(); return mProcessedText; } }
    public Font trueTypeFont { get { return mTrueTypeFont; } set { mTrueTypeFont = value; MarkAsChanged(); } }
    public int fontSize { get { return mFontSize; } set { mFontSize = Mathf.Clamp(value, 0, 256); MarkAsChanged(); } }
    public int finalFontSize { get { if (mChanged) ProcessText(); return mPrintedSize; } }
    public FontStyle fontStyle { get { return mFontStyle; } set { mFontStyle = value; MarkAsChanged(); } }
    public Overflow overflowMethod { get { return mOverflow; } set { mOverflow = value; MarkAsChanged(); } }
    public bool supportEncoding { get { return mEncoding; } set { mEncoding = value; MarkAsChanged(); } }
    public int maxLineCount { get { return mMaxLineCount; } set { mMaxLineCount = value; MarkAsChanged(); } }
    public bool multiLine { get { return mMaxLineCount != 1; } set { mMaxLineCount = value ? 0 : 1; MarkAsChanged(); } }
    public int spacingX { get { return mSpacingX; } set { mSpacingX = value; MarkAsChanged(); } }
    public int spacingY { get { return mSpacingY; } set { mSpacingY = value; MarkAsChanged(); } }
    public Effect effectStyle { get { return mEffectStyle; } set { mEffectStyle = value; } }
    public Color effectColor { get { return mEffectColor; } set { mEffectColor = value; } }

    public override int width { get { if (mChanged) ProcessText(); return base.width; } set { base.width = value; MarkAsChanged(); } }
    public override int height { get { if (mChanged) ProcessText(); return base.height; } set { base.height = value; MarkAsChanged(); } }

    public override Vector4 drawingDimensions { get { if (mChanged) ProcessText(); return base.drawingDimensions; } }

    public Vector2 printedSize
    {
        get
        {
            UpdateNGUIText();
            NGUIText.finalSize = finalFontSize;
            return NGUIText.CalculatePrintedSize(processedText);
        }
    }

    void MarkAsChanged() { mChanged = true; }

    // Re-localizes the label from StringTableID (language switch).
    public void ResetText()
    {
        if (localize == null || string.IsNullOrEmpty(StringTableID)) return;
        string s = localize(StringTableID);
        if (s != null) text = s;
    }

    protected override void Start()
    {
        base.Start();
        if (!string.IsNullOrEmpty(StringTableID) && StringTableID.Length > 1) ResetText();
    }

    public void UpdateNGUIText()
    {
        NGUIText.fontSize = mFontSize;
        NGUIText.finalSize = mFontSize;
        NGUIText.spacingX = mSpacingX;
        NGUIText.spacingY = mSpacingY;
        NGUIText.encoding = mEncoding;
        NGUIText.maxLines = mMaxLineCount;
        NGUIText.rectWidth = mOverflow == Overflow.ResizeFreely ? 1000000 : mWidth;
        NGUIText.rectHeight = mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight ? 1000000 : mHeight;
    }

    void ProcessText()
    {
        mChanged = false;
        UpdateNGUIText();
        string final;
        if (mOverflow == Overflow.ShrinkContent)
        {
            // The largest size down to 1 at which the text fits; the last wrap is the one kept.
            int size = Mathf.Max(mFontSize, 1);
            NGUIText.finalSize = size;
            while (!NGUIText.WrapText(mText, out final) && size > 1) NGUIText.finalSize = --size;
        }
        else NGUIText.WrapText(mText, out final);
        mProcessedText = final;
        mPrintedSize = NGUIText.finalSize;

        if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight)
        {
            Vector2 size = NGUIText.CalculatePrintedSize(mProcessedText);
            if (mOverflow == Overflow.ResizeFreely) mWidth = Mathf.Max(minWidth, Mathf.RoundToInt(size.x));
            mHeight = Mathf.Max(minHeight, Mathf.RoundToInt(size.y));
        }
    }

    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight) { ProcessText(); return; }
        Overflow keep = mOverflow;
        mOverflow = Overflow.ResizeFreely;
        ProcessText();
        mOverflow = keep;
        mChanged = true;
    }
}

// Text layout shared by labels: glyphs are finalSize/2 wide (full-width characters finalSize), lines finalSize + spacingY high.
public static class NGUIText
{
    public static int fontSize = 16;
    public static int finalSize = 16;
    public static int spacingX = 0;
    public static int spacingY = 0;
    public static int maxLines = 0;
    public static bool encoding = true;
    public static float rectWidth = 1000000f;
    public static float rectHeight = 1000000f;

    const string Symbol = @"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[biusc]|/?sub|/?sup|url=[^\]]*|/url)\]";
    static readonly Regex sSymbol = new Regex(Symbol);
    static readonly Regex sSymbolAt = new Regex(@"\G" + Symbol);

    public static string StripSymbols(string text)
    {
        return string.IsNullOrEmpty(text) ? text ?? "" : sSymbol.Replace(text, "");
    }

    static bool IsWide(char c)
    {
        return c >= 0x1100 && (c <= 0x115F || (c >= 0x2E80 && c <= 0xA4CF) || (c >= 0xAC00 && c <= 0xD7A3) ||
            (c >= 0xF900 && c <= 0xFAFF) || (c >= 0xFE30 && c <= 0xFE4F) || (c >= 0xFF00 && c <= 0xFF60) || (c >= 0xFFE0 && c <= 0xFFE6));
    }

    public static float GetGlyphWidth(char c) { return (IsWide(c) ? finalSize : finalSize * 0.5f) + spacingX; }

    static float LineHeight { get { return finalSize + spacingY; } }

    static float PrintedWidth(string line)
    {
        if (encoding) line = StripSymbols(line);
        float w = 0f;
        foreach (char c in line) w += GetGlyphWidth(c);
        return line.Length > 0 ? w - spacingX : 0f;
    }

    public static Vector2 CalculatePrintedSize(string text)
    {
        if (string.IsNullOrEmpty(text)) return Vector2.zero;
        string[] lines = text.Split('\n');
        float w = 0f;
        foreach (string line in lines) w = Mathf.Max(w, PrintedWidth(line));
        return new Vector2(w, lines.Length * LineHeight - spacingY);
    }

    // How many leading characters must go so that the end of text fits in one line of rectWidth.
    public static int CalculateOffsetToFit(string text)
    {
        if (string.IsNullOrEmpty(text) || rectWidth < 1f) return 0;
        if (encoding) text = StripSymbols(text);
        float remaining = rectWidth;
        int index = text.Length;
        while (index > 0 && remaining > 0f) remaining -= GetGlyphWidth(text[--index]);
        if (remaining < 0f) ++index;
        return index;
    }

    public static bool WrapText(string text, out string finalText)
    {
        if (string.IsNullOrEmpty(text)) { finalText = ""; return true; }
        int lineLimit = Mathf.FloorToInt((rectHeight + spacingY) / Mathf.Max(1f, LineHeight));
        if (maxLines > 0) lineLimit = Mathf.Min(lineLimit, maxLines);
        if (lineLimit < 1) lineLimit = 1;

        StringBuilder sb = new StringBuilder();
        int lineCount = 0;
        bool fits = true;
        foreach (string para in text.Split('\n'))
        {
            foreach (string line in WrapLine(para))
            {
                if (lineCount == lineLimit) { fits = false; break; }
                if (lineCount > 0) sb.Append('\n');
                sb.Append(line);
                ++lineCount;
            }
            if (!fits) break;
        }
        finalText = sb.ToString();
        return fits;
    }

    static System.Collections.Generic.IEnumerable<string> WrapLine(string para)
    {
        int start = 0, lastSpace = -1;
        float w = 0f;
        for (int i = 0; i < para.Length; ++i)
        {
            if (encoding && para[i] == '[')
            {
                Match m = sSymbolAt.Match(para, i);
                if (m.Success) { i += m.Length - 1; continue; }
            }
            if (para[i] == ' ') lastSpace = i;
            w += GetGlyphWidth(para[i]);
            if (w - spacingX > rectWidth && i > start)
            {
                bool atSpace = lastSpace > start;
                yield return para.Substring(start, (atSpace ? lastSpace : i) - start);
                start = atSpace ? lastSpace + 1 : i;
                lastSpace = -1;
                i = start - 1;
                w = 0f;
            }
        }
        yield return para.Substring(start);
    }
}
