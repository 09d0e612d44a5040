using Host;
using UnityEngine;
using Xunit;

/// <summary>The scene's own buttons, the drill dropdowns, hover and the line-up's places, played as the player types them.</summary>
public class SceneTests : GameTest
{
    static readonly string[] toHub = { "click btnNewGame", "OpContinue1", "BtnCabinet true", "BtnDrawer true", "BtnNotebook 2", "BeginGame", "click btnConvoChoice1" };

    /// <summary>A scene-wired button, clicked or typed by its handler, is refused by its rule: Load with no save, the hub's buttons at the menu, a manager greyed this week.</summary>
    [Fact]
    public void AButtonsRuleRefusesItsClickAndItsHandler()
    {
        Assert.Equal("btnLoadGame is not interactable\n", Play("click btnLoadGame"));
        Assert.Equal("btnLoadGame is not interactable\n", Play("BtnLoadClicked 1"));
        Assert.Equal("btnPlayGame is hidden (the CanvasGroup of pnlSidebar is off)\n", Play("click btnPlayGame"));
        Play(toHub);
        Play("click btnTalkToMgrs");
        Assert.Equal("btnChoice1 is not interactable\n", Play("LoadManager 1"));
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>A drill chosen in a player's dropdown is the one that player practises.</summary>
    [Fact]
    public void ADrillChosenIsTheOnePractised()
    {
        Play(toHub);
        Play("click btnPractice");
        Assert.Contains("drpdwn1: running", Play("choose drpdwn1 running"));
        Assert.Matches("all about running for Zephyr Zaim|Zephyr Zaim focused on running|Running was Zephyr Zaim's focus|We had Zephyr Zaim practice running",
                       Play("click btnStartPractice"));
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>The pointer on the hub's record shows the standings with their texts; moving off hides them.</summary>
    [Fact]
    public void HoverOnTheRecordShowsTheStandings()
    {
        Play(toHub);
        string standings = Play("hover txtRecord");
        Assert.Contains("[shown] UIStandings", standings);
        Assert.Contains("txtAniStandings: Team", standings);
        Assert.Contains("[hidden] UIStandings", Play("hover txtTitle"));
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>A line-up name dragged to the bench and back says where it stands.</summary>
    [Fact]
    public void ADraggedNameShowsItsPlace()
    {
        Play(toHub);
        Play("click btnPlayGame");
        Assert.Contains("AvailPlyrText1: bench", Play("drag AvailPlyrText1 -400 0"));
        Assert.Contains("AvailPlyrText1: plays, row 1", Play("drag AvailPlyrText1 100 250"));
        Assert.Equal(0, Engine.Errors);
    }
}
