/*
 * Deactivates its GameObject at Awake when the player's graphics quality is below
 * graphicSettingThreshold, which defaults to High; calling OnRefreshVisibility again re-evaluates
 * it.
 */
using UnityEngine;

public class FW_GraphicSettingToggleHelper : MonoBehaviour
{
    bool wasEnabled;

    void Awake()
    {
        wasEnabled = true;
        OnRefreshVisibility();
    }
    public void OnRefreshVisibility()
    {
        if (wasEnabled)
        {
            base.gameObject.SetActive(AGF.Singleton<FW_SystemSetting>.Instance.playerSetting.GraphicsQuality >= graphicSettingThreshold);
        }
    }

    public int graphicSettingThreshold = (int)GraphicsDef.High;
}
