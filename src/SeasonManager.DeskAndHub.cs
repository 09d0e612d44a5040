/*
 * Drives the game's desk-side story scenes and hub screens. The opening sequence moves through
 * panels one at a time: cabinet, then drawer, then notebook. On the way it records player choices
 * in shared flags (cabinetOpen, drawerOpen, nbookOpen, nbookLost). AnthonyOffice later reads those
 * flags to fill placeholders in the office scene text. BeginGame closes the opening and loads the
 * team record from an encrypted XML file, and the schedule and press views swap panels in and out
 * around the coach panel. Update polls a flag set by the load/new-game button and starts the
 * ChooseLoad coroutine.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Security.Cryptography;

public partial class SeasonManager : MonoBehaviour {

	/// <summary>
	/// Builds the office-visit scene. It loads a text template, then fills it in by successive
	/// string replacements on txtOfficeText.text. Each replacement reads the current text, so the
	/// steps only work in this order, after the template is loaded. string.Replace returns the text
	/// unchanged when a placeholder is absent, so a missing placeholder causes no error.
	/// </summary>
	public void AnthonyOffice() {
		// this is Anthony in your office.

		txtOfficeTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("NoDrinkText");
		txtOfficeText.text = GetComponent<GameTxtInterface>().ReturnText("NoDrinkText");
		// A normalized position of 1 is the top of a ScrollRect, so the new text is shown from its
		// start rather than wherever the previous scene left the scroll.
		officeScroll.verticalNormalizedPosition = 1f;

	Debug.LogError("calling ChangeAudio");
	GetComponent<SeasonManager>().ChangeAudio("River of Io");

string gonnaWitn = string.Empty;

// Only 0 and 1 drinks have text here; for any other count the default case leaves the "[how many
// drinks]" placeholder as it stands.
switch (drinksTaken) {
case 0:
	gonnaWitn = txtOfficeText.text.Replace("[how many drinks]", "\"Come in,\" you say, ready for the report on this week’s shenanigans from Coach Uno. " +
	"But she isn’t the one who comes in. Instead, it’s a large, bulky man in a long gray coat, with a wide-brimmed hat pulled down almost to his eyes. " +
	"He looks dangerous, but as you rise and get ready to defend yourself you realize he’s almost creeping in, in slow-motion, looking " +
	"around carefully before taking a few steps and shutting the door behind him. And then he moves toward the nearest chair like he knows it well, so well you almost " +
	"feel like you’re channeling your parents as you gesture that he sit down. Then he speaks.\n\n\"I’m Anthony,\" he states, bluntly. " +
	"\"And I shouldn’t be here. Probably will be in trouble for being here. But you won’t meet up with me, and I promised your parents, so …\""
	+ "\n\n");
	txtOfficeText.text = gonnaWitn;

	break;
case 1:
	gonnaWitn = txtOfficeText.text.Replace("[how many drinks]", "\"Come in,\" you say, ready for the report on this week’s shenanigans from Coach Uno. " +
	"But she isn’t the one who comes in. Instead, it’s Anthony, who looks just like he did at the bar, only larger … a bulky man in a long gray coat, with a wide-brimmed hat pulled down almost to his eyes. " +
	"But as big as he is, he’s almost creeping in, slow motion-like, looking " +
	"around carefully before taking a few steps and shutting the door behind him. He moves toward the nearest chair like he knows it well, and it is almost automatic for you to gesture that he sit down. " +
	"Then he speaks.\n\n\"I’m probably gonna be in trouble for coming here,\" he says, bluntly. " +
	"\"But you only came once to the bar. And I promised your parents, so …\""
	+ "\n\n");
	txtOfficeText.text = gonnaWitn;

	break;
default:
	break;
}

// The order sets priority: an opened notebook wins over a lost one, which wins over a merely
// opened drawer. For example, a player who chose BtnDrawer(true) and then BtnNotebook(2) has both
// drawerOpen and nbookOpen set, and gets the first branch.
if (nbookOpen) {
	gonnaWitn = txtOfficeText.text.Replace("[notebook status]", "\"They did!\" You pull out the notebook, start to say \"Do you know anything about this?\", but Anthony " +
		"pushes it off the table and back into your lap, trying to camouflage the movement as though he were standing up to leave, looking around the room … " +
		"at the dark corners of the room … as though something might be watching, be waiting …\n\n");
	txtOfficeText.text = gonnaWitn;
} else if (nbookLost > 0) {
	gonnaWitn = txtOfficeText.text.Replace("[notebook status]", "\"There was a notebook,\" you say, \"but I threw it away and it’s lost now …\" " +
		"Suddenly Anthony stands up, looking around the room …\n\n");
	txtOfficeText.text = gonnaWitn;
} else if (drawerOpen) {
	gonnaWitn = txtOfficeText.text.Replace("[notebook status]", "You think about the locked drawer, and you quietly use the key to unlock it. You take the notebook out, put it on the desk, but Anthony " +
		"…\n\n");
	txtOfficeText.text = gonnaWitn;
} else {
	gonnaWitn = txtOfficeText.text.Replace("[notebook status]", "You think about the locked drawer, and you quietly use the key to unlock it. There is a notebook inside, your father’s handwriting on it. " +
		"You start to remove it, put it on the desk, but Anthony " +
		"…\n\n");
	txtOfficeText.text = gonnaWitn;
}

// Having drunk with this character takes precedence over the "spoke" memory; CheckMemory returns a
// string, so the check compares against the literal "true" rather than a bool.
if (GetComponent<ManagerLoader>().CheckDrinks("Anthony")) {
		gonnaWitn = txtOfficeText.text.Replace("I was trying to get you to go to", "where we met");
		txtOfficeText.text = gonnaWitn;
} else if (GetComponent<ManagerLoader>().CheckMemory("Anthony", "spoke") == "true") {
		gonnaWitn = txtOfficeText.text.Replace("I was trying to get you to go to", "I was trying to get you to go to");
		txtOfficeText.text = gonnaWitn;
} else {
		gonnaWitn = txtOfficeText.text.Replace("I was trying to get you to go to", "... the Mbar ... up in the mountains");
		txtOfficeText.text = gonnaWitn;
}

		// These flags record that the office visit has happened, for use by the rest of
		// SeasonManager.
		greyAnthony3 = true;
		talkAnthonyOffice = true;

		imgOfficeVisitor.SetActive(true);
		btnOfficeLeft.SetActive(false);
		btnOfficeYes.SetActive(false);
		// Only the No button stays visible, relabelled "Continue", so the scene has a single way
		// out.
		btnOfficeNo.SetActive(true);
		txtOffNo.text = "Continue";
		// Listeners are cleared first because the same button is reused across scenes; without
		// this, earlier handlers would also fire, and repeated visits would stack several
		// MoveToNextWeek calls on one click.
		btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
		btnOfficeNo.GetComponent<Button>().onClick.AddListener(() => {
			MoveToNextWeek();
		});

	}
	/// <summary>
	/// Both choices move from opening panel C to panel B and load text keyed by the choice; only a
	/// yes sets cabinetOpen.
	/// </summary>
	public void BtnCabinet(bool openCabinet) {

		// the actions that happen if you open the cabinet from the opening
		if (openCabinet) {
			cabinetOpen = true;
		 	// A CanvasGroup is shown or hidden by setting alpha, interactable and blocksRaycasts
		 	// together; setting alpha to 0 alone would leave an invisible panel that still catches
		 	// clicks meant for the panel beneath.
		 	UIOpeningC.GetComponent<CanvasGroup>().alpha = 0f;
      UIOpeningC.GetComponent<CanvasGroup>().interactable = false;
      UIOpeningC.GetComponent<CanvasGroup>().blocksRaycasts = false;
			UIOpeningB.GetComponent<CanvasGroup>().alpha = 1f;
			UIOpeningB.GetComponent<CanvasGroup>().interactable = true;
			UIOpeningB.GetComponent<CanvasGroup>().blocksRaycasts = true;
			openingScroll.verticalNormalizedPosition = 1f;
			txtOpeningBTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("OpeningCabY");
			txtOpeningB.text = GetComponent<GameTxtInterface>().ReturnText("OpeningCabY");


		} else {

			UIOpeningC.GetComponent<CanvasGroup>().alpha = 0f;
      UIOpeningC.GetComponent<CanvasGroup>().interactable = false;
      UIOpeningC.GetComponent<CanvasGroup>().blocksRaycasts = false;
			UIOpeningB.GetComponent<CanvasGroup>().alpha = 1f;
			UIOpeningB.GetComponent<CanvasGroup>().interactable = true;
			UIOpeningB.GetComponent<CanvasGroup>().blocksRaycasts = true;
			openingScroll.verticalNormalizedPosition = 1f;
			txtOpeningBTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("OpeningCabN");
			txtOpeningB.text = GetComponent<GameTxtInterface>().ReturnText("OpeningCabN");

		}
	}
	/// <summary>
	/// Moves from panel B to C2 on yes or to C2N on no, each with its own text key; only a yes sets
	/// drawerOpen, which AnthonyOffice checks later.
	/// </summary>
	public void BtnDrawer(bool openDrawer) {

		// the actions that happen if you open the desk drawer from the opening
		if (openDrawer) {
			drawerOpen = true;
			UIOpeningB.GetComponent<CanvasGroup>().alpha = 0f;
			UIOpeningB.GetComponent<CanvasGroup>().interactable = false;
			UIOpeningB.GetComponent<CanvasGroup>().blocksRaycasts = false;
			UIOpeningC2.GetComponent<CanvasGroup>().alpha = 1f;
			UIOpeningC2.GetComponent<CanvasGroup>().interactable = true;
			UIOpeningC2.GetComponent<CanvasGroup>().blocksRaycasts = true;
			openingScroll.verticalNormalizedPosition = 1f;
			txtOpeningC2Title.text = GetComponent<GameTxtInterface>().ReturnTitle("OpeningContYes");
			txtOpeningC2.text = GetComponent<GameTxtInterface>().ReturnText("OpeningContYes");


		} else {

			UIOpeningB.GetComponent<CanvasGroup>().alpha = 0f;
			UIOpeningB.GetComponent<CanvasGroup>().interactable = false;
			UIOpeningB.GetComponent<CanvasGroup>().blocksRaycasts = false;
			UIOpeningC2N.GetComponent<CanvasGroup>().alpha = 1f;
			UIOpeningC2N.GetComponent<CanvasGroup>().interactable = true;
			UIOpeningC2N.GetComponent<CanvasGroup>().blocksRaycasts = true;
			openingScroll.verticalNormalizedPosition = 1f;
			txtOpeningC2NTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("OpeningContNo");
			txtOpeningC2N.text = GetComponent<GameTxtInterface>().ReturnText("OpeningContNo");

		}
	}
	/// <summary>
	/// Only 2 sets nbookOpen and reveals the notebook view button, showing panel C3. A value of 1
	/// shows C3M without changing any flag. Every other value, including 0 and negatives, marks the
	/// notebook lost and shows C3N.
	/// </summary>
	public void BtnNotebook(int openNbook) {

		/* the actions that happen after opening the notebook in the opening (1) or not (0). 2 is viewing
		it outside of the opening */

		if (openNbook == 2) {
			nbookOpen = true;
			btnViewNotebook.SetActive(true);
			UIOpeningC2.GetComponent<CanvasGroup>().alpha = 0f;
			UIOpeningC2.GetComponent<CanvasGroup>().interactable = false;
			UIOpeningC2.GetComponent<CanvasGroup>().blocksRaycasts = false;
			UIOpeningC3.GetComponent<CanvasGroup>().alpha = 1f;
			UIOpeningC3.GetComponent<CanvasGroup>().interactable = true;
			UIOpeningC3.GetComponent<CanvasGroup>().blocksRaycasts = true;
			openingScroll.verticalNormalizedPosition = 1f;
			txtOpeningC3Title.text = GetComponent<GameTxtInterface>().ReturnTitle("OpeningContYes2");
			txtOpeningC3.text = GetComponent<GameTxtInterface>().ReturnText("OpeningContYes2");

		} else if (openNbook == 1) {

			UIOpeningC2.GetComponent<CanvasGroup>().alpha = 0f;
			UIOpeningC2.GetComponent<CanvasGroup>().interactable = false;
			UIOpeningC2.GetComponent<CanvasGroup>().blocksRaycasts = false;
			UIOpeningC3M.GetComponent<CanvasGroup>().alpha = 1f;
			UIOpeningC3M.GetComponent<CanvasGroup>().interactable = true;
			UIOpeningC3M.GetComponent<CanvasGroup>().blocksRaycasts = true;
			openingScroll.verticalNormalizedPosition = 1f;
			txtOpeningC3MTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("OpeningContMb2");
			txtOpeningC3M.text = GetComponent<GameTxtInterface>().ReturnText("OpeningContMb2");

		} else {
			nbookLost = 1;
			UIOpeningC2.GetComponent<CanvasGroup>().alpha = 0f;
			UIOpeningC2.GetComponent<CanvasGroup>().interactable = false;
			UIOpeningC2.GetComponent<CanvasGroup>().blocksRaycasts = false;
			UIOpeningC3N.GetComponent<CanvasGroup>().alpha = 1f;
			UIOpeningC3N.GetComponent<CanvasGroup>().interactable = true;
			UIOpeningC3N.GetComponent<CanvasGroup>().blocksRaycasts = true;
			openingScroll.verticalNormalizedPosition = 1f;
			txtOpeningC3NTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("OpeningContN2");
			txtOpeningC3N.text = GetComponent<GameTxtInterface>().ReturnText("OpeningContN2");

		}
	}
	/// <summary>
	/// Closes every panel that can end the opening (C2N, C3, C3N, C3M), whichever path the player
	/// took. It then shows the side panel and the coach screen, which depends on typeGame, and
	/// fills in the week heading and the team record.
	/// </summary>
	public void BeginGame() {
		UIOpeningC2N.GetComponent<CanvasGroup>().alpha = 0f;
		UIOpeningC2N.GetComponent<CanvasGroup>().interactable = false;
		UIOpeningC2N.GetComponent<CanvasGroup>().blocksRaycasts = false;
		UIOpeningC3.GetComponent<CanvasGroup>().alpha = 0f;
		UIOpeningC3.GetComponent<CanvasGroup>().interactable = false;
		UIOpeningC3.GetComponent<CanvasGroup>().blocksRaycasts = false;
		UIOpeningC3N.GetComponent<CanvasGroup>().alpha = 0f;
		UIOpeningC3N.GetComponent<CanvasGroup>().interactable = false;
		UIOpeningC3N.GetComponent<CanvasGroup>().blocksRaycasts = false;
		UIOpeningC3M.GetComponent<CanvasGroup>().alpha = 0f;
		UIOpeningC3M.GetComponent<CanvasGroup>().interactable = false;
		UIOpeningC3M.GetComponent<CanvasGroup>().blocksRaycasts = false;
		UI_Side.GetComponent<CanvasGroup>().alpha = 1f;
		UI_Side.GetComponent<CanvasGroup>().interactable = true;
		UI_Side.GetComponent<CanvasGroup>().blocksRaycasts = true;
		UIOpening.GetComponent<CanvasGroup>().alpha = 0;
		UIOpening.GetComponent<CanvasGroup>().interactable = false;
		UIOpening.GetComponent<CanvasGroup>().blocksRaycasts = false;
		// typeGame 1 shows the plain coach panel. Any other value shows the coach-talk panel
		// instead, disables the main buttons, and hands control to CoachLoader.LoadCoach.
		if (typeGame == 1) {
			UICoach.GetComponent<CanvasGroup>().alpha = 1f;
			UICoach.GetComponent<CanvasGroup>().interactable = true;
			UICoach.GetComponent<CanvasGroup>().blocksRaycasts = true;
			coachScroll.verticalNormalizedPosition = 1f;
			btnCoachCont.SetActive(false);
			txtCoachName.text = "Coach Christine Uno";
		} else {
			bgPanel.SetActive(true);
			pnlBottomOnly.GetComponent<CanvasGroup>().alpha = 1f;
			UICoach.GetComponent<CanvasGroup>().alpha = 0f;
			UICoach.GetComponent<CanvasGroup>().interactable = false;
			UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
			UICoachTalk.GetComponent<CanvasGroup>().alpha = 1f;
			UICoachTalk.GetComponent<CanvasGroup>().interactable = true;
			UICoachTalk.GetComponent<CanvasGroup>().blocksRaycasts = true;
			coachTalkScroll.verticalNormalizedPosition = 1f;

Debug.LogError("calling ChangeAudio");
			// The music is changed only when it is not already playing, so re-entering this path
			// does not restart the track.
			if (!CheckAudio("Cold Sober")) {
				ChangeAudio("Cold Sober");
			}
			MakeButtonsInteract(false);
			GetComponent<CoachLoader>().LoadCoach(1, 1, false);
		}
		// Set after the branch so both game types get the same coach name, speaker and opening
		// lines.
		txtCoachName.text = "Coach Christine Uno";
		whoSpeaks.text = "Coach Christine Uno";
		speech.text = "It's Week One of the new season! We'd better practice. Click the practice button.\n\n";
		speech.text += "Or talk to players, skim the press for the week, or try calling other managers. I'd probably try all of those before playing your first game.";
		hdngSide.text = "Week " + weekNumber;
		GetComponent<Standings>().DisplayStandings();
		// The team table is stored encrypted at filePath; decryptData must return plain XML, or
		// XElement.Load throws.
		string xmlStr = File.ReadAllText(filePath + "/xmltblTeams.xml");
		xmlStr = decryptData(xmlStr);
		XElement xmlStuff;
		using (StringReader sr = new StringReader(xmlStr)) {
			xmlStuff = XElement.Load(sr);
		}
		// Selects every Team element whose teamName attribute is "Dots". A Team with no teamName
		// attribute makes .Value throw a NullReferenceException.
		var startTags = from Team in xmlStuff.Descendants("Team")
			where Team.Attribute("teamName").Value == "Dots"
			select Team;
		// If several elements match, the last one's numbers win; if none match, teamWins,
		// teamLosses and teamTies keep their previous values. A missing child element or
		// non-numeric text throws.
		foreach (XElement startTag in startTags) {
			teamWins = Convert.ToInt32(startTag.Element("teamWins").Value);
			teamLosses = Convert.ToInt32(startTag.Element("teamLosses").Value);
			teamTies = Convert.ToInt32(startTag.Element("teamTies").Value);
		}
		// For example, 2 wins, 1 loss and 0 ties give "Dots 2W, 1L, 0T" followed by the league
		// points line.
		txtRecord.text = "Dots " + teamWins + "W, " + teamLosses + "L, " + teamTies + "T\n";
		txtRecord.text += GetComponent<Standings>().ReturnTotalPoints("Dots") + " points in league play";

	}
	/// <summary>
	/// Disables the main buttons while the schedule and standings panels are open; HideSchedule
	/// restores them.
	/// </summary>
	public void ViewSchedule() {
		MakeButtonsInteract(false);
		UISchedule.GetComponent<CanvasGroup>().alpha = 1;
		UISchedule.GetComponent<CanvasGroup>().interactable = true;
		UISchedule.GetComponent<CanvasGroup>().blocksRaycasts = true;
		// Cleared so week details from an earlier viewing are not shown before a week is chosen.
		txtSchedWk.text = string.Empty;
		UIStandings.GetComponent<CanvasGroup>().alpha = 1;
		UIStandings.GetComponent<CanvasGroup>().interactable = true;
		UIStandings.GetComponent<CanvasGroup>().blocksRaycasts = true;
		// Standings are found through the object named "Main" rather than this object; Find
		// returns null if no such object is active, which would throw here.
		GameObject.Find("Main").GetComponent<Standings>().DisplayStandings();
		UICoach.GetComponent<CanvasGroup>().alpha = 0f;
		UICoach.GetComponent<CanvasGroup>().interactable = false;
		UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
		UI_Bottom.GetComponent<CanvasGroup>().alpha = 1;
		UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
		UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;
		btmScroll.verticalNormalizedPosition = 1f;
		// Fills the schedule for the current week; the bottom panel and the speaker portrait set
		// above frame it.
		Schedule(weekNumber);
		imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Coach Card tiny");
		whoSpeaks.text = "Coach Christine Uno";
		// After the coach resigns, every speech area shows the same italic placeholder instead of
		// advice.
		if (!coachResigned) {
			speech.text = "Info about the schedule. Just like you'd want to have. You can see scores from previous weeks, schedules for later, and current standings.\n\n";
			speech.text += "Click 'Close' when you're done.";
		} else {
			speech.text = "<i>[There is no coach]</i>";
		}
	}
	/// <summary>
	/// Undoes ViewSchedule: it re-enables the main buttons, hides the schedule, standings and
	/// bottom panels, and shows the coach panel again.
	/// </summary>
	public void HideSchedule() {
		MakeButtonsInteract(true);
		btnHideSched.SetActive(false);
		// All eight week buttons are reset to white so a highlighted week does not carry over to
		// the next viewing.
		Color newColor = Color.white;
		btnSchdWk1.GetComponent<Image>().color = newColor;
		btnSchdWk2.GetComponent<Image>().color = newColor;
		btnSchdWk3.GetComponent<Image>().color = newColor;
		btnSchdWk4.GetComponent<Image>().color = newColor;
		btnSchdWk5.GetComponent<Image>().color = newColor;
		btnSchdWk6.GetComponent<Image>().color = newColor;
		btnSchdWk7.GetComponent<Image>().color = newColor;
		btnSchdWk8.GetComponent<Image>().color = newColor;
		btnHideSched.SetActive(true);
		UISchedule.GetComponent<CanvasGroup>().alpha = 0;
		UISchedule.GetComponent<CanvasGroup>().interactable = false;
		UISchedule.GetComponent<CanvasGroup>().blocksRaycasts = false;
		txtSchedWk.text = string.Empty;
		UIStandings.GetComponent<CanvasGroup>().alpha = 0;
		UIStandings.GetComponent<CanvasGroup>().interactable = false;
		UIStandings.GetComponent<CanvasGroup>().blocksRaycasts = false;
		UICoach.GetComponent<CanvasGroup>().alpha = 1f;
		UICoach.GetComponent<CanvasGroup>().interactable = true;
		UICoach.GetComponent<CanvasGroup>().blocksRaycasts = true;
		coachScroll.verticalNormalizedPosition = 1f;
		UI_Bottom.GetComponent<CanvasGroup>().alpha = 0;
		UI_Bottom.GetComponent<CanvasGroup>().interactable = false;
		UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = false;
		txtCoachName.text = "Coach Christine Uno";
		if (!coachResigned) {
			txtCoach.text = "When you're ready to play this week's games, click the 'Play game!' button.";
			// The practice hint is added only while the practice button is still available. Its
			// wording depends on the coach's "kind" score: 2 or more gives the softer phrasing.
			if (btnPractOn) {
				if (GetComponent<CoachXMLAIInterface>().CheckCoachAI("Coach Christine Uno", "kind") >= 2) {
					txtCoach.text += "\n\nI'd really suggest you let the team practice first, though.";
				} else {
					txtCoach.text += "\n\nThe team should practice first, though.";
				}
			}
		} else {
			txtCoach.text = "<i>[There is no coach]</i>";
	    }
	}
	/// <summary>
	/// Opens the press view for the current week. It hides the schedule and coach panels, clears
	/// the old snippets and shows the bottom speech panel.
	/// </summary>
	public void ShowPress() {
		MakeButtonsInteract(false);
		bgPanel.SetActive(false);
		UISchedule.GetComponent<CanvasGroup>().alpha = 0;
		UISchedule.GetComponent<CanvasGroup>().interactable = false;
		UISchedule.GetComponent<CanvasGroup>().blocksRaycasts = false;
		UIPress.GetComponent<CanvasGroup>().alpha = 1;
		UIPress.GetComponent<CanvasGroup>().interactable = true;
		UIPress.GetComponent<CanvasGroup>().blocksRaycasts = true;
		txtPressSnippets.text = string.Empty;
		imgPress.SetActive(false);
		UICoach.GetComponent<CanvasGroup>().alpha = 0f;
		UICoach.GetComponent<CanvasGroup>().interactable = false;
		UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
		UI_Bottom.GetComponent<CanvasGroup>().alpha = 1;
		UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
		UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;
		btmScroll.verticalNormalizedPosition = 1f;
		imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Coach Card tiny");

		whoSpeaks.text = "Coach Christine Uno";
		if (!coachResigned) {
			speech.text = "Above you can see this week's press snippets.\n\n";
			if (weekNumber == 1)
				speech.text += "Since this is the first week, there isn't much.";
		} else {
			speech.text = "<i>[There is no coach]</i>";
		}

		// Shows one week button per week played so far, up to week four. The current week's button
		// is tinted (Color32 227, 62, 62 at alpha 175) and earlier ones are set to white. For
		// example, weekNumber 3 shows the week-two and week-three buttons and hides week four. It
		// tints week three, whites weeks one and two, and calls Press(3). Other week numbers match
		// no case here.
		switch (weekNumber) {
		case 1:
			// The week-one button is never hidden by this switch, so it is always available from
			// week one onward.
			ColorBlock colorVarWeek0 = btnPressWeekOne.GetComponent<Button>().colors;
			Color newColorWeek0 = btnPressWeekOne.GetComponent<Image>().color;

			newColorWeek0 = new Color32(227, 62, 62, 175);
			btnPressWeekOne.GetComponent<Image>().color = newColorWeek0;

			colorVarWeek0.normalColor = Color.white;
			newColorWeek0 = Color.white;
			Press(1);
			btnPressWeekTwo.SetActive(false);
			btnPressWeekThree.SetActive(false);
			btnPressWeekFour.SetActive(false);
			break;
		case 2:
			btnPressWeekTwo.SetActive(true);
			btnPressWeekTwo.GetComponent<Button>().interactable = true;
			btnPressWeekThree.SetActive(false);
			btnPressWeekFour.SetActive(false);

			ColorBlock colorVarWeek1 = btnPressWeekTwo.GetComponent<Button>().colors;
			Color newColorWeek1 = btnPressWeekTwo.GetComponent<Image>().color;

			newColorWeek1 = new Color32(227, 62, 62, 175);
			btnPressWeekTwo.GetComponent<Image>().color = newColorWeek1;

			colorVarWeek1.normalColor = Color.white;
			newColorWeek1 = Color.white;
			btnPressWeekOne.GetComponent<Image>().color = newColorWeek1;

			Press(2);
			break;
		case 3:
			btnPressWeekTwo.SetActive(true);
			btnPressWeekTwo.GetComponent<Button>().interactable = true;
			btnPressWeekThree.SetActive(true);
			btnPressWeekThree.GetComponent<Button>().interactable = true;
			btnPressWeekFour.SetActive(false);

			ColorBlock colorVarWeek2 = btnPressWeekThree.GetComponent<Button>().colors;
			Color newColorWeek2 = btnPressWeekThree.GetComponent<Image>().color;

			newColorWeek2 = new Color32(227, 62, 62, 175);
			btnPressWeekThree.GetComponent<Image>().color = newColorWeek2;

			colorVarWeek2.normalColor = Color.white;
			newColorWeek2 = Color.white;
			btnPressWeekOne.GetComponent<Image>().color = newColorWeek2;
			btnPressWeekTwo.GetComponent<Image>().color = newColorWeek2;

			Press(3);
			break;
		case 4:
			btnPressWeekTwo.SetActive(true);
			btnPressWeekTwo.GetComponent<Button>().interactable = true;
			btnPressWeekThree.SetActive(true);
			btnPressWeekThree.GetComponent<Button>().interactable = true;
			btnPressWeekFour.SetActive(true);
			btnPressWeekFour.GetComponent<Button>().interactable = true;

			ColorBlock colorVarPreseason = btnPressWeekFour.GetComponent<Button>().colors;
			Color newColorPreseason = btnPressWeekFour.GetComponent<Image>().color;

			newColorPreseason = new Color32(227, 62, 62, 175);
			btnPressWeekFour.GetComponent<Image>().color = newColorPreseason;

			colorVarPreseason.normalColor = Color.white;
			newColorPreseason = Color.white;
			btnPressWeekOne.GetComponent<Image>().color = newColorPreseason;
			btnPressWeekTwo.GetComponent<Image>().color = newColorPreseason;
			btnPressWeekThree.GetComponent<Image>().color = newColorPreseason;
			Press(4);
			break;
		}
	}

	// Update is called once per frame
	void Update() {
		// The flag is cleared before the coroutine starts, so one click starts ChooseLoad only
		// once, rather than again on every following frame.
		if (loadBtnClicked) {
			loadBtnClicked = false;

			// typeGame 0 means a new game; the label changes and the other menu buttons are hidden
			// so they cannot be clicked while loading runs.
			if (typeGame == 0) {
				txtNewGame.text = "Starting new game ...";
				btnLoadGame.SetActive(false);
				btnOptions.SetActive(false);
			} else {
				txtLoadGame.text = "Loading game ...";
				btnNewGame.SetActive(false);
				btnOptions.SetActive(false);				
			}

			StartCoroutine(ChooseLoad());
		}
	}
}
