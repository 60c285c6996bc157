/*
 * A lazily loaded singleton that holds tuning values, which are filled from the configs/configdata
 * JSON asset by matching its keys to the public field names. Until a resource manager exists,
 * Instance returns null and tries again on the next access.
 */
using UnityEngine;
using LuaFramework;
using SimpleJson;

public class JsonConfig {
    static JsonConfig instance = null;
    public static JsonConfig Instance {
        get {
            // Loading happens only once, on the first access after the resource manager is
            // available; later edits to the asset are not picked up.
            if (instance == null) {
                ResourceManager resManager = LuaHelper.GetResManager();
                if (resManager != null) {
                    TextAsset data = LuaHelper.GetResManager().LoadRawAsset("configs/configdata", ".json") as TextAsset;
                    // JsonUtility maps JSON keys onto the public fields of the same name.
                    instance = JsonUtility.FromJson<JsonConfig>(data.text);
                }
            }
            return instance;
        }
    }

    public float StartScale = 1f;
    public float StartAlpha = 1f;

    public float FlashStartAlpha;
    public float MoveToTargetPositionSpeed;
    public float PieceMoveSpeed;
    public float HintCameraMoveSpeed;
    public float PieceDragScreenSpeed;
    public float HintMoveDeviationValue;
    public float ZOffset;
    public float MaxDragTime;
    public float ChangeScaleTime;
    public float CameraScaleCoefficient;

    public float PieceScaleMoveSpeed;
    public float MaxXScale;
    public float MaxYScale;
    public float MinPieceArea;
    public float AdjacentPercent;

    public float ScaleChangeSpeed = 1f;
    public float AlphaChangeSpeed = 1f;

    public float ChangeAlphaTime = 1f;

    public float FlashTime = 1f;

    public float DelayChangeAlphaTime = 1f;
}
