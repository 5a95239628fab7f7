/*
 * Swaps a UILabel's TrueType font and material for a "Droid Sans Fallback" handler when Korean is
 * the saved language and the label's text starts with a character in the Unicode OtherLetter
 * category. Awake publishes the instance and runs Init, which, only if bChangeKoreanTextFont is
 * set, clones the serialized handler prefab under this object and indexes its FontHandler by font
 * name. CheckKoreanFont is the entry point for labels, and it depends on SwitchFont finding a
 * handler registered under exactly that name.
 */
#define NO_DEBUG
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

using UnityEngine;
using Revolt3;
using static Revolt3.Constants;
/// <summary>
/// 언어 및 폰트 클래스
/// </summary>
public class LocalizingManager : MonoBehaviour
{
    private static LocalizingManager mInstance = null;
    public static LocalizingManager Instance
    {
        get
        {
            return mInstance;
        }
    }

    [SerializeField] GameObject goFontHandlerDroid;

    private Dictionary<string, FontHandler> dicFont = new Dictionary<string, FontHandler>();

    [SerializeField] public bool bChangeKoreanTextFont = false;

    void Awake()
    {
        // The instance must be set before Init, because Init reads Instance to parent the clone.
        mInstance = this;
        Init();
    }

    void Init()
    {
        GameObject goFontDroid = null;
        if (bChangeKoreanTextFont)
            goFontDroid = goFontHandlerDroid;

        if (null != goFontDroid)
        {
            GameObject goNew = (GameObject)MonoBehaviour.Instantiate(goFontDroid);
            // Parenting under the manager keeps the handler clone alive as long as the manager
            // itself.
            goNew.transform.parent = LocalizingManager.Instance.transform;
            FontHandler com = goNew.GetComponent<FontHandler>();
            if (null != com)
            {
                // SwitchFont looks up the literal "Droid Sans Fallback", so a prefab whose
                // fontName differs is registered but never used.
                dicFont.Add(com.fontName, com);
            }
        }
        // Runs whether or not a clone was made, so the serialized prefab reference is always
        // destroyed and cleared.
        StartCoroutine(UnloadAllFontObj());
    }

    IEnumerator UnloadAllFontObj()
    {
        // Waits one frame before destroying the prefab, after the clone has already been made in
        // Init.
        yield return null;
        Destroy(goFontHandlerDroid);
        yield return null;

        goFontHandlerDroid = null;
        yield return null;
    }

    public bool CheckKoreanFont(UILabel label)
    {
        if (false == bChangeKoreanTextFont)
            return false;

        if (null == label.trueTypeFont
            || null == label.trueTypeFont.fontNames)
            return false;

        // A missing key falls back to English, which makes the method return false.
        SystemLanguage language =
            (SystemLanguage)UnityEngine.PlayerPrefs.GetInt(Revolt3.Constants.PlayerPrefs.MyLanguage, (int)SystemLanguage.English);
        if (language != SystemLanguage.Korean)
            return false;

        string targetFont = "Droid Sans Fallback";

        foreach (string fontName in label.trueTypeFont.fontNames)
        {
            // Only a "Kenzo" font with non-empty text qualifies, and only the first character is
            // tested; for example, text starting with a Hangul syllable (OtherLetter) switches,
            // while text starting with a digit or Latin letter does not.
            if (fontName.Equals("Kenzo") && 0 < label.text.Length)
            {
                char[] characters = label.text.ToCharArray();
                if (char.GetUnicodeCategory(characters[0]) == UnicodeCategory.OtherLetter)
                {
                    SwitchFont(label, targetFont);
                    return true;
                }
            }
        }

        return false;
    }

    private void SwitchFont(UILabel label, string targetFont)
    {
        // With no registered handler, the label is left unchanged and the method returns quietly.
        if (false == dicFont.ContainsKey(targetFont))
            return;

        FontHandler handler = dicFont[targetFont];

        label.trueTypeFont = handler.trueTypeFont;
        label.material = handler.matFont;
    }
}
