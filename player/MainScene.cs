// The host's part of scene "Main": the objects the scene held, with the values it serialized (Unity loads the scene; here code builds it).
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Revolt3.Player
{
    public static class MainScene
    {
        /// <summary>Scene objects whose serialized parts need prefabs: descriptors under Resources/Scene/Main/, in the order they wake.</summary>
        static readonly string[] s_Prefabs =
        {
            "UserData", "DataManager", "ResourceManager", "CoroutineMgr", "AnalyticsManager", "NativeServiceMgr", "IABMgr",
            "FaceBookMgr", "AdsManager", "LocalizingManager", "NetworkManager", "LobbyManager", "ReplayMgr", "CameraManager",
            "CarManager", "LightManager", "QualityManager", "GameManager",
        };
        /// <summary>The UI pieces that live under the UIRoot.</summary>
        static readonly string[] s_UIPrefabs = { "uBlind", "uWaiting", "uExitMenu", "NoticeMgr", "uTopMsg", "uTutorialMgr" };

        /// <summary>Builds scene "Main": the objects wake in order, then the frames Start them.</summary>
        public static void Build()
        {
            BuildUIRoot();
            foreach (string name in s_Prefabs)
            {
                GameObject go = Spawn(name, null);
                if (name == "UserData") go.tag = Constants.Tag.UserData;
                if (name == "AdsManager") Set(go.GetComponent<AdsManager>(), "m_AdsList", new List<AdsBase>(go.GetComponentsInChildren<AdsBase>()));
            }
        }

        static GameObject Spawn(string name, Transform parent)
        {
            GameObject prefab = Resources.Load<GameObject>("Scene/Main/" + name);
            if (prefab == null) throw new InvalidOperationException("Scene object Resources/Scene/Main/" + name + ".prefab is missing");
            GameObject go = Object.Instantiate(prefab, parent);
            go.name = name;
            return go;
        }

        // The NGUI UIRoot with the UIManager, its camera, the main/sub/tool-tip roots, the screen-out panel and the sub-UI background.
        static void BuildUIRoot()
        {
            GameObject root = new GameObject("UI Root");
            root.SetActive(false);
            root.AddComponent<UIRoot>();
            root.AddComponent<UIPanel>();
            UISystem.UIManager manager = root.AddComponent<UISystem.UIManager>();
            GameObject camera = Child(root.transform, "Camera", typeof(Camera), typeof(UICamera));
            Set(manager, "uiCamera_", camera.GetComponent<UICamera>());
            Set(manager, "mainUIRoot_", Child(camera.transform, "MainUIRoot", typeof(UIPanel)).transform);
            Set(manager, "m_SubUIRootList", new List<Transform> { Child(camera.transform, "SubUIRoot", typeof(UIPanel)).transform });
            Set(manager, "toolTipUIRoot_", Child(camera.transform, "ToolTipUIRoot", typeof(UIPanel)).transform);
            Set(manager, "screenOutPanel_", Child(camera.transform, "ScreenOutPanel", typeof(UIPanel)).transform);
            Set(manager, "subUIBg_", Child(camera.transform, "SubUIBg", typeof(UISprite)).GetComponent<UISprite>());
            camera.transform.Find("SubUIRoot").GetComponent<UIPanel>().depth = 200;
            camera.transform.Find("ScreenOutPanel").GetComponent<UIPanel>().depth = 1000;
            root.SetActive(true);
            foreach (string name in s_UIPrefabs) Spawn(name, camera.transform);
        }

        static GameObject Child(Transform parent, string name, params Type[] components)
        {
            GameObject go = new GameObject(name, components);
            go.transform.parent = parent;
            return go;
        }

        static void Set(object target, string field, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(target, value); return; }
            }
            throw new MissingFieldException(target.GetType().Name, field);
        }
    }
}
