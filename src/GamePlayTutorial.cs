using RenteVik;
using UnityEngine;

/// <summary>
/// The first play, on the scene's tutorial picture: input opens when the first piece reaches the tray,
/// with the drag hint shown until a piece snaps; a pinch hides the scale hint. Assembling the picture
/// finishes the tutorial a second later, saved, and returns to the main level.
/// </summary>
public class GamePlayTutorial : MonoBehaviour
{
    public PolyGameSample gameSampleController;
    public GameObject dragHint;
    public GameObject scaleHint;

    public void OnPieceArrivedStartPosition()
    {
        gameSampleController.EnableInputController(true);
        if (dragHint != null)
        {
            dragHint.SetActive(true);
        }
    }

    public void OnDestroyAssembledHint()
    {
        if (dragHint != null)
        {
            dragHint.SetActive(false);
        }
    }

    public void OnFinishScaleTutorial(float delta)
    {
        if (scaleHint != null)
        {
            scaleHint.SetActive(false);
        }
    }

    public void OnFinishedAssembled()
    {
        Invoke("FinishTutorial", 1f);
    }

    void FinishTutorial()
    {
        ClientApp.Instance.FinishTutorial();
        PlayerData.GetInstance().innerUserData.SetFinishTutorial();
        PlayerData.GetInstance().SaveLocal();
        GameUtil_Level.GotoMainLevel();
    }
}
