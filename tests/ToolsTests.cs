/*
 * Checks that the editor tools can rebuild a new game's tables from the hand-made seed files
 * alone. The seed is copied into a fresh temporary Assets tree, Scene.RunTools writes the other
 * tables there, and the test counts what was written. It then builds the scene on that tree and
 * starts a new game from it.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using Xunit;

public class ToolsTests
{
    /// <summary>The hand-made part of Assets/Manager/Initial: what no code writes.</summary>
    static readonly string[] seed =
    {
        "AITables/xmltblTypesAndFacets.xml", "AITables/xmltblPresetNames.xml", "AITables/xmltblPresetValues.xml",
        "AITables/xmltblResponseTypes.xml", "AITables/xmltblCharacter.xml", "AITables/xmltblValues1.xml",
        "AITables/xmltblValues.xml", "AITables/xmltblPlayers.xml", "AITables/xmltblPlayerValues1.xml",
        "AITables/xmltblPlayerValues2.xml", "AITables/xmltblPlayerValues47.xml", "RMTables/xmltblStoryTypes.xml",
    };

    /// <summary>
    /// The editor tools, run on the seed alone, write every table a new game reads. (The tools extend
    /// xmltblCharacter, the AI xmltblPlayers and xmltblValues in place, deleting their own characters
    /// first, so the repository's copies serve as seed.)
    /// </summary>
    [Fact]
    public void ToolsOnTheSeedMakeWhatANewGameLoads()
    {
        string initial = Path.Combine(GameTest.RepoAssets(), "Manager", "Initial");
        // Each run gets a GUID-named root, so no files from earlier runs are present, and the save
        // folder sits under it so that one delete clears everything.
        string root = Path.Combine(Path.GetTempPath(), "toolstests-" + Guid.NewGuid().ToString("N"));
        string data = Path.Combine(root, "Assets");
        string save = Directory.CreateDirectory(Path.Combine(root, "save")).FullName;
        try
        {
            foreach (string file in seed)
            {
                // Each seed file keeps its path relative to Initial, so its AITables or RMTables
                // subfolder has to be created first.
                string to = Path.Combine(data, "Manager", "Initial", file);
                Directory.CreateDirectory(Path.GetDirectoryName(to));
                File.Copy(Path.Combine(initial, file), to);
            }

            Assert.Equal(0, Scene.RunTools(data, save));
            string made = Path.Combine(data, "Manager", "Initial");
            foreach (string table in new[] { "Players", "Teams", "Managers", "Coaches", "GameText", "PressSnip" })
                Assert.True(File.Exists(Path.Combine(made, "Tables", "xmltbl" + table + ".xml")), table);
            // 1 + 56 + 1 + 7 + 1 = 66; the pattern also matches the seed's xmltblValues.xml and
            // xmltblValues1.xml, so both are among the 66.
            Assert.Equal(1 + 56 + 1 + 7 + 1, // stadium, players, coach, managers, the global table
                Directory.GetFiles(Path.Combine(made, "AITables"), "xmltblValues*.xml").Length);
            // 2 * 8 + 1 = 17 files, one of which is the seed's xmltblStoryTypes.xml.
            Assert.Equal(2 * 8 + 1, Directory.GetFiles(Path.Combine(made, "RMTables")).Length);

            Scene.Build(data, save);
            // Load index 0 starts a new game, so it reads the generated tables rather than a save.
            Scene.Run("BtnLoadClicked 0");

            Assert.Equal(0, Engine.Errors);
            var players = Scene.Main.GetComponent<PlyrXMLAIInterface>().allPlayers;
            Assert.Equal(56, players.Count);
            Assert.All(players, p => Assert.False(string.IsNullOrEmpty(p.plyrTeam)));
            Assert.Equal(8, Scene.Main.GetComponent<MngrXMLAIInterface>().allManagers.Count);
            Assert.Contains(Scene.Main.GetComponent<CoachXMLAIInterface>().allCoaches, c => c.coachName == "Coach Christine Uno");
            Assert.Contains(Scene.Main.GetComponent<GameTxtInterface>().allGameText, t => !string.IsNullOrEmpty(t.splashText));
        }
        finally
        {
            // This runs even after a failed assertion and removes the copies, the generated tables
            // and the save folder.
            Directory.Delete(root, true);
        }
    }
}
