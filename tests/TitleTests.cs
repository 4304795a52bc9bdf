/*
 * Exercises the title and stage-select scenes through the Play harness. The tests cover new game
 * and continue, reading saved flags back, the back key per platform, icon visibility by flag,
 * which level each select entry loads, and the sound toggle. The flag command writes StageSaveFlag
 * static fields directly, so each test sets up its own save state.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void NewGameAsksFirstThenClearsEveryFlagAndPlaysTheOpening()
    {
        Play play = new Play("flag stage05 1", "flag stage10Aend 1", "scene title", "press FARSTPLAY");
        Assert.True(play.Shown("firstmessage"));
        // Declining hides the prompt and leaves the flags alone.
        play.Do("press FARSTSelect_NO");
        Assert.False(play.Shown("firstmessage"));
        play.Do("press FARSTPLAY", "press FARSTSelect_OK");
        Assert.Equal("OP", play.host.level);
        // Both flags were 1 beforehand, so a sum of 0 shows that confirming a new game zeroed each
        // of them.
        Assert.Equal(0, StageSaveFlag.stage05 + StageSaveFlag.stage10Aend);
    }

    [Fact]
    public void ContinueGoesToStageSelectOnlyWithASavedRun()
    {
        Play play = new Play("scene title", "press GAMESTART");
        // A fresh GAMESTART loads the opening; after stageselect has been entered once, the same
        // press loads stageselect.
        Assert.Equal("OP", play.host.level);
        play.Do("press stageselect", "scene title", "press GAMESTART");
        Assert.Equal("stageselect", play.host.level);
    }

    [Fact]
    public void SavedProgressIsReadBackFromWhatStageSelectWrote()
    {
        // stageselect was entered while stage05 was 1; after the field is zeroed, the title reads
        // the stored value back.
        Play play = new Play("flag stage05 1", "scene stageselect", "flag stage05 0", "scene title");
        Assert.Equal(1, StageSaveFlag.stage05);
    }

    [Fact]
    public void BackKeyQuitsOnAndroidOnly()
    {
        Play play = new Play("scene title", "key Escape");
        Assert.False(play.host.quit);
        // Escape does nothing on the default platform, and quits once the platform is Android.
        Assert.Contains("  quits", play.Do("platform Android", "key Escape"));
    }
}

public class SelectTests
{
    [Fact]
    public void IconsFollowTheFlagsAndTheExtraStagesWantAllFourEndings()
    {
        Play play = new Play("flag stage02 1", "flag stage03 1", "flag stage10Aend 1", "flag stage10end 1", "flag stage08end 1", "scene stageselect");
        Assert.True(play.Shown("stageicon_02") && play.Shown("stageicon_03") && play.Shown("ssicon_02"));
        // With three of the four endings set, EX and EX2 stay hidden; stage07end is the missing
        // one.
        Assert.False(play.Shown("stageicon_04") || play.Shown("stageicon_EX") || play.Shown("stageicon_EX2"));
        play.Do("flag stage07end 1", "scene stageselect");
        Assert.True(play.Shown("stageicon_EX") && play.Shown("stageicon_EX2"));
    }

    [Fact]
    public void EachKindOfEntryShowsItsDialogAndConfirmingLoadsItsScene()
    {
        Play play = new Play("scene stageselect", "press Stage_04a");
        Assert.True(play.Shown("stagemessage"));
        Assert.Contains("後片付けをする者", play.Text("stagetext"));
        play.Do("press Select_NO");
        Assert.False(play.Shown("stagemessage"));
        // Each pair is the button pressed and the level that Select_OK loads; for example, SS_02
        // loads SS_01 and BAD_07 loads ED_04.
        foreach (string[] entry in new[]
        {
            new[] { "Stage_04a", "Stage_04a" }, new[] { "SS_02", "SS_01" }, new[] { "Stage_SS02a", "SS_02" },
            new[] { "BAD_07", "ED_04" }, new[] { "Stage_hint", "Hint" },
        })
        {
            play.Do("scene stageselect", "press " + entry[0], "press Select_OK");
            Assert.Equal(entry[1], play.host.level);
        }
        // Archive loads at once, with no confirm dialog.
        play.Do("scene stageselect", "press Archive");
        Assert.Equal("Archive", play.host.level);
        play.Do("scene stageselect", "press Shutdown", "press Select_OK");
        Assert.True(play.host.quit);
    }

    [Fact]
    public void SoundTurnsOffAndBackOn()
    {
        // The first press mutes BGMONOFF, hides BGMBASE and swaps in the dash-suffixed icon; the
        // second press reverses all three and reports the music playing.
        Play play = new Play("scene stageselect", "press SoundONOFF");
        Assert.True(play.host.Get<AudioSource>("BGMONOFF").mute);
        Assert.False(play.Shown("BGMBASE"));
        Assert.Equal("startmenu_06-", play.host.Get<UISprite>("BGMicon_onoff").spriteName);
        Assert.Contains("  BGMONOFF plays", play.Do("press SoundONOFF"));
        Assert.False(play.host.Get<AudioSource>("BGMONOFF").mute);
        Assert.True(play.Shown("BGMBASE"));
        Assert.Equal("startmenu_06", play.host.Get<UISprite>("BGMicon_onoff").spriteName);
    }
}
