/*
 * Checks FW_SystemSetting: values saved through its setters survive a reload from the settings
 * file, music and sound switches reach the SoundManager, graphics quality toggles effect objects
 * by threshold, and notification times and cat rewards are stored. Fresh deletes the file before
 * forgetting the singleton, so Instance starts from defaults; Reloaded only forgets it, so
 * Instance reads back what was written. The order matters: a test calls Fresh first, makes
 * changes, then Reloaded to see what reached the file.
 */
using System;
using System.IO;
using LuaFramework;
using SimpleJson;
using UnityEngine;
using Xunit;

public class SettingsTests
{
    static FW_SystemSetting Fresh()
    {
        AGF.FileHelper.DeleteFile(FW_SystemSetting.filePath);
        TestSetup.Forget<FW_SystemSetting>();
        return FW_SystemSetting.Instance;
    }

    static FW_SystemSetting Reloaded()
    {
        TestSetup.Forget<FW_SystemSetting>();
        return FW_SystemSetting.Instance;
    }

    [Fact]
    public void SettingsAreSavedAndReadBack()
    {
        FW_SystemSetting s = Fresh();
        s.SaveLanguage("fr");
        s.SetUserID("u1");
        s.SetSessionID("s1");
        s.ApplyInvite(true);
        s.ApplyGraphic((int)GraphicsDef.Low);

        // Reading back through a new instance shows every setter wrote the file, not just memory.
        s = Reloaded();
        Assert.Equal("fr", s.playerSetting.languageTag);
        Assert.Equal((int)GraphicsDef.Low, s.playerSetting.GraphicsQuality);
        // The global shader LOD limit set by ApplyGraphic with Low is checked as well.
        Assert.Equal(FW_SystemSetting.LowShaderQuality, Shader.globalMaximumLOD);
        Assert.True(s.playerSetting.bRefuseInviteOn);
        Assert.Equal("u1", s.GetUserID());
        Assert.Equal("s1", s.GetSessionID());
    }

    [Fact]
    public void MusicAndSoundSwitchesReachTheSoundManager()
    {
        FW_SystemSetting s = Fresh();
        SoundManager sound = LuaHelper.GetSoundManager();
        // A clip is registered under the path the SoundManager loads from, so the named sound can
        // play.
        Resources.Register("Assets/Sound/Music/settings", new AudioClip());
        sound.PlayBackSound("settings", "Music", true);
        s.ApplyMusic(false);
        s.ApplySound(false);
        sound.PlaySoundEffect("settings", "Music");
        AudioSource[] sources = sound.GetComponents<AudioSource>();
        // With both switches off, neither the background music nor the newly requested effect
        // plays.
        Assert.False(sources[0].isPlaying || sources[1].isPlaying);
        // Reloaded confirms that both off states were saved.
        Assert.False(Reloaded().playerSetting.bMusicOn || FW_SystemSetting.Instance.playerSetting.bSoundOn);

        FW_SystemSetting.Instance.ApplyMusic(true);
        FW_SystemSetting.Instance.ApplySound(true);
        sound.PlaySoundEffect("settings", "Music");
        // Turning both back on restarts the music and lets the effect play.
        Assert.True(sources[0].isPlaying && sources[1].isPlaying);
    }

    [Fact]
    public void GraphicsQualityShowsAndHidesEffectsByThreshold()
    {
        FW_SystemSetting s = Fresh();
        GameObject high = new GameObject("High");
        // This helper keeps its default threshold, which hides it at Middle, while the other one
        // is set to Middle.
        high.AddComponent<FW_GraphicSettingToggleHelper>();
        GameObject middle = new GameObject("Middle");
        middle.AddComponent<FW_GraphicSettingToggleHelper>().graphicSettingThreshold = (int)GraphicsDef.Middle;

        s.ApplyGraphic((int)GraphicsDef.Middle);
        Assert.False(high.activeSelf);
        Assert.True(middle.activeSelf);
        // Low is below Middle, so the Middle object hides; High then shows both.
        s.ApplyGraphic((int)GraphicsDef.Low);
        Assert.False(middle.activeSelf);
        s.ApplyGraphic((int)GraphicsDef.High);
        Assert.True(high.activeSelf && middle.activeSelf);
    }

    [Fact]
    public void NotificationTimesAreKeptOncePerType()
    {
        FW_SystemSetting s = Fresh();
        DateTime t = new DateTime(2030, 5, 1, 8, 0, 0, DateTimeKind.Local);
        s.SetNeedNotificationTime(NotificationType.CatTravel, t.AddHours(-1));
        // The second CatTravel time replaces the first, so CatTravel reads back as t after the
        // reload.
        s.SetNeedNotificationTime(NotificationType.CatTravel, t);
        s.SetNeedNotificationTime(NotificationType.TimeLimitedActivityStart, t);
        s.SetNeedNotificationTime(NotificationType.TimeLimitedActivityEnd, t.AddDays(1));

        s = Reloaded();
        Assert.Equal(2, s.playerSetting.NeedNotificationTimeStamps.Count);
        Assert.Equal(t, s.GetNeedNotificationTime(NotificationType.CatTravel));
        Assert.Equal(t.AddDays(1), s.GetNeedNotificationTime(NotificationType.TimeLimitedActivityEnd));
    }

    [Fact]
    public void CatRewardsOfAFreshProfileAreNullWithoutAReport()
    {
        FW_SystemSetting s = Fresh();
        string logged = null;
        Action<string, string> log = delegate (string kind, string text) { logged += text; };
        Debug.logged += log;
        // A fresh profile has no rewards: null is returned and nothing is logged.
        JsonObject none = s.GetCatRewards();
        Debug.logged -= log;
        Assert.Null(none);
        Assert.Null(logged);

        JsonObject rewards = new JsonObject();
        rewards["fish"] = 3;
        s.SetCatRewards(rewards);
        // The saved reward survives the reload with its value.
        Assert.Equal(3, Convert.ToInt32(Reloaded().GetCatRewards()["fish"]));
    }
}
