using System.Collections.Generic;
using System.Linq;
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
}
