/*
 * Controls the camera's orthographic zoom from the mouse wheel, as a singleton on the camera
 * object: wheel up shrinks orthographicSize by ScrollSpeed and wheel down grows it, clamped to
 * MaxZoomIn or MaxZoomOut. Scrolling is ignored while any of three UIStatus windows is open or the
 * pointer is over a UI element. Awake keeps the first instance and destroys the GameObjects of
 * later duplicates, Start applies StartZoom, and two public methods set a fixed size on entry and
 * restore a given size on exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraZoom : MonoBehaviour
{
    public static CameraZoom instance;

    public float MaxZoomOut;
    public float MaxZoomIn;
    public int ScrollSpeed;
    public float StartZoom = 545.4f;
    public Camera gameCamera;

    Vector2 resolution;

    void Awake()
    {
        gameCamera = this.GetComponent<Camera>();
        resolution = new Vector2(gameCamera.pixelWidth, gameCamera.pixelHeight);
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            // This removes the whole GameObject, camera included, not just this component.
            Destroy(gameObject);
        }
    }

    void Start()
    {
        gameCamera.orthographicSize = resolution.y / 2 * (0.01f);
        gameCamera.orthographicSize = StartZoom;
    }
    void Update()
    {
        if (Input.GetAxis("Mouse ScrollWheel") > 0f) // zoom in
        {
            if (
                UIStatus.mapWindowOpen == true ||
                UIStatus.operationWindowOpen == true ||
                UIStatus.utilityWindowOpen == true)
            {
                return; // don't zoom in on windows
            }
            if (EventSystem.current.IsPointerOverGameObject())
                return; // don't zoom in on UI elements
            gameCamera.orthographicSize -= ScrollSpeed;
            // With size 12, ScrollSpeed 5 and MaxZoomIn 10, the size drops to 7 and is clamped
            // back to 10.
            if (gameCamera.orthographicSize <= MaxZoomIn)
            {
                gameCamera.orthographicSize = MaxZoomIn;
                return;
            }
        }

        else if (Input.GetAxis("Mouse ScrollWheel") < 0f) // zoom out
        {
            if (
                UIStatus.mapWindowOpen == true ||
                UIStatus.operationWindowOpen == true ||
                UIStatus.utilityWindowOpen == true)
            {
                return; // don't zoom in on windows
            }
            if (EventSystem.current.IsPointerOverGameObject())
                return; // don't zoom in on UI elements
            gameCamera.orthographicSize += ScrollSpeed;
            if (gameCamera.orthographicSize >= MaxZoomOut)
            {
                gameCamera.orthographicSize = MaxZoomOut;
                return;
            }
        }
    }

    public void ZoomCameraOnEntry()
    {
        gameCamera.orthographicSize = 10;
    }

    public void UnZoomCameraOnExit(float _input)
    {
        gameCamera.orthographicSize = _input;
    }

}
