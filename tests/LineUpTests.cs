using System.Linq;
using Host;
using UnityEngine;
using Xunit;

public class LineUpTests : GameTest
{
    static Vector2 Place(string name) => GameObject.Find(name).GetComponent<RectTransform>().anchoredPosition;

    /// <summary>
    /// A player out for one game is locked on the bench for that week's line-up and, healed by the
    /// game he sat out, free to start the week after.
    /// </summary>
    [Fact]
    public void AnInjuryLocksThePlayerForItsWeekOnly()
    {
        Play("BtnLoadClicked 0", "OpContinue1", "BtnCabinet true", "BtnDrawer true", "BtnNotebook 2", "BeginGame", "click btnConvoChoice1");
        clsPlayer benched = Scene.Main.GetComponent<PlyrXMLAIInterface>().allPlayers.Where(p => p.plyrTeam == "Dots").Last();
        (benched.plyrInjuryType, benched.plyrInjuredOut) = ("out for 1 game", 1);

        Play("GameClick", "drag AvailPlyrText1 -400 250", "drag AvailPlyrText7 100 250");
        Assert.Equal(new Vector2(-400, -50), Place("AvailPlyrText7"));
        Play("drag AvailPlyrText1 100 250", "ChangeStartClicked", "click btnOfficeNo", "ButtonSplashClicked", "CoachSplash", "click btnOfficeNo", "click btnConvoChoice2");

        Assert.Equal("none", benched.plyrInjuryType);
        benched.wantsTraded = false; // the week's game may have left him wanting a trade; here he plays
        Play("GameClick", "drag AvailPlyrText1 -400 250", "drag AvailPlyrText7 100 250");
        Assert.Equal(new Vector2(100, 250), Place("AvailPlyrText7"));
        Assert.Equal(0, Engine.Errors);
    }
}
