using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test gets its own saved-data file and a fixed seed.</summary>
public abstract class Play : IDisposable
{
    protected readonly string prefs = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
    protected Game game;

    protected Game Start(int seed = 1)
    {
        game = new Game(prefs, seed);
        return game;
    }

    public void Dispose() => File.Delete(prefs);
}
