/*
 * Builds a bit mask of quality options once, in Awake, from the graphics device, and exposes it
 * through a static instance for IsGameOption queries. The draw-distance and off-camera options are
 * always added. OpenGL ES 2 devices also lose the accel shader, the high car shader and in-frame
 * car drawing, and a vendor string exactly equal to "Intel" loses the last two.
 */
using UnityEngine;

public class QualityManager : MonoBehaviour
{
    private static QualityManager m_Instance = null;
    /// <summary>
    /// Null until Awake runs; the last instance to wake replaces it.
    /// </summary>
    public static QualityManager Instance { get { return m_Instance; } }

    private int m_GameQuality;
    public int GameQuality { get { return m_GameQuality; } }

    private readonly string m_IntelVendor = "Intel";

    //< called at 1st frame
    void Awake()
    {
        m_Instance = this;

        CheckQuality();
    }

	public bool IsGameOption( eQUALITY_OPTION eOpt )
	{
		if( m_GameQuality.Equals(0) ) return false;

		// A zero mask answers false; otherwise any bit shared by the mask and the option counts as
		// set.
		return ( ( m_GameQuality & (int)eOpt ) != 0 ) ? true : false;
	}

    /// <summary>
    /// Set Game quality by user's Graphic Device.
    /// </summary>
    void CheckQuality()
    {
        AddOption(eQUALITY_OPTION.NOT_DRAW_OUT_OF_DIST);

        AddOption(eQUALITY_OPTION.NOT_DRAW_OUT_OF_CAMERA);

        //< Graphic Device is OpenGL ES 2
        if (SystemInfo.graphicsDeviceType.Equals(UnityEngine.Rendering.GraphicsDeviceType.OpenGLES2))
        {
            AddOption(eQUALITY_OPTION.NOT_USE_ACCELSHADER);
            AddOption(eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER);
            AddOption(eQUALITY_OPTION.NOT_DRAW_CAR_INFRAME);
        }

        if (SystemInfo.graphicsDeviceVendor.Equals(m_IntelVendor))
        {
            AddOption(eQUALITY_OPTION.NOT_USE_CAR_HIGHSHADER);
            AddOption(eQUALITY_OPTION.NOT_DRAW_CAR_INFRAME);
        }
    }

    void AddOption(eQUALITY_OPTION eOpt)
    {
        int iOpt = (int)eOpt;
        //< If the quality options are empty
        if (m_GameQuality.Equals(0) || (m_GameQuality & iOpt) == 0)
        {
            m_GameQuality |= iOpt;
        }
    }
}
