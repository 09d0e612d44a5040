/*
 * Builds the scene from a new, empty Assets folder and an empty save folder, then checks that the
 * menu shows New Game usable and Load disabled, and deletes the temporary folders afterwards.
 */
using System;
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the stand-in engine holds one scene for the whole process, so the tests take turns
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
    [Fact]
    public void MenuShowsWithLoadDisabledWhenThereIsNoSave()
    {
        // The Guid, formatted without hyphens, gives each run its own root folder under the temp
        // path.
        string root = Path.Combine(Path.GetTempPath(), "gametests-" + Guid.NewGuid().ToString("N"));
        string data = Directory.CreateDirectory(Path.Combine(root, "Assets")).FullName;
        string save = Directory.CreateDirectory(Path.Combine(root, "save")).FullName;
        try
        {
            string menu = Scene.Build(data, save);

            Assert.Equal(0, Engine.Errors);
            Assert.NotNull(Scene.Main.GetComponent<SeasonManager>());
            Assert.NotNull(GameObject.Find("UILoadNew"));
            Assert.True(GameObject.Find("btnNewGame").GetComponent<Button>().interactable);
            Assert.False(GameObject.Find("btnLoadGame").GetComponent<Button>().interactable);
            // The text that Build returns must also report Load as disabled, not only the Button's
            // state.
            Assert.Contains("[disabled] btnLoadGame", menu);
        }
        finally
        {
            // The recursive delete removes both subfolders, even after a failed assertion.
            Directory.Delete(root, true);
        }
    }
}
