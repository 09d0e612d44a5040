using System.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SeasonTests : GameTest
{
    /// <summary>
    /// The season from a new game through four weeks' games (the only step a week requires), each
    /// week's office chapter and coach talk, whichever way the results take the story, to the
    /// hospital closing with the characters' feelings.
    /// </summary>
    [Fact]
    public void FourWeeksEndAtTheHospitalWithTheFeelings()
    {
        Play("BtnLoadClicked 0", "OpContinue1", "BtnCabinet true", "BtnDrawer true", "BtnNotebook 2", "BeginGame", "click btnConvoChoice1");
        Button play = GameObject.Find("btnPlayGame").GetComponent<Button>();
        string closing = "", nextWeek = "";
        for (int week = 1; week <= 4; week++)
        {
            Assert.True(play.interactable, "week " + week + " hub");
            Scene.Run("GameClick");
            string start = Scene.Run("ChangeStartClicked");
            if (start.Contains("Watch out!") || start.Contains("[shown] UIWarnPlayer"))
                Scene.Run("ContAnyway"); // an injured starter left fewer than six: a forfeit
            Scene.Run("click btnOfficeNo"); // a visitor may hold the game up in the office
            closing = Scene.Run("ButtonSplashClicked");
            if (week == 4) break;
            nextWeek = Scene.Run("CoachSplash");
            for (int step = 0; step < 20 && !play.interactable; step++)
            {
                string office = string.Concat(new[] { "click btnOfficeNo", "click btnConvoChoice1", "key space" }.Select(Scene.Run));
                if (office.Contains("txtCoachNote:") || office.Contains("[shown] UICoachNote"))
                    Scene.Run("CoachNoteBtnClicked");
            }
        }

        Assert.Contains("txtTitle: Week 4", nextWeek);
        Match record = Regex.Match(nextWeek, @"Dots (\d)W, (\d)L, (\d)T"); // forfeits count as losses
        Assert.Equal(3, Enumerable.Range(1, 3).Sum(i => int.Parse(record.Groups[i].Value)));
        Assert.Contains("txtClosingTitle: In the Hospital", closing);
        string feelings = Scene.Run("ShowFeelings");
        Assert.Contains("<b>Coach Christine Uno:</b>", feelings);
        Assert.Contains("<b>Ursula:</b>", feelings);
        Assert.Equal(0, Engine.Errors);
    }
}
