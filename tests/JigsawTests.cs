/*
 * Each test enters jigsaw 1001 through Enter. Enter clears the engine, optionally deletes the
 * save, and starts Lua, the SDK, the screening helper and PlayerData. It then runs 20 frames of
 * 0.05 s so the level is built before the tests read its tray slots, piece previews and target
 * mesh. Play and Drag fake the mouse through Input.mouseButtons and Input.mousePosition: a press
 * on a slot, a five-step move and a release. After the release they wait 20 frames so a snap or a
 * return can finish. The save file is shared between Enter calls, and
 * SavedProgressComesBackOnReentry depends on that.
 */
using System.Collections.Generic;
using System.IO;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The jigsaw level entered as the game enters it and played with the engine's mouse: pieces dragged
/// from the tray's slots onto the picture.
/// </summary>
public class JigsawTests
{
    static PolyGameSample Enter(bool fresh, bool tutorialDone = true)
    {
        EngineHost.Clear();
        // Clears any press left over from an earlier test.
        Input.mouseButtons.Clear();
        if (fresh)
        {
            File.Delete(Application.persistentDataPath + "/userdata.dat");
        }
        LuaHelper.ConditionalStarupLuaManager(null, LuaHelper.ExtractABResourceLevel.Full);
        PriviFenSDKUtils.Initialize();
        new GameObject("UserScreeningHelper").AddComponent<UserScreeningHelper>();
        new GameObject("PlayerData").AddComponent<PlayerData>();
        if (tutorialDone)
        {
            // Without this flag, the game plays the tutorial picture (target 0) instead of jigsaw
            // 1001.
            PlayerData.GetInstance().innerUserData.SetFinishTutorial();
        }
        Program.RegisterScenes();
        // One frame lets the new components start before EnterJigsaw uses them.
        TestSetup.Frames(1);
        PlayerData.GetInstance().EnterJigsaw(1001, 1);
        TestSetup.Frames(20, 0.05f);
        return Object.FindObjectOfType<PolyGameSample>();
    }

    // Drags the piece of the first filled slot onto its triangle, or into the screen's corner.
    static int Play(PolyGameSample game, bool onTarget)
    {
        foreach (Transform slot in game.PolyPiecesPosition)
        {
            PolyPiecePreview piece = slot.GetComponent<AssembledPiece_Button>()._piecePreview;
            // A slot can be empty once its section has fewer pieces left than there are slots.
            if (piece == null)
            {
                continue;
            }
            Drag(game, slot, piece, onTarget);
            return piece.targetTriangle.index;
        }
        // -1 means every slot was empty and nothing was dragged.
        return -1;
    }

    // Presses the slot and drags to the piece's triangle, or into the screen's corner.
    static void Drag(PolyGameSample game, Transform slot, PolyPiecePreview piece, bool onTarget)
    {
        // The triangle's centre is taken into world space through the target mesh's transform,
        // then into screen space by the game camera. An off-target drop goes to (5, 5) instead.
        Vector3 centre = game.GetCurrentTargetMesh().transform.TransformPoint(piece.targetTriangle.GetTriangleCentre());
        Vector2 to = onTarget ? (Vector2)game.CameraController.targetCamera.WorldToScreenPoint(centre) : new Vector2(5, 5);
        Input.mouseButtons.Add(0);
        // i runs from 0 to 4, so the pointer moves through t = 0, 0.25, 0.5, 0.75 and 1, one frame
        // at each step.
        for (int i = 0; i <= 4; i++)
        {
            Input.mousePosition = Vector2.Lerp(slot.position, to, i / 4f);
            TestSetup.Frames(1, 0.05f);
        }
        Input.mouseButtons.Remove(0);
        TestSetup.Frames(20, 0.05f);
    }

