/*
 * Persists across scene loads. At start it lists the car body prefab names from the
 * Resources/Car/Body folder under Application.dataPath. Key 1 swaps the current body for the next
 * name through ResourceManager, releasing the old body first. Key 2 forces a garbage collection,
 * and key 3 runs ResourceManager's unload coroutine.
 */
using System.IO;

using UnityEngine;

public class LoadCar : MonoBehaviour
{
    [SerializeField] private string[] carArray_ = null;
    [SerializeField] private int curCarId_ = 0;

    private GameObject bodyObj_ = null;

    [SerializeField]
    private string curCarName_ = string.Empty;

    private void Awake()
    {
        DontDestroyOnLoad(this);
    }

    private void Start()
    {
        string path = Values.MakeString(Application.dataPath, "/Resources/Car/Body/");
        carArray_ = System.IO.Directory.GetFiles(path, "*.prefab");

        for (int i = 0; i < carArray_.Length; ++i)
        {
            // Strips the folder prefix and extension, so "<path>Sedan.prefab" becomes "Sedan".
            carArray_[i] = carArray_[i].Replace(path, string.Empty);
            carArray_[i] = carArray_[i].Replace(".prefab", string.Empty);
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            LoadCarBody();
        }
        else if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            System.GC.Collect();
        }
        else if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            StartCoroutine(ResourceManager.Instance.UnLoadRes());
        }
    }

    private void LoadCarBody()
    {
        // If no prefabs were found, carArray_ is empty and this index throws.
        curCarName_ = carArray_[curCarId_];

        if (bodyObj_ != null)
            ResourceManager.Instance.ReleaseCarBody(bodyObj_);

        bodyObj_ = ResourceManager.Instance.GetCarBody(curCarName_);

        bodyObj_.transform.localPosition = Values.vector3Zero_;
        bodyObj_.transform.localRotation = Values.rotateZero_;
        bodyObj_.transform.localScale = Values.vector3One_;

        // Advancing after each load and wrapping to 0 cycles every body in order.
        ++curCarId_;

        if (curCarId_ >= carArray_.Length)
            curCarId_ = 0;
    }
}
