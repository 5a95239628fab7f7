// Stand-in for the old Standard Assets "Image Effects" base class (ImageEffectBase): render-only, keeps its shader and lazily made material; renders nothing.
using UnityEngine;

[RequireComponent(typeof(Camera))]
public class ImageEffectBase : MonoBehaviour
{
    public Shader shader;

    private Material m_Material;

    protected virtual void Start() { }

    protected Material material
    {
        get
        {
            if (m_Material == null)
            {
                m_Material = new Material(shader);
            }
            return m_Material;
        }
    }
}
