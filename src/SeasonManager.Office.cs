/*
 * Runs the season's office scenes as a small state machine driven by code strings such as "2a" or
 * "3nby". The leading digit picks the week's chapter and the rest picks the screen. An "a" screen
 * first advances weekNumber and reads the encrypted teams XML to write the Dots record and league
 * points into txtRecord. The chapter block then swaps the coach view for the office view and picks
 * its text from the cabinetOpen, drawerOpen, nbookLost and nbookOpen flags. Each screen rebinds
 * the office buttons so that a click calls Office again with the next code, until a Continue
 * button hands off to MoveToNextWeek or, in week 3, AnthonyOffice. The flags are class fields, so
 * choices made in one week change which questions appear in later weeks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;
using System.Xml.Linq;
using System.IO;
using UnityEngine.UI;

public partial class SeasonManager : MonoBehaviour {

    /// <summary>
    /// Single entry point for every office screen. The buttons re-enter it with new codes, so one
    /// week's visit is a chain of calls rather than one call. weekInfo must hold at least one
    /// character and start with a digit. An empty string makes Substring(0, 1) throw
    /// ArgumentOutOfRangeException, and a non-digit first character makes Convert.ToInt32 throw
    /// FormatException. Only the first character is read as the week, so "12a" parses as week 1
    /// with sub-code "2a".
    /// </summary>
    public void Office(string weekInfo)
    {
        // Chapter number taken from the first character only. Values other than 2, 3 or 4 match no
        // chapter block below, so for them only the start-of-week block can run.
        int officeWkNum;
        // Everything after the first character, for example "nby" from "3nby". It is compared
        // case-sensitively against the case labels, so an unknown code such as "2x" does nothing
        // beyond the two log lines.
        string officeSubWk;

        officeWkNum = Convert.ToInt32(weekInfo.Substring(0, 1));
        officeSubWk = weekInfo.Substring(1);
        Debug.Log("officeWkNum: " + officeWkNum);
        Debug.Log("officeSubWk: " + officeSubWk);


        // Start-of-week bookkeeping. It runs for any week whose sub-code is exactly "a", including
        // weeks with no chapter block such as "5a". It runs before the chapter switch, so when the
        // office text for "2a" appears, weekNumber and txtRecord already describe the new week.
        // None of the follow-up codes the buttons send ("cy", "cn", "ay", "an", "nby", "nbl",
        // "nbn") equals "a", so those re-entries neither advance the week nor re-read the file.
        if (officeSubWk == "a")
        {
            Debug.LogError("calling ChangeAudio");
            // The music changes before any file reading below, so the new track is already playing
            // even if loading the team file throws afterwards.
            ChangeAudio("Cold Sober");

            // weekNumber is a class field and goes up by one on every "a" call, so calling
            // Office("2a") twice in one week advances it twice. Example: weekNumber 1 becomes 2,
            // the switch then hides the panels, and the heading reads "Week 2".
            weekNumber += 1;
            // After the increment, weeks 2, 3 and 4 hide bgPanel and pnlBottomOnly. Any other
            // value, such as 1 or 5, leaves both panels in whatever state they were in.
            switch (weekNumber)
            {
                case 2:
                    // SetActive(false) deactivates the GameObjects without destroying them, so
                    // they keep their components and can be activated again.
                    bgPanel.SetActive(false);
                    pnlBottomOnly.SetActive(false);
                    break;
                case 3:
                    bgPanel.SetActive(false);
                    pnlBottomOnly.SetActive(false);
                    break;
                case 4:
                    bgPanel.SetActive(false);
                    pnlBottomOnly.SetActive(false);
                    break;
            }
            // Uses the incremented value, so the heading names the week being entered, not the one
            // just finished.
            hdngSide.text = "Week " + weekNumber;

            // The teams file is stored encrypted under filePath and must go through decryptData
            // before XElement can parse it. A missing file makes File.ReadAllText throw, and
            // decrypted text that is not well-formed XML makes XElement.Load throw. Either way the
            // exception happens after the music and heading have changed but before txtRecord is
            // touched.
            string xmlStr = File.ReadAllText(filePath + "/xmltblTeams.xml");
            xmlStr = decryptData(xmlStr);
            XElement root1;
            // The StringReader only feeds the parser. XElement.Load reads the whole tree into
            // memory, so the reader can be disposed as soon as the using block ends.
            using (StringReader strRead = new StringReader(xmlStr))
            {
                root1 = XElement.Load(strRead);
            }
            // Deferred LINQ query over every Team element at any depth whose teamName attribute is
            // exactly "Dots". It only runs when the foreach enumerates it. A Team element without
            // a teamName attribute makes Attribute(...) return null, and .Value then throws
            // NullReferenceException.
            IEnumerable<XElement> Teams =
                from Team in root1.Descendants("Team")
                where Team.Attribute("teamName").Value == "Dots"
                select Team;

            // Normally there is one match. With no match the body never runs and txtRecord keeps
            // its previous text. With several matches, each overwrites txtRecord and the
            // win/loss/tie fields, so the last one wins.
            foreach (XElement el in Teams)
            {
                // teamWins, teamLosses and teamTies are class fields, not locals, so the values
                // read here remain available to other members after Office returns. A missing
                // element throws on .Value, and non-integer text makes Convert.ToInt32 throw.
                teamWins = Convert.ToInt32(el.Element("teamWins").Value);
                teamLosses = Convert.ToInt32(el.Element("teamLosses").Value);
                teamTies = Convert.ToInt32(el.Element("teamTies").Value);
                // This is an assignment, not an append, so the record line replaces any earlier
                // text. The trailing newline puts the points line added after the game loop on its
                // own line.
                txtRecord.text = "Dots " + teamWins + "W, " + teamLosses + "L, " + teamTies + "T\n";
                //Calculate Player points
                int ovrllPoints = 0;
                // Base league points are 3 per win and 2 per tie; losses add nothing. Example: 2W,
                // 1L, 1T gives 2*3 + 1*2 = 8 before the per-game bonuses.
                ovrllPoints += (teamWins * 3);
                ovrllPoints += (teamTies * 2);
                // The game count doubles as the range of gameID values searched. With 4 games
                // played, the loop looks for gameID "0" through "3". A game stored under any other
                // ID, such as "4" in that case, earns no bonus.
                int numGamesPlayed = (teamWins + teamLosses + teamTies);
                for (int i = 0; i < numGamesPlayed; i++)
                {

                    // Re-queries the team's teamGames elements for each i, matching the gameID
                    // attribute as text. Every element with that ID is scored, so two elements
                    // sharing an ID would both add bonuses.
                    IEnumerable<XElement> Games =
                        from Game in el.Descendants("teamGames")
                        where Game.Attribute("gameID").Value == (i.ToString())
                        select Game;

                    foreach (XElement elG in Games)
                    {
                        // Chooses which score belongs to Dots. If homeTeam is not "Dots", Dots is
                        // taken to be the away side; awayTeam is not read.
                        if (elG.Element("homeTeam").Value == "Dots")
                        {
                            // Win-margin bonus: +1 when Dots scored at least 10 more than the
                            // opponent. Example: 24 vs 14 gives 24 - 10 = 14 >= 14, so +1; 23 vs
                            // 14 gives 13 < 14, so no bonus. float.Parse throws FormatException on
                            // non-numeric score text.
                            if ((float.Parse(elG.Element("scoreHomeTeam").Value) - 10.0f) >= float.Parse(elG.Element("scoreAwayTeam").Value))
                                ovrllPoints += 1;

                            // Close-loss bonus: +1 when Dots lost by 2 or less. Example: 12 vs 14
                            // gives 12 + 2 = 14 >= 14 and 12 < 14, so +1. A 14-14 tie fails the
                            // strict less-than, and an 11-14 loss fails the first test. The two
                            // bonus tests can never both pass for one game, because the first
                            // needs Dots ahead and the second needs Dots behind.
                            if ((float.Parse(elG.Element("scoreHomeTeam").Value) + 2.0f) >= float.Parse(elG.Element("scoreAwayTeam").Value)
                                && float.Parse(elG.Element("scoreHomeTeam").Value) < float.Parse(elG.Element("scoreAwayTeam").Value))
                                ovrllPoints += 1;
                        }
                        else
                        {
                            // The same two bonus tests from the away side: the away score is the
                            // Dots score and the home score is the opponent.
                            if ((float.Parse(elG.Element("scoreAwayTeam").Value) - 10.0f) >= float.Parse(elG.Element("scoreHomeTeam").Value))
                                ovrllPoints += 1;

                            if ((float.Parse(elG.Element("scoreAwayTeam").Value) + 2.0f) >= float.Parse(elG.Element("scoreHomeTeam").Value)
                                && float.Parse(elG.Element("scoreAwayTeam").Value) < float.Parse(elG.Element("scoreHomeTeam").Value))
                                ovrllPoints += 1;
                        }

                    }
                }

                // Finishes the record panel. Continuing the 2W 1L 1T example, say gameID 0 is a
                // 24-14 home win and gameID 2 is a 12-14 away loss. The text then reads "Dots 2W,
                // 1L, 1T" and, on the next line, "10 points in league play".
                txtRecord.text += ovrllPoints + " points in league play";
            }

        }
        //*******************Chapter 2 ***************************
        if (officeWkNum == 2)
        {
            // Week 2 chapter. Each case is one screen. Case "a" decides which question to ask from
            // the flags; the other cases record the answer, set a flag where one applies, and bind
            // the buttons to the next screen's code. Declining the drawer or the notebook goes
            // straight to the knock and Continue, while declining the cabinet still moves on to
            // the drawer or notebook question if one is pending.
            switch (officeSubWk)
            {
                case "a":
                    // A panel is only fully hidden when all three CanvasGroup settings change.
                    // Alpha 0 alone makes it invisible, while interactable and blocksRaycasts set
                    // to false stop its controls from reacting and from catching clicks meant for
                    // the office view.
                    UICoach.GetComponent<CanvasGroup>().alpha = 0;
                    UICoach.GetComponent<CanvasGroup>().interactable = false;
                    UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;

                    // The reverse for the office view: it becomes visible and clickable. The
                    // buttons bound below only respond once this group is interactable.
                    UIOffice.GetComponent<CanvasGroup>().alpha = 1;
                    UIOffice.GetComponent<CanvasGroup>().interactable = true;
                    UIOffice.GetComponent<CanvasGroup>().blocksRaycasts = true;

                    // A value of 1 is the top of a ScrollRect's vertical range, so each new screen
                    // starts at its first line instead of wherever the previous, possibly longer,
                    // text was scrolled to.
                    officeScroll.verticalNormalizedPosition = 1;

                    // Title and body come from the GameTxtInterface component on the same
                    // GameObject, keyed by "OfficeWk2a". The branches below append to this body,
                    // so ReturnText supplies the start of the screen.
                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OfficeWk2a");
                    txtOfficeText.text = this.GetComponent<GameTxtInterface>().ReturnText("OfficeWk2a");

                    // The flags are tested in a fixed order: unopened cabinet, then unopened
                    // drawer, then thrown-out notebook, then unopened notebook. Only the first
                    // true test is used. A player who skipped everything last week is therefore
                    // asked about the cabinet first, and the drawer and notebook follow on later
                    // screens.
                    if (!cabinetOpen)
                    {
                        txtOfficeText.text += "\n\nYou look around, remember that cabinet you haven't looked in yet ...";

                        // Two-choice layout. The left button is hidden so that a notebook option
                        // from an earlier screen does not stay on show.
                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "Yes, open the cabinet.";
                        txtOffNo.text = "Maybe next week.";

                        // Listeners are cleared before each AddListener because the same button
                        // objects are reused on every screen. Without this, one click would also
                        // run every earlier screen's handler. RemoveAllListeners only drops
                        // listeners added from code, not persistent ones set up in the Inspector.
                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            // Re-enters Office with week 2 and sub-code "cy". Since the sub-code
                            // is not "a", the week is not advanced again and the file is not
                            // re-read.
                            Office("2cy");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2cn");
                        });
                    }
                    else if (!drawerOpen)
                    {
                        // Reached when cabinetOpen is already true from an earlier visit. The
                        // drawer question reuses the Yes and No buttons, now bound to "2ay" and
                        // "2an".
                        txtOfficeText.text += "\n\nMaybe there's something in that desk drawer ...";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "Yes, open the drawer.";
                        txtOffNo.text = "Maybe next week.";

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2ay");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2an");
                        });

                    }
                    else if (nbookLost == 1)
                    {
                        // Tested before nbookOpen, so once the notebook has been thrown out, case
                        // "a" never offers the notebook question again. nbookLost is an int flag
                        // compared against 1, not a bool.
                        txtOfficeText.text += "There's a knock on the door ...";

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        // Only the No button stays visible, relabelled Continue. Yes and Left are
                        // hidden so no stale handler can be clicked.
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            // Continue ends the office visit. MoveToNextWeek takes over from here,
                            // and this button does not re-enter Office.
                            MoveToNextWeek();
                        });
                    }
                    else if (!nbookOpen)
                    {
                        // Three-way notebook question. The button names do not match their labels:
                        // Left opens the notebook ("2nby"), Yes leaves it for now ("2nbl"), and No
                        // throws it out ("2nbn").
                        txtOfficeText.text += "\n\nThere is that notebook, though, still sitting in the drawer ...";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(true);
                        txtOffLeft.text = "Yes, it could be useful.";
                        txtOffYes.text = "Maybe next week.";
                        txtOffNo.text = "It's probably useless. Throw it out the window.";

                        // The Left button is only active on notebook screens; its handler is
                        // rebound here so it goes to the week 2 "open notebook" screen.
                        btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2nby");
                        });

                        // Yes is labelled "Maybe next week." here and leads to the screen that
                        // changes no flags.
                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2nbl");
                        });

                        // No is labelled as throwing the notebook out and leads to the screen that
                        // sets nbookLost.
                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2nbn");
                        });

                    }
                    else
                    {
                        // Every flag is settled: cabinet and drawer open, notebook opened and not
                        // lost. The visit goes straight to the knock with a single Continue
                        // button.
                        txtOfficeText.text += "\n\nThere's a knock on the door ...";

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }
                    break;

                // The player chose to open the cabinet. Setting cabinetOpen means later weeks'
                // case "a" skips the cabinet question.
                case "cy":
                    Debug.Log("opens cabinet!");
                    cabinetOpen = true;

                    officeScroll.verticalNormalizedPosition = 1;

                    // The OpeningCabY body ends with a sentence asking about the drawer. The
                    // branches below rewrite that sentence to match the current flags instead of
                    // always asking it.
                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningCabY");
                    txtOfficeText.text = this.GetComponent<GameTxtInterface>().ReturnText("OpeningCabY");

                    // Declared in this switch section but in scope for the whole switch block, so
                    // the "cn" section below reuses it. Every section assigns it before reading
                    // it.
                    string strTemp = string.Empty;

                    if (!drawerOpen)
                    {
                        // Replaces the stock drawer question with a lead-in to the drawer choice.
                        // string.Replace needs an exact match, including both trailing newlines.
                        // If the text returned by GameTxtInterface differs, the body is shown
                        // unchanged with its original sentence.
                        strTemp = txtOfficeText.text.Replace("The desk drawer is similarly locked. Do you try to use one of the keys to open it?\n\n", "Maybe there's something in that desk drawer ...");
                        txtOfficeText.text = strTemp;

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "Yes, open the drawer.";
                        txtOffNo.text = "Maybe next week.";

                        // The drawer answers go to the same "2ay" and "2an" screens used from case
                        // "a", so both routes share one drawer outcome.
                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2ay");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2an");
                        });

                    }
                    else if (nbookLost == 1)
                    {
                        // Drawer already open and notebook thrown out: the drawer sentence becomes
                        // the knock, and only Continue is offered.
                        strTemp = txtOfficeText.text.Replace("The desk drawer is similarly locked. Do you try to use one of the keys to open it?\n\n", "You're startled by a knock on the door ...");
                        txtOfficeText.text = strTemp;

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }
                    else if (!nbookOpen)
                    {
                        // Drawer open but notebook untouched: the sentence becomes a notebook
                        // reminder, and the three notebook buttons are bound.
                        strTemp = txtOfficeText.text.Replace("The desk drawer is similarly locked. Do you try to use one of the keys to open it?\n\n", "There is that notebook, though, still sitting in the drawer ...");
                        txtOfficeText.text = strTemp;

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(true);
                        txtOffLeft.text = "Yes, it could be useful.";
                        txtOffYes.text = "Maybe next week.";
                        txtOffNo.text = "It's probably useless. Throw it out the window.";

                        btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2nby");
                        });

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2nbl");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2nbn");
                        });
                    }
                    else
                    {
                        // Nothing is left to decide, so the drawer sentence becomes the knock, the
                        // same as in the lost-notebook branch.
                        strTemp = txtOfficeText.text.Replace("The desk drawer is similarly locked. Do you try to use one of the keys to open it?\n\n", "You're startled by a knock on the door ...");
                        txtOfficeText.text = strTemp;

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }

                    break;

                // The player left the cabinet shut. cabinetOpen stays false, so next week's case
                // "a" starts with the cabinet question again. The rest of this screen follows the
                // same four-way branching as "cy" but starts from the OpeningCabN text.
                case "cn":
                    Debug.Log("leaves cabinet locked!");

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningCabN");
                    // OpeningCabN must contain the same drawer sentence as OpeningCabY for the
                    // replacements below to change anything.
                    txtOfficeText.text = this.GetComponent<GameTxtInterface>().ReturnText("OpeningCabN");

                    if (!drawerOpen)
                    {
                        strTemp = txtOfficeText.text.Replace("The desk drawer is similarly locked. Do you try to use one of the keys to open it?\n\n", "Maybe there's something in that desk drawer ...");
                        txtOfficeText.text = strTemp;

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "Yes, open the drawer.";
                        txtOffNo.text = "Maybe next week.";

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2ay");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2an");
                        });

                    }
                    else if (nbookLost == 1)
                    {
                        // Same rewrite as the "cy" lost-notebook branch: knock line and Continue.
                        strTemp = txtOfficeText.text.Replace("The desk drawer is similarly locked. Do you try to use one of the keys to open it?\n\n", "You're startled by a knock on the door ...");
                        txtOfficeText.text = strTemp;

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });

                    }
                    else if (!nbookOpen)
                    {
                        // Notebook reminder rewrite, leading to the same three-way notebook
                        // buttons as the other week 2 screens.
                        strTemp = txtOfficeText.text.Replace("The desk drawer is similarly locked. Do you try to use one of the keys to open it?\n\n", "There is that notebook, though, still sitting in the drawer ...");
                        txtOfficeText.text = strTemp;

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(true);
                        txtOffLeft.text = "Yes, it could be useful.";
                        txtOffYes.text = "Maybe next week.";
                        txtOffNo.text = "It's probably useless. Throw it out the window.";

                        btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2nby");
                        });

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2nbl");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("2nbn");
                        });

                    }
                    else
                    {
                        // All decided: the drawer sentence becomes the knock and only Continue
                        // remains.
                        strTemp = txtOfficeText.text.Replace("The desk drawer is similarly locked. Do you try to use one of the keys to open it?\n\n", "You're startled by a knock on the door ...");
                        txtOfficeText.text = strTemp;

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }

                    break;

                // The drawer is opened. Setting drawerOpen means later weeks' case "a" skips the
                // drawer question.
                case "ay":
                    Debug.Log("opens drawer!");
                    drawerOpen = true;
                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContYes");
                    // Body from the OpeningContYes key. This screen binds the notebook buttons
                    // without testing nbookOpen or nbookLost; the "ay" code is only bound on
                    // screens where drawerOpen was false.
                    txtOfficeText.text = this.GetComponent<GameTxtInterface>().ReturnText("OpeningContYes");

                    btnOfficeYes.SetActive(true);
                    btnOfficeNo.SetActive(true);
                    // All three buttons are shown for the notebook choice, with the same
                    // Left/Yes/No mapping as the case "a" notebook prompt.
                    btnOfficeLeft.SetActive(true);
                    txtOffLeft.text = "Yes, it could be useful.";
                    txtOffYes.text = "Maybe next week.";
                    txtOffNo.text = "It's probably useless. Throw it out the window.";

                    btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        Office("2nby");
                    });

                    btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        Office("2nbl");
                    });

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        Office("2nbn");
                    });

                    break;

                // The drawer is left shut. drawerOpen stays false, so the drawer question returns
                // on the next visit, and this visit ends at Continue.
                case "an":
                    Debug.Log("leaves drawer shut");

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContNo");
                    // The title comes from GameTxtInterface, but the body is a fixed knock line
                    // that replaces the previous text rather than extending it.
                    txtOfficeText.text = "There's a knock on the door ...";

                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        MoveToNextWeek();
                    });
                    break;

                // Opening the notebook sets nbookOpen and reveals the side-menu notebook button.
                // With the flag set, later weeks' case "a" skips the notebook question.
                case "nby":
                    Debug.Log("opens notebook");
                    nbookOpen = true;
                    btnViewNotebook.SetActive(true);

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContYes2");
                    // The body is built from fixed strings here, not from GameTxtInterface. The
                    // first line is assigned and the following lines are appended.
                    txtOfficeText.text = "It appears to be your Dad’s handwriting inside … so he did write something down after all! There are notes and strange figures, possibly about the other managers. Finally, something helpful!\n\n";

                    txtOfficeText.text += "<i>You can look at the notebook by clicking \"View notebook\" on the side menu.</i>\n\n";
                    txtOfficeText.text += "There's a knock on the door ...";

                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        MoveToNextWeek();
                    });
                    break;

                // The notebook is left in the drawer and no flag changes. Next week's case "a"
                // therefore reaches the notebook question again: drawer open, notebook neither
                // open nor lost.
                case "nbl":
                    Debug.Log("leaves notebook alone");

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContMb2");
                    txtOfficeText.text = "You close the drawer just as there's a knock on the door.\n\n";

                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        MoveToNextWeek();
                    });
                    break;

                case "nbn":
                    Debug.Log("throws notebook out window");

                    // nbookLost becomes 1. Every case "a" chain tests this before nbookOpen, so
                    // the notebook question is not offered from case "a" again, and this path
                    // never activates btnViewNotebook.
                    nbookLost = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContN2");
                    txtOfficeText.text = "Out the window it goes!\n\n";
                    txtOfficeText.text += "Shortly afterward there's a knock on the door ...";

                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        MoveToNextWeek();
                    });
                    break;
            }
        }

        //*******************Chapter 3 ***************************
        if (officeWkNum == 3)
        {
            // Week 3 chapter. It uses the same screen codes and flag order as week 2, but the
            // opening text is tailored to league points and a drinks check. Continue leads to
            // AnthonyOffice instead of MoveToNextWeek when drinksTaken is below 2.
            switch (officeSubWk)
            {
                case "a":
                    // Same hand-over from the coach view to the office view as in week 2, with all
                    // three CanvasGroup properties set on each group.
                    UICoach.GetComponent<CanvasGroup>().alpha = 0;
                    UICoach.GetComponent<CanvasGroup>().interactable = false;
                    UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;

                    UIOffice.GetComponent<CanvasGroup>().alpha = 1;
                    UIOffice.GetComponent<CanvasGroup>().interactable = true;
                    UIOffice.GetComponent<CanvasGroup>().blocksRaycasts = true;

                    officeScroll.verticalNormalizedPosition = 1;

                    // The OfficeWk3a body contains bracketed placeholders that the replacements
                    // below fill in. A placeholder that is not found exactly stays in the text
                    // with its brackets.
                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OfficeWk3a");
                    txtOfficeText.text = this.GetComponent<GameTxtInterface>().ReturnText("OfficeWk3a");
                    // Points come from the Standings component, not from the ovrllPoints computed
                    // in the start-of-week block; that variable is local to its loop and no longer
                    // exists here.
                    var ovrllPoints = GetComponent<Standings>().ReturnTotalPoints("Dots");
                    string strTemp = string.Empty;

                    // Three tone bands: below 2 points is "wretched", from 2 up to but not
                    // including 3 is "puzzling", and 3 or more is "strange but wonderful".
                    // Example: 2 points fails < 2 and passes < 3, so the season is "puzzling".
                    if (ovrllPoints < 2)
                    {
                        strTemp = txtOfficeText.text.Replace("[wretched season is over]", "wretched season is over");
                        txtOfficeText.text = strTemp;
                    }
                    else if (ovrllPoints < 3)
                    {
                        strTemp = txtOfficeText.text.Replace("[wretched season is over]", "puzzling season is over");
                        txtOfficeText.text = strTemp;
                    }
                    else
                    {
                        // The best band replaces the placeholder and also flips the mood phrase
                        // below. The other two bands leave "which matches your mood" as written.
                        strTemp = txtOfficeText.text.Replace("[wretched season is over]", "strange but wonderful season is over");
                        txtOfficeText.text = strTemp;

                        strTemp = txtOfficeText.text.Replace("which matches your mood", "which dampens your mood");
                        txtOfficeText.text = strTemp;
                    }

                    // GetDrinks on the MngrXMLAIInterface component returns a bool for the named
                    // manager. True keeps the bar wording, false swaps in the nervous-silence
                    // line, and either way the brackets are removed.
                    if (this.GetComponent<MngrXMLAIInterface>().GetDrinks("Anthony"))
                    {
                        strTemp = txtOfficeText.text.Replace("[God, it’s like the atmosphere of the bar has followed you here]", "God, it’s like the atmosphere of the bar has followed you here");
                        txtOfficeText.text = strTemp;
                    }
                    else
                    {
                        strTemp = txtOfficeText.text.Replace("[God, it’s like the atmosphere of the bar has followed you here]", "God, it’s like everyone's nervous silence has manifested itself");
                        txtOfficeText.text = strTemp;
                    }


                    // Same flag order as week 2: cabinet, drawer, lost notebook, unopened
                    // notebook, then the plain knock.
                    if (!cabinetOpen)
                    {
                        txtOfficeText.text += "You look around and remember that you never tried to open that cabinet door. It seems like tempting fate to open it with all this dark foreboding all around, but ...";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "Yes, open the cabinet.";
                        txtOffNo.text = "Maybe next week. Maybe never.";

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            // The week digit stays 3, so the reply is handled by this chapter's
                            // cases and not by week 2's.
                            Office("3cy");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3cn");
                        });
                    }
                    else if (!drawerOpen)
                    {
                        txtOfficeText.text += "\n\nYou still haven’t found your mother’s notes and charts, and it’s really annoying since no one will really tell you much about your job. It’s like you’re just supposed to go with the flow. But as your parents well knew, you’re not a go with the flow type. You set a mental reminder to ask Coach Uno about those papers. And then you remember that you still haven't opened that desk drawer ...";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "Yes, open the drawer.";
                        txtOffNo.text = "Maybe next week. Maybe never.";

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3ay");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3an");
                        });

                    }
                    else if (nbookLost == 1)
                    {
                        // The notebook is gone, so no questions remain, only Continue, whose
                        // target depends on drinksTaken.
                        txtOfficeText.text += "And when there’s the inevitable knock on the door, you jump as though the devil himself is at the door, but of course it’s just …";

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        // drinksTaken of 0 or 1 sends Continue to AnthonyOffice; 2 or more skips
                        // that scene and goes to MoveToNextWeek. The listeners were cleared just
                        // above, so only one of the two handlers ends up bound.
                        if (drinksTaken < 2)
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                AnthonyOffice();
                            });
                        }
                        else
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                MoveToNextWeek();
                            });
                        }
                    }
                    else if (!nbookOpen)
                    {
                        // Drawer open but notebook untouched: reminder text and the three notebook
                        // buttons, bound to week 3 codes.
                        txtOfficeText.text += "\n\nYou still haven’t found your mother’s notes and charts, and it’s really annoying since no one will really tell you much about your job. It’s like you’re just supposed to go with the flow. But as your parents well knew, you’re not a go with the flow type. You set a mental reminder to ask Coach Uno about those papers. And then you remember that you still haven't opened that notebook ...";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(true);
                        txtOffLeft.text = "Yes, it could be useful.";
                        txtOffYes.text = "Maybe next week.";
                        txtOffNo.text = "It's probably useless. Throw it out the window.";

                        btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            // Left opens the notebook, Yes leaves it ("3nbl"), and No throws it
                            // out ("3nbn"), the same mapping as week 2.
                            Office("3nby");
                        });

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3nbl");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3nbn");
                        });

                    }
                    else
                    {
                        // Every decision has been made, so this ending is the same as the
                        // lost-notebook branch: knock line and the drinks-dependent Continue.
                        txtOfficeText.text += "And when there’s the inevitable knock on the door, you jump as though the devil himself is at the door, but of course it’s just …";

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        if (drinksTaken < 2)
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                AnthonyOffice();
                            });
                        }
                        else
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                MoveToNextWeek();
                            });
                        }
                    }
                    break;

                // The cabinet is opened in week 3. The body is fixed text instead of
                // GameTxtInterface text, so no sentence replacement is needed; each branch appends
                // its next prompt.
                case "cy":
                    Debug.Log("opens cabinet!");
                    cabinetOpen = true;

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningCabY");
                    txtOfficeText.text = "... you open it anyway, and sure enough, there’s nothing inside. Although that’s strange, too. There should be something; your mother’s charts, her game strategies. You hadn’t found them anywhere else. You’d just kind of assumed they’d be here somewhere.\n\n";

                    if (!drawerOpen)
                    {

                        // The drawer prompt is appended after the cabinet text, and its answers go
                        // to the week 3 drawer screens.
                        txtOfficeText.text += "There is still that desk drawer ...";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "Yes, open the drawer.";
                        txtOffNo.text = "Maybe next week.";

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3ay");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3an");
                        });

                    }
                    else if (nbookLost == 1)
                    {
                        // Drawer open and notebook thrown out: knock line and the drinks-dependent
                        // Continue.
                        txtOfficeText.text += "Then there’s the inevitable knock on the door, and you jump as though the devil himself is at the door, but of course it’s just …";

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        if (drinksTaken < 2)
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                AnthonyOffice();
                            });
                        }
                        else
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                MoveToNextWeek();
                            });
                        }

                    }
                    else if (!nbookOpen)
                    {

                        // Notebook reminder appended, followed by the usual three-way notebook
                        // buttons.
                        txtOfficeText.text += "There is still that notebook in the drawer ...";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(true);
                        txtOffLeft.text = "Yes, it could be useful.";
                        txtOffYes.text = "Maybe next week.";
                        txtOffNo.text = "It's probably useless. Throw it out the window.";

                        btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3nby");
                        });

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3nbl");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3nbn");
                        });
                    }
                    else
                    {
                        // All settled; the same knock ending as the lost-notebook branch.
                        txtOfficeText.text += "Then there’s the inevitable knock on the door, and you jump as though the devil himself is at the door, but of course it’s just …";

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        if (drinksTaken < 2)
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                AnthonyOffice();
                            });
                        }
                        else
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                MoveToNextWeek();
                            });
                        }
                    }

                    break;

                // The cabinet is left shut in week 3. The body starts empty and each branch adds
                // to it, so this screen shows only the next prompt under the OpeningCabN title.
                case "cn":
                    Debug.Log("leaves cabinet locked!");

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningCabN");
                    // Cleared explicitly so that the += in the branches below does not extend the
                    // previous screen's text.
                    txtOfficeText.text = string.Empty;

                    if (!drawerOpen)
                    {
                        txtOfficeText.text += "There is still that desk drawer ...";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "Yes, open the drawer.";
                        txtOffNo.text = "Maybe next week.";

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3ay");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3an");
                        });

                    }
                    else if (nbookLost == 1)
                    {
                        // A plain assignment here has the same effect as += because the body was
                        // just emptied.
                        txtOfficeText.text = "Then there’s the inevitable knock on the door, and you jump as though the devil himself is at the door, but of course it’s just …";

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        if (drinksTaken < 2)
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                AnthonyOffice();
                            });
                        }
                        else
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                MoveToNextWeek();
                            });
                        }
                    }
                    else if (!nbookOpen)
                    {
                        // Notebook reminder and the three week 3 notebook codes.
                        txtOfficeText.text += "There is still that notebook in the drawer ...";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(true);
                        txtOffLeft.text = "Yes, it could be useful.";
                        txtOffYes.text = "Maybe next week.";
                        txtOffNo.text = "It's probably useless. Throw it out the window.";

                        btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3nby");
                        });

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3nbl");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("3nbn");
                        });
                    }
                    else
                    {
                        // All settled; knock line and the drinks-dependent Continue.
                        txtOfficeText.text = "Then there’s the inevitable knock on the door, and you jump as though the devil himself is at the door, but of course it’s just …";

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        if (drinksTaken < 2)
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                AnthonyOffice();
                            });
                        }
                        else
                        {
                            btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                            {
                                MoveToNextWeek();
                            });
                        }
                    }

                    break;

                // The drawer is opened in week 3. As with week 2's "ay", the notebook question
                // follows without testing the notebook flags.
                case "ay":
                    Debug.Log("opens drawer!");
                    drawerOpen = true;

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContYes");
                    // Reuses the OpeningContYes body shared with the week 2 and week 4 drawer
                    // screens.
                    txtOfficeText.text = this.GetComponent<GameTxtInterface>().ReturnText("OpeningContYes");

                    btnOfficeYes.SetActive(true);
                    btnOfficeNo.SetActive(true);
                    btnOfficeLeft.SetActive(true);
                    txtOffLeft.text = "Yes, it could be useful.";
                    txtOffYes.text = "Maybe next week.";
                    txtOffNo.text = "It's probably useless. Throw it out the window.";

                    btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        Office("3nby");
                    });

                    btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        Office("3nbl");
                    });

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        Office("3nbn");
                    });

                    break;

                // The drawer is left shut. drawerOpen stays false and the visit ends at the
                // drinks-dependent Continue.
                case "an":
                    Debug.Log("leaves drawer shut");

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContNo");
                    // The title is from GameTxtInterface and the body is a fixed knock line that
                    // replaces the previous text.
                    txtOfficeText.text = "Then there’s the inevitable knock on the door, and you jump as though the devil himself is at the door, but of course it’s just …";

                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    if (drinksTaken < 2)
                    {
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            AnthonyOffice();
                        });
                    }
                    else
                    {
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }
                    break;

                // The notebook is opened in week 3. This sets the same nbookOpen flag and
                // side-menu button as week 2 before the knock line.
                case "nby":
                    Debug.Log("opens notebook");
                    nbookOpen = true;
                    btnViewNotebook.SetActive(true);

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContYes2");
                    txtOfficeText.text = "It appears to be your Dad’s handwriting inside … so he did write something down after all! There are notes and strange figures, possibly about the other managers. Finally, something helpful!\n\n";
                    txtOfficeText.text += "<i>You can look at the notebook by clicking \"View notebook\" on the side menu.</i>\n\n";
                    txtOfficeText.text += "Then there’s the inevitable knock on the door, and you jump as though the devil himself is at the door, but of course it’s just …";

                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    // Continue follows the same drinksTaken < 2 rule as every week 3 ending.
                    if (drinksTaken < 2)
                    {
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            AnthonyOffice();
                        });
                    }
                    else
                    {
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }
                    break;

                // The notebook is left alone with no flag changes, so nbookOpen stays false and
                // the question returns in week 4's case "a".
                case "nbl":
                    Debug.Log("leaves notebook alone");

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContMb2");
                    txtOfficeText.text = "As you shut the drawer, there’s the inevitable knock on the door, and you jump as though the devil himself is at the door, but of course it’s just …";

                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    if (drinksTaken < 2)
                    {
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            AnthonyOffice();
                        });
                    }
                    else
                    {
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }
                    break;

                // The notebook is thrown out. nbookLost = 1 keeps the notebook question out of
                // week 4's case "a".
                case "nbn":
                    Debug.Log("throws notebook out window");

                    nbookLost = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContN2");
                    txtOfficeText.text = "Out the window it goes!\n\n";
                    txtOfficeText.text += "Then there’s the inevitable knock on the door, and you jump as though the devil himself is at the door, but of course it’s just …";

                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    if (drinksTaken < 2)
                    {
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            AnthonyOffice();
                        });
                    }
                    else
                    {
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }

                    break;
            }
        }

        //*******************Chapter 4 ***************************
        if (officeWkNum == 4)
        {
            // Week 4 chapter. It uses the same codes and flag order again, but every Continue goes
            // to MoveToNextWeek and none goes to AnthonyOffice. The knock wording depends on
            // coachResigned: while it is false a knock is described, and when it is true most
            // screens either drop the knock line or describe an imagined one.
            switch (officeSubWk)
            {
                case "a":
                    UICoach.GetComponent<CanvasGroup>().alpha = 0;
                    UICoach.GetComponent<CanvasGroup>().interactable = false;
                    UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;

                    UIOffice.GetComponent<CanvasGroup>().alpha = 1;
                    UIOffice.GetComponent<CanvasGroup>().interactable = true;
                    UIOffice.GetComponent<CanvasGroup>().blocksRaycasts = true;

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OfficeWk4a");
                    // The OfficeWk4a body is the base text that the branches below extend.
                    txtOfficeText.text = this.GetComponent<GameTxtInterface>().ReturnText("OfficeWk4a");


                    // The cabinet question now comes with a leak story; the answers go to "4cy"
                    // and "4cn".
                    if (!cabinetOpen)
                    {
                        txtOfficeText.text += "You look up and see that the ceiling looks … wet? And right above the cabinet, too. As you watch, a drop of water falls and lands right on the top, and you realize it’s definitely not the first; there’s a small puddle up there, and it’s leaking right through one of the ill-made seams along the top edge of the cabinet. Oh, great! You think. Anything in there is going to get wet. Might already be soaked, in fact.";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "Better open the cabinet!";
                        txtOffNo.text = "Let it all be ruined; it's all terrible anyway.";

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4cy");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4cn");
                        });
                    }
                    else if (!drawerOpen)
                    {
                        // The cabinet is already open, so the drawer question comes next, with
                        // week 4 wording on both buttons.
                        txtOfficeText.text += "\n\nYou stare down at the desk drawer and realize you still haven’t opened it.";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "If there’s ever a time to look, it’s now.";
                        txtOffNo.text = "Why open it now? It’s too late, anyway.";

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4ay");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4an");
                        });

                    }
                    else if (nbookLost == 1)
                    {
                        // When coachResigned is true, no knock line is added and the body stays as
                        // the OfficeWk4a text. The Continue button appears either way.
                        if (!coachResigned)
                        {
                            txtOfficeText.text += "There's that knock knock knock on the door ...";
                        }

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }
                    else if (!nbookOpen)
                    {
                        // Notebook question. The labels change for week 4 but the mapping does
                        // not: Left opens ("4nby"), Yes leaves it ("4nbl"), and No throws it out
                        // ("4nbn").
                        txtOfficeText.text += "\n\nYou stare down at the desk drawer and remember the notebook.";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(true);
                        txtOffLeft.text = "If there’s ever a time to look at it, it’s now.";
                        txtOffYes.text = "Why open it now? It’s too late, anyway.";
                        txtOffNo.text = "It's probably useless. Throw it out the window.";

                        btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4nby");
                        });

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4nbl");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4nbn");
                        });
                    }
                    else
                    {
                        // All settled; the knock line is again added only while coachResigned is
                        // false.
                        if (!coachResigned)
                        {
                            txtOfficeText.text += "There's that knock knock knock on the door ...";
                        }

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }
                    break;

                // The cabinet is opened in week 4: fixed body text, then the usual branch on
                // drawerOpen, nbookLost and nbookOpen.
                case "cy":
                    Debug.Log("opens cabinet!");
                    cabinetOpen = true;

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningCabY");
                    txtOfficeText.text = "You decide to open it and salvage what you can, and indeed one of the keys unlock it. But … there’s nothing inside. There should be something; your mother’s charts, her game strategies. You hadn’t found them anywhere else. You’d just kind of assumed they’d be here somewhere.\n\n";

                    if (!drawerOpen)
                    {
                        txtOfficeText.text += "You stare down at the desk drawer and realize you still haven’t opened it.";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "If there’s ever a time to look, it’s now.";
                        txtOffNo.text = "Why open it now? It’s too late, anyway.";

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4ay");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4an");
                        });

                    }
                    else if (nbookLost == 1)
                    {
                        // The knock line is appended only while coachResigned is false; otherwise
                        // the screen ends with the cabinet text.
                        if (!coachResigned)
                        {
                            txtOfficeText.text += "Then there’s that knock knock knock on the door …";
                        }

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });

                    }
                    else if (!nbookOpen)
                    {
                        // The notebook reminder is appended after the cabinet text, followed by
                        // the three week 4 notebook codes.
                        txtOfficeText.text += "You stare down at the desk drawer and remember the notebook.";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(true);
                        txtOffLeft.text = "If there’s ever a time to look at it, it’s now.";
                        txtOffYes.text = "Why open it now? It’s too late, anyway.";
                        txtOffNo.text = "It's probably useless. Throw it out the window.";

                        btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4nby");
                        });

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4nbl");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4nbn");
                        });
                    }
                    else
                    {
                        // All settled: the optional knock line and Continue.
                        if (!coachResigned)
                        {
                            txtOfficeText.text += "Then there’s that knock knock knock on the door …";
                        }

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }
                    break;

                // The cabinet is left shut in week 4. The drip line starts the body. The drawer
                // and notebook branches append to it, while the lost-notebook and finished
                // branches assign and so replace it with a knock line.
                case "cn":
                    Debug.Log("leaves cabinet locked!");

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningCabN");
                    txtOfficeText.text = "So why bother? Just leave it alone. Drip drip drip.";

                    if (!drawerOpen)
                    {
                        txtOfficeText.text += "You stare down at the desk drawer and realize you still haven’t opened it, either.";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(false);
                        txtOffYes.text = "If there’s ever a time to look, it’s now.";
                        // The No label changes to the drip-watching line here, but it still leads
                        // to the "4an" drawer-shut screen.
                        txtOffNo.text = "Who cares? I'll just watch the drip drip drip ...";

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4ay");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4an");
                        });

                    }
                    else if (nbookLost == 1)
                    {
                        // Unlike case "a", both coachResigned values produce a line here: a real
                        // knock when false and an imagined one when true.
                        if (!coachResigned)
                        {
                            txtOfficeText.text = "Then there’s that knock knock knock on the door …";
                        }
                        else
                            txtOfficeText.text = "You think you hear that knock knock knock on the door …";

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });

                    }
                    else if (!nbookOpen)
                    {
                        txtOfficeText.text += "You stare down at the desk drawer and remember the notebook.";

                        btnOfficeYes.SetActive(true);
                        btnOfficeNo.SetActive(true);
                        btnOfficeLeft.SetActive(true);
                        // The Left and Yes labels differ from case "a", but the handlers below use
                        // the same three week 4 notebook codes.
                        txtOffLeft.text = "If there’s ever a time to look, it’s now.";
                        txtOffYes.text = "Who cares? I'll just watch the drip drip drip ...";
                        txtOffNo.text = "It's probably useless. Throw it out the window.";

                        btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4nby");
                        });

                        btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4nbl");
                        });

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            Office("4nbn");
                        });
                    }
                    else
                    {
                        // Same two-way knock wording as the lost-notebook branch.
                        if (!coachResigned)
                        {
                            txtOfficeText.text = "Then there’s that knock knock knock on the door …";
                        }
                        else
                            txtOfficeText.text = "You think you hear that knock knock knock on the door …";

                        btnOfficeLeft.SetActive(false);
                        btnOfficeYes.SetActive(false);
                        btnOfficeNo.SetActive(true);
                        txtOffNo.text = "Continue";

                        btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                        {
                            MoveToNextWeek();
                        });
                    }


                    break;

                // The drawer is opened in week 4. The notebook question follows without testing
                // the notebook flags; only the Yes label differs from earlier weeks.
                case "ay":
                    Debug.Log("opens drawer!");
                    drawerOpen = true;

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContYes");
                    txtOfficeText.text = this.GetComponent<GameTxtInterface>().ReturnText("OpeningContYes");

                    btnOfficeYes.SetActive(true);
                    btnOfficeNo.SetActive(true);
                    btnOfficeLeft.SetActive(true);
                    txtOffLeft.text = "Yes, it could be useful.";
                    txtOffYes.text = "Whatever. Leave it be.";
                    txtOffNo.text = "It's probably useless. Throw it out the window.";

                    btnOfficeLeft.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeLeft.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        Office("4nby");
                    });

                    btnOfficeYes.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeYes.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        Office("4nbl");
                    });

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        Office("4nbn");
                    });

                    break;

                // The drawer is left shut. drawerOpen stays false and the visit ends at Continue,
                // with a knock line chosen by coachResigned.
                case "an":
                    Debug.Log("leaves drawer shut");

                    officeScroll.verticalNormalizedPosition = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContNo");
                    if (!coachResigned)
                    {
                        txtOfficeText.text = "Then there’s that knock knock knock on the door …";
                    }
                    else
                        txtOfficeText.text = "You think you hear that knock knock knock on the door …";

                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        MoveToNextWeek();
                    });
                    break;

                // The notebook is opened in week 4. This sets nbookOpen and shows the side-menu
                // button, and the knock is added only while coachResigned is false.
                case "nby":
                    Debug.Log("opens notebook");
                    nbookOpen = true;
                    btnViewNotebook.SetActive(true);

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContYes2");
                    txtOfficeText.text = "It appears to be your Dad’s handwriting inside … so he did write something down after all! There are notes and strange figures, possibly about the other managers. Finally, something helpful!\n\n";
                    txtOfficeText.text += "<i>You can look at the notebook by clicking \"View notebook\" on the side menu.</i>\n\n";
                    if (!coachResigned)
                    {
                        txtOfficeText.text += "Then there’s that knock knock knock on the door …";
                    }


                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        MoveToNextWeek();
                    });
                    break;

                // The notebook is left in the drawer and no flag changes. The line chosen by
                // coachResigned is appended with +=.
                case "nbl":
                    Debug.Log("leaves notebook alone");

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContMb2");
                    if (!coachResigned)
                    {
                        txtOfficeText.text += "You shut the drawer. Then there’s that knock knock knock on the door …";
                    }
                    else
                        txtOfficeText.text += "You shut the drawer. Then you hear a phantom knock knock knock on the door …";

                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        MoveToNextWeek();
                    });
                    break;

                // The notebook is thrown out in week 4. nbookLost is set, the knock line follows
                // only while coachResigned is false, and Continue goes to MoveToNextWeek.
                case "nbn":
                    Debug.Log("throws notebook out window");

                    nbookLost = 1;

                    txtOfficeTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("OpeningContN2");
                    txtOfficeText.text = "Out the window it goes!\n\n";
                    if (!coachResigned)
                    {
                        txtOfficeText.text += "Then there’s that knock knock knock on the door …";
                    }
                    btnOfficeLeft.SetActive(false);
                    btnOfficeYes.SetActive(false);
                    btnOfficeNo.SetActive(true);
                    txtOffNo.text = "Continue";

                    btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
                    btnOfficeNo.GetComponent<Button>().onClick.AddListener(delegate
                    {
                        MoveToNextWeek();
                    });
                    break;
            }
        }

    }

}
