/*
 * Debug helpers driven by public fields set in the Inspector. SetAllCar and CaptureAll work only
 * in play mode. CaptureAll starts a coroutine that makes each car table entry the selected car in
 * turn, loads its resources through the main car UI and waits between cars. The search methods
 * match the public search text against every loaded NGUI sprite or label and log each hit with its
 * object path. TotalSearch logs string table IDs that no label uses and that do not first appear
 * after the STR class in the constants asset.
 */
using UnityEngine;
using System.Collections;
using MyData.Data;
using MyData;

using Revolt3;
using Revolt3.UI;

//using Constants;
using System.Collections.Generic;

public class CarCaptureTool : MonoBehaviour
{
    /// <summary>
    /// Text of a constants source file; SearchLabel and TotalSearch look up the index of the STR
    /// class declaration in it.
    /// </summary>
    public TextAsset constants_;
    /// <summary>
    /// Value matched by SearchSprite, SearchAtlas and SearchLabel; an empty or null value stops
    /// them with a log.
    /// </summary>
    public string search;

    public void SetAllCar()
    {
        // GameManager user data exists only at run time, so the call is refused in edit mode.
        if (Application.isPlaying == false)
        {
            Debug.Log("Not in play");
            return;
        }

        GameManager.Instance.UserData.SetAllCar();
        Debug.Log("All Body Load Complete");
    }

    public void CaptureAll()
    {
        if (Application.isPlaying == false)
        {
            Debug.Log("Not in play");
            return;
        }

        // The capture coroutine calls UIMainCar.Ins on every step, so it is checked before
        // starting.
        if (UIMainCar.Ins == null)
        {
            Debug.Log("MainCar is null");
            return;
        }

        StartCoroutine(CorCaptureAllCar());
    }

    public void Capture()
    {
        if (Application.isPlaying == false)
        {
            Debug.Log("Not in play");
            return;
        }

        if (UIMainCar.Ins == null)
        {
            Debug.Log("MainCar is null");
            return;
        }
    }

    private IEnumerator CorCaptureAllCar()
    {
        int l_totalCount = GameManager.Instance.UserData.CarTableDataList.Count;

        // Each step sets the selected joint first, so LoadCarResource loads that car.
        for (int i = 0; i < l_totalCount; i++)
        {
            GameManager.Instance.UserData.SelectedMyCarJoint = GameManager.Instance.UserData.CarTableDataList[i].CarJointID;
            // 공통
            UIMainCar.Ins.LoadCarResource(true);
            // The two waits give each car 0.7 seconds before the next one is selected.
            yield return new WaitForSeconds(0.5f);

            yield return new WaitForSeconds(0.2f);
        }

        // After the loop the selection goes back to the first table entry.
        GameManager.Instance.UserData.SelectedMyCarJoint = GameManager.Instance.UserData.CarTableDataList[0].CarJointID;
        Debug.Log("Capture Complete");
    }

    public void SearchSprite()
    {
        if (search == string.Empty || search == null)
        {
            Debug.Log("SearchName_ is null");
            return;
        }

        // FindObjectsOfTypeAll also returns inactive objects and loaded assets, not just active
        // scene objects.
        UISprite[] l_list = Resources.FindObjectsOfTypeAll<UISprite>();
        Debug.Log("Count : " + l_list.Length + ", SpriteName : " + search);

        for (int i = 0; i < l_list.Length; i++)
        {
            if (l_list[i].spriteName.Equals(search))
            {
                // The path is built from the sprite upward, so a sprite under Panel/Grid logs as
                // "Icon/Grid/Panel/".
                string l_path = l_list[i].cachedTransform.name + "/";
                for( Transform l_parent = l_list[i].cachedTransform.parent; l_parent != null; l_parent = l_parent.parent )
                {
                    l_path += l_parent.name + "/";
                }

                Debug.Log("SearchSprite : " + (l_list[i].atlas != null ? l_list[i].atlas.name : "None") + "/" + l_list[i].spriteName + " -> " + l_path);
            }
        }
    }

