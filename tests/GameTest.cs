using System;
using System.IO;
using System.Linq;
using Host;

/// <summary>A test of the game on the repository's initial tables, with a save folder of its own, started as the host starts it.</summary>
public abstract class GameTest : IDisposable
{
    protected readonly string save = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "gametests-" + Guid.NewGuid().ToString("N"))).FullName;

    protected GameTest() => Scene.Build(RepoAssets(), save);

    public void Dispose() => Directory.Delete(save, true);

    /// <summary>Types the lines one after another; returns what they changed on the screen.</summary>
    protected static string Play(params string[] lines) => string.Concat(lines.Select(Scene.Run));

    internal static string RepoAssets()
    {
        for (var dir = new DirectoryInfo(AppContext.BaseDirectory); dir != null; dir = dir.Parent)
            if (Directory.Exists(Path.Combine(dir.FullName, "Assets", "Manager", "Initial")))
                return Path.Combine(dir.FullName, "Assets");
        throw new DirectoryNotFoundException("Assets/Manager/Initial");
    }
}
