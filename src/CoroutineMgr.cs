/*
 * Runs coroutines on helper CoroutinePlayer components grouped by whichever main or sub UI screen
 * is current, so all coroutines started under one screen can be stopped together. GetPlayer asks
 * UIManager for the current screen type and lazily adds one CoroutinePlayer per type to this
 * manager's own GameObject. StartCoroutine routes through GetPlayer, and stopping by screen type
 * removes and destroys that component, which ends every coroutine it was running. The dictionaries
 * and object are static, so Awake must have run before any start call.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CoroutineMgr : MonoBehaviour {
    static GameObject myObj;

    /// <summary>
    /// Each UI type maps to at most one player; ContainsKey checks in GetPlayer keep Add from
    /// seeing a duplicate key.
    /// </summary>
    static Dictionary<eMainUI, CoroutinePlayer> playerMainSet = new Dictionary<eMainUI, CoroutinePlayer>();
    static Dictionary<eSubUI, CoroutinePlayer> playerSubSet = new Dictionary<eSubUI, CoroutinePlayer>();

    void Awake() {
        myObj = gameObject;
    }

    void OnDestroy() {
        // The static state outlives this object, so it is cleared here; otherwise later lookups
        // would return destroyed components.
        myObj = null;
        playerMainSet.Clear();
        playerSubSet.Clear();
    }

    static CoroutinePlayer GetPlayer(bool _IsMainUIType) {
        CoroutinePlayer _player = null;
        if(_IsMainUIType) {
            eMainUI _curUI = UISystem.UIManager.Instance.GetCurMainUIType();

            if(playerMainSet.ContainsKey(_curUI)) {
                _player = playerMainSet[_curUI];
            } else {
                _player = myObj.AddComponent<CoroutinePlayer>();
                _player.objectName = _curUI.ToString();
                playerMainSet.Add(_curUI, _player);
            }
        } else {
            eSubUI _curUI = UISystem.UIManager.Instance.GetCurSubUIType();

            if(playerSubSet.ContainsKey(_curUI)) {
                _player = playerSubSet[_curUI];
            } else {
                _player = myObj.AddComponent<CoroutinePlayer>();
                _player.objectName = _curUI.ToString();
                playerSubSet.Add(_curUI, _player);
            }
        }
        return _player;
    }

    /// <summary>
    /// Defaults to the sub UI group; for example, two calls with _IsMainUIType true while the same
    /// main UI is current share one component named after that UI type.
    /// </summary>
    static public Coroutine StartCoroutine(IEnumerator _cor, bool _IsMainUIType = false) {
        return GetPlayer(_IsMainUIType).StartCoroutine(_cor);
    }

    static public void StopCoroutine(eMainUI _mainUI) {
        if(playerMainSet.ContainsKey(_mainUI)) {
            CoroutinePlayer _player = playerMainSet[_mainUI];
            playerMainSet.Remove(_mainUI);
            Destroy(_player);
        }
    }

    static public void StopCoroutine(eSubUI _subUI) {
        if(playerSubSet.ContainsKey(_subUI)) {
            CoroutinePlayer _player = playerSubSet[_subUI];
            playerSubSet.Remove(_subUI);
            Destroy(_player);
        }
    }

    /// <summary>
    /// Which player started _cor is not recorded, so each player in the chosen group is asked to
    /// stop it.
    /// </summary>
    static public void StopCoroutine(Coroutine _cor, bool _IsMainUIType = false) {
        if(_IsMainUIType) {
            foreach(CoroutinePlayer _player in playerMainSet.Values) {
                _player.StopCoroutine(_cor);
            }
        } else {
            foreach(CoroutinePlayer _player in playerSubSet.Values) {
                _player.StopCoroutine(_cor);
            }
        }
    }
}
