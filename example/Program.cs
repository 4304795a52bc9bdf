using System;
using System.IO;

/// <summary>
/// The start: reads a play file (or standard input), one command a line, and prints what each one
/// did, until the lines run out or the game quits.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        TextReader lines = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
        Host host = new Host();
        string line;
        while (!host.quit && (line = lines.ReadLine()) != null)
        {
            foreach (string said in host.Run(line))
            {
                Console.WriteLine(said);
            }
        }
        return 0;
    }
}