    public void SearchAtlas()
    {
        if (search == string.Empty || search == null)
        {
            Debug.Log("SearchName_ is null");
            return;
        }

        UISprite[] l_list = Resources.FindObjectsOfTypeAll<UISprite>();
        Debug.Log("Count : " + l_list.Length + ", AtlasName : " + search);

        for (int i = 0; i < l_list.Length; i++)
        {
            // Sprites with no atlas are skipped before the atlas name is read.
            if (l_list[i].atlas == null)
                continue;

            if (l_list[i].atlas.name.Equals(search))
            {
                string l_path = l_list[i].cachedTransform.name + "/";
                for (Transform l_parent = l_list[i].cachedTransform.parent; l_parent != null; l_parent = l_parent.parent)
                {
                    l_path += l_parent.name + "/";
                }

                Debug.Log("SearchAtlas : " + (l_list[i].atlas != null ? l_list[i].atlas.name : "None") + "/" + l_list[i].spriteName + " -> " + l_path);
            }
        }
    }

    public void SearchLabel()
    {
        if (search == string.Empty || search == null)
        {
            Debug.Log("SearchName_ is null");
            return;
        }

        UILabel[] l_list = Resources.FindObjectsOfTypeAll<UILabel>();
        Debug.Log("LabelCount : " + l_list.Length + " Search StringTableID " + search);

        for (int i = 0; i < l_list.Length; i++)
        {
            if (l_list[i].StringTableID.Equals(search))
            {
                string l_path = l_list[i].cachedTransform.name + "/";
                for (Transform l_parent = l_list[i].cachedTransform.parent; l_parent != null; l_parent = l_parent.parent)
                {
                    l_path += l_parent.name + "/";
                }

                Debug.Log("SearchString : " + l_list[i].StringTableID + " -> " + l_path);
            }
        }

        string constants = constants_.text;
        // IndexOf finds only the first occurrence, and both calls return -1 when the text is
        // missing. With the STR class at 500 and the search text first at 800, the match is
        // logged. If the text first appears at 300, nothing is logged.
        int index = constants.IndexOf(search);
        int startIndex = constants.LastIndexOf("public static class STR {");
        if (index > startIndex)
        {
            Debug.Log("SearchString : " + "Constants.STR");
        }
    }

    public void TotalSearch()
    {
        MyData.Data.RV3_StringTable[] l_strings = MyData.Data.DataManager.GetRV3_StringTables();
        UILabel[] l_label = Resources.FindObjectsOfTypeAll<UILabel>();
        List<int> l_nonFindKeys = new List<int>();

        string constants = constants_.text;
        int labelIndex = constants.LastIndexOf("public static class STR {");

        Debug.Log("Search Start");
        for (int i = 0; i < l_strings.Length; i++)
        {
            int l_key = l_strings[i].ID;
            bool l_find = false;

            // The search stops at the first label that uses the key.
            for (int j = 0; j < l_label.Length; j++)
            {
                if (l_label[j].StringTableID.Equals(l_key))
                {
                    l_find = true;
                    break;
                }
            }

            if (l_find == false)
            {
                // A key is listed if it is absent from the constants text (-1) or if its first
                // occurrence comes before the STR class.
                int l_constantsIndex = constants.IndexOf(l_key.ToString());
                if (l_constantsIndex < labelIndex)
                {
                    l_nonFindKeys.Add(l_key);
                }
            }
        }

        Debug.Log("SearchResult");
        string l_result = string.Empty;
        for (int i = 0; i < l_nonFindKeys.Count; i++)
        {
            // Results are logged in batches of 200. With 450 keys, two logs of 200 keys are
            // followed by a final log of 50 keys with Total : 450.
            if (i > 0 && i % 200 == 0)
            {
                Debug.Log("Result : " + l_result);
                l_result = string.Empty;
            }

            l_result += l_nonFindKeys[i].ToString() + ", ";
        }

        Debug.Log("Result : " + l_result + "\nTotal : " + l_nonFindKeys.Count);
    }
}
