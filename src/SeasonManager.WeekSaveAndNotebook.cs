/*
 * Runs three parts of the season screen: the weekly transition, saving and quitting, and the
 * notebook viewer. MoveToNextWeek hides the office view and picks a whiteboard background by week.
 * It then builds the coach's message from the practice memory kept by CoachLoader and the Dots
 * results kept by Standings, and for weeks 2–4 moves that message into the coach-talk panel before
 * asking CoachLoader to load a coach scene. SaveGame copies this class's state into a clsSaveFiles
 * object, then hands off to three writers in a fixed order. The warning panel's three buttons are
 * shared by the forfeit warning and the quit prompt, so each setup replaces their click listeners.
 * The notebook pages in fixed left/right pairs tracked by NBpgLeft and NBpgRight.
 */
using System.IO;


using UnityEngine;
using UnityEngine.UI;

public partial class SeasonManager : MonoBehaviour
{
    /// <summary>
    /// Splits the text into words, swaps every word that exactly matches toReplace, and rejoins the
    /// words with single spaces. Separator characters are dropped from the result, so "Hi,
    /// Bob-Bob." with "Bob" → "Al" gives "Hi Al Al". Empty input gives an empty string.
    /// </summary>
    string ReplaceWholeWords(string incoming, string toReplace, string newText)
    {
        // Only these four characters count as word breaks, so a word followed by "!" or "?" keeps
        // that mark and will not match toReplace.
        char[] charSeparators = new char[] { ' ', '.', ',', '-' };

        // RemoveEmptyEntries drops the empty tokens produced by runs such as ", ", so the join
        // below never puts double spaces in the output.
        var arr = incoming.Split(charSeparators, System.StringSplitOptions.RemoveEmptyEntries);

        var rplc = toReplace;
        var rplctxt = newText;
        for (int i = 0; i < arr.Length; i++)
        {
            // string.Equals here is ordinal and case-sensitive, so "bob" does not match "Bob".
            if (arr[i].Equals(rplc))
            {
                arr[i] = rplctxt;
            }
        }

        // Every token is rejoined with a plain space, whatever separator first stood between the
        // words.
        string ret = string.Join(" ", arr);

        return ret;
    }



