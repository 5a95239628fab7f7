/*
 * Camera image effect that passes a centre, radius and amplitude to a wave shader every rendered
 * frame. Awake looks the shader up by name when none is assigned, and Start gives the camera a
 * blue background. Other code animates the ripple by calling InitShader once and then UpdateShader
 * every frame.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("Image Effects/UnderWaterWave")]
[RequireComponent(typeof(Camera))]
public class UnderWaterWave : ImageEffectBase
{
    [SerializeField]
    [Range(0f, 1f)]
    private float m_CX = 0.5f;
    [SerializeField]
    [Range(0f, 1f)]
    private float m_CY = 0.5f;
    [SerializeField]
    [Range(0f, 1f)]
    private float m_Radius = 0.2f;
    [SerializeField, Range(0f, 1f)]
    private float m_Amplitude = 0.05f;

    #region ANIMATION_INFO
    [SerializeField]
    [Range(0f, 5f)]
    private float m_LoopingTime = 1f;
    [SerializeField]
    [Range(0f, 2f)]
    private float m_MaxRadius = 0.8f;
    #endregion

    #region MonoBehaviour
    private void Awake()
    {
        if (null == shader)
        {
            shader = Shader.Find("Image Effects/UnderWaterWave");
        }
    }
    protected override void Start()
    {
        base.Start();

        Camera cCamera = GetComponent<Camera>();
        cCamera.backgroundColor = new Color(0f, 0.4f, 0.7f, 1f);
    }
    private void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if (null != shader)
        {
            // The blit below has a null source, so the camera image reaches the shader only
            // through this texture.
            material.SetTexture("_MainTex", src);
            material.SetFloat("_CenterX", m_CX);
            material.SetFloat("_CenterY", m_CY);
            material.SetFloat("_Radius", m_Radius);
            material.SetFloat("_Amplitude", m_Amplitude);
            Graphics.Blit(null, dest, material);
        }
        else
            Graphics.Blit(src, dest);
    }
    #endregion

    #region public
    public void InitShader()
    {
        m_Radius = 0f;
    }
    public void UpdateShader()
    {
        // The radius grows by m_MaxRadius every m_LoopingTime seconds. For example, with 0.8 over
        // 1 second and a 0.02 s frame, it grows by 0.016.
        m_Radius += Time.deltaTime * m_MaxRadius / m_LoopingTime;
        // Once the radius reaches m_MaxRadius, Repeat wraps it back toward 0, so the ripple
        // restarts.
        m_Radius = Mathf.Repeat(m_Radius, m_MaxRadius);
    }
    #endregion
}