    [Fact]
    public void PiecesSnapSectionBySectionToTheEnd()
    {
        PolyGameSample game = Enter(true);
        PolyMeshTarget target = game.GetCurrentTargetMesh();
        // Four slots are dealt, all from section 1.
        Assert.Equal(4, game.AssembledPreviews.Count);
        Assert.All(game.AssembledPreviews, p => Assert.Equal(1f, p.targetTriangle.SectionID));

        int index = Play(game, true);
        Assert.Equal(new List<int> { index }, target.CachedSelectIndice);
        Assert.DoesNotContain(game.AssembledPreviews, p => p.targetTriangle.index == index);
        // Section 1 has six pieces, so one placed leaves "5".
        Assert.Equal("5", game.PieceCountLabel.GetComponent<Text>().text);
        for (int i = 1; i < 6; i++)
        {
            Play(game, true);
        }
        // the first section is done: the second one's pieces are dealt
        Assert.All(game.AssembledPreviews, p => Assert.Equal(2f, p.targetTriangle.SectionID));
        // Section 2 also has six pieces. Six from each section gives the 12 ids in the assembled
        // list checked at the end.
        Assert.Equal("6", game.PieceCountLabel.GetComponent<Text>().text);
        Assert.Equal("0", game.PieceCountLabelAnimation.GetComponent<Text>().text);
        for (int i = 0; i < 6; i++)
        {
            Play(game, true);
        }
        Assert.True(target.IsAssembledFully());
        // Input is turned off once the picture is complete.
        Assert.False(game.GetComponent<PolyInputHandler>().enabled);
        Assert.True(PlayerData.GetInstance().IsFinishedByID(1001));
        Assert.Equal(12, PlayerData.GetInstance().GetTargetMeshIDAssembledList(1001).Count);
    }

    [Fact]
    public void AWrongDropSendsThePieceBackToItsSlot()
    {
        PolyGameSample game = Enter(true);
        PolyPiecePreview piece = game.PolyPiecesPosition.GetChild(0).GetComponent<AssembledPiece_Button>()._piecePreview;
        // The slot position is kept so the piece's return after the wrong drop can be checked.
        Vector3 slot = piece.transform.position;
        Play(game, false);
        Assert.Empty(game.GetCurrentTargetMesh().CachedSelectIndice);
        Assert.Equal(slot, piece.transform.position);
        Assert.True(game.GetComponent<PolyInputHandler>().enabled);
    }

    [Fact]
    public void ASlotLeftEmptyAtTheSectionsEndDragsNothing()
    {
        PolyGameSample game = Enter(true);
        for (int i = 0; i < 3; i++)
        {
            Play(game, true);
        }
        // the section's last three pieces fill the first three slots; the fourth is empty
        PolyPiecePreview last = game.PolyPiecesPosition.GetChild(2).GetComponent<AssembledPiece_Button>()._piecePreview;
        // The drag starts on slot 3, which is empty, while aiming at slot 2's triangle, so no
        // piece is picked up and the count stays at 3.
        Drag(game, game.PolyPiecesPosition.GetChild(3), last, true);
        Assert.Equal(3, game.GetCurrentTargetMesh().CachedSelectIndice.Count);
        Assert.Contains(last, game.AssembledPreviews);
    }

    [Fact]
    public void SavedProgressComesBackOnReentry()
    {
        PolyGameSample game = Enter(true);
        List<int> placed = new List<int> { Play(game, true), Play(game, true) };
        // Leaves through the return button, which keeps the progress in the save file that
        // Enter(false) does not delete.
        game.GetComponent<TargetMeshSwitch_UI>().returnButton.onClick.Invoke();
        // Sorted so the list can be compared with the saved indices, which come back in ascending
        // order.
        placed.Sort();

        game = Enter(false);
        Assert.Equal(placed, game.GetCurrentTargetMesh().CachedSelectIndice);
        Assert.DoesNotContain(game.AssembledPreviews, p => placed.Contains(p.targetTriangle.index));
        // Six pieces minus the two placed leaves "4".
        Assert.Equal("4", game.PieceCountLabel.GetComponent<Text>().text);
    }

