/*
 * Draws a radial blur around a clear circle that follows the local player's car, with blur
 * strength rising with its speed. A caller resets the state with InitShader and then calls
 * UpdateShader repeatedly. IsUpdate lets at most one call through per 0.2 seconds of real time.
 * Each accepted call projects the car into the camera viewport, eases strength and clear radius
 * toward targets derived from speed, and hands them to SetShaderInfo. OnRenderImage then feeds the
 * stored values to the material every frame, or copies the image unchanged while the effect is
 * inactive.
 */
using MyData.Data;
using Revolt3;
using Revolt3.Car;
//using Revolt3.Game;
using Revolt3.Library;
using UnityEngine;
using UnityEngine.UI;

//원그래 끄트머리 아웃포커스 쉐이더
[ExecuteInEditMode]
[AddComponentMenu("Image Effects/OutCircleBlur")]
[RequireComponent(typeof(Camera))]
public class OutCircleBlur : ImageEffectBase
{
    #region var, property
    /// <summary>
    /// Seconds of unscaled real time that must pass between two accepted UpdateShader passes; the
    /// test is strict, so exactly 0.2 seconds is still rejected.
    /// </summary>
    private const float EFFECT_UPDATE_TIME = 0.2f;

    /// <summary>
    /// Gate read by OnRenderImage; only SetShaderInfo turns it on, when the computed strength is
    /// nonzero.
    /// </summary>
    private bool m_IsActive = false;
    /// <summary>
    /// Eased values carried from one accepted update to the next so strength and clear radius
    /// change gradually; InitShader zeroes them.
    /// </summary>
    private float m_CurStrength = 0;
    private float m_CurIgnoreRadius = 0;
    /// <summary>
    /// Real-time stamp of the last accepted update; zero means no stamp yet, and IsUpdate then
    /// stamps the current time and rejects that call.
    /// </summary>
    private float m_UpdateTime = 0f;

    [SerializeField]
    private float m_Dist = 2f;
    [SerializeField]
    [Range(0f, 10f)]
    private float m_Strength = 3;
    [SerializeField, Range(0f, 1f)]
    private float m_OffsetX = 0.5f;
    [SerializeField, Range(0f, 1f)]
    private float m_OffsetY = 0.5f;
    /// <summary>
    /// Overwritten by SetShaderInfo while target-driven updates are enabled.
    /// </summary>
    [SerializeField]
    [Range(0f, 10f)]
    private float m_IgnoreRadius = 0.75f;//블러 쉐이더 적용 안하는 원의 반지름 

    /// <summary>
    /// When false, SetShaderInfo ignores computed values, so the inspector values for offset,
    /// strength and radius and the current active flag stay in force.
    /// </summary>
    [SerializeField]
    private bool m_IsTestByTargetInfo = true;
    /// <summary>
    /// Speed band mapped onto strength: at or below m_MinSpeed the target strength is zero, and at
    /// or above m_MaxSpeed it is m_MaxNormalStrength.
    /// </summary>
    [SerializeField]
    private float m_MinSpeed = 100f;
    [SerializeField]
    private float m_MaxSpeed = 150f;
    [SerializeField]
    [Range(0f, 10f)]
    private float m_MaxNormalStrength = 2.7f;
    /// <summary>
    /// Target clear radius, chosen by whether the camera platform reports nitro in use; the nitro
    /// default is smaller, so more of the screen blurs.
    /// </summary>
    [SerializeField, Range(0f, 10f)]
    private float m_IgnoreRadiusNormal = 0.9f;
    [SerializeField]
    [Range(0f, 10f)]
    private float m_IgnoreRadiusNitro = 0.4f;

    public float GetMinSpeed
    {
        get
        {
            return m_MinSpeed;
        }
    }
    public float GetMaxSpeed
    {
        get
        {
            return m_MaxSpeed;
        }
    }
    public float GetMaxNormalStrength
    {
        get
        {
            return m_MaxNormalStrength;
        }
    }
    public float GetIgnoreRadiusNormal
    {
        get
        {
            return m_IgnoreRadiusNormal;
        }
    }
    public float GetIgnoreRadiusNitro
    {
        get
        {
            return m_IgnoreRadiusNitro;
        }
    }
    #endregion

