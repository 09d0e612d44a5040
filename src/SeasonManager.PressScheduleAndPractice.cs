/*
 * Drives three parts of the season screen: weekly press snippets, the weekly schedule, and the
 * move into practice. Press and Schedule each read an XML file from filePath, pass its text
 * through decryptData, parse it with XElement, and fill a text field. Each then highlights the
 * button for the shown week and resets the others to white. DonePress closes the press panel and
 * hands control to the coach card, whose message depends on btnPractOn, btnMngrOn and
 * coachResigned. Practice starts the practice simulation and swaps panels by setting alpha,
 * interactable and blocksRaycasts on their CanvasGroups.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Collections.Generic; /* To use List.Contains */
using System.Xml.Linq;
using System;
using System.Linq;

public partial class SeasonManager : MonoBehaviour
{
    /// <summary>
    /// Rebuilds the press text for one week on every call, so switching weeks never mixes snippets
    /// from two weeks. It is meant to be called with 1 to 4; other values still load matching
    /// snippets but leave the week buttons' colours unchanged.
    /// </summary>
    public void Press(int showWeek)
    {
        /* Show week's press snippets */
        pressScroll.verticalNormalizedPosition = 1f;
        imgPress.SetActive(true);
        // Assigning instead of appending clears whatever the previous week left, and the bold
        // heading needs rich text enabled on txtPressSnippets.
        txtPressSnippets.text = "<b>Snippets for Week " + showWeek + "</b>\n\n";

        /* XML */
        string textIn = File.ReadAllText(filePath + "/xmltblPressSnip.xml");
        // Parsing runs on the output of decryptData, not on the raw file contents.
        textIn = decryptData(textIn);
        XElement parent;
        using (StringReader stringReader = new StringReader(textIn))
        {
            // The whole document is loaded into memory, and the using block disposes the reader
            // once the tree is built; parent stays usable afterwards.
            parent = XElement.Load(stringReader);
        }

        // Matching compares weekNum as a string against showWeek.ToString(), so week 3 matches "3"
        // but not "03" or " 3". A Press element with no weekNum child makes Element return null
        // and .Value throw. If nothing matches, only the heading is shown.
        var QRY = from press in parent.Descendants("Press")
                  where press.Element("weekNum").Value == showWeek.ToString()
                  select press;

        foreach (XElement gm in QRY)
        {
            // Each snippet is printed as its bold pressName attribute, then its pressText and a
            // blank line, in document order; a missing attribute or element throws here.
            txtPressSnippets.text += "<b>" + gm.Attribute("pressName").Value + ":</b>\n";
            txtPressSnippets.text += gm.Element("pressText").Value + "\n\n";
        }

        // Highlights the button for the shown week and sets the other three to white, so exactly
        // one of the four is highlighted after weeks 1 to 4. Any other week falls to default and
        // leaves every button colour as it was.
        switch (showWeek)
        {
            case 1:
                ColorBlock cw1 = btnPressWeekOne.GetComponent<Button>().colors;
                // hB is declared in case 1, but C# scopes it to the whole switch block, which is
                // why the later cases assign it without declaring it. The colour read here is
                // replaced on the next line.
                Color hB = btnPressWeekOne.GetComponent<Image>().color;
                // This highlight colour is the same in all four cases and in Schedule.
                hB = new Color32(227, 62, 62, 175);
                btnPressWeekOne.GetComponent<Image>().color = hB;
                cw1.normalColor = Color.white;
                hB = Color.white;
                btnPressWeekTwo.GetComponent<Image>().color = hB;
                btnPressWeekThree.GetComponent<Image>().color = hB;
                btnPressWeekFour.GetComponent<Image>().color = hB;
                break;
            case 2:
                ColorBlock cw2 = btnPressWeekTwo.GetComponent<Button>().colors;
                hB = btnPressWeekTwo.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnPressWeekTwo.GetComponent<Image>().color = hB;
                cw2.normalColor = Color.white;
                hB = Color.white;
                btnPressWeekOne.GetComponent<Image>().color = hB;
                btnPressWeekThree.GetComponent<Image>().color = hB;
                btnPressWeekFour.GetComponent<Image>().color = hB;
                break;
            case 3:
                ColorBlock cw3 = btnPressWeekThree.GetComponent<Button>().colors;
                hB = btnPressWeekThree.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnPressWeekThree.GetComponent<Image>().color = hB;
                cw3.normalColor = Color.white;
                hB = Color.white;
                btnPressWeekOne.GetComponent<Image>().color = hB;
                btnPressWeekTwo.GetComponent<Image>().color = hB;
                btnPressWeekFour.GetComponent<Image>().color = hB;
                break;
            case 4:
                ColorBlock cw4 = btnPressWeekFour.GetComponent<Button>().colors;
                hB = btnPressWeekFour.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnPressWeekFour.GetComponent<Image>().color = hB;
                cw4.normalColor = Color.white;
                hB = Color.white;
                btnPressWeekOne.GetComponent<Image>().color = hB;
                btnPressWeekThree.GetComponent<Image>().color = hB;
                btnPressWeekTwo.GetComponent<Image>().color = hB;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Undoes what Press set up: the shared buttons become usable again, the background panel
    /// returns, and the four week buttons go back to white so the next Press call starts with no
    /// leftover highlight.
    /// </summary>
    public void DonePress()
    {
        MakeButtonsInteract(true);
        bgPanel.SetActive(true);
        btnPressQuit.SetActive(false);
        btnPressQuit.SetActive(true); /* <--This is a weird fix for the problem where button becomes de-selected after clicking */

        Color hB = Color.white;
        btnPressWeekOne.GetComponent<Image>().color = hB;
        btnPressWeekTwo.GetComponent<Image>().color = hB;
        btnPressWeekThree.GetComponent<Image>().color = hB;
        btnPressWeekFour.GetComponent<Image>().color = hB;

        // Hiding a panel takes all three CanvasGroup settings; alpha 0 alone would leave an
        // invisible panel still catching clicks, so interactable and blocksRaycasts are cleared as
        // well.
        UIPress.GetComponent<CanvasGroup>().alpha = 0f;
        UIPress.GetComponent<CanvasGroup>().interactable = false;
        UIPress.GetComponent<CanvasGroup>().blocksRaycasts = false;

        /* Show Coach buttons */
        if (!coachResigned)
        {
            // Picks one of four lines from two flags: both true gives the combined sentence, only
            // btnPractOn gives the practice sentence, only btnMngrOn the managers sentence, and
            // neither gives the line about moving on to the game. When coachResigned is true the
            // flags are not consulted.
            if (btnPractOn && btnMngrOn) { txtCoach.text = "It'd probably be good to have a practice this week. And it'd be good to get to know the other managers."; }
            else if (btnPractOn) { txtCoach.text = "It'd probably be good to have a practice this week."; }
            else if (btnMngrOn) { txtCoach.text = "It'd be good to get to know the other managers, if any are willing to speak with you."; }
            else { txtCoach.text = "Whenever you're ready, we can move on to the game of the week!"; }
        }
        else
        {
            txtCoach.text = "<i>[There is no coach]</i>";
        }
        // The coach card is shown and the bottom panel hidden in the same call, so after the press
        // panel closes only the coach card takes input there.
        UICoach.GetComponent<CanvasGroup>().alpha = 1f;
        UICoach.GetComponent<CanvasGroup>().interactable = true;
        UICoach.GetComponent<CanvasGroup>().blocksRaycasts = true;
        // Scrolls the coach text back to its top so a new message is read from the start.
        coachScroll.verticalNormalizedPosition = 1f;

        UI_Bottom.GetComponent<CanvasGroup>().alpha = 0f;
        UI_Bottom.GetComponent<CanvasGroup>().interactable = false;
        UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = false;
    }

    /// <summary>
    /// Lists the games of one week from the teams file. The match is against showWeek - 1, so week
    /// 1 selects games whose gameID attribute is 0 and week 8 selects gameID 7. Weeks before
    /// weekNumber show final scores; the current week and later ones show "Away at Home".
    /// </summary>
    public void Schedule(int showWeek)
    {
        // Holds every team already written for this week, so a game met again under another team's
        // element is not printed twice.
        List<string> teamsToday = new List<string>();
        // Assignment restarts the schedule text, dropping the previous week's lines.
        txtSchedWk.text = "Week " + showWeek + " Schedule:\n";

        /* XML */
        string textIn = File.ReadAllText(filePath + "/xmltblTeams.xml");
        textIn = decryptData(textIn);
        XElement parent;
        using (StringReader stringReader = new StringReader(textIn))
        {
            parent = XElement.Load(stringReader);
        }

        // Every Team element is visited, and each one's teamGames are searched, so the cost grows
        // with teams times games.
        var QRY = from tm in parent.Descendants("Team")
                  select tm;

        foreach (XElement tm in QRY)
        {
            var QRY2 = from gm in tm.Descendants("teamGames")
                       select gm;

            foreach (XElement gm in QRY2)
            {
                // A game is kept only when its gameID equals showWeek - 1 and neither team is
                // already listed. Example: after A at B is printed, both A and B are in
                // teamsToday, so a copy of that game found under B's element is skipped. A missing
                // gameID attribute throws a NullReferenceException and a non-numeric one a
                // FormatException.
                if (Convert.ToInt32(gm.Attribute("gameID").Value) == (showWeek - 1) && !teamsToday.Contains(gm.Element("awayTeam").Value) && !teamsToday.Contains(gm.Element("homeTeam").Value))
                {
                    // The comparison is strict, so when showWeek equals weekNumber the game prints
                    // without scores.
                    if (showWeek < weekNumber)
                    {
                        txtSchedWk.text += gm.Element("awayTeam").Value + " " + gm.Element("scoreAwayTeam").Value + ", " + gm.Element("homeTeam").Value + " " + gm.Element("scoreHomeTeam").Value + "\n";
                        // Both teams are added on either branch, so the duplicate check works the
                        // same for past and upcoming weeks.
                        teamsToday.Add(gm.Element("awayTeam").Value);
                        teamsToday.Add(gm.Element("homeTeam").Value);
                    }
                    else
                    {
                        txtSchedWk.text += gm.Element("awayTeam").Value + " at " + gm.Element("homeTeam").Value + "\n";
                        teamsToday.Add(gm.Element("awayTeam").Value);
                        teamsToday.Add(gm.Element("homeTeam").Value);
                    }
                }
            }
        }

        // Same highlight pattern as Press, over eight buttons, plus moving txtSchedWk to sit
        // beside the selected button. Weeks outside 1 to 8 change neither the colours nor the text
        // position.
        switch (showWeek)
        {
            case 1:
                ColorBlock cw1 = btnSchdWk1.GetComponent<Button>().colors;
                Color hB = btnSchdWk1.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnSchdWk1.GetComponent<Image>().color = hB;
                cw1.normalColor = Color.white;
                hB = Color.white;
                btnSchdWk2.GetComponent<Image>().color = hB;
                btnSchdWk3.GetComponent<Image>().color = hB;
                btnSchdWk4.GetComponent<Image>().color = hB;
                btnSchdWk5.GetComponent<Image>().color = hB;
                btnSchdWk6.GetComponent<Image>().color = hB;
                btnSchdWk7.GetComponent<Image>().color = hB;
                btnSchdWk8.GetComponent<Image>().color = hB;
                // whereX holds a y value and whereY an x value; the Vector2 is built as (whereY,
                // whereX), so the text keeps its x and takes a y 150 units below the button.
                // Example: a button at anchored y -40 puts the text at y -190.
                float whereX = btnSchdWk1.GetComponent<RectTransform>().anchoredPosition.y - 150f;
                float whereY = txtSchedWk.GetComponent<RectTransform>().anchoredPosition.x;
                txtSchedWk.GetComponent<RectTransform>().anchoredPosition = new Vector2(whereY, whereX);
                break;
            case 2:
                ColorBlock cw2 = btnSchdWk2.GetComponent<Button>().colors;
                hB = btnSchdWk2.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnSchdWk2.GetComponent<Image>().color = hB;
                cw2.normalColor = Color.white;
                hB = Color.white;
                btnSchdWk1.GetComponent<Image>().color = hB;
                btnSchdWk3.GetComponent<Image>().color = hB;
                btnSchdWk4.GetComponent<Image>().color = hB;
                btnSchdWk5.GetComponent<Image>().color = hB;
                btnSchdWk6.GetComponent<Image>().color = hB;
                btnSchdWk7.GetComponent<Image>().color = hB;
                btnSchdWk8.GetComponent<Image>().color = hB;
                // whereX and whereY were declared in case 1 and share the switch block's scope, so
                // this case only assigns them.
                whereX = btnSchdWk2.GetComponent<RectTransform>().anchoredPosition.y - 150f;
                whereY = txtSchedWk.GetComponent<RectTransform>().anchoredPosition.x;
                txtSchedWk.GetComponent<RectTransform>().anchoredPosition = new Vector2(whereY, whereX);
                break;
            case 3:
                ColorBlock cw3 = btnSchdWk3.GetComponent<Button>().colors;
                hB = btnSchdWk3.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnSchdWk3.GetComponent<Image>().color = hB;
                cw3.normalColor = Color.white;
                hB = Color.white;
                btnSchdWk2.GetComponent<Image>().color = hB;
                btnSchdWk1.GetComponent<Image>().color = hB;
                btnSchdWk4.GetComponent<Image>().color = hB;
                btnSchdWk5.GetComponent<Image>().color = hB;
                btnSchdWk6.GetComponent<Image>().color = hB;
                btnSchdWk7.GetComponent<Image>().color = hB;
                btnSchdWk8.GetComponent<Image>().color = hB;
                whereX = btnSchdWk3.GetComponent<RectTransform>().anchoredPosition.y - 150f;
                whereY = txtSchedWk.GetComponent<RectTransform>().anchoredPosition.x;
                txtSchedWk.GetComponent<RectTransform>().anchoredPosition = new Vector2(whereY, whereX);
                break;
            case 4:
                ColorBlock cw4 = btnSchdWk4.GetComponent<Button>().colors;
                hB = btnSchdWk4.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnSchdWk4.GetComponent<Image>().color = hB;
                cw4.normalColor = Color.white;
                hB = Color.white;
                btnSchdWk2.GetComponent<Image>().color = hB;
                btnSchdWk3.GetComponent<Image>().color = hB;
                btnSchdWk1.GetComponent<Image>().color = hB;
                btnSchdWk5.GetComponent<Image>().color = hB;
                btnSchdWk6.GetComponent<Image>().color = hB;
                btnSchdWk7.GetComponent<Image>().color = hB;
                btnSchdWk8.GetComponent<Image>().color = hB;
                whereX = btnSchdWk4.GetComponent<RectTransform>().anchoredPosition.y - 150f;
                whereY = txtSchedWk.GetComponent<RectTransform>().anchoredPosition.x;
                txtSchedWk.GetComponent<RectTransform>().anchoredPosition = new Vector2(whereY, whereX);
                break;
            case 5:
                ColorBlock cw5 = btnSchdWk5.GetComponent<Button>().colors;
                hB = btnSchdWk5.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnSchdWk5.GetComponent<Image>().color = hB;
                cw5.normalColor = Color.white;
                hB = Color.white;
                btnSchdWk2.GetComponent<Image>().color = hB;
                btnSchdWk3.GetComponent<Image>().color = hB;
                btnSchdWk4.GetComponent<Image>().color = hB;
                btnSchdWk1.GetComponent<Image>().color = hB;
                btnSchdWk6.GetComponent<Image>().color = hB;
                btnSchdWk7.GetComponent<Image>().color = hB;
                btnSchdWk8.GetComponent<Image>().color = hB;
                whereX = btnSchdWk5.GetComponent<RectTransform>().anchoredPosition.y - 150f;
                whereY = txtSchedWk.GetComponent<RectTransform>().anchoredPosition.x;
                txtSchedWk.GetComponent<RectTransform>().anchoredPosition = new Vector2(whereY, whereX);
                break;
            case 6:
                ColorBlock cw6 = btnSchdWk6.GetComponent<Button>().colors;
                hB = btnSchdWk6.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnSchdWk6.GetComponent<Image>().color = hB;
                cw6.normalColor = Color.white;
                hB = Color.white;
                btnSchdWk2.GetComponent<Image>().color = hB;
                btnSchdWk3.GetComponent<Image>().color = hB;
                btnSchdWk4.GetComponent<Image>().color = hB;
                btnSchdWk5.GetComponent<Image>().color = hB;
                btnSchdWk1.GetComponent<Image>().color = hB;
                btnSchdWk7.GetComponent<Image>().color = hB;
                btnSchdWk8.GetComponent<Image>().color = hB;
                whereX = btnSchdWk6.GetComponent<RectTransform>().anchoredPosition.y - 150f;
                whereY = txtSchedWk.GetComponent<RectTransform>().anchoredPosition.x;
                txtSchedWk.GetComponent<RectTransform>().anchoredPosition = new Vector2(whereY, whereX);
                break;
            case 7:
                ColorBlock cw7 = btnSchdWk7.GetComponent<Button>().colors;
                hB = btnSchdWk7.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnSchdWk7.GetComponent<Image>().color = hB;
                cw7.normalColor = Color.white;
                hB = Color.white;
                btnSchdWk2.GetComponent<Image>().color = hB;
                btnSchdWk3.GetComponent<Image>().color = hB;
                btnSchdWk4.GetComponent<Image>().color = hB;
                btnSchdWk5.GetComponent<Image>().color = hB;
                btnSchdWk6.GetComponent<Image>().color = hB;
                btnSchdWk1.GetComponent<Image>().color = hB;
                btnSchdWk8.GetComponent<Image>().color = hB;
                whereX = btnSchdWk7.GetComponent<RectTransform>().anchoredPosition.y - 150f;
                whereY = txtSchedWk.GetComponent<RectTransform>().anchoredPosition.x;
                txtSchedWk.GetComponent<RectTransform>().anchoredPosition = new Vector2(whereY, whereX);
                break;
            case 8:
                ColorBlock cw8 = btnSchdWk8.GetComponent<Button>().colors;
                hB = btnSchdWk8.GetComponent<Image>().color;
                hB = new Color32(227, 62, 62, 175);
                btnSchdWk8.GetComponent<Image>().color = hB;
                cw8.normalColor = Color.white;
                hB = Color.white;
                btnSchdWk2.GetComponent<Image>().color = hB;
                btnSchdWk3.GetComponent<Image>().color = hB;
                btnSchdWk4.GetComponent<Image>().color = hB;
                btnSchdWk5.GetComponent<Image>().color = hB;
                btnSchdWk6.GetComponent<Image>().color = hB;
                btnSchdWk7.GetComponent<Image>().color = hB;
                btnSchdWk1.GetComponent<Image>().color = hB;
                whereX = btnSchdWk8.GetComponent<RectTransform>().anchoredPosition.y - 150f;
                whereY = txtSchedWk.GetComponent<RectTransform>().anchoredPosition.x;
                txtSchedWk.GetComponent<RectTransform>().anchoredPosition = new Vector2(whereY, whereX);
                break;
            default:
                break;
        }
    }

    public void Practice()
    {
        // The simulation is started through the StartPracticeSim component on this same GameObject
        // before any panel changes; GetComponent returns null if that component is absent, and the
        // call then throws.
        GetComponent<StartPracticeSim>().StartNow();
        // Turns off the shared buttons while practice is being set up; DonePress is one of the
        // places that turns them back on.
        MakeButtonsInteract(false);

        // Close schedule
        UISchedule.GetComponent<CanvasGroup>().alpha = 0f;
        UISchedule.GetComponent<CanvasGroup>().interactable = false;
        UISchedule.GetComponent<CanvasGroup>().blocksRaycasts = false;

        // Close poll
        UI1.GetComponent<CanvasGroup>().alpha = 0f;
        UI1.GetComponent<CanvasGroup>().interactable = false;
        UI1.GetComponent<CanvasGroup>().blocksRaycasts = false;

        // Open practice
        UI3.GetComponent<CanvasGroup>().alpha = 1f;
        UI3.GetComponent<CanvasGroup>().interactable = true;
        UI3.GetComponent<CanvasGroup>().blocksRaycasts = true;

        // Close coach card
        UICoach.GetComponent<CanvasGroup>().alpha = 0f;
        UICoach.GetComponent<CanvasGroup>().interactable = false;
        UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;

        // Open buttons
        UI_Bottom.GetComponent<CanvasGroup>().alpha = 1f;
        UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
        UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;

        // Scrolls the bottom panel to its top so the coach's instructions start at the first line.
        btmScroll.verticalNormalizedPosition = 1f;
        // Resources.Load looks the sprite up by name in a Resources folder and returns null if
        // none exists, which would leave the image blank.
        imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Coach Card tiny");
        // GameObject.Find searches active objects by name, so if any of these three buttons is
        // inactive or renamed Find returns null and the call throws. The practice button is
        // disabled while the start and skip buttons are enabled.
        GameObject.Find("btnPractice").GetComponent<Button>().interactable = false;
        GameObject.Find("btnStartPractice").GetComponent<Button>().interactable = true;
        GameObject.Find("btnNoPractice").GetComponent<Button>().interactable = true;
        whoSpeaks.text = "Coach Christine Uno";
        // With a coach the first assignment replaces any earlier speech and the second appends the
        // start instructions; without one a placeholder is shown, though the speaker name above is
        // still set.
        if (!coachResigned) { speech.text = "Choose a practice type for each player. General is a general practice. The others focus on specific skills. If you pay attention you can begin to figure out what individual players are best at/like.\n\n"; speech.text += "Press Start Practice to begin. I'll let you know how it went afterwards. As much as I can."; }
        else { speech.text = "<i>[There is no coach]</i>"; }
    }

}
