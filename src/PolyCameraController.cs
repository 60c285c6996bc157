using System;
using UnityEngine;

/// <summary>
/// Moves and zooms the orthographic camera over the picture: dragging moves the world with the finger
/// (the camera goes against the screen delta), zoom stays between minOrthCamSize and maxOrthCamSize
/// times the start size, and a press released where it began is a click in the world.
/// </summary>
public class PolyCameraController : MonoBehaviour
{
    [SerializeField]
    private Camera _targetCamera;
    // The camera that shows the tray; the target camera when there is none.
    public Camera previewCamera;
    public float minOrthCamSize = 0.2f;
    public float maxOrthCamSize = 1f;
    // Share of the screen at each edge outside the defined view.
    public float definedViewBorder = 0.1f;
    public float dragSpeedRatio = 1f;
    public float clickDistance = 10f;
    public Action<Vector3> onClickWorldPositionInNearPlane;

    float cameraStartSize;
    Vector3 cameraStartPosition;
    float startDragSpeedRatio;
    Vector3 clickStartPosition;

    public Camera targetCamera
    {
        get { return _targetCamera; }
    }

    public float CameraStartSize
    {
        get { return cameraStartSize; }
    }

    public float CameraSizeChangeDelta
    {
        get { return _targetCamera.orthographicSize / cameraStartSize; }
    }

    void Awake()
    {
        if (_targetCamera == null)
        {
            _targetCamera = Camera.main;
        }
        cameraStartSize = _targetCamera.orthographicSize;
        cameraStartPosition = _targetCamera.transform.position;
        startDragSpeedRatio = dragSpeedRatio;
    }

    public void OnStartClick(Vector3 screenPosition)
    {
        clickStartPosition = screenPosition;
    }

    public void OnEndClick(Vector3 screenPosition)
    {
        if ((screenPosition - clickStartPosition).magnitude <= clickDistance && onClickWorldPositionInNearPlane != null)
        {
            onClickWorldPositionInNearPlane(GetWorldPointByScreenPosition(screenPosition, 0));
        }
    }

    public void OnDrag(Vector3 position, Vector3 delta)
    {
        OnDrag(delta);
    }

    public void OnDrag(Vector3 delta)
    {
        float worldPerPixel = 2f * _targetCamera.orthographicSize / Screen.height;
        delta.z = 0;
        _targetCamera.transform.position -= delta * worldPerPixel * dragSpeedRatio;
    }

    public void OnCamScale(float delta)
    {
        _targetCamera.orthographicSize = Mathf.Clamp(_targetCamera.orthographicSize + delta, minOrthCamSize * cameraStartSize, maxOrthCamSize * cameraStartSize);
    }

    public Vector3 GetWorldPointByScreenPosition(Vector2 screenPosition, float z)
    {
        Vector3 world = _targetCamera.ScreenToWorldPoint(screenPosition);
        world.z = z;
        return world;
    }

    public Vector3 GetPreviewWorldPointByScreenPosition(Vector2 screenPosition, float z)
    {
        Vector3 world = (previewCamera != null ? previewCamera : _targetCamera).ScreenToWorldPoint(screenPosition);
        world.z = z;
        return world;
    }

    public bool IsInCameraView(Vector3 worldPosition)
    {
        return IsInScreen(worldPosition, 0);
    }

    public bool IsInDefinedView(Vector3 worldPosition)
    {
        return IsInScreen(worldPosition, definedViewBorder);
    }

    bool IsInScreen(Vector3 worldPosition, float border)
    {
        Vector3 p = _targetCamera.WorldToScreenPoint(worldPosition);
        return p.x >= Screen.width * border && p.x <= Screen.width * (1 - border) && p.y >= Screen.height * border && p.y <= Screen.height * (1 - border);
    }

    public void OnRevertToStartPosition()
    {
        _targetCamera.transform.position = cameraStartPosition;
        _targetCamera.orthographicSize = cameraStartSize;
    }

    public void OnRevetDragSpeedRatio()
    {
        dragSpeedRatio = startDragSpeedRatio;
    }
}
