/*
 * Replays play.txt from a fresh Play, feeding each line to host.Run and collecting every output
 * line in file order. It then checks the outfit message, item state, timed effects, the stage
 * clear, the stage02 flag and its icon.
 */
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
