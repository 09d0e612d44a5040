using System;
using System.IO;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Usage: Host [tools] [--data DIR] [--save DIR] [--quiet]
    /// Reads one action a line from standard input and prints what changed on the screen.
    /// --data is the Assets folder (default: the repository's), --save the per-user folder
    /// (default: $GAME_SAVE_DIR or ~/.local/share/team-season), --quiet hides Debug.Log.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string data = null, save = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
            bool tools = false;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "tools") tools = true;
                else if (args[i] == "--quiet") UnityEngine.Debug.quiet = true;
                else if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
                else if (args[i] == "--save" && i + 1 < args.Length) save = args[++i];
                else { Console.Error.WriteLine("usage: Host [tools] [--data DIR] [--save DIR] [--quiet]"); return 2; }
            }
            data ??= Path.Combine(RepoRoot(), "Assets");
            save ??= Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "team-season");

            if (tools) return Scene.RunTools(Path.GetFullPath(data), Path.GetFullPath(save)) == 0 ? 0 : 1;

            Console.Write(Scene.Build(Path.GetFullPath(data), Path.GetFullPath(save)));
            string line;
            while (!Scene.QuitRequested && (line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length > 0) Console.WriteLine("> " + line.Trim());
                Console.Write(Scene.Run(line));
            }
            return 0;
        }

        /// <summary>The folder holding Assets/ or .git, walking up from the program, then from the current folder.</summary>
        static string RepoRoot()
        {
            foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
                for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
                    if (Directory.Exists(Path.Combine(dir.FullName, "Assets")) || Directory.Exists(Path.Combine(dir.FullName, ".git")))
                        return dir.FullName;
            return Directory.GetCurrentDirectory();
        }
    }
}
