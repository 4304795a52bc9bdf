using System.IO;
using System.Linq;
using Xunit;

public class StartTests
{
    [Fact]
    public void SamplePlayClearsTheFirstStageFromTheTitle()
    {
        Play play = new Play();
        string[] said = File.ReadAllLines("play.txt").SelectMany(line => play.host.Run(line)).ToArray();
        Assert.Contains(said, line => line.Contains("巫女服を手に入れた！"));
        Assert.Contains("  aa item[0] = true", said);
        Assert.Contains("  +0.02s next01off hidden", said);
        Assert.Contains("  +0.02s simbol animation simbol_close", said);
        Assert.Contains(said, line => line.EndsWith("stageclear shown"));
        play.Cleared(StageSaveFlag.stage02);
        Assert.True(play.Shown("stageicon_02"));
    }
}

public class MistakeTests
{
    [Fact]
    public void AHarmlessMistakePrintsAndChangesNothing()
    {
        Play play = new Play("scene Stage_01", "press SpeakFalse");
        string before = Play.Flags() + play.Text() + play.Shown("clickstop") + play.Stick;
        Assert.Equal(new[] { "> click" }, play.Do("click"));
        Assert.Equal(new[] { "> press Nothing", "  nothing in this scene answers Nothing" }, play.Do("press Nothing"));
        Assert.Equal(before, Play.Flags() + play.Text() + play.Shown("clickstop") + play.Stick);
    }

    [Fact]
    public void ALevelWithNoScriptHereLoadsEmptyAndSaysSo()
    {
        Play play = new Play("scene stageselect", "press Stage_02");
        Assert.Contains("  level Stage_02 loaded: no script of this project, an empty scene", play.Do("press Select_OK"));
        Assert.Equal("Stage_02", play.host.level);
    }
}
