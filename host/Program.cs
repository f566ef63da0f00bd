// The start: builds the scene and plays it from commands typed on standard input, one a line.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    const string Help = "commands: show | click NAME | tap X Y [mouse] | drag DY | back | wait SECONDS | spill N | quit";

    public static int Main(string[] args)
    {
        // Without --seed, the seed comes from the tick count, so runs differ.
        string prefs = "game.prefs";
        int seed = Environment.TickCount;
        // Arguments are read in flag-value pairs. An unknown word, or a flag without a value or
        // with an unparsable seed, prints usage and exits with code 2 before the game is built.
        for (int i = 0; i < args.Length; i += 2)
        {
            if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[i + 1];
            else if (args[i] == "--seed" && i + 1 < args.Length && int.TryParse(args[i + 1], out int s)) seed = s;
            else { Console.WriteLine("usage: Host [--prefs FILE] [--seed N]"); return 2; }
        }
        var game = new Game(prefs, seed);
        Console.WriteLine("The game is on its main page. " + Help);
        // Prints the records left by the constructor's first frame.
        Print();
        string line;
        // End of input ends the loop the same way "quit" does, with exit code 0.
        while ((line = Console.ReadLine()) != null)
        {
            // Splitting drops empty entries, so extra spaces between words are harmless. Blank
            // lines are skipped without an echo.
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) continue;
            if (words[0] == "quit") break;
            Console.WriteLine("> " + line.Trim());
            Console.Write(Run(game, words));
            Print();
        }
        return 0;
    }

    /// <summary>
    /// Parses with the invariant culture, so "0.5" is read the same in any locale. Bad text throws
    /// FormatException, which Run catches.
    /// </summary>
    static float Number(string word) => float.Parse(word, NumberStyles.Float, CultureInfo.InvariantCulture);

    static string Run(Game game, string[] words)
    {
        try
        {
            switch (words[0])
            {
                case "show": return game.Show();
                // Each when guard checks the word count. A wrong count falls out of the switch
                // into the unknown-command reply.
                case "click" when words.Length == 2:
                    return game.Click(words[1]) ? "" : "no button " + words[1] + " can be clicked now; buttons: " + string.Join(" ", game.Buttons()) + "\n";
                // && binds tighter than ||, so this accepts three words, or four when the fourth
                // is "mouse".
                case "tap" when words.Length == 3 || words.Length == 4 && words[3] == "mouse":
                    game.Tap(Number(words[1]), Number(words[2]), words.Length == 4);
                    return "";
                case "drag" when words.Length == 2: game.Drag(Number(words[1])); return "";
                case "back": game.Back(); return "";
                case "wait" when words.Length == 2: game.Wait(Number(words[1])); return "";
                case "spill" when words.Length == 2: return "spilled " + game.Spill(int.Parse(words[1], CultureInfo.InvariantCulture)) + " balls\n";
            }
        }
        catch (FormatException) { }
        // Reached for an unknown command, a wrong word count or a number that fails to parse.
        return "unknown command: " + string.Join(" ", words) + "; " + Help + "\n";
    }

    static void Print()
    {
        // Each record is printed indented by two spaces under the command's own output.
        foreach (var record in Engine.TakeRecords()) Console.WriteLine("  " + record);
    }
}
