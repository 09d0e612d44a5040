using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class SeasonManager : MonoBehaviour {

    /// <summary>
    /// Switches from the schedule to the bottom panel and starts the week's games. Each panel is
    /// shown or hidden through all three CanvasGroup fields together, so a hidden panel neither
    /// draws nor takes clicks.
    /// </summary>
    public void GameClick() {
        //Turn on UI_Bottom, 
        UISchedule.GetComponent<CanvasGroup>().alpha = 0;
        UISchedule.GetComponent<CanvasGroup>().interactable = false;
        UISchedule.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UI1.GetComponent<CanvasGroup>().alpha = 1;
        UI1.GetComponent<CanvasGroup>().interactable = true;
        UI1.GetComponent<CanvasGroup>().blocksRaycasts = true;
        UI3.GetComponent<CanvasGroup>().alpha = 0;
        UI3.GetComponent<CanvasGroup>().interactable = false;
        UI3.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UICoach.GetComponent<CanvasGroup>().alpha = 0;
        UICoach.GetComponent<CanvasGroup>().interactable = false;
        UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UI_Bottom.GetComponent<CanvasGroup>().alpha = 1;
        UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
        UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;
        btmScroll.verticalNormalizedPosition = 1;
        imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Coach Card tiny");
        // GameObject.Find needs an active object named exactly "btnPlayGame" in the scene. If none
        // is found, it returns null and this line throws.
        GameObject.Find("btnPlayGame").GetComponent<Button>().interactable = false;
        MakeButtonsInteract(false); //must happen AFTER we know if we're starting a game
        // weekNumber is 1-based and StartGames takes a 0-based week, so week 1 becomes 0.
        int zeroesWeek = (weekNumber - 1); //weekNum of this week, 0-indexed
        gameScroll.verticalNormalizedPosition = 1;
        GetComponent<StartGameSim>().StartGames(zeroesWeek); //Do the craziness with the true lineup to simulate your game.
                                                             // Now, change speech bubble to a general one.
        whoSpeaks.text = "Coach Christine Uno";
        // speech.text is assigned before anything is appended, so calling this again does not
        // stack the text.
        if (!coachResigned) { //If there is a coach
            speech.text = "Drag a player name to the right column to play them in the upcoming game! I'm not allowed to tell you anything else.";
            // A distrustful value of 2 or less adds " Yet." to the end of the coach's line.
            if (GetComponent<CoachXMLAIInterface>().CheckCoachAI("Coach Christine Uno", "distrustful") <= 2) {
                speech.text += " Yet.";
            }
            bool dudesAreOriginals = GetComponent<PlyrXMLAIInterface>().CheckVsOriginals();
            if (dudesAreOriginals && weekNumber == 1)
            {
                speech.text += "\n\nYour mother started the players in the original order, but you can rearrange as you see fit, of course.";
                speech.text += "\n\nClick Sim Game to play the games for the week.";
            }
            else if (dudesAreOriginals)
            {
                speech.text += "\n\nStart your players as you see fit.";
                speech.text += "\n\nClick Sim Game to play the games for the week.";
            }
            else if (!dudesAreOriginals && weekNumber == 1)
            {
                speech.text += "\n\nI see you've already traded. Maybe get to know your players first? Anyway ...";
                speech.text += "\n\nClick Sim Game to play the games for the week.";
            }
            else
            {
                speech.text += "\n\nStart your players as you see fit.";
                speech.text += "\n\nClick Sim Game to play the games for the week.";
            }
        }
        else
        { //There is no coach
            speech.text = "<i>[There is no coach]</i>";
        }
    }

    //Find out what happened when we left the UI_Bottom, return our "talk to # of people" results.
    public bool GamesActuallyStarted() {
        Debug.LogError("reached actually started");
        // Reset on every call so a true value from an earlier week is never returned.
        talkAnthonyOffice = false;
        if (this.btnMngrOn) {
            Debug.LogError("didn't talk to managers");
            //week loop here to set hanging flag
            switch (weekNumber) {
                case 1:
                    GetComponent<ManagerLoader>().SetFlagMem("Peoria", "left hanging", weekNumber);
                    GetComponent<ManagerLoader>().SetFlagMem("Anthony", "left hanging", weekNumber);
                    GetComponent<ManagerLoader>().SetFlagMem("Ursula", "left hanging", weekNumber);
                    GetComponent<CoachLoader>().SetFlagMem("Coach Christine Uno", "left managers hanging", weekNumber);
                    break;
                case 2:
                    week2Groove = false;
                    GetComponent<ManagerLoader>().SetFlagMem("Alastair", "left hanging", weekNumber);
                    GetComponent<ManagerLoader>().SetFlagMem("Peoria", "left hanging", weekNumber);
                    GetComponent<ManagerLoader>().SetFlagMem("Jasmine Green", "left hanging", weekNumber);
                    // Anthony is left out when angered, and in week 4 Ursula is left out when she
                    // has no hints. These match the conditions that grey buttons 6 and 7 in
                    // TalkToManagers, so change both places together.
                    if (!GetComponent<MngrXMLAIInterface>().GetAngered("Anthony"))
                        GetComponent<ManagerLoader>().SetFlagMem("Anthony", "left hanging", weekNumber);
                    GetComponent<ManagerLoader>().SetFlagMem("Ursula", "left hanging", weekNumber);
                    GetComponent<CoachLoader>().SetFlagMem("Coach Christine Uno", "left managers hanging", weekNumber);
                    break;
                case 3:
                    GetComponent<ManagerLoader>().SetFlagMem("Alastair", "left hanging", weekNumber);
                    GetComponent<ManagerLoader>().SetFlagMem("Chester Cats", "left hanging", weekNumber);
                    GetComponent<ManagerLoader>().SetFlagMem("Peoria", "left hanging", weekNumber);
                    GetComponent<ManagerLoader>().SetFlagMem("Magda", "left hanging", weekNumber);
                    if (!greyAnthony3) { //If we talked to Anthony, and he was in a sendish-hoemy mood, AND if we didn't take up his offer to walk the hallway later
                        GetComponent<ManagerLoader>().SetFlagMem("Anthony", "left hanging", weekNumber);
                        talkAnthonyOffice = true;
                    }
                    GetComponent<ManagerLoader>().SetFlagMem("Ursula", "left hanging", weekNumber);
                    GetComponent<CoachLoader>().SetFlagMem("Coach Christine Uno", "left managers hanging", weekNumber);
                    break;
                case 4:
                    GetComponent<ManagerLoader>().SetFlagMem("Alastair", "left hanging", weekNumber);
                    GetComponent<ManagerLoader>().SetFlagMem("Peoria", "left hanging", weekNumber);
                    if (!GetComponent<MngrXMLAIInterface>().GetNoHints("Ursula"))
                        GetComponent<ManagerLoader>().SetFlagMem("Ursula", "left hanging", weekNumber);
                    GetComponent<CoachLoader>().SetFlagMem("Coach Christine Uno", "left managers hanging", weekNumber);
                    break;

                default:
                    break;
            }

        }
        if (this.btnPlyrOn) {
            Debug.LogError("didn't talk to players");
            // The list is rebuilt here, not reused from TalkToPlayers. whyWantsTalk is read at the
            // same index as whoWantsTalk, so it must be at least as long.
            plyrTalking = GetComponent<PlayersThink>().PlayerTalk("Dots"); //We put the list of players wanting to talk to us HERE. Originally happened in LoadPlayers().
            // In week 1 every Dots player goes through the "Group" load. The loop below skips
            // "Group" entries so they are not loaded a second time.
            if (weekNumber == 1)
            {
                List<string> Plyrs = new List<string>();
                Plyrs = GetComponent<PlyrXMLAIInterface>().GetPlyrsOnTeam("Dots");
                for (int stilLoop = 0; stilLoop < Plyrs.Count; stilLoop++)
                {
                    GetComponent<PlayerLoader>().LoadPlayer(Plyrs[stilLoop], 0, "Group", false);
                    GetComponent<PlayerLoader>().ChangePersonality("minuLike");
                }
            }
            Debug.Log("list of talkey players (in not talked to list): ");
            for (int a = 0; a < plyrTalking.whoWantsTalk.Count; a++) {
                if (plyrTalking.whoWantsTalk[a] != "Group") {
                    Debug.Log(plyrTalking.whoWantsTalk[a]);
                    GetComponent<PlayerLoader>().LoadPlayer(plyrTalking.whoWantsTalk[a], 0, plyrTalking.whyWantsTalk[a], false);
                    GetComponent<PlayerLoader>().ChangePersonality("minuLike");
                    // A skipped trade request also records the trade talk as "tried".
                    if (plyrTalking.whyWantsTalk[a] == "wantsTrade") {
                        GetComponent<PlayerLoader>().TradeTalks("tried");
                    }
                }
            }
            // The coach holds this against you only if someone was actually waiting.
            if (plyrTalking.whoWantsTalk.Count > 0) {
                GetComponent<CoachLoader>().SetFlagMem("Coach Christine Uno", "left players hanging", weekNumber);
            }
            // In week 2, skipping managers, waiting players or practice each clears week2Groove.
            if (plyrTalking.whoWantsTalk.Count > 0 && weekNumber == 2) {
                week2Groove = false;
            }
        }
        if (this.btnPractOn) {
            Debug.LogError("No practice!");
            if (weekNumber == 2) {
                week2Groove = false;
            }
            GetComponent<PlayerLoader>().ChangeTeamPersonality("Dots", "minuLike"); //make all P's forgive
            GetComponent<CoachXMLAIInterface>().ChangeCoachAI("Coach Christine Uno", "kind", false); //Forgive non-hegemony coaches if you didn't practice
            GetComponent<CoachLoader>().SetFlagMem("Coach Christine Uno", "no practice", weekNumber);
        }
        return talkAnthonyOffice;
    }

    //Open new button for manager talk
    public void TalkToManagers() {
        MakeButtonsInteract(false);
        UISchedule.GetComponent<CanvasGroup>().alpha = 0;
        UISchedule.GetComponent<CanvasGroup>().interactable = false;
        UISchedule.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UIManagers.GetComponent<CanvasGroup>().alpha = 1;
        UIManagers.GetComponent<CanvasGroup>().interactable = true;
        UIManagers.GetComponent<CanvasGroup>().blocksRaycasts = true;
        UICoach.GetComponent<CanvasGroup>().alpha = 0;
        UICoach.GetComponent<CanvasGroup>().interactable = false;
        UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UI_Bottom.GetComponent<CanvasGroup>().alpha = 1;
        UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
        UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;
        btmScroll.verticalNormalizedPosition = 1;
        imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Coach Card tiny");

        whoSpeaks.text = "Coach Christine Uno";

        if (!coachResigned) {
            speech.text = "[Coach Uno brings you the phone] Sure, we can call other managers. Who'd you like to talk to? Choose any that are available.\n\n";
            speech.text += "Note that if they're available, and you don't talk to them, they may resent it.";
        } else {
            speech.text = "<i>[There is no coach]</i>";
        }
        btnMngrChoice1.SetActive(true);
        btnMngrChoice2.SetActive(true);
        btnMngrChoice3.SetActive(true);
        btnMngrChoice4.SetActive(true);
        btnMngrChoice5.SetActive(true);
        btnMngrChoice6.SetActive(true);
        btnMngrChoice7.SetActive(true);
        btnMngrChoice1.GetComponent<Button>().interactable = true;
        btnMngrChoice2.GetComponent<Button>().interactable = true;
        btnMngrChoice3.GetComponent<Button>().interactable = true;
        btnMngrChoice4.GetComponent<Button>().interactable = true;
        btnMngrChoice5.GetComponent<Button>().interactable = true;
        btnMngrChoice6.GetComponent<Button>().interactable = true;
        btnMngrChoice7.GetComponent<Button>().interactable = true;
        // Week 1 leaves buttons 3, 5, 6 and 7 available.
        if (weekNumber == 1) {
            GreyManager(1);
            GreyManager(2);
            GreyManager(4);
        }
        if (weekNumber == 2) {
            if (GetComponent<MngrXMLAIInterface>().GetAngered("Anthony")) {
                GreyManager(6);
            }
            GreyManager(2);
        }
        if (weekNumber == 3) {
            // Button 6 is greyed when either this condition or greyAnthony3 holds.
            if ((!GetComponent<MngrXMLAIInterface>().GetDrinks("Anthony") && !GetComponent<MngrXMLAIInterface>().GetAngered("Anthony")) || GetComponent<MngrXMLAIInterface>().GetSpiteful("Anthony")) { //If he wanted to go home, and we didn't get his offer yet
                GreyManager(6);
            }
            if (greyAnthony3) { //If "come walk the hallway with me" happened, but we didn't drink
                GreyManager(6);
            }
            GreyManager(4);
        }
        // Week 4 leaves only buttons 1 and 3 open, and 7 as well unless Ursula has no hints.
        if (weekNumber == 4) {
            if (GetComponent<MngrXMLAIInterface>().GetNoHints("Ursula")) {
                GreyManager(7);
            }
            GreyManager(6);
            GreyManager(2);
            GreyManager(4);
            GreyManager(5);
        }
    }

    //Track if they've read the notebook and player #lost
    public bool NotebookRead() {
        return nbookOpen;
    }

    /// <summary>
    /// Counts lost notebooks. It only goes up, one per ChangeNotebookThrown call.
    /// </summary>
    public int NotebookThrown() {
        return nbookLost;
    }

    public void ChangeNotebookThrown() {
        this.nbookLost++;
        Debug.Log("nbookLost: " + nbookLost);
    }

    public bool CabinetOpen() {
        return cabinetOpen;
    }

    /// <summary>
    /// Hides the manager panel and the conversation bar without ending the manager session.
    /// ReturnToMngrTalk reverses it.
    /// </summary>
    public void TempTurnOffMngrTalk() {
        UIManagers.GetComponent<CanvasGroup>().alpha = 0;
        UIManagers.GetComponent<CanvasGroup>().interactable = false;
        UIManagers.GetComponent<CanvasGroup>().blocksRaycasts = false;
        ConvoBar.GetComponent<CanvasGroup>().alpha = 0;
        ConvoBar.GetComponent<CanvasGroup>().interactable = false;
        ConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    public void ReturnToMngrTalk() {
        UIManagers.GetComponent<CanvasGroup>().alpha = 1;
        UIManagers.GetComponent<CanvasGroup>().interactable = true;
        UIManagers.GetComponent<CanvasGroup>().blocksRaycasts = true;
        ConvoBar.GetComponent<CanvasGroup>().alpha = 1;
        ConvoBar.GetComponent<CanvasGroup>().interactable = true;
        ConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = true;
        // Coming back also calls DoneDrinks, so the two calls must be paired.
        GetComponent<ManagerLoader>().DoneDrinks();
    }

    //Open new button for player talk, ready for up to 7.
    public void TalkToPlayers() {
        MakeButtonsInteract(false);
        UISchedule.GetComponent<CanvasGroup>().alpha = 0;
        UISchedule.GetComponent<CanvasGroup>().interactable = false;
        UISchedule.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UIPlayers.GetComponent<CanvasGroup>().alpha = 1;
        UIPlayers.GetComponent<CanvasGroup>().interactable = true;
        UIPlayers.GetComponent<CanvasGroup>().blocksRaycasts = true;

        UICoach.GetComponent<CanvasGroup>().alpha = 0;
        UICoach.GetComponent<CanvasGroup>().interactable = false;
        UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UI_Bottom.GetComponent<CanvasGroup>().alpha = 1;
        UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
        UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;
        btmScroll.verticalNormalizedPosition = 1;
        imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Coach Card tiny");

        // All seven buttons are hidden first so names left from an earlier week do not stay on
        // screen.
        btnPlyrChoice1.SetActive(false);
        btnPlyrChoice1.GetComponent<Button>().interactable = false;
        btnPlyrChoice2.SetActive(false);
        btnPlyrChoice2.GetComponent<Button>().interactable = false;
        btnPlyrChoice3.SetActive(false);
        btnPlyrChoice3.GetComponent<Button>().interactable = false;
        btnPlyrChoice4.SetActive(false);
        btnPlyrChoice4.GetComponent<Button>().interactable = false;
        btnPlyrChoice5.SetActive(false);
        btnPlyrChoice5.GetComponent<Button>().interactable = false;
        btnPlyrChoice6.SetActive(false);
        btnPlyrChoice6.GetComponent<Button>().interactable = false;
        btnPlyrChoice7.SetActive(false);
        btnPlyrChoice7.GetComponent<Button>().interactable = false;
        btnDonePlyr.GetComponent<Button>().interactable = true;

        plyrTalking = GetComponent<PlayersThink>().PlayerTalk("Dots");
        // Both lists get an entry so they stay index-aligned. Because of this, week 1 never shows
        // the "no players" line.
        if (weekNumber == 1) {
            plyrTalking.whoWantsTalk.Add("Group");
            plyrTalking.whyWantsTalk.Add("GroupWelcome");
        }
        Debug.Log("list of talkey players: ");
        for (int a = 0; a < plyrTalking.whoWantsTalk.Count; a++) {
            Debug.Log(plyrTalking.whoWantsTalk[a]);
            if (a == 0) {
                btnPlyrChoice1.SetActive(true);
                btnPlyrChoice1.GetComponent<Button>().interactable = true;
                txtPChoice1.text = plyrTalking.whoWantsTalk[a];
            } else if (a == 1) {
                btnPlyrChoice2.SetActive(true);
                btnPlyrChoice2.GetComponent<Button>().interactable = true;
                txtPChoice2.text = plyrTalking.whoWantsTalk[a];
            } else if (a == 2) {
                btnPlyrChoice3.SetActive(true);
                btnPlyrChoice3.GetComponent<Button>().interactable = true;
                txtPChoice3.text = plyrTalking.whoWantsTalk[a];
            } else if (a == 3) {
                btnPlyrChoice4.SetActive(true);
                btnPlyrChoice4.GetComponent<Button>().interactable = true;
                txtPChoice4.text = plyrTalking.whoWantsTalk[a];
            } else if (a == 4) {
                btnPlyrChoice5.SetActive(true);
                btnPlyrChoice5.GetComponent<Button>().interactable = true;
                txtPChoice5.text = plyrTalking.whoWantsTalk[a];
            } else if (a == 5) {
                btnPlyrChoice6.SetActive(true);
                btnPlyrChoice6.GetComponent<Button>().interactable = true;
                txtPChoice6.text = plyrTalking.whoWantsTalk[a];
            } else if (a == 6) {
                btnPlyrChoice7.SetActive(true);
                btnPlyrChoice7.GetComponent<Button>().interactable = true;
                txtPChoice7.text = plyrTalking.whoWantsTalk[a];
            }
        }
        if (!coachResigned) {
            if (plyrTalking.whoWantsTalk.Count == 0) {
                speech.text = "There are no players waiting to speak to you this week.";
            } else if (plyrTalking.whoWantsTalk.Count == 1 && plyrTalking.whoWantsTalk[0] == "Group") {
                speech.text = "They want to speak to you as a group.";
            } else if (plyrTalking.whoWantsTalk.Count == 1 && plyrTalking.whoWantsTalk[0] != "Group") {
                speech.text = "There is just one player who wants to speak to you this week.";
            } else {
                speech.text = "These are the players waiting outside your office. Choose any you'd like to speak to.";
            }
        } else {
            speech.text = "<i>[There is no coach]</i>";
        }
    }

    /// <summary>
    /// btnNumber is 0-based and indexes the lists built by the latest TalkToPlayers call. A value
    /// outside 0 to 6 greys no button but is still used as the list index below.
    /// </summary>
    public void BtnPlyrChoicePressed(int btnNumber) {
        ConvoBar.GetComponent<CanvasGroup>().alpha = 1;
        ConvoBar.GetComponent<CanvasGroup>().interactable = true;
        ConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = true;
        // Done stays disabled while a conversation is open, so the week can't be ended in the
        // middle of a talk.
        btnDonePlyr.GetComponent<Button>().interactable = false;
        switch (btnNumber) {
            case 0:
                btnPlyrChoice1.GetComponent<Button>().interactable = false;
                break;
            case 1:
                btnPlyrChoice2.GetComponent<Button>().interactable = false;
                break;
            case 2:
                btnPlyrChoice3.GetComponent<Button>().interactable = false;
                break;
            case 3:
                btnPlyrChoice4.GetComponent<Button>().interactable = false;
                break;
            case 4:
                btnPlyrChoice5.GetComponent<Button>().interactable = false;
                break;
            case 5:
                btnPlyrChoice6.GetComponent<Button>().interactable = false;
                break;
            case 6:
                btnPlyrChoice7.GetComponent<Button>().interactable = false;
                break;
        }
        UIPlayers.GetComponent<CanvasGroup>().alpha = 0;
        UIPlayers.GetComponent<CanvasGroup>().interactable = false;
        UIPlayers.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UI_Bottom.GetComponent<CanvasGroup>().alpha = 0;
        UI_Bottom.GetComponent<CanvasGroup>().interactable = false;
        UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = false;
        GetComponent<PlayerLoader>().LoadPlayer(plyrTalking.whoWantsTalk[btnNumber], btnNumber, plyrTalking.whyWantsTalk[btnNumber], true); //begin their talk
    }

    /// <summary>
    /// Manager numbers are 1-based (1 to 7), and any other value changes nothing. Only this one
    /// button is disabled; its active state is left alone.
    /// </summary>
    public void GreyManager(int mngrNum, int convoNum = 0) {
        switch (mngrNum) {
            case 1:
                btnMngrChoice1.GetComponent<Button>().interactable = false;
                break;
            case 2:
                btnMngrChoice2.GetComponent<Button>().interactable = false;
                break;
            case 3:
                btnMngrChoice3.GetComponent<Button>().interactable = false;
                break;
            case 4:
                btnMngrChoice4.GetComponent<Button>().interactable = false;
                break;
            case 5:
                btnMngrChoice5.GetComponent<Button>().interactable = false;
                break;
            case 6:
                btnMngrChoice6.GetComponent<Button>().interactable = false;
                break;
            case 7:
                btnMngrChoice7.GetComponent<Button>().interactable = false;
                break;
        }
    }

    /// <summary>
    /// Unlike GreyManager, player numbers are 0-based (0 to 6), matching the list index used in
    /// BtnPlyrChoicePressed.
    /// </summary>
    public void GreyPlayer(int plyrNum, int convoNum) {
        switch (plyrNum) {
            case 0:
                btnPlyrChoice1.GetComponent<Button>().interactable = false;
                break;
            case 1:
                btnPlyrChoice2.GetComponent<Button>().interactable = false;
                break;
            case 2:
                btnPlyrChoice3.GetComponent<Button>().interactable = false;
                break;
            case 3:
                btnPlyrChoice4.GetComponent<Button>().interactable = false;
                break;
            case 4:
                btnPlyrChoice5.GetComponent<Button>().interactable = false;
                break;
            case 5:
                btnPlyrChoice6.GetComponent<Button>().interactable = false;
                break;
            case 6:
                btnPlyrChoice7.GetComponent<Button>().interactable = false;
                break;
        }
    }
}
