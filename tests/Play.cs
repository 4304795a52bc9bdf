using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game keeps its progress in statics and the engine is one per process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A game started afresh on the host, played one command a line as the example plays a file.
/// </summary>
public class Play
{
    public readonly Host host = new Host();

    public Play(params string[] lines)
    {
        Do(lines);
    }

    /// <summary>
    /// Plays the lines and returns all that they printed.
    /// </summary>
    public List<string> Do(params string[] lines)
    {
        return lines.SelectMany(line => host.Run(line)).ToList();
    }

    public bool Shown(string name)
    {
        return host.Find(name).activeSelf;
    }

    public string Text(string name = "speaktext")
    {
        return host.Get<UILabel>(name).text;
    }

    /// <summary>
    /// The stage was cleared: its flag is saved and stage select is back.
    /// </summary>
    public void Cleared(int flag)
    {
        Assert.Equal(1, flag);
        Assert.Equal("stageselect", host.level);
    }

    /// <summary>
    /// Whether the touch stick of the scene still moves the player.
    /// </summary>
    public bool Stick
    {
        get { return host.Get<puniCon>("UIcamera2").enabled; }
    }

    public static string[] Times(int count, params string[] lines)
    {
        return Enumerable.Repeat(lines, count).SelectMany(l => l).ToArray();
    }

    /// <summary>
    /// Every StageSaveFlag value, for comparing the saved progress before and after.
    /// </summary>
    public static string Flags()
    {
        return string.Join(",", typeof(StageSaveFlag).GetFields(BindingFlags.Public | BindingFlags.Static).Select(f => f.Name + "=" + f.GetValue(null)));
    }
}
