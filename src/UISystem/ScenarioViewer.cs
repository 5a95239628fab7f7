using UnityEngine;

namespace UISystem
{
    // Developer tool: plays a race scenario (RV3_ScenarioTable) on its own. While it exists,
    // uScenario_Race only closes at the end of the talk instead of going on to the race or the lobby.
    public class ScenarioViewer : MonoBehaviour
    {
        public static ScenarioViewer Instance { get; private set; }

        [SerializeField]
        private int scenarioID_ = 1;

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            if (Instance == this)
                Instance = null;
        }

        public void OnClick_Play()
        {
            UIManager.Instance.OpenSubUI(eSubUI.SU_SCENARIO_RACE,
                new ScenarioRaceUIValue(scenarioID_, ScenarioRaceUIValue.eNextAction.NONE));
        }
    }
}
