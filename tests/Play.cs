using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own saved-data file and a fixed seed, and drives the start's own scene.</summary>
public abstract class Play : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
    protected Game game;
    protected readonly List<string> records = new List<string>();

    protected Game Start(int seed = 1)
    {
        game = new Game(prefs, seed);
        Heard();
        return game;
    }

    /// <summary>Saved data as a previous session would have left it.</summary>
    protected void Saved(params (string key, object value)[] values) =>
        File.WriteAllLines(prefs, values.Select(v => v.key + "\t" + Convert.ToString(v.value, System.Globalization.CultureInfo.InvariantCulture)));

    protected static string Yesterday => DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");

    /// <summary>What the device has shown or played so far.</summary>
    protected List<string> Heard()
    {
        records.AddRange(Engine.TakeRecords());
        return records;
    }

    /// <summary>Main page, Play, the beginner overlay tapped away, and the 100 balls dropped.</summary>
    protected void Begin(int seed = 1)
    {
        Start(seed);
        game.Click("playGame");
        for (int i = 0; i < 3 && game.Buttons().Contains("_beginner"); i++) game.Click("beginner");
        game.Wait(2);
    }

    protected static Transform Cup => CupsManager.instance.CupGame();

    /// <summary>Taps the blocks under the cup until the score reaches the goal (or the finger is sent).</summary>
    protected void Dig(int goal, bool untilFinger = false)
    {
        for (int i = 0; i < 400 && DataBaseManager.instance.score < goal && !(untilFinger && BossManager.instance.IsShow); i++)
        {
            float y = Cup.position.y;
            foreach (var block in Blocks().Where(b => Math.Abs(b.position.x) < 1.5f && b.position.y < y && b.position.y > y - 2.5f).ToList())
                if (block != null) game.Tap(block.position.x, block.position.y);
            game.Wait(0.5f);
        }
    }

    /// <summary>Spills all but ten balls and waits out the 3-2-1 countdown.</summary>
    protected void Lose()
    {
        game.Spill(90);
        game.Wait(4);
    }

    protected static IEnumerable<Transform> Blocks() =>
        ModelManager.instance.modelpools.Where(m => m != null).SelectMany(m => Enumerable.Range(1, m.childCount - 1).Select(m.GetChild)).Where(b => b != null);

    public void Dispose() => File.Delete(prefs);
}
