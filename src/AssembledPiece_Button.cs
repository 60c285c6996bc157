using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// One tray slot. Pressing it holds its piece: the piece follows each drag move (PolyPiecePreview.OnDrag)
/// and goes back on release unless it snapped. Once placed, the piece leaves the slot and a new one
/// is asked for. A slot that the refilled tray no longer reaches lets go of a piece gone to another one.
/// </summary>
public class AssembledPiece_Button : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    public Action<PolyPiecePreview> onRequestSpawn;
    public Action onPointerDown;
    public Action onPointerUp;
    public bool bcanspace;
    public PolyPiecePreview _piecePreview;
    bool bPressed;

    public void OnPointerDown(PointerEventData eventData)
    {
        if (_piecePreview == null)
        {
            return;
        }
        bPressed = true;
        if (onPointerDown != null)
        {
            onPointerDown();
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (bPressed && _piecePreview != null)
        {
            _piecePreview.OnDrag();
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (!bPressed)
        {
            return;
        }
        bPressed = false;
        if (_piecePreview != null)
        {
            _piecePreview.OnEndDrag();
        }
        if (onPointerUp != null)
        {
            onPointerUp();
        }
    }

    void LateUpdate()
    {
        if (_piecePreview != null && _piecePreview.targetButton != this)
        {
            _piecePreview = null;
        }
    }

    // A new section deals new pieces: a press still held is forgotten.
    public void OnResetEventData()
    {
        bPressed = false;
    }

    public void OnAssembled()
    {
        PolyPiecePreview placed = _piecePreview;
        _piecePreview = null;
        Destroy(placed.gameObject);
        if (onRequestSpawn != null)
        {
            onRequestSpawn(placed);
        }
    }
}