    //Updates the text of the Coach Textbox each week
    public void MoveToNextWeek()
    {
        // The office canvas is hidden and made non-clickable, so it cannot catch clicks meant for
        // the week view shown next.
        UIOffice.GetComponent<CanvasGroup>().alpha = 0f;
        UIOffice.GetComponent<CanvasGroup>().interactable = false;
        UIOffice.GetComponent<CanvasGroup>().blocksRaycasts = false;

        imgOfficeVisitor.SetActive(false);
        bgPanel.SetActive(true);
        pnlBottomOnly.SetActive(true);
        

        // Only weeks 2–4 change the whiteboard sprite; any other week keeps whatever sprite
        // bgPanel already has.
        switch (weekNumber)
        {
           
            case 2:
                bgPanel.GetComponent<Image>().sprite = Resources.Load<Sprite>("whiteboard_mess2");
                break;
            case 3:
                bgPanel.GetComponent<Image>().sprite = Resources.Load<Sprite>("whiteboard_mess3");
                // Week 3 changes the audio only when fewer than 2 drinks were taken; drinksTaken
                // is set through ChangeDrinks3 below.
                if (drinksTaken < 2)
                {
                    Debug.LogError("calling ChangeAudio");
                    ChangeAudio("Cold Sober");
                }
                
                break;
            case 4:
                bgPanel.GetComponent<Image>().sprite = Resources.Load<Sprite>("whiteboard_mess4");
                break;
            default:
                break;
        }

        txtCoachName.text = "Coach Christine Uno";
        // The message is about the week just played, so the branches below key on lastWeek. For
        // example, entering week 3 gives lastWeek 2.
        int lastWeek = weekNumber - 1;

        

        // GetWLVs fills this through its ref parameter. The message branches treat a value of 0 as
        // a tie and 50 as a forfeit when the match was not won.
        float lastPoints = 0f;
        // When the coach has resigned, no message is composed and the placeholder branch further
        // down runs instead.
        if (!coachResigned)
        {
            // Each case checks more weeks of practice memory than the one before, because the
            // message depends on the whole practice history so far.
            switch (lastWeek)
            {
                case 1:
                    // CheckMemory returns a string, and only the exact text "true" counts as a
                    // skipped practice. Any other value, including null, falls through to the
                    // plain practice message.
                    string didNotPractice = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno", "no practice in week " + lastWeek);
                    Debug.Log("didNotPractice: " + didNotPractice);

                    if (didNotPractice == "true")
                    {
                        // Order of checks: a win is checked first, then lastPoints 0 (tie), then
                        // 50 (forfeit), and anything else gets the "consequences" line.
                        bool isWinner = GetComponent<Standings>().GetWLVs("Dots", lastWeek, ref lastPoints);
                        if (isWinner)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! Even though we won, we'd better practice. Or we'll be in trouble. Click the practice button.";
                        }
                        else if (lastPoints == 0)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! We tied, but we could've won. We'd better practice. Click the practice button.";
                        }
                        else if (lastPoints == 50)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! And then we went and forfeited the match! We'd better practice to get morale back up. Click the practice button.";
                        }
                        else
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! And you saw the consequences. We'd better practice. Click the practice button.";
                        }
                    }
                    else
                    {
                        // Practiced in week 1, so no result is fetched and the standard message is
                        // shown.
                        txtCoach.text = "It's Week " + weekNumber + " of the season! We'd better practice. Click the practice button.";
                    }
                    break;
                case 2:
                    // didNotPractice is reused from the case above. Case labels do not open a new
                    // scope, so the variable is already declared.
                    didNotPractice = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno", "no practice in week " + lastWeek);
                    string didNotPractice1 = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno", "no practice in week 1");
                    Debug.Log("didNotPractice: " + didNotPractice);
                    Debug.Log("didNotPractice1: " + didNotPractice1);
                    // The week-2 result is fetched before branching so that isWinner2 and
                    // lastPoints are available to all three branches, including the forfeit add-on
                    // in the last one.
                    bool isWinner2 = GetComponent<Standings>().GetWLVs("Dots", lastWeek, ref lastPoints);
                    // The both-weeks-skipped branch must come before the last-week-only branch, or
                    // the more specific message would never be reached.
                    if (didNotPractice == "true" && didNotPractice1 =="true")
                    {
                        // Total season points decide the tone. Below 3 gets "the points we
                        // deserve"; 3 or more gets "lucky".
                        float curPts = GetComponent<Standings>().ReturnTotalPoints("Dots");
                        if (curPts < 3f)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we haven't practiced at all! And we have the points we deserve. We'd better practice. Click the practice button.";
                        }
                        else
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we haven't practiced at all! We've been lucky to get the points we have! We'd better practice. Click the practice button.";
                        }

                        // The forfeit line is appended after the main message, so it only adds to
                        // whichever of the two messages was chosen above.
                        if (lastPoints == 50 && !isWinner2)
                        {
                            txtCoach.text = txtCoach.text + "\n\nAnd try not to forfeit again. It's bad for everyone. If someone refuses to play, try to trade them.";
                        }
                    }
                    else if (didNotPractice == "true")
                    {
                        //no practice second week but not first week

                        if (isWinner2)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! Even though we won, we'd better practice. Or we'll be in trouble. Click the practice button.";
                        }
                        else if (lastPoints == 0)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! We tied, but we could've won. We'd better practice. Click the practice button.";
                        }
                        else if (lastPoints == 50)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! And we forfeited to boot! We'd better practice, for everyone's morale. Click the practice button.";
                        }
                        else
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! And you saw the consequences. We'd better practice. Click the practice button.";
                        }
                    }
                    else
                    {
                        //they did practice second week

                        

                        if ((GetComponent<Standings>().ReturnTotalPoints("Dots") >= 2f))
                        {
                            // This branch is reached when week 2 was practiced, whatever happened
                            // in week 1. Reaching 2 total points picks the upbeat message.
                            txtCoach.text = "It's Week " + weekNumber + " of the season! Our practice is paying off, in terms of points in the standings. Click the practice button to keep it up!";
                        }
                        else
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I think if we just keep practicing, we'll do better. Click the practice button!";
                        }
                        // Here the forfeit check does not test isWinner2; only lastPoints equal to
                        // 50 adds the line.
                        if (lastPoints == 50)
                        {
                            txtCoach.text = txtCoach.text + "\n\nAnd don't forfeit! Trade players if you have to!";
                        }

                    }

                    break;
                case 3:
                    // didNotPractice1 is reused from case 2, while didNotPractice2 is declared
                    // fresh here.
                    didNotPractice = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno", "no practice in week " + lastWeek);
                    didNotPractice1 = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno", "no practice in week 1");
                    string didNotPractice2 = GetComponent<CoachLoader>().CheckMemory("Coach Christine Uno", "no practice in week 2");
                    Debug.Log("didNotPractice: " + didNotPractice);
                    Debug.Log("didNotPractice1: " + didNotPractice1);
                    Debug.Log("didNotPractice2: " + didNotPractice2);
                    if (didNotPractice == "true" && didNotPractice1 == "true" && didNotPractice2 == "true")
                    {
                        // Two thresholds split the all-skipped case. For example, 4.5 points is
                        // not below 3 but is below 6, so the "lucky" message is chosen; 6 or more
                        // gets "imagine if we did practice".
                        float curPts = GetComponent<Standings>().ReturnTotalPoints("Dots");
                        if (curPts < 3f)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we haven't practiced at all! And so few points in the standings! Do you even want to win? And remember, player morale is down because of the lack of practice. Please click the practice button.";
                        }
                        else
                        {
                            // The same split into below 3, below 6, and 6 or more is repeated in
                            // the next branch for a partial practice record.
                            if( curPts < 6f)
                            {
                                txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we haven't practiced at all! We've been lucky to get the points we have! And player morale is down. We'd better practice. Click the practice button.";
                            }
                            else
                            {
                                txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we haven't practiced at all, but still have so many points. Imagine how well we'd do if we did practice! Go on, click the practice button.";
                            }
                        }
                    }
                    else if (didNotPractice == "true" && (didNotPractice1 == "true" || didNotPractice2 == "true"))
                    {
                        // Reached when week 3 was skipped along with exactly one of weeks 1 or 2.
                        // For example, skipping weeks 1 and 3 lands here, with the same 3/6 point
                        // thresholds.
                        float curPts = GetComponent<Standings>().ReturnTotalPoints("Dots");
                        if (curPts < 3f)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we've practiced so little! And so few points in the standings! Do you even want to win? And remember, player morale is down because of the lack of practice. Please click the practice button.";
                        }
                        else
                        {
                            if (curPts < 6f)
                            {
                                txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we've practiced so little! We've been lucky to get the points we have! And player morale is down. We'd better practice. Click the practice button.";
                            }
                            else
                            {
                                txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we've practiced so little, but still have so many points. Imagine how well we'd do if we did practice! Go on, click the practice button.";
                            }
                        }
                    }
                    else if (didNotPractice == "true")
                    {
                        //no practice third week but not first or second week
                        bool isWinner3 = GetComponent<Standings>().GetWLVs("Dots", lastWeek, ref lastPoints);
                        // The result is fetched only in this branch and the next. The earlier
                        // branches never read lastPoints, so it stays 0 there without effect.
                        if (isWinner3)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! Even though we won, we'd better practice. Or we'll be in trouble. Click the practice button.";
                        }
                        else if (lastPoints == 0)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! We tied, but we could've won. We'd better practice. Click the practice button.";
                        }
                        else
                        {
                            // The text is cleared first so that the forfeit warning, if any, is
                            // placed before the week announcement instead of after it.
                            txtCoach.text = "";
                            if(lastPoints == 50)
                            {
                                txtCoach.text = txtCoach.text + "Can you please do something to not forfeit? Trade players if you have to. It's just ... so bad ... anyway ...\n\n";
                            }
                            txtCoach.text = txtCoach.text + "It's Week " + weekNumber + " of the season! I can't believe we didn't practice last week! And you saw the consequences. We'd better practice. Click the practice button.";
                        }
                    }
                    else
                    {
                        //they did practice third week
                        bool isWinner3 = GetComponent<Standings>().GetWLVs("Dots", lastWeek, ref lastPoints);


                        // The season total is checked before last week's result, so 4 or more
                        // points shows the "paying off" line even after a loss. With a win and
                        // only 3 points, the "we won" line is shown instead.
                        if ((GetComponent<Standings>().ReturnTotalPoints("Dots") >= 4f))
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! Our practice is paying off, in terms of points in the standings. Click the practice button to keep it up!";
                        }
                        else if (isWinner3)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! We practiced, and we won! Let's keep it up! Click the practice button.";
                        }
                        else if (lastPoints == 0)
                        {
                            txtCoach.text = "It's Week " + weekNumber + " of the season! We practiced, and we at least tied. Let's get better! Click the practice button.";
                        }
                        else
                        {
                            // Same pattern as above: an optional forfeit prefix, then the week
                            // line.
                            txtCoach.text = "";
                            if(lastPoints == 50)
                            {
                                txtCoach.text = txtCoach.text + "Can you please do something to not forfeit? Trade players if you have to. It's just ... so bad ... anyway ...\n\n";
                            }
                            txtCoach.text = txtCoach.text + "It's Week " + weekNumber + " of the season! I think if we just keep practicing, we'll do better. Really! Click the practice button!";
                        }

                    }
                    break;

                // Reached for any lastWeek other than 1–3, for example when entering week 1 or
                // week 5 and later.
                default:
                    Debug.Log("somehow at default");
                    txtCoach.text = "It's Week " + weekNumber + " of the season! I think if we just keep practicing, we'll do better. Click the practice button!";
                   
                    break;
            }

           
            // For weeks 2–4 the composed message is moved into the scrollable coach-talk panel,
            // and the main buttons are disabled while it is shown.
            if(weekNumber == 2)
            {
                txtCoachTalk.text = txtCoach.text;
                
                UICoach.GetComponent<CanvasGroup>().alpha = 0f;
                UICoach.GetComponent<CanvasGroup>().interactable = false;
                UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
                UICoachTalk.GetComponent<CanvasGroup>().alpha = 1f;
                UICoachTalk.GetComponent<CanvasGroup>().interactable = true;
                UICoachTalk.GetComponent<CanvasGroup>().blocksRaycasts = true;
                // A value of 1 scrolls the talk text back to the top, so a long message starts at
                // its first line.
                coachTalkScroll.verticalNormalizedPosition = 1f;
                MakeButtonsInteract(false);

                // The arguments passed to LoadCoach differ by week: (1,3) here, (1,4) or (1,7) in
                // week 3, and (1,6) in week 4.
                GetComponent<CoachLoader>().LoadCoach(1,3, true);
            }

            if(weekNumber == 3)
            {
                txtCoachTalk.text = txtCoach.text;
                
                UICoach.GetComponent<CanvasGroup>().alpha = 0f;
                UICoach.GetComponent<CanvasGroup>().interactable = false;
                UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
                UICoachTalk.GetComponent<CanvasGroup>().alpha = 1f;
                UICoachTalk.GetComponent<CanvasGroup>().interactable = true;
                UICoachTalk.GetComponent<CanvasGroup>().blocksRaycasts = true;
                coachTalkScroll.verticalNormalizedPosition = 1f;
                MakeButtonsInteract(false);

                // In week 3 the coach scene loaded depends on the mumsPapers flag.
                if (mumsPapers)
                {
                    GetComponent<CoachLoader>().LoadCoach(1, 4, true);
                }
                else
                {
                    GetComponent<CoachLoader>().LoadCoach(1, 7, true);
                }

                
            }

            if(weekNumber == 4)
            {
                txtCoachTalk.text = txtCoach.text;
                
                UICoach.GetComponent<CanvasGroup>().alpha = 0f;
                UICoach.GetComponent<CanvasGroup>().interactable = false;
                UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
                UICoachTalk.GetComponent<CanvasGroup>().alpha = 1f;
                UICoachTalk.GetComponent<CanvasGroup>().interactable = true;
                UICoachTalk.GetComponent<CanvasGroup>().blocksRaycasts = true;
                coachTalkScroll.verticalNormalizedPosition = 1f;
                MakeButtonsInteract(false);

                GetComponent<CoachLoader>().LoadCoach(1, 6, true);
            }
            

        }
        else
        {
            // With no coach, the plain coach panel is shown with a placeholder, and every action
            // button is switched on and made interactive straight away.
            txtCoach.text = "<i>[There is no coach]</i>";
            UICoach.GetComponent<CanvasGroup>().alpha = 1f;
            UICoach.GetComponent<CanvasGroup>().interactable = true;
            UICoach.GetComponent<CanvasGroup>().blocksRaycasts = true;
            btnPractOn = true;
            btnPlyrOn = true;
            btnPressOn = true;
            btnMngrOn = true;
            btnGameOn = true;
            MakeButtonsInteract(true);

        }



        


        // This runs for every week and after both branches above. The coach card, button label,
        // speaker name and speech text are reset to fixed values whatever message was composed.
        imgCoach.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Coach Card");
        //this will say "continue"
        btnCoachCont.GetComponentInChildren<Text>().text = "Continue";
        //the text object above the coach card will be coach's name, not player's
        whoSpeaks.text = "Coach Christine Uno";
        speech.text = "It's Week " + weekNumber + " of the season! We'd better practice. Click the practice button.";

        // All five action flags are set on here for every week, so the coach-talk path above,
        // which disabled button interaction, still leaves these flags on.
        btnPractOn = true;
        btnPlyrOn = true;
        btnPressOn = true;
        btnMngrOn = true;
        btnGameOn = true;

        // Player thoughts are reloaded last, after the week's UI and flags are in place.
        GetComponent<PlayersThink>().ReloadPlyrThoughts(false);
    }

    //The following are a lot of functions that simply move ints or bools from one scene to another. Some of the values are only loaded in data transfer from one scene to another.
    #region MovingBetweenScenes
    public int GetWeekNumber()
    {
        return weekNumber;
    }

  

    public bool GetResigned()
    {
        return coachResigned;
    }

    public void ChangeDrinks3(int chgDrinks)
    {
        // Overwrites the count without checks; MoveToNextWeek reads it when entering week 3 to
        // decide on the audio change.
        drinksTaken = chgDrinks;
    }

    public int CheckDrinks3()
    {
        return drinksTaken;
    }

    public void ChangeAOffice(bool AnthOffice)
    {
        Debug.LogError("AnthOffice Changed to " + AnthOffice);
        talkAnthonyOffice = AnthOffice;
    }

    public bool CheckAOffice()
    {
        return talkAnthonyOffice;
    }

    public void ChangeEntries(bool canChange)
    {
        // This flag is written into the save file by SaveGame.
        nChangeEntries = canChange;
        Debug.Log("can change notebook entries: " + nChangeEntries);
    }

    
    

    #endregion

    /// <summary>
    /// Shows or hides the shared warning panel in its forfeit-warning form, with two buttons wired
    /// to StartGameSim.
    /// </summary>
    public void ChangeWarning(bool isOn)
    {
        if (isOn)
        {
            UIWarnPlayer.GetComponent<CanvasGroup>().alpha = 1f;
            UIWarnPlayer.GetComponent<CanvasGroup>().interactable = true;
            UIWarnPlayer.GetComponent<CanvasGroup>().blocksRaycasts = true;
            // The same panel also serves the quit prompt, so its text and button labels are reset
            // on every call.
            txtWarning.text = "Watch out! Continuing to the games with fewer than 6 players will cause you to forfeit the game.";

            btnWarnGoBack.SetActive(true);
            // The middle button belongs only to the quit prompt, so it is hidden here.
            btnWarnMiddle.SetActive(false);
            btnWarnCont.SetActive(true);
            btnWarnCont.GetComponentInChildren<Text>().text = "Play anyway";
            btnWarnGoBack.GetComponentInChildren<Text>().text = "Go back";


            // QuitGame attaches save and quit handlers to these same buttons. Removing the
            // listeners first stops "Go back" from also saving, or "Play anyway" from also
            // cancelling a quit.
            btnWarnGoBack.GetComponent<Button>().onClick.RemoveAllListeners();
            btnWarnGoBack.GetComponent<Button>().onClick.AddListener(() => { GetComponent<StartGameSim>().GoBack(); });

            btnWarnCont.GetComponent<Button>().onClick.RemoveAllListeners();
            btnWarnCont.GetComponent<Button>().onClick.AddListener(() => { GetComponent<StartGameSim>().ContAnyway(); });
        }
        else
        {
            // Hiding only fades the panel out and blocks input; the button listeners stay as they
            // are until the next setup replaces them.
            UIWarnPlayer.GetComponent<CanvasGroup>().alpha = 0f;
            UIWarnPlayer.GetComponent<CanvasGroup>().interactable = false;
            UIWarnPlayer.GetComponent<CanvasGroup>().blocksRaycasts = false;


            // Each button is switched off and straight back on, so both end up active. The middle
            // button is not touched here.
            btnWarnCont.SetActive(false);
            btnWarnCont.SetActive(true);
            btnWarnGoBack.SetActive(false);
            btnWarnGoBack.SetActive(true);
            

        }

    }

    /// <summary>
    /// Writes the save in three steps that run in order: game extras, game text, then players and
    /// AI. plusQuit is only forwarded to the last step.
    /// </summary>
    public void SaveGame(bool plusQuit = false)
    {
        Debug.Log("here at SeasonManager.SaveGame");

        // All three save folders are created first if missing, so the writers below have somewhere
        // to write.
        if (!Directory.Exists(filePathSSMG))
        {
            Directory.CreateDirectory(filePathSSMG);
        }
        if (!Directory.Exists(filePathSExAI))
        {
            Directory.CreateDirectory(filePathSExAI);
        }
        if (!Directory.Exists(filePathSRM))
        {
            Directory.CreateDirectory(filePathSRM);
        }

        // Hiding the warning buttons stops a second click, for example on "Save and Quit", from
        // starting another save while this one runs.
        btnWarnGoBack.SetActive(false);
        btnWarnMiddle.SetActive(false);
        btnWarnCont.SetActive(false);

        //first create the WeirdGameExtras.xml with all the game variables not dealing with 
        //game sim texts or players (that's xml part 2/2)

        clsSaveFiles weirdGSave = new clsSaveFiles();

        // Every value is copied from this class's fields at the moment of saving, so any state
        // changed afterwards is not in the file.
        weirdGSave.weekNum = weekNumber;
        weirdGSave.btnPractOn = btnPractOn;
        weirdGSave.btnPlyrOn = btnPlyrOn;
        weirdGSave.btnMngrOn = btnMngrOn;
        weirdGSave.btnGameOn = btnGameOn;
        weirdGSave.week2Groove = week2Groove;

        weirdGSave.btnViewNBOn = btnViewNBOn;
        weirdGSave.cabinetOpen = cabinetOpen;
        weirdGSave.drawerOpen = drawerOpen;
        weirdGSave.nbookOpen = nbookOpen;
        weirdGSave.nbookLost = nbookLost;
        weirdGSave.nChangeEntries = nChangeEntries;
        weirdGSave.mumsPapers = mumsPapers;
        weirdGSave.mumNote = mumNote;
        weirdGSave.coachResigned = coachResigned;
        weirdGSave.drinksTaken = drinksTaken;
        weirdGSave.greyAnthony3 = greyAnthony3;
        weirdGSave.atHospital = atHospital;
        // The coach's current message text is saved with the rest, so the composed weekly message
        // can be stored in the file.
        weirdGSave.txtCurrentCoach = txtCoach.text;

        weirdGSave.musicOn = musicOn;


        weirdGSave.AlastairInitKind = AlastairInitKind;
        weirdGSave.AlastairInitDist = AlastairInitDist;
        weirdGSave.AlastairInitHelp = AlastairInitHelp;
        weirdGSave.PeoriaInitKind = PeoriaInitKind;
        weirdGSave.PeoriaInitDist = PeoriaInitDist;
        weirdGSave.PeoriaInitHelp = PeoriaInitHelp;
        weirdGSave.AnthonyInitKind = AnthonyInitKind;
        weirdGSave.AnthonyInitDist = AnthonyInitDist;
        weirdGSave.AnthonyInitHelp = AnthonyInitHelp;
        weirdGSave.CatsInitKind = CatsInitKind;
        weirdGSave.CatsInitDist = CatsInitDist;
        weirdGSave.CatsInitHelp = CatsInitHelp;
        weirdGSave.JasmineInitKind = JasmineInitKind;
        weirdGSave.JasmineInitDist = JasmineInitDist;
        weirdGSave.JasmineInitHelp = JasmineInitHelp;
        weirdGSave.MagdaInitKind = MagdaInitKind;
        weirdGSave.MagdaInitDist = MagdaInitDist;
        weirdGSave.MagdaInitHelp = MagdaInitHelp;
        weirdGSave.UrsulaInitKind = UrsulaInitKind;
        weirdGSave.UrsulaInitDist = UrsulaInitDist;
        weirdGSave.UrsulaInitHelp = UrsulaInitHelp;
        weirdGSave.coachInitKind = coachInitKind;
        weirdGSave.coachInitDist = coachInitDist;
        weirdGSave.coachInitHelp = coachInitHelp;
        weirdGSave.jealAvgInitCa = jealAvgInitCa;
        weirdGSave.jealAvgInitJa = jealAvgInitJa;
        // The final-average arrays are indexed 0 coach, 1 Alastair, 2 Peoria, 3 Anthony, 4
        // Jasmine, 5 Cats, 6 Magda, 7 Ursula. Jasmine and Cats are swapped compared with the order
        // of the lines here, and each array needs at least 8 elements.
        weirdGSave.AlastairFinalKind = kindAvgFinal[1];
        weirdGSave.AlastairFinalDist = distAvgFinal[1];
        weirdGSave.AlastairFinalHelp = helpAvgFinal[1];
        weirdGSave.PeoriaFinalKind = kindAvgFinal[2];
        weirdGSave.PeoriaFinalDist = distAvgFinal[2];
        weirdGSave.PeoriaFinalHelp = helpAvgFinal[2];
        weirdGSave.AnthonyFinalKind = kindAvgFinal[3];
        weirdGSave.AnthonyFinalDist = distAvgFinal[3];
        weirdGSave.AnthonyFinalHelp = helpAvgFinal[3];
        weirdGSave.CatsFinalKind = kindAvgFinal[5];
        weirdGSave.CatsFinalDist = distAvgFinal[5];
        weirdGSave.CatsFinalHelp = helpAvgFinal[5];
        weirdGSave.JasmineFinalKind = kindAvgFinal[4];
        weirdGSave.JasmineFinalDist = distAvgFinal[4];
        weirdGSave.JasmineFinalHelp = helpAvgFinal[4];
        weirdGSave.MagdaFinalKind = kindAvgFinal[6];
        weirdGSave.MagdaFinalDist = distAvgFinal[6];
        weirdGSave.MagdaFinalHelp = helpAvgFinal[6];
        weirdGSave.UrsulaFinalKind = kindAvgFinal[7];
        weirdGSave.UrsulaFinalDist = distAvgFinal[7];
        weirdGSave.UrsulaFinalHelp = helpAvgFinal[7];
        weirdGSave.coachFinalKind = kindAvgFinal[0];
        weirdGSave.coachFinalDist = distAvgFinal[0];
        weirdGSave.coachFinalHelp = helpAvgFinal[0];
        weirdGSave.jealAvgFinalCa = jealAvgFinalCa;
        weirdGSave.jealAvgFinalJa = jealAvgFinalJa;
        weirdGSave.runFeelings = runFeelings;
        

        weirdGSave.AlastairInitFacets = AlastairInitFacets;
        weirdGSave.PeoriaInitFacets = PeoriaInitFacets;
        weirdGSave.AnthonyInitFacets = AnthonyInitFacets;
        weirdGSave.JasmineInitFacets = JasmineInitFacets;
        weirdGSave.CatsInitFacets = CatsInitFacets;
        weirdGSave.MagdaInitFacets = MagdaInitFacets;
        weirdGSave.UrsulaInitFacets = UrsulaInitFacets;
        weirdGSave.coachInitFacets = coachInitFacets;

        

        // Only the extras are passed as an object; the game-text writer is given the folder path
        // instead.
        GetComponent<SaveXMLCreator>().SaveExtras(weirdGSave);

        //now create the GameText.xml
        GetComponent<GameTxtInterface>().SaveGameText(filePathSSMG);


        //now create the players-AI xml file
        GetComponent<PlyrXMLAIInterface>().SaveAll(plusQuit);
    }

    //this is called when the quit or escape button is pressed.
    public void QuitGame()
    {
        // Opens the shared warning panel as a quit prompt and turns off the main buttons until a
        // choice is made.
        MakeButtonsInteract(false);
        UIWarnPlayer.GetComponent<CanvasGroup>().alpha = 1f;
        UIWarnPlayer.GetComponent<CanvasGroup>().interactable = true;
        UIWarnPlayer.GetComponent<CanvasGroup>().blocksRaycasts = true;
        txtWarning.text = "Do you wish to just quit, or save and then quit?";
        // All three buttons are switched off and back on, so each ends up active, including the
        // middle one that ChangeWarning hides.
        btnWarnGoBack.SetActive(false);
        btnWarnMiddle.SetActive(false);
        btnWarnCont.SetActive(false);
        btnWarnGoBack.SetActive(true);
        btnWarnMiddle.SetActive(true);
        btnWarnCont.SetActive(true);
        // Labels do not match the object names: GoBack is "Save and Quit", Middle is "Just Quit",
        // and Cont is "Don't Quit".
        btnWarnCont.GetComponentInChildren<Text>().text = "Don't Quit";
        btnWarnMiddle.GetComponentInChildren<Text>().text = "Just Quit";
        btnWarnGoBack.GetComponentInChildren<Text>().text = "Save and Quit";


        // Old listeners, such as those set by ChangeWarning, are removed so each button runs only
        // its quit-prompt action.
        btnWarnGoBack.GetComponent<Button>().onClick.RemoveAllListeners();
        btnWarnGoBack.GetComponent<Button>().onClick.AddListener(() => { SaveGame(true); });

        btnWarnMiddle.GetComponent<Button>().onClick.RemoveAllListeners();
        btnWarnMiddle.GetComponent<Button>().onClick.AddListener(() => { JustQuit(); });

        btnWarnCont.GetComponent<Button>().onClick.RemoveAllListeners();
        btnWarnCont.GetComponent<Button>().onClick.AddListener(() => { CancelQuit(); });

    }

    /// <summary>
    /// Closes the quit prompt and turns the main buttons back on. The button listeners are left as
    /// QuitGame set them.
    /// </summary>
    public void CancelQuit()
    {
        UIWarnPlayer.GetComponent<CanvasGroup>().alpha = 0f;
        UIWarnPlayer.GetComponent<CanvasGroup>().interactable = false;
        UIWarnPlayer.GetComponent<CanvasGroup>().blocksRaycasts = false;


        
        MakeButtonsInteract(true);
    }

    /// <summary>
    /// Application.Quit ends the built player but does nothing when run inside the Unity editor.
    /// </summary>
    public void JustQuit()
    {
        Application.Quit();
    }

    /// <summary>
    /// Hides the schedule, coach and bottom panels along with the background, shows the notebook
    /// canvas, and chooses a paged notebook or a single note depending on nbookOpen.
    /// </summary>
    public void ShowNotebook()
    {
        MakeButtonsInteract(false);

        UISchedule.GetComponent<CanvasGroup>().alpha = 0f;
        UISchedule.GetComponent<CanvasGroup>().interactable = false;
        UISchedule.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UINotebook.GetComponent<CanvasGroup>().alpha = 1f;
        UINotebook.GetComponent<CanvasGroup>().interactable = true;
        UINotebook.GetComponent<CanvasGroup>().blocksRaycasts = true;
        UICoach.GetComponent<CanvasGroup>().alpha = 0f;
        UICoach.GetComponent<CanvasGroup>().interactable = false;
        UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
        UI_Bottom.GetComponent<CanvasGroup>().alpha = 0f;
        UI_Bottom.GetComponent<CanvasGroup>().interactable = false;
        UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = false;

        bgPanel.SetActive(false);
        pnlBottomOnly.SetActive(false);

        // An open notebook always restarts at pages 1–2, with Previous disabled because no earlier
        // page exists.
        if (nbookOpen)
        {
            imgNBLeft.GetComponent<Image>().sprite = Resources.Load<Sprite>("Alastair");
            imgNBRight.GetComponent<Image>().sprite = Resources.Load<Sprite>("Peoria");
            NBpgLeft = 1;
            NBpgRight = 2;
            txtNotebookTitle.text = "The Notebook";
            btnNBPrevious.SetActive(true);
            btnNBNext.SetActive(true);
            btnNBExit.GetComponentInChildren<Text>().text = "Close notebook";
            btnNBPrevious.GetComponent<Button>().interactable = false;
            btnNBNext.GetComponent<Button>().interactable = true;
        }
        else
        {
            // In the single-note view the page buttons are hidden, and NBpgLeft and NBpgRight keep
            // whatever values they held before.
            imgNBLeft.GetComponent<Image>().sprite = Resources.Load<Sprite>("blankNBpg");
            imgNBRight.GetComponent<Image>().sprite = Resources.Load<Sprite>("WeirdPageMumOnly");
            txtNotebookTitle.text = "The Note";
            btnNBPrevious.SetActive(false);
            btnNBNext.SetActive(false);
            btnNBExit.GetComponentInChildren<Text>().text = "Close note";
        }

    }

    /// <summary>
    /// Goes back one page pair, chosen by the left page number: 3→1/2, 5→3/4, 7→5/6. On pages 1/2
    /// it does nothing, and any other value also leaves the view unchanged.
    /// </summary>
    public void NBPreviousPg()
    {
        switch (NBpgLeft)
        {
            case 1:
                break;
            case 3:
                imgNBLeft.GetComponent<Image>().sprite = Resources.Load<Sprite>("Alastair");
                imgNBRight.GetComponent<Image>().sprite = Resources.Load<Sprite>("Peoria");
                NBpgLeft = 1;
                NBpgRight = 2;
                // Only the first pair disables Previous; returning from 7/8 to 5/6 turns Next back
                // on.
                btnNBPrevious.GetComponent<Button>().interactable = false;
                btnNBNext.GetComponent<Button>().interactable = true;
                break;
            case 5:
                imgNBLeft.GetComponent<Image>().sprite = Resources.Load<Sprite>("Anthony");
                imgNBRight.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cats");
                NBpgLeft = 3;
                NBpgRight = 4;
                btnNBPrevious.GetComponent<Button>().interactable = true;
                btnNBNext.GetComponent<Button>().interactable = true;
                break;
            case 7:
                imgNBLeft.GetComponent<Image>().sprite = Resources.Load<Sprite>("Jasmine");
                imgNBRight.GetComponent<Image>().sprite = Resources.Load<Sprite>("Magda");
                NBpgLeft = 5;
                NBpgRight = 6;
                btnNBPrevious.GetComponent<Button>().interactable = true;
                btnNBNext.GetComponent<Button>().interactable = true;
                break;

        }
    }

    /// <summary>
    /// Goes forward one page pair, chosen by the right page number: 2→3/4, 4→5/6, 6→7/8. From 8
    /// nothing happens, since no case matches.
    /// </summary>
    public void NBNextPg()
    {
        switch (NBpgRight)
        {
            case 2:
                imgNBLeft.GetComponent<Image>().sprite = Resources.Load<Sprite>("Anthony");
                imgNBRight.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cats");
                NBpgLeft = 3;
                NBpgRight = 4;
                btnNBPrevious.GetComponent<Button>().interactable = true;
                btnNBNext.GetComponent<Button>().interactable = true;
                break;
            case 4:
                imgNBLeft.GetComponent<Image>().sprite = Resources.Load<Sprite>("Jasmine");
                imgNBRight.GetComponent<Image>().sprite = Resources.Load<Sprite>("Magda");
                NBpgLeft = 5;
                NBpgRight = 6;
                btnNBPrevious.GetComponent<Button>().interactable = true;
                btnNBNext.GetComponent<Button>().interactable = true;
                break;
            case 6:
                imgNBLeft.GetComponent<Image>().sprite = Resources.Load<Sprite>("Ursula");
                // The last right-hand page depends on mumNote, so the same page slot shows one of
                // two images.
                if (!mumNote)
                {
                    imgNBRight.GetComponent<Image>().sprite = Resources.Load<Sprite>("WeirdPage");
                }
                else
                {
                    imgNBRight.GetComponent<Image>().sprite = Resources.Load<Sprite>("WeirdPageMum");
                }
                NBpgLeft = 7;
                NBpgRight = 8;
                btnNBPrevious.GetComponent<Button>().interactable = true;
                // 7/8 is the last pair, so Next is disabled here and turned back on by
                // NBPreviousPg.
                btnNBNext.GetComponent<Button>().interactable = false;
                break;


        }
    }
}
