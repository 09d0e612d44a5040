using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Text.RegularExpressions;
using Host;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The week's hub actions, played from a new game's week-1 hub as the player types them.</summary>
public class HubTests : GameTest
{
    public HubTests() => Play("BtnLoadClicked 0", "OpContinue1", "BtnCabinet true", "BtnDrawer true", "BtnNotebook 2", "BeginGame", "click btnConvoChoice1");

    static float Alpha(string panel) => GameObject.Find(panel).GetComponent<CanvasGroup>().alpha;

    static System.Collections.Generic.List<clsPlayer> Team(string team) =>
        Scene.Main.GetComponent<PlyrXMLAIInterface>().allPlayers.Where(p => p.plyrTeam == team).ToList();

    [Fact]
    public void PracticeReportsOnEveryPlayer()
    {
        string shown = Play("Practice", "StartPracticeSim.OnButtonClick");

        Assert.All(Team("Dots"), p => Assert.Contains(p.plyrName + ": ", shown));
        Assert.Contains("Done with practice for the week!", Play("CoachSplash"));
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>The game is simulated, the starters' totals kept, and the teams table the sim rewrites is read back by the standings, the schedule and the next week's press.</summary>
    [Fact]
    public void TheWeeksGameShowsInTheStandingsScheduleAndPress()
    {
        string result = Play("GameClick", "ChangeStartClicked", "ButtonSplashClicked");
        Assert.Contains("txtCoachName: Sports Line Stats", result);

        string week2 = Play("CoachSplash");
        Assert.Contains("txtTitle: Week 2", week2);
        Match record = Regex.Match(week2, @"Dots (\d)W, (\d)L, (\d)T");
        Assert.Equal(1, Enumerable.Range(1, 3).Sum(i => int.Parse(record.Groups[i].Value)));
        Assert.Equal(6, Team("Dots").Count(p => p.stTtlGamesPlayed == 1));

        Play("click btnOfficeNo", "click btnConvoChoice2");
        Assert.Matches(@"Terrapins [\d.]+, Dots [\d.]+", Play("ViewSchedule", "Schedule 1"));
        string press = Play("HideSchedule", "ShowPress");
        Assert.Contains("Snippets for Week 2", press);
        Assert.DoesNotContain("[Dots", press);
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>A side that loses the ball, by a failed move or a missed kick, hands it over at the mirrored spot: from 20 out, the other side starts 40 out.</summary>
    [Fact]
    public void ATurnoverHandsTheBallOverAtTheMirroredSpot()
    {
        Play("GameClick");
        var log = new StringWriter();
        TextWriter console = Console.Error;
        Console.SetError(log);
        try { Scene.Run("ChangeStartClicked"); }
        finally { Console.SetError(console); }

        int carrierAt = -1, turnovers = 0;
        foreach (string line in log.ToString().Split('\n'))
        {
            Match has = Regex.Match(line, @"has the ball2? at the (\d+)"), over = Regex.Match(line, @"Ball goes over to \w+ at the (\d+)");
            if (has.Success)
                carrierAt = int.Parse(has.Groups[1].Value);
            else if (over.Success)
            {
                turnovers++;
                Assert.Equal(60 - carrierAt, int.Parse(over.Groups[1].Value));
            }
        }
        Assert.True(turnovers > 0);
    }

    /// <summary>Every week's fixture stands the same in the home team's schedule and in the away team's.</summary>
    [Fact]
    public void EveryFixtureStandsInBothTeamsSchedules()
    {
        string table = File.ReadAllText(Path.Combine(RepoAssets(), "Manager", "Initial", "Tables", "xmltblTeams.xml"));
        var games = XElement.Parse(Scene.Main.GetComponent<StartGameSim>().decryptData(table)).Descendants("teamGames")
            .Select(g => (string)g.Attribute("gameID") + " " + (string)g.Element("homeTeam") + "-" + (string)g.Element("awayTeam")).ToList();
        Assert.Equal(64, games.Count);
        Assert.All(games, g => Assert.Equal(2, games.Count(other => other == g)));
    }

    /// <summary>
    /// Ask stays off until a name of each side is in the offer; the manager answers that offer, and a trade
    /// agreed (the offer, or a counter-offer taken) moves exactly the names in the offer, one each way.
    /// The answer is the managers' dice, so the offer is made again after a refusal, with More.
    /// </summary>
    [Fact]
    public void AnOfferMadeAndAgreedTradesExactlyThosePlayers()
    {
        Play("TalkToManagers", "LoadManager 3", "click btnConvoChoice1", "click btnConvoChoice3");
        string peoria = Scene.Main.GetComponent<MngrXMLAIInterface>().allManagers.Single(m => m.mngrName == "Peoria").mngrTeam;
        Button ask = GameObject.Find("btnAskTrade").GetComponent<Button>();
        string Name(string text) => GameObject.Find(text).GetComponent<Text>().text;
        string[] Offer() => new[] { "trdAvailPlyrText", "trdOppPlyrText" }.SelectMany(side => Enumerable.Range(1, 7).Select(i => side + i))
            .Where(t => GameObject.Find(t).GetComponent<RectTransform>().anchoredPosition.x is -250f or -50f).Select(Name).ToArray();

        for (int tries = 0; ; tries++)
        {
            var dots = Team("Dots").Select(p => p.plyrName).ToList();
            Play("drag trdAvailPlyrText7 -250 175");
            Assert.False(ask.interactable);
            Play("drag trdOppPlyrText4 -50 175");
            Assert.True(ask.interactable);
            string[] offer = Offer();
            Assert.Equal(new[] { Name("trdAvailPlyrText7"), Name("trdOppPlyrText4") }, offer);

            string answer = Play("TryTrade");
            string[] traded = answer.Contains("How about this instead?") ? Offer() : answer.Contains("Yes!") ? offer : new string[0];
            if (answer.Contains("How about this instead?")) Play("YesToCounter");
            if (traded.Length == 2)
            {
                Assert.Equal(new[] { traded[1] }, Team("Dots").Select(p => p.plyrName).Except(dots));
                Assert.Equal(new[] { traded[0] }, dots.Except(Team("Dots").Select(p => p.plyrName)));
                Assert.Equal(7, Team(peoria).Count);
                break;
            }
            Assert.Equal(dots, Team("Dots").Select(p => p.plyrName));
            Assert.True(tries < 30, "no offer was agreed in 30 tries");
            Assert.Contains("txtSpeech: Please choose the players to trade.", Play("click btnMore"));
        }
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>A manager's talk runs from its first line through a reply to its exit, back to the list of managers.</summary>
    [Fact]
    public void AManagersTalkEndsBackAtTheManagers()
    {
        string talk = Play("TalkToManagers", "LoadManager 3");
        Assert.Contains("btnConvoChoice1: Ask about the week.", talk);
        Assert.Contains("Placeholder line: the manager talks about the week", Play("click btnConvoChoice1"));
        string done = Play("click btnConvoChoice1");

        Assert.Contains("[shown] UIManagers", done);
        Assert.Contains("[enabled] btnDoneMngr", done);
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>The players' group talk runs to its exit, back to the players' list.</summary>
    [Fact]
    public void APlayersTalkEndsBackAtThePlayers()
    {
        Assert.Contains("txtPlyrTalk: Placeholder line: the team greets you", Play("TalkToPlayers", "BtnPlyrChoicePressed 0"));
        Assert.Contains("Placeholder line: the team talks about the week", Play("click btnConvoChoice1"));
        string done = Play("click btnConvoChoice1");

        Assert.Contains("[shown] UIPlayers", done);
        Assert.Contains("[enabled] btnDonePlyr", done);
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>Players left waiting are not talked to, but they like the owner less.</summary>
    [Fact]
    public void IgnoringThePlayersOpensNoTalkAndCosts()
    {
        clsPlayer zephyr = Team("Dots").First();
        float[] before = SaveLoadTests.Regard(zephyr);
        string ignored = Play("TalkToPlayers", "DonePlayers");

        Assert.DoesNotContain("txtPlyrTalk", ignored);
        Assert.Contains("careful about ignoring your players", ignored);
        Assert.NotEqual(before, SaveLoadTests.Regard(zephyr));
        Assert.Equal(0, Engine.Errors);
    }

    /// <summary>A manager's hint exit (ExitNoHints) and a player's trade exit (ExitAndTrade) also end the talk back at their lists.</summary>
    [Fact]
    public void HintAndTradeExitsEndBackAtTheLists()
    {
        Play("TalkToManagers", "LoadManager 7");
        Scene.Main.GetComponent<ManagerLoader>().DoneDialogueHints(1);
        Assert.Equal((1f, 0f), (Alpha("UIManagers"), Alpha("pnlConvoBar")));

        Play("DoneManagers", "TalkToPlayers", "BtnPlyrChoicePressed 0");
        Scene.Main.GetComponent<PlayerLoader>().TradeTalks(1);
        Assert.Equal((1f, 0f), (Alpha("UIPlayers"), Alpha("pnlConvoBar")));
        Assert.True(GameObject.Find("btnDonePlyr").GetComponent<Button>().interactable);
        Assert.Equal(0, Engine.Errors);
    }
}
