/*
 * Drives the scenario scenes through the Play harness and checks what the reader sees and where
 * each scene leads. Each test builds a Play from command strings such as scene, press, wait and
 * touches, then steps it with Do. Do returns the reported lines, starting with an echo of the
 * command. The asserts read the shown text, the loaded level in play.host.level, and the
 * StageSaveFlag static fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using Xunit;

public class ScenarioTests
{
    [Fact]
    public void OpeningMarksStageOneWalksItsLinesThenLoadsStageSelect()
    {
        Play play = new Play("scene OP");
        // Entering the opening has already set stage01 to 1, before any line is read.
        Assert.Equal(1, StageSaveFlag.stage01);
        List<string> texts = new List<string> { play.Text() };
        for (int i = 0; i < 17; i++)
        {
            play.Do("press speaknext");
            texts.Add(play.Text());
        }
        // Eighteen distinct texts mean that the first line and each of the 17 presses showed a new
        // line; a repeated or stuck line would lower the count.
        Assert.Equal(18, texts.Distinct().Count());
        Assert.Equal("OP", play.host.level);
        // The eighteenth press goes past the last line, and only then does the level change.
        play.Do("press speaknext");
        Assert.Equal("stageselect", play.host.level);
    }

    [Theory]
    [InlineData("ED_01", 29, "3.45")]
    [InlineData("ED_02", 30, "3.45")]
    [InlineData("ED_03", 13, null)]
    [InlineData("ED_04", 14, null)]
    [InlineData("ED_05", 30, "3.45")]
    [InlineData("SS_01", 17, null)]
    [InlineData("SS_02", 16, null)]
    public void ReadsThroughToStageSelect(string scene, int presses, string fading)
    {
        Play play = new Play("scene " + scene);
        // presses counts every press up to and including the one that leaves the scene; for ED_01
        // that is 28 presses here and one more below.
        play.Do(Play.Times(presses - 1, "press speaknext"));
        Assert.Equal(scene, play.host.level);
        play.Do("press speaknext");
        // In a fading scene the level is still the scene 3.45 seconds after the last press and
        // changes after 0.1 more, so the switch falls between 3.45 and 3.55 seconds.
        if (fading != null)
        {
            play.Do("wait " + fading);
            Assert.Equal(scene, play.host.level);
            play.Do("wait 0.1");
        }
        Assert.Equal("stageselect", play.host.level);
    }

    [Theory]
    [InlineData("ED_01")]
    [InlineData("ED_03")]
    [InlineData("OP")]
    public void ATwoFingerTapDoesNotAdvance(string scene)
    {
        Play play = new Play("scene " + scene, "touches 2", "press speaknext");
        // With two touches down, only the echo comes back, which shows the press changed nothing.
        Assert.Equal(new[] { "> press speaknext" }, play.Do("press speaknext"));
        play.Do("touches 0", "press speaknext");
        Assert.Contains("speaktext text", string.Join("\n", play.Do("press speaknext")));
    }

    [Theory]
    [InlineData("OP", "ゲーム開始！")]
    [InlineData("ED_01", "エンディング２に到達！")]
    [InlineData("ED_02", "エンディング１に到達！")]
    [InlineData("ED_03", "エンディング３に到達！")]
    [InlineData("ED_04", "エンディング４に到達！")]
    [InlineData("ED_05", "エンディング５に到達！")]
    [InlineData("SS_01", "ショートストーリー１到達！")]
    [InlineData("SS_02", "ショートストーリー２到達！")]
    public void SharesItsEscapedTextAndSkipsToStageSelect(string scene, string text)
    {
        Play play = new Play("scene " + scene);
        string said = play.Do("press TWT").Single(line => line.Contains("opens"));
        // Only the per-scene text varies between rows; the fixed game title is appended to it, and
        // the whole text is URL-encoded at the end of the share link.
        Assert.EndsWith("regebu_app.htm&text=" + WebUtility.UrlEncode(text + " コスプレ系脱出ゲーム「れげぶ！」"), said);
        play.Do("press stageselect");
        Assert.Equal("stageselect", play.host.level);
    }

    [Fact]
    public void TheIfScenarioUnlocksStageFourIfAtItsEndOrOnSkip()
    {
        Play play = new Play("scene SS_03i");
        play.Do(Play.Times(4, "press speaknext"));
        Assert.True(play.Shown("flame01"));
        play.Do("press COMEON", "wait 3");
        Assert.True(play.Shown("miwa") && play.Shown("minami"));
        play.Do(Play.Times(19, "press speaknext2"));
        // After 19 presses the flag is still 0; only the twentieth press sets it.
        Assert.Equal(0, StageSaveFlag.stage04if);
        play.Do("press speaknext2");
        play.Cleared(StageSaveFlag.stage04if);
        // Resetting the flag and re-entering the scene shows that skipping through stageselect
        // also sets stage04if.
        play.Do("flag stage04if 0", "scene SS_03i", "press stageselect");
        Assert.Equal(1, StageSaveFlag.stage04if);
    }
}
