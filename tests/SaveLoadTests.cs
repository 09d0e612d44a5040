using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SaveLoadTests : GameTest
{
    static clsPlayer Zephyr() => Scene.Main.GetComponent<PlyrXMLAIInterface>().allPlayers.Single(p => p.plyrName == "Zephyr Zaim");

    internal static float[] Regard(clsPlayer player)
    {
        string[] names = new string[0], facets = new string[0];
        float[] values = new float[0];
        player.plyrAI.CharVsPlayerValuesTool(ref names, ref facets, ref values);
        return values;
    }

    /// <summary>
    /// A new game's players load with every field of the table and their AI; a season saved with a
    /// traded player, his stats and his changed regard for the player loads back as it was saved.
    /// </summary>
    [Fact]
    public void NewGamePlayersLoadAndASavedSeasonLoadsBack()
    {
        Scene.Run("BtnLoadClicked 0");
        clsPlayer zephyr = Zephyr();
        Assert.Equal(("Dots", "C", "he", 0.9f, "running", "none"), (zephyr.plyrTeam, zephyr.plyrPosition, zephyr.plyrGender, zephyr.plyrMaxToughness, zephyr.plyrFaveAbility, zephyr.plyrInjuryType));
        Assert.Equal("he", Scene.Main.GetComponent<PlyrXMLAIInterface>().GetGender("Zephyr Zaim"));
        Assert.Equal(7, Scene.Main.GetComponent<PlyrXMLAIInterface>().GetPlyrsOnTeam("Dots").Count);
        Assert.NotEqual(0f, zephyr.plyrAI.CharSingleFacetTool("Trust"));

        zephyr.plyrTeam = "Rabbits";
        zephyr.stTtlGoalsMade = 3;
        zephyr.stTtlKicksMade = 2;
        float[] before = Regard(zephyr);
        zephyr.plyrAI.AINoResult("Player", "kind", true);
        float[] changed = Regard(zephyr);
        Assert.NotEqual(before, changed);
        Assert.Equal("Zephyr Zaim", Scene.Main.GetComponent<PlyrXMLAIInterface>().ReturnMostPoints("Rabbits")[0]);
        Play("OpContinue1", "BtnCabinet true", "BtnDrawer true", "BtnNotebook 2", "BeginGame", "click btnConvoChoice1", "SaveGame false"); // Save is enabled at the hub
        Assert.Equal(0, Engine.Errors);

        Scene.Build(RepoAssets(), save);
        Assert.True(GameObject.Find("btnLoadGame").GetComponent<Button>().interactable);
        Scene.Run("BtnLoadClicked 1");

        Assert.Equal(0, Engine.Errors);
        zephyr = Zephyr();
        Assert.Equal(("Rabbits", 3, 2), (zephyr.plyrTeam, zephyr.stTtlGoalsMade, zephyr.stTtlKicksMade));
        Assert.Equal(changed, Regard(zephyr));
        Assert.Equal(6, Scene.Main.GetComponent<PlyrXMLAIInterface>().GetPlyrsOnTeam("Dots").Count);
    }

    /// <summary>
    /// The managers' flags changed in play (drinks, a tried trade, no hints) are saved and loaded back,
    /// so Anthony, who drank with you in week 1 (its Continue goes back to the managers), opens his drinks follow-up in week 2 after a load.
    /// </summary>
    [Fact]
    public void ManagersFlagsAreSavedAndPickTheirTalksAfterALoad()
    {
        Play("BtnLoadClicked 0", "OpContinue1", "BtnCabinet true", "BtnDrawer true", "BtnNotebook 2", "BeginGame", "click btnConvoChoice1");
        Assert.Contains("[shown] UIDrink", Play("click btnTalkToMgrs", "click btnChoice6", "click btnConvoChoice1"));
        Assert.Contains("[shown] UIManagers", Play("click btnDrinkContinue"));
        Assert.Contains("[shown] UICoach", Play("click btnDoneMngr"));
        MngrXMLAIInterface managers = Scene.Main.GetComponent<MngrXMLAIInterface>();
        managers.ChangeTriedTrade("Peoria", true);
        managers.ChangeNoHints("Ursula", true);
        Play("GameClick", "ChangeStartClicked", "click btnOfficeNo", "ButtonSplashClicked", "CoachSplash", "click btnOfficeNo", "click btnConvoChoice2", "SaveGame false");

        Scene.Build(RepoAssets(), save);
        Play("BtnLoadClicked 1");
        managers = Scene.Main.GetComponent<MngrXMLAIInterface>();
        Assert.Equal((true, true, true), (managers.GetDrinks("Anthony"), managers.GetTriedTrade("Peoria"), managers.GetNoHints("Ursula")));
        Assert.Contains("txtMngrTalk: Placeholder line: the manager greets you (conversation 2", Play("TalkToManagers", "LoadManager 6"));
        Assert.Equal(0, Engine.Errors);
    }
}
