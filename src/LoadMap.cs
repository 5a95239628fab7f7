/*
 * Persists across scene loads and drives MapManager from number keys. Key 1 loads the configured
 * track and play type as a campaign, key 2 disables terrain objects and key 3 removes all.
 */
using UnityEngine;

public class LoadMap : MonoBehaviour
{
    [SerializeField] private int trackID_ = 0;
    [SerializeField] private MyData.Data.ePlayType modeType_ = MyData.Data.ePlayType.Speed;

    private void Awake()
    {
        DontDestroyOnLoad(this);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            StartCoroutine(MapManager.Instance.LoadTerrain(trackID_, modeType_, eGameMode.CAMPAIGN, 0, false));
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            MapManager.Instance.DisableTerrainObject();
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            MapManager.Instance.RemoveAll();
        }
    }
}
