/*
 * Turns on a speed blur or an underwater wave on this camera object according to the local
 * player's state. Start adds any effect component not assigned in the inspector, adding the speed
 * blur only when the quality options allow it. Start and OnEnable both reset the state to NONE
 * with both effects disabled. Each FixedUpdate compares CheckPostEffect's result with m_Type,
 * swaps the effects when they differ, then drives the active effect's UpdateShader.
 */
using UnityEngine;
using System;

public class PostEffectManager : MonoBehaviour
{
    public enum POSTEFFECT_TYPE
    {
        NONE = 0,           //< nothing to effect.
        SPEED = 1,          //< speed blur effect
        UNDERWATER = 2,     //< under water effect
        MAX = 3,
    }

    POSTEFFECT_TYPE m_Type;

    //< transform.
    private Transform m_Tr;

    private CameraPlatformBase m_CPB;

    [SerializeField]
    OutCircleBlur m_SpeedBlur = null;   //< speed blur effect script.

    [SerializeField]
    UnderWaterWave m_WaterBlur = null;  //< under water effect script.

    void Awake()
    {
        m_Tr = this.transform;
        // Looked up on this object and its parents; it may be null, and it is passed as is to the
        // speed blur on each physics step.
        m_CPB = GetComponentInParent<CameraPlatformBase>();
    }

    // Use this for initialization
    void Start()
    {
		// With NOT_USE_ACCELSHADER set and nothing assigned in the inspector, m_SpeedBlur stays
		// null and the SPEED type then changes nothing.
		if ( QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_USE_ACCELSHADER) == false )
        {
            if (m_SpeedBlur == null)
            {
                m_SpeedBlur = m_Tr.gameObject.AddComponent<OutCircleBlur>();
            }
        }

        if (m_WaterBlur == null)
        {
            m_WaterBlur = m_Tr.gameObject.AddComponent<UnderWaterWave>();
        }

        // OnEnable runs before Start, so components added just above get disabled only here.
        InitShader();
    }

    void InitShader()
    {
        m_Type = POSTEFFECT_TYPE.NONE;

        if (m_SpeedBlur != null)
        {
            m_SpeedBlur.enabled = false;
        }

        if (m_WaterBlur != null)
        {
            m_WaterBlur.enabled = false;
        }
    }

    void OnEnable()
    {
        InitShader();
    }

    void FixedUpdate()
    {
        POSTEFFECT_TYPE checkType = CheckPostEffect();

        if (m_Type.Equals(checkType) == false)
        {
            // For NONE, SetUsingShader returns without touching m_Type, which is why m_Type is
            // assigned again below.
            SetUsingShader(m_Type, false);

            SetUsingShader(checkType, true);

            m_Type = checkType;
        }

        switch (m_Type)
        {
            case POSTEFFECT_TYPE.SPEED:
                {
                    if (m_SpeedBlur != null)
                    {
                        m_SpeedBlur.UpdateShader(m_CPB);
                    }
                }
                break;
            case POSTEFFECT_TYPE.UNDERWATER:
                {
                    if (m_WaterBlur != null)
                    {
                        m_WaterBlur.UpdateShader();
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Check the state of the player, whether effect is used or not
    /// </summary>
    POSTEFFECT_TYPE CheckPostEffect()
    {
        // NONE only when there is no local player; otherwise the speed blur is chosen whenever the
        // car is out of water, whatever its speed.
        POSTEFFECT_TYPE eType = POSTEFFECT_TYPE.NONE;

        Revolt3.Car.CarController cPlayer = Revolt3.Library.Singleton<Revolt3.PlayerManager>.Instance.LocalPlayer;
        
        if (cPlayer != null)
        {
            if (cPlayer.IsInWater)
            {
                eType = POSTEFFECT_TYPE.UNDERWATER;
            }
            else
            {
                eType = POSTEFFECT_TYPE.SPEED;
            }
        }

        return eType;
    }

    void SetUsingShader(POSTEFFECT_TYPE eType, bool isUsing)
    {
        switch (eType)
        {
            case POSTEFFECT_TYPE.SPEED:
                {
                    if (m_SpeedBlur != null)
                    {
                        if (isUsing)
                        {
                            m_SpeedBlur.InitShader();
                        }
                        m_SpeedBlur.enabled = isUsing;
                    }
                }
                break;
            case POSTEFFECT_TYPE.UNDERWATER:
                {
                    if (m_WaterBlur != null)
                    {
                        if (isUsing)
                        {
                            m_WaterBlur.InitShader();
                        }
                        m_WaterBlur.enabled = isUsing;
                    }
                }
                break;
            default:
                return;
        }
        m_Type = eType;
    }
}
