using System;
using System.IO;
using Host;
using UnityEngine;
using Xunit;

public class CoachTalkTests
{
    /// <summary>The coach's "Continue ..." step waits on its line and advances on Space, typed as the player would.</summary>
    [Fact]
    public void CoachContinueStepAdvancesOnSpace()
    {
        string save = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "coachtests-" + Guid.NewGuid().ToString("N"))).FullName;
        try
        {
            Scene.Build(ToolsTests.RepoAssets(), save);
            foreach (string line in new[] { "BtnLoadClicked 0", "OpContinue1", "BtnCabinet true", "BtnDrawer true", "BtnNotebook 1" })
                Scene.Run(line);
            Assert.Contains("btnConvoChoice1: Ask about the week.", Scene.Run("BeginGame"));
            Assert.Contains("txtCoachTalk: Placeholder line: the coach talks about the week", Scene.Run("click btnConvoChoice1"));
            string advanced = Scene.Run("key space");

            Assert.Contains("[hidden] UICoachTalk", advanced);
            Assert.Contains("[enabled] btnPractice", advanced);
            Assert.Equal(0, Engine.Errors);
        }
        finally
        {
            Directory.Delete(save, true);
        }
    }
}