    #region MonoBehaviour
    private void Awake()
    {
        // Falls back to looking the shader up by name only when none was assigned.
        if(null == shader)
        {
            shader = Shader.Find("Image Effects/OutCircleBlur");
        }
    }
    protected override void Start()
    {
        base.Start();
        // Starts disabled so frames pass through untouched until SetShaderInfo sees a nonzero
        // strength.
        m_IsActive = false;
    }
    private void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (null != shader && true == m_IsActive)
        {
            // The source is bound to _MainTex by hand because the blit below passes no source
            // texture, only the material.
            material.SetTexture("_MainTex", source);
            material.SetFloat("_Dist", m_Dist);
            material.SetFloat("_Strength", m_Strength);
            material.SetFloat("_OffsetX", m_OffsetX);
            material.SetFloat("_OffsetY", m_OffsetY);
            material.SetFloat("_IgnoreRadius", m_IgnoreRadius);
            Graphics.Blit(null, destination, material);
        }
        else
            Graphics.Blit(source, destination);
    }
    #endregion

    #region public
    /// <summary>
    /// Restarts the easing from zero and clears the timestamp, so the next UpdateShader call only
    /// arms the 0.2 second throttle.
    /// </summary>
    public void InitShader()
    {
        m_CurStrength = 0.0f;
        m_CurIgnoreRadius = 0.0f;
        m_UpdateTime = 0.0f;
    }
    private bool IsUpdate()
    {
        if (true == m_UpdateTime.Equals(0f))
            m_UpdateTime = Time.realtimeSinceStartup;

        if (Time.realtimeSinceStartup - m_UpdateTime <= EFFECT_UPDATE_TIME)
            return false;

        m_UpdateTime = Time.realtimeSinceStartup;
        return true;
    }
    public void UpdateShader(CameraPlatformBase cCPB)
    {
        if (false == IsUpdate())
            return;

        if (null == cCPB)
            return;

        if (null == PlayerManager.Instance)
            return;

        Camera cCamera = cCPB.GetCamera();
        if (null == cCamera)
            return;

        CarController car = PlayerManager.Instance.LocalPlayer;
        if (null == car)
            return;

        float fMin = 0f, fMax = 0f;
        float fX = 0.5f, fY = 0.5f;
        float fStrength = 0f;
        float fIgnoreRadius = 0f;
        float fTargetStrength = 0f;
        // Easing factor per accepted update; with a 0.016 second frame it is 0.048. Time.deltaTime
        // is the last frame's length, not the throttle interval.
        float fDeltaTime = Time.deltaTime * 3f;

        float fGap = GetMaxSpeed - GetMinSpeed;
        // At or below the minimum speed, the blur stays centered at 0.5, 0.5 with a target
        // strength of zero; m_CurIgnoreRadius is left untouched while a radius of zero is passed
        // on.
        if (car.CurrentSpeed > GetMinSpeed && fGap > 0f)
        {
            Vector3 cPos = cCamera.WorldToViewportPoint(car.transform.position);
            // Viewport coordinates run 0 to 1 across the screen; clamping keeps the blur center on
            // screen when the car lies off to a side.
            fX = Mathf.Clamp01(cPos.x);
            fY = Mathf.Clamp01(cPos.y);
            if (fGap > 0f)
            {
                float fSpeed = Mathf.Clamp(car.CurrentSpeed, GetMinSpeed, GetMaxSpeed) - GetMinSpeed;
                // Example with defaults: speed 125 gives (125 - 100) / 50 * 2.7 = 1.35.
                fTargetStrength = (fSpeed / fGap) * GetMaxNormalStrength;
                fIgnoreRadius = cCPB.UseNitro ? GetIgnoreRadiusNitro : GetIgnoreRadiusNormal;

                fMin = Mathf.Min(m_CurIgnoreRadius, fIgnoreRadius);
                fMax = Mathf.Max(m_CurIgnoreRadius, fIgnoreRadius);
                // Lerp always starts from the smaller of current and target, so a rising value
                // creeps up by the factor while a falling one lands near the target at once:
                // current 0.9 and target 0.4 give 0.4 + 0.5 * 0.048 = 0.424.
                fIgnoreRadius = m_CurIgnoreRadius = Mathf.Lerp(fMin, fMax, fDeltaTime);
            }
        }

        fMin = Mathf.Min(m_CurStrength, fTargetStrength);
        fMax = Mathf.Max(m_CurStrength, fTargetStrength);
        // Same easing for strength: from 0 toward 2.7 with factor 0.048 gives 0.1296.
        fStrength = m_CurStrength = Mathf.Lerp(fMin, fMax, fDeltaTime);

        SetShaderInfo(
            fX,
            fY,
            fStrength,
            fIgnoreRadius);
    }
    #endregion

    #region private
    private void SetShaderInfo(
        float fOffsetX,
        float fOffsetY,
        float fStrength,
        float fIgnoreRadius)
    {
        if (false == m_IsTestByTargetInfo)
            return;

        m_OffsetX = fOffsetX;
        m_OffsetY = fOffsetY;
        m_Strength = fStrength;
        m_IgnoreRadius = fIgnoreRadius;
        // Any nonzero strength, however small, keeps the effect on.
        m_IsActive = !fStrength.Equals(0f);
    }
    #endregion
}
