using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

namespace Revolt3.Tests
{
    public enum HostTestMode { Off, Fast }

    // A screen as a descriptor gives it: a button's handler, serialized values, a button field.
    public class HostTestScreen : MonoBehaviour
    {
        public UIButton BtnOk;
        [SerializeField] float m_ShowTime;
        public HostTestMode m_Mode;
        public int clicks;
        public float ShowTime { get { return m_ShowTime; } }

        void OnClick_Ok() { clicks++; }
    }

    // Records, frame by frame, what Input says of the back key.
    public class HostTestKeys : MonoBehaviour
    {
        public List<string> frames = new List<string>();

        void Update()
        {
            frames.Add((Input.GetKeyDown(KeyCode.Escape) ? "down" : "") + (Input.GetKey(KeyCode.Escape) ? "+held" : "") + (Input.GetKeyUp(KeyCode.Escape) ? "up" : ""));
        }
    }

    // The host-side rules the player's commands rest on: a descriptor's `button` and `set` on an instantiated
    // screen, and a pressed key (the back key) that is down for one frame.
    [Collection("Player")]
    public class EngineHostTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "rv3host-" + Guid.NewGuid().ToString("N"));
        readonly string resources = UnityEngine.Player.ResourcesPath;

        public EngineHostTests()
        {
            UnityEngine.Player.Reset();
        }

        public void Dispose()
        {
            UnityEngine.Player.Reset();
            UnityEngine.Player.ResourcesPath = resources;
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        [Fact]
        public void DescriptorButtonCallsTheClonesHandlerAndSetValuesReachTheClone()
        {
            Directory.CreateDirectory(Path.Combine(dir, "UI"));
            File.WriteAllLines(Path.Combine(dir, "UI", "Screen.prefab"), new[]
            {
                "component Revolt3.Tests.HostTestScreen",
                "child Title UILabel",
                "button Panel/BtnOk OnClick_Ok   # the field BtnOk points at it",
                "set m_ShowTime 0.5",
                "set m_Mode Fast",
                "set Title:text \"Garage # 1\"",
            });
            UnityEngine.Player.ResourcesPath = dir;

            GameObject asset = Resources.Load<GameObject>("UI/Screen");
            GameObject clone = (GameObject)UnityEngine.Object.Instantiate(asset);
            UnityEngine.Player.Frame();
            HostTestScreen screen = clone.GetComponent<HostTestScreen>();
            Assert.Same(clone.transform.Find("Panel/BtnOk").gameObject, screen.BtnOk.gameObject);

            UICamera.Click(screen.BtnOk.gameObject);
            Assert.Equal(1, screen.clicks);
            Assert.Equal(0, asset.GetComponent<HostTestScreen>().clicks);
            Assert.Equal(0.5f, screen.ShowTime);
            Assert.Equal(HostTestMode.Fast, screen.m_Mode);
            Assert.Equal("Garage # 1", clone.transform.Find("Title").GetComponent<UILabel>().text);
        }

        [Fact]
        public void PressedKeyIsDownForOneFrameAndUpTheNext()
        {
            HostTestKeys keys = new GameObject("Keys").AddComponent<HostTestKeys>();
            UnityEngine.Player.Frame();
            UnityEngine.Player.PressKey(KeyCode.Escape);
            for (int i = 0; i < 3; i++) UnityEngine.Player.Frame();
            Assert.Equal(new[] { "", "down+held", "up", "" }, keys.frames);
        }
    }
}
