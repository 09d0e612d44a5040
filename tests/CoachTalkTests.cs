using Xunit;

public class CoachTalkTests : GameTest
{
    /// <summary>The coach's "Continue ..." step waits on its line and advances on Space, typed as the player would.</summary>
    [Fact]
    public void CoachContinueStepAdvancesOnSpace()
    {
        Play("BtnLoadClicked 0", "OpContinue1", "BtnCabinet true", "BtnDrawer true", "BtnNotebook 1");
        Assert.Contains("btnConvoChoice1: Ask about the week.", Play("BeginGame"));
        Assert.Contains("txtCoachTalk: Placeholder line: the coach talks about the week", Play("click btnConvoChoice1"));
        string advanced = Play("key space");

        Assert.Contains("[hidden] UICoachTalk", advanced);
        Assert.Contains("[enabled] btnPractice", advanced);
        Assert.Equal(0, UnityEngine.Engine.Errors);
    }

    /// <summary>
    /// The week-1 talk offers to throw away a notebook left in the drawer, and not one already thrown
    /// out of the window; either way the notebook counts as thrown (1) for the weeks after.
    /// </summary>
    [Fact]
    public void TheNotebookIsThrownAwayOnce()
    {
        foreach (string opening in new[] { "BtnNotebook 1", "BtnNotebook 0" })
        {
            Host.Scene.Build(RepoAssets(), save);
            Play("BtnLoadClicked 0", "OpContinue1", "BtnCabinet true", "BtnDrawer true", opening, "BeginGame");
            string asked = Play("click btnConvoChoice2");
            if (asked.Contains("btnConvoChoice2: Throw it away.")) Play("click btnConvoChoice2");
            else Assert.Equal("BtnNotebook 0", opening);
            Play("key space");
            Assert.Equal(1, Host.Scene.Main.GetComponent<SeasonManager>().NotebookThrown());
        }
        Assert.Equal(0, UnityEngine.Engine.Errors);
    }

    /// <summary>
    /// A talk's Init reads whichever of its tables it is given (the coach's and the trade talk's in a manager's
    /// talk, a manager's in the players' and the coach's), and a later line of the coach replaces the one shown.
    /// </summary>
    [Fact]
    public void ATalkReadsAnyOfItsTablesAndShowsEachNewLine()
    {
        Play("BtnLoadClicked 0", "OpContinue1", "BtnCabinet true", "BtnDrawer true", "BtnNotebook 1", "BeginGame");
        new Dialogue().Init(1, "Coach Christine Uno", "Coach Christine Uno");
        new Dialogue().Init(1, "Peoria", "Peoria", "TradePlayer");
        new DialogueP().Init(1, "Alastair", "SomePlayer");
        new DialogueC().Init(1, "Coach Christine Uno", "Coach Christine Uno", "Chester Cats");

        UnityEngine.GameObject.FindWithTag("Coach Christine Uno").GetComponent<DrawDialogueC>().DrawText(true, "A later line.",
            "", "", "", "", "Agree.", 3, "", 0, "", 0, "Coach Christine Uno", true, "NPCText");
        Assert.Contains("txtCoachTalk: A later line.", Play("mouse"));
        Assert.Equal(0, UnityEngine.Engine.Errors);
    }
}
