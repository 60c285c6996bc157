using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The jigsaw level's switch bar: onChangeMesh takes a picture's one-based number; the return button
/// raises onReturnBtnClick, then goes back to the main level.
/// </summary>
public class TargetMeshSwitch_UI : MonoBehaviour
{
    public Action<int> onChangeMesh;
    public Action onReturnBtnClick;
    public Button returnButton;

    void Start()
    {
        if (returnButton != null)
        {
            returnButton.onClick.AddListener(OnReturnClick);
        }
    }

    void OnReturnClick()
    {
        if (onReturnBtnClick != null)
        {
            onReturnBtnClick();
        }
    }
}
