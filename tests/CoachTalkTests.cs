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
}