    [Fact]
    public void TheFirstPlayIsTheTutorialPicture()
    {
        PolyGameSample game = Enter(true, false);
        Assert.Equal(0, game.GetCurrentTargetMesh().polyMeshTargetID);
        Assert.All(game.AssembledPreviews, p => Assert.Equal(2f, p.targetTriangle.SectionID));
        for (int i = 0; i < 6; i++)
        {
            Play(game, true);
        }
        // More frames so the level can be left for the main level.
        TestSetup.Frames(20, 0.05f);
        Assert.True(PlayerData.GetInstance().HasFinishTutorial());
        // The tutorial picture keeps no assembled pieces after it is done.
        Assert.Empty(PlayerData.GetInstance().GetTargetMeshIDAssembledList(0));
        Assert.Equal("MainLevel", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    // Presses the slot and holds its piece in the screen's middle.
    static void Hold(Transform slot)
    {
        Input.mouseButtons.Add(0);
        Input.mousePosition = slot.position;
        TestSetup.Frames(1, 0.05f);
        // Moving to the middle of the screen leaves the piece held away from its triangle, so the
        // radar shows.
        Input.mousePosition = new Vector2(Screen.width / 2f, Screen.height / 2f);
        TestSetup.Frames(1, 0.05f);
    }

    [Fact]
    public void TheRadarOfATargetPastTheScreensCornerIsOnTheScreensEdge()
    {
        PolyGameSample game = Enter(true);
        Transform slot = game.PolyPiecesPosition.GetChild(0);
        PolyPiecePreview piece = slot.GetComponent<AssembledPiece_Button>()._piecePreview;
        Vector3 centre = game.GetCurrentTargetMesh().transform.TransformPoint(piece.targetTriangle.GetTriangleCentre());
        // the picture panned so that the piece's triangle lies below and left of the screen's corner
        game.CameraController.OnDrag(new Vector3(-200, -50, 0) - game.CameraController.targetCamera.WorldToScreenPoint(centre));
        Hold(slot);
        Vector3 radar = GameObject.Find("Radar(Clone)").transform.position;
        Input.mouseButtons.Remove(0);
        // The radar is clamped to the left edge (x = 0) with y inside the screen.
        Assert.Equal(0, radar.x, 3);
        Assert.InRange(radar.y, 0, Screen.height);
    }

    [Fact]
    public void ATinyPieceZoomsInNoCloserThanItsHintsBox()
    {
        LuaHelper.ConditionalStarupLuaManager(null, LuaHelper.ExtractABResourceLevel.Full);
        // Kept so the finally block can restore the shared config for the other tests.
        float area = JsonConfig.Instance.MinPieceArea;
        // every piece counts as tiny: the camera pans to its triangle, then zooms in
        JsonConfig.Instance.MinPieceArea = 1f;
        try
        {
            PolyGameSample game = Enter(true);
            Camera camera = game.CameraController.targetCamera;
            Hold(game.PolyPiecesPosition.GetChild(0));
            // 40 frames of 0.05 s (2 s) give the pan and any zoom time to finish.
            TestSetup.Frames(40, 0.05f);
            Input.mouseButtons.Remove(0);
            // each piece's box is wider and taller than a third of the view: no zoom in
            Assert.Equal(game.CameraController.CameraStartSize, camera.orthographicSize);
        }
        finally
        {
            JsonConfig.Instance.MinPieceArea = area;
        }
    }

    [Fact]
    public void QuaternionAxisIsTheRotationsAxis()
    {
        Vector3 axis = new Vector3(0, 0, 2);
        Quaternion q;
        // The axis (0, 0, 2) is not unit length, yet the rotation's axis comes back as forward,
        // within 1e-5.
        QuaternionHelper.RotationAxis(ref axis, Mathf.PI / 2, out q);
        Assert.True((q.Axis() - Vector3.forward).magnitude < 1e-5f);
    }
}
