/*
 * Tests for the Archive and Hint menus: StageSaveFlag values are set with flag commands before the
 * scene loads, then each scene is checked for which entries show, for panels opening and Back
 * restoring the idle view, and for leaving to stage select.
 */
using System.Linq;
using Xunit;

public class ArchiveTests
{
    [Fact]
    public void PicturesUnlockByFlag()
    {
        // stage02 and stage05 show the first five pictures; the other five need stage03, stage04,
        // stage06 and stage09, and the scene is loaded again after those are set.
        Play play = new Play("flag stage02 1", "flag stage05 1", "scene Archive");
        Assert.True(new[] { "chara02", "chara03", "chara04", "mini01", "mini03" }.All(play.Shown));
        Assert.DoesNotContain(new[] { "chara05", "chara06", "mini02", "mini04", "mini05" }, play.Shown);
        play.Do("flag stage03 1", "flag stage04 1", "flag stage06 1", "flag stage09 1", "scene Archive");
        Assert.True(new[] { "chara05", "chara06", "mini02", "mini04", "mini05" }.All(play.Shown));
    }

    [Fact]
    public void PanelsOpenAndBackRestoresTheIdleView()
    {
        Play play = new Play("scene Archive", "press Archive02", "press Archive_mini01");
        Assert.True(play.Shown("arc02") && play.Shown("arc_mini01"));
        Assert.False(play.Shown("rogo"));
        play.Do("press Back");
        Assert.True(play.Shown("rogo"));
        Assert.False(play.Shown("arc02") || play.Shown("arc_mini01"));
    }

    [Fact]
    public void SharesTheSiteAndLeavesForStageSelect()
    {
        Play play = new Play("scene Archive");
        Assert.Contains("  opens http://studio.example/regebu_app.htm", play.Do("press TWT"));
        play.Do("press StageSelect");
        Assert.Equal("stageselect", play.host.level);
    }
}

public class HintTests
{
    /// <summary>
    /// Each id names both the button, hint plus id, and the save flag, stage plus the id in upper
    /// case, e.g. 02a gives hint02a and stage02A.
    /// </summary>
    static readonly string[] hints = { "01", "02", "02a", "03", "04", "04a", "05", "06", "06a", "07", "08", "08a", "09", "10", "10a" };

    [Fact]
    public void EachOfTheFifteenFlagsShowsItsButton()
    {
        Play play = new Play("scene Hint");
        Assert.DoesNotContain(hints, h => play.Shown("hint" + h));
        play.Do(hints.Select(h => "flag stage" + h.ToUpper() + " 1").Append("scene Hint").ToArray());
        Assert.True(hints.All(h => play.Shown("hint" + h)));
    }

    [Fact]
    public void AHintOpensOverTheListAndBackReturnsToIt()
    {
        // Opening a hint hides the hint_set list; Back reverses both.
        Play play = new Play("scene Hint", "press Archive04a");
        Assert.True(play.Shown("hint_04a"));
        Assert.False(play.Shown("hint_set"));
        play.Do("press Back");
        Assert.False(play.Shown("hint_04a"));
        Assert.True(play.Shown("hint_set"));
        play.Do("press StageSelect");
        Assert.Equal("stageselect", play.host.level);
    }
}
