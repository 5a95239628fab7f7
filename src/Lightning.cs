/*
 * Draws a jagged bolt each frame from this object to a randomly jittered point near a target.
 * LateUpdate picks the end point and builds a random walk of line vertices toward it, gives the
 * line random start and end widths, and moves an optional light to the end. SetTarget stores the
 * target and shows the object only while one is set. LateUpdate hides the object again once the
 * target becomes null.
 */
using UnityEngine;

public class Lightning : MonoBehaviour
{
    #region properties
    [SerializeField]
    private Light endLight = null;
    [SerializeField]
    private Transform target_ = null;
    [System.NonSerialized]
    private LineRenderer lineRenderer_ = null;
    [SerializeField]
    private float maxDeviate_ = 2.0f;
    [SerializeField]
    private float miterPerVertices_ = 1.0f;
    [SerializeField]
    private float endPointRangeMinMax_ = 5.0f;
    [SerializeField]
    private float lightningStartWidthMin_ = 1.0f;
    [SerializeField]
    private float lightningStartWidthMax_ = 1.0f;
    [SerializeField]
    private float lightningEndWidthMin_ = 1.0f;
    [SerializeField]
    private float lightningEndWidthMax_ = 1.0f;
    [System.NonSerialized]
    private Vector3 endPoint_ = Vector3.zero;
    #endregion

    public void Start()
    {
        // LateUpdate draws through this renderer, so the object needs a LineRenderer.
        lineRenderer_ = GetComponent<LineRenderer>();
        if (null == lineRenderer_)
            return;
    }

    public void SetTarget( Transform _Target )
    {
        target_ = _Target;

        if( null != target_ )
            gameObject.SetActive(true);
        else 
            gameObject.SetActive(false);
    }

    private void LateUpdate()
    {
        // A cleared target hides the object and stops drawing.
        if(null == target_)
        {
            this.gameObject.SetActive(false);
            return;
        }

        Vector3 startPoint = transform.position;
        
        endPoint_ = target_.transform.position;
        // Jitter each axis separately, so the end point falls inside a cube around the target.
        endPoint_.x = Random.Range(endPoint_.x - endPointRangeMinMax_, endPoint_.x + endPointRangeMinMax_);
        endPoint_.y = Random.Range(endPoint_.y - endPointRangeMinMax_, endPoint_.y + endPointRangeMinMax_);
        endPoint_.z = Random.Range(endPoint_.z - endPointRangeMinMax_, endPoint_.z + endPointRangeMinMax_);

        float distance = Vector3.Distance(endPoint_, startPoint);

        // For example, a distance of 7.5 with 1 vertex per unit gives 7 vertices, while a distance
        // of 1.2 gives 1, which is raised to 2 so both ends are always drawn.
        int vertices_length = Mathf.Max(2, (int)(distance * miterPerVertices_));
        var startWidth = Random.Range(lightningStartWidthMin_, lightningStartWidthMax_);
        var endWidth = Random.Range(lightningEndWidthMin_, lightningEndWidthMax_);

        lineRenderer_.SetVertexCount(vertices_length);
        lineRenderer_.SetWidth(startWidth, endWidth);

        Vector3 saveRandomPos = startPoint;
        Vector3 randomPos = Vector3.zero;

        // One straight-line step per vertex, measured from the start point.
        float calcX = (endPoint_.x - startPoint.x) / vertices_length;
        float calcY = (endPoint_.y - startPoint.y) / vertices_length;
        float calcZ = (endPoint_.z - startPoint.z) / vertices_length;

        lineRenderer_.SetPosition(0, startPoint);
       
        for (int i = 1; i < vertices_length; i++)
        {
            // Each vertex moves one step on from the previous one, plus a uniform offset in
            // [-maxDeviate_, maxDeviate_]. Offsets build up along the walk, which gives the jagged
            // shape.
            randomPos.x = Random.Range(saveRandomPos.x - maxDeviate_ + calcX, saveRandomPos.x + maxDeviate_ + calcX);
            randomPos.y = Random.Range(saveRandomPos.y - maxDeviate_ + calcY, saveRandomPos.y + maxDeviate_ + calcY);
            randomPos.z = Random.Range(saveRandomPos.z - maxDeviate_ + calcZ, saveRandomPos.z + maxDeviate_ + calcZ);

            lineRenderer_.SetPosition(i, randomPos);
            saveRandomPos = randomPos;
        }

        // Replaces the last vertex of the walk so the bolt always ends exactly at the end point.
        lineRenderer_.SetPosition(vertices_length - 1, endPoint_);

        if (endLight)
        {
            endLight.transform.position = endPoint_;
        }
    }
}
