/*
 * Turns Unity's legacy Input state into drag and pinch callbacks by comparing this frame's pointer
 * with the one kept from the last frame: bPressed and lastPosition carry that state, and bDragging
 * marks a drag that began here and so still owes an OnEndDrag.
 */
using System;
using UnityEngine;

/// <summary>
/// Reads the mouse (or the first touch) while enabled: a press, its moves and its release become
/// OnStartDrag, OnDrag(position, delta) and OnEndDrag; two fingers pinching become OnScale (positive
/// zooms out). A press held from before enabling starts nothing.
/// </summary>
public class PolyInputHandler : MonoBehaviour
{
    public Action<Vector3> OnStartDrag;
    public Action<Vector3, Vector3> OnDrag;
    public Action<Vector3> OnEndDrag;
    public Action<float> OnScale;
    public float pinchScaleSpeed = 0.01f;

    bool bPressed;
    bool bDragging;
    bool bLockDrag;
    Vector3 lastPosition;
    float lastPinchDistance;

    public void OnLockDrag(bool block)
    {
        bLockDrag = block;
    }

    /// <summary>
    /// Any touch wins over the mouse and counts as pressed; without touches the mouse position is
    /// still returned, pressed only while the left button is down.
    /// </summary>
    static bool GetPointer(out Vector3 position)
    {
        position = Input.mousePosition;
        if (Input.touchCount > 0)
        {
            position = Input.GetTouch(0).position;
            return true;
        }
        return Input.GetMouseButton(0);
    }

    void OnEnable()
    {
        Vector3 position;
        bPressed = GetPointer(out position);
        bDragging = false;
        lastPinchDistance = 0;
    }

    void Update()
    {
        if (Input.touchCount >= 2)
        {
            float distance = (Input.GetTouch(0).position - Input.GetTouch(1).position).magnitude;
            // The first pinch frame only records the distance; fingers 300 then 280 pixels apart
            // give (300 − 280) × 0.01 = 0.2. The early return leaves drag state untouched while
            // pinching.
            if (lastPinchDistance > 0 && OnScale != null)
            {
                OnScale((lastPinchDistance - distance) * pinchScaleSpeed);
            }
            lastPinchDistance = distance;
            return;
        }
        lastPinchDistance = 0;
        Vector3 position;
        bool pressed = GetPointer(out position);
        // A press made while locked is still stored in bPressed, so unlocking mid-press starts no
        // drag; a running drag still ends on release.
        if (pressed && !bPressed && !bLockDrag)
        {
            bDragging = true;
            if (OnStartDrag != null)
            {
                OnStartDrag(position);
            }
        }
        else if (pressed && bDragging && position != lastPosition && !bLockDrag)
        {
            if (OnDrag != null)
            {
                OnDrag(position, position - lastPosition);
            }
        }
        else if (!pressed && bDragging)
        {
            bDragging = false;
            if (OnEndDrag != null)
            {
                OnEndDrag(position);
            }
        }
        bPressed = pressed;
        lastPosition = position;
    }
}
