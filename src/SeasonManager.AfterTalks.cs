/*
 * Closes a week's manager-talk and coach-talk phases and picks the next screen. DoneManagers
 * records, through ManagerLoader, a "left hanging" flag for each manager whose choice button is
 * still interactable. It then shows the coach panel, or hands off to TalkAInOffice when an office
 * visit by Anthony is due. TalkAInOffice builds the office scene from a text template and rewires
 * its single button to CoachAfterAnthony or GameAfterAnthony, depending on the caller tag. Panels
 * are switched by setting a CanvasGroup's alpha, interactable and blocksRaycasts together, and
 * every method shares the partial class's flags and UI references.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public partial class SeasonManager : MonoBehaviour {

	/// <summary>
	/// Called when the manager conversations end. Unvisited managers are flagged first, so the
	/// week3 Anthony check can set talkAnthonyOffice before the branch at the bottom reads it.
	/// </summary>
	public void DoneManagers () {
		bgPanel.SetActive(true);
		// Each button is switched off and straight back on so Unity runs its disable and enable
		// callbacks, which returns a Button to its normal visual state.
		btnDoneMngr.SetActive(false);
		btnDoneMngr.SetActive(true);
		btnConvo1.SetActive (false);	
		btnConvo1.SetActive (true);	
		btnConvo2.SetActive (false);	
		btnConvo2.SetActive (true);	
		btnConvo3.SetActive (false);	
		btnConvo3.SetActive (true);	
		// Each manager whose choice button is still interactable gets a "left hanging" flag tagged
		// with the week number. Which weeks record a flag differs per manager, and a week outside
		// 1 to 4 records nothing for anyone.
		if (btnMngrChoice1.GetComponent<Button>().interactable) { //Alastair
			switch (weekNumber) {
			case 1:
				break;
			case 2:
				GetComponent<ManagerLoader> ().SetFlagMem ("Alastair", "left hanging", weekNumber);
				// Leaving Alastair, Peoria, Jasmine Green, Anthony or Ursula hanging in week 2
				// clears week2Groove; Chester Cats and Magda never touch it.
				week2Groove = false;
				break;
			case 3:
				GetComponent<ManagerLoader> ().SetFlagMem ("Alastair", "left hanging", 3);
				break;
			case 4:
				GetComponent<ManagerLoader> ().SetFlagMem ("Alastair", "left hanging", 4);
				break;
			default:
				break;
			}
		} 
		if (btnMngrChoice2.GetComponent<Button>().interactable) { //Chester
			switch (weekNumber) {
			case 1:
				break;
			case 2:
				break;
			case 3:
				GetComponent<ManagerLoader> ().SetFlagMem ("Chester Cats", "left hanging", 3);
				break;
			case 4:
				GetComponent<ManagerLoader> ().SetFlagMem ("Chester Cats", "left hanging", 4);
				break;
			default:
				break;
			}
		} 
		if (btnMngrChoice3.GetComponent<Button>().interactable) { //Peoria 
			Debug.Log ("Peoria left hanging");
			switch (weekNumber) {
			case 1:
				GetComponent<ManagerLoader> ().SetFlagMem ("Peoria", "left hanging", 1);
				break;
			case 2:
				GetComponent<ManagerLoader> ().SetFlagMem ("Peoria", "left hanging", 2);
				week2Groove = false;
				break;
			case 3:
				GetComponent<ManagerLoader> ().SetFlagMem ("Peoria", "left hanging", 3);
				break;
			case 4:
				GetComponent<ManagerLoader> ().SetFlagMem ("Peoria", "left hanging", 4);
				break;
			default:
				break;
			}
		} 
		if (btnMngrChoice4.GetComponent<Button>().interactable) { //Jasmine
			switch (weekNumber) {
			case 1:
				break;
			case 2:
				GetComponent<ManagerLoader> ().SetFlagMem ("Jasmine Green", "left hanging", 2);
				week2Groove = false;
				break;
			case 3:
				break;
			case 4:
				GetComponent<ManagerLoader> ().SetFlagMem ("Jasmine Green", "left hanging", 4);
				break;
			default:
				break;
			}
		} 
		if (btnMngrChoice5.GetComponent<Button>().interactable) { //Magda
			switch (weekNumber) {
			case 1:
				break;
			case 2:
				break;
			case 3:
				GetComponent<ManagerLoader> ().SetFlagMem ("Magda", "left hanging", 3);
				break;
			case 4:
				GetComponent<ManagerLoader> ().SetFlagMem ("Magda", "left hanging", 4);
				break;
			default:
				break;
			}
		} 
		if (btnMngrChoice6.GetComponent<Button>().interactable) { //Anthony
			switch (weekNumber) {
			case 1:
				GetComponent<ManagerLoader> ().SetFlagMem ("Anthony", "left hanging", 1);
				break;
			case 2:
				GetComponent<ManagerLoader> ().SetFlagMem ("Anthony", "left hanging", 2);
				week2Groove = false;
				break;
			case 3:
				GetComponent<ManagerLoader> ().SetFlagMem ("Anthony", "left hanging", 3);
				// In week 3, an unvisited Anthony schedules the office visit unless greyAnthony3
				// is set. Nothing in this file sets talkAnthonyOffice back to false.
				if (!greyAnthony3) {
					talkAnthonyOffice = true;
				}
				break;
			case 4:
				break;
			default:
				break;
			}
		} 
		if (btnMngrChoice7.GetComponent<Button>().interactable) { //Ursula
			switch (weekNumber) {
			case 1:
				GetComponent<ManagerLoader> ().SetFlagMem ("Ursula", "left hanging", 1);
				break;
			case 2:
				GetComponent<ManagerLoader> ().SetFlagMem ("Ursula", "left hanging", 2);
				week2Groove = false;
				break;
			case 3:
				GetComponent<ManagerLoader> ().SetFlagMem ("Ursula", "left hanging", 3);
				break;
			case 4:
				GetComponent<ManagerLoader> ().SetFlagMem ("Ursula", "left hanging", 4);
				break;
			default:
				break;
			}
		}
		// The office visit runs only when talkAnthonyOffice is true and greyAnthony3 is false;
		// otherwise the coach panel opens. Example: week 3, Anthony's button still interactable,
		// greyAnthony3 false, so talkAnthonyOffice becomes true and control goes to
		// TalkAInOffice("DM").
		if (talkAnthonyOffice == false || greyAnthony3) {
			MakeButtonsInteract (true);
			// Looked up by name on every call, so the scene object must keep this exact name and
			// be active, because GameObject.Find skips inactive objects.
			GameObject.Find ("btnTalkToMgrs").GetComponent<Button> ().interactable = false;
			btnMngrOn = false;
			// Zero alpha hides the group, and clearing blocksRaycasts lets clicks pass through to
			// what lies underneath.
			UIManagers.GetComponent<CanvasGroup> ().alpha = 0.0f; 
			UIManagers.GetComponent<CanvasGroup> ().interactable = false; 
			UIManagers.GetComponent<CanvasGroup> ().blocksRaycasts = false;

			ConvoBar.GetComponent<CanvasGroup> ().alpha = 0.0f; 
			ConvoBar.GetComponent<CanvasGroup> ().interactable = false; 
			ConvoBar.GetComponent<CanvasGroup> ().blocksRaycasts = false; 

			UI_Bottom.GetComponent<CanvasGroup> ().alpha = 0.0f; 
			UI_Bottom.GetComponent<CanvasGroup> ().interactable = false; 
			UI_Bottom.GetComponent<CanvasGroup> ().blocksRaycasts = false; 


			UICoach.GetComponent<CanvasGroup> ().alpha = 1f; 
			UICoach.GetComponent<CanvasGroup> ().interactable = true; 
			UICoach.GetComponent<CanvasGroup> ().blocksRaycasts = true;
			coachScroll.verticalNormalizedPosition = 1f; // starts at top
			txtCoachName.text = "Coach Christine Uno";
			if (coachResigned == false) {
				// The prompt points to whichever of practice and player talks is still available,
				// checked in that order. Weeks 1 to 4 use identical text, and any other week
				// leaves txtCoach as it was. The same ladder is repeated in CoachAfterAnthony, so
				// wording changes belong in both.
				switch (weekNumber) {
				case 1:
					if (btnPractOn && btnPlyrOn) {
						txtCoach.text = "We'd better practice. Click the practice button. Or talk to your players.";
					} else if (btnPractOn) {
						txtCoach.text = "We'd better practice. Click the practice button.";
					} else if (btnPlyrOn) {
						txtCoach.text = "Remember to talk to the players, too.";
					} else {
						txtCoach.text = "Click 'Play game!' whenever you're ready to play this week's game.";
					}
					break;
				case 2:
					if (btnPractOn && btnPlyrOn) {
						txtCoach.text = "We'd better practice. Click the practice button. Or talk to your players."; 
					} else if (btnPractOn) {
						txtCoach.text = "We'd better practice. Click the practice button.";
					} else if (btnPlyrOn) {
						txtCoach.text = "Remember to talk to the players, too.";
					} else {
						txtCoach.text = "Click 'Play game!' whenever you're ready to play this week's game.";
					}
					break;
				case 3:
					if (btnPractOn && btnPlyrOn) {
						txtCoach.text = "We'd better practice. Click the practice button. Or talk to your players."; 
					} else if (btnPractOn) {
						txtCoach.text = "We'd better practice. Click the practice button.";
					} else if (btnPlyrOn) {
						txtCoach.text = "Remember to talk to the players, too.";
					} else {
						txtCoach.text = "Click 'Play game!' whenever you're ready to play this week's game.";
					}
					break;
				case 4:
					if (btnPractOn && btnPlyrOn) {
						txtCoach.text = "We'd better practice. Click the practice button. Or talk to your players."; 
					} else if (btnPractOn) {
						txtCoach.text = "We'd better practice. Click the practice button.";
					} else if (btnPlyrOn) {
						txtCoach.text = "Remember to talk to the players, too.";
					} else {
						txtCoach.text = "Click 'Play game!' whenever you're ready to play this week's game.";
					}
					break;
				default:
					break;
				}
			} else {
				txtCoach.text = "<i>[There is no coach]</i>";
			}

		} else {
			// The tag "DM" makes the office's Continue button lead back to the coach panel rather
			// than into the game.
			TalkAInOffice ("DM");
		}
	}
	/// <summary>
	/// comingFrom decides where Continue leads: exactly "DM" goes to CoachAfterAnthony, and any
	/// other string, null included, goes to GameAfterAnthony. Every other panel and the background
	/// are hidden first, so the office panel stands alone.
	/// </summary>
	public void TalkAInOffice (string comingFrom) {
		UIManagers.GetComponent<CanvasGroup> ().alpha = 0.0f; 
		UIManagers.GetComponent<CanvasGroup> ().interactable = false; 
		UIManagers.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		UI1.GetComponent<CanvasGroup> ().alpha = 0.0f; 
		UI1.GetComponent<CanvasGroup> ().interactable = false; 
		UI1.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		ConvoBar.GetComponent<CanvasGroup> ().alpha = 0f; 
		ConvoBar.GetComponent<CanvasGroup> ().interactable = false; 
		ConvoBar.GetComponent<CanvasGroup> ().blocksRaycasts = false; 
		UI_Bottom.GetComponent<CanvasGroup> ().alpha = 0.0f; 
		UI_Bottom.GetComponent<CanvasGroup> ().interactable = false; 
		UI_Bottom.GetComponent<CanvasGroup> ().blocksRaycasts = false; 
		bgPanel.SetActive(false);
		pnlBottomOnly.SetActive(false);
		Debug.LogError ("calling ChangeAudio");
		// Office track; CoachAfterAnthony switches to "Cold Sober" on the way out, while
		// GameAfterAnthony leaves the music playing.
		GetComponent<SeasonManager>().ChangeAudio("River of Io");
		UIOffice.GetComponent<CanvasGroup> ().alpha = 1f; 
		UIOffice.GetComponent<CanvasGroup> ().interactable = true; 
		UIOffice.GetComponent<CanvasGroup> ().blocksRaycasts = true;
		officeScroll.verticalNormalizedPosition = 1f; // starts at top
		imgOfficeVisitor.SetActive (true);

		// Title and body both come from the "NoDrinkText" entry. The body is a template whose
		// placeholders are filled below with string.Replace, which leaves the text unchanged when
		// a placeholder is absent.
		txtOfficeTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("NoDrinkText") ;
		txtOfficeText.text = GetComponent<GameTxtInterface>().ReturnText("NoDrinkText");
		string str = string.Empty;
		// This placeholder always receives the same fixed passage, whatever the game state.
		str = txtOfficeText.text.Replace ("[how many drinks]", "There’s a knock on your office door, and you figure it’s Coach Uno—it’s only ever been Coach Uno—but when the door opens, it’s Anthony, who looks just like he did at the bar, only larger … a bulky man in a long gray coat, with a wide-brimmed hat pulled down almost to his eyes. But as big as he is, he’s almost creeping in, slow motion-like, looking around carefully before taking a few steps and shutting the door behind him. He moves toward the nearest chair like he knows it well, and it is almost automatic for you to gesture that he sit down. Then he speaks.\n\n\"I’m probably gonna be in trouble for coming here,\" he says, bluntly. \"But you only came once to the bar.And I promised your parents, so …\"\n\n");
		txtOfficeText.text = str;
		// The notebook branches are checked in priority order: an open notebook beats a lost one
		// (nbookLost above zero), which beats an opened drawer, and the last branch covers a
		// drawer never opened. Example: nbookOpen false, nbookLost 1, drawerOpen true gives the
		// "lost" passage.
		if (nbookOpen == true) {
			str = txtOfficeText.text.Replace ("[notebook status]", "\"They did!\" You pull out the notebook, start to say \"Do you know anything about this?\", but Anthony pushes it off the table and back into your lap, trying to camouflage the movement as though he were standing up to leave, looking around the room … at the dark corners of the room … as though something might be watching, be waiting …\n\n");
			txtOfficeText.text = str;
		} else if (nbookLost > 0) {
			str = txtOfficeText.text.Replace ("[notebook status]", "\"There was a notebook,\" you say, \"but I threw it away and it’s lost now …\" Suddenly Anthony stands up, looking around the room …\n\n");
			txtOfficeText.text = str;
		} else if (drawerOpen == true) {
			str = txtOfficeText.text.Replace ("[notebook status]", "You think about the locked drawer, and you quietly use the key to unlock it. You take the notebook out, put it on the desk, but Anthony …\n\n");
			txtOfficeText.text = str;
		} else {
			str = txtOfficeText.text.Replace ("[notebook status]", "You think about the locked drawer, and you quietly use the key to unlock it. There is a notebook inside, your father’s handwriting on it. You start to remove it, put it on the desk, but Anthony …\n\n");
			txtOfficeText.text = str;
		}
		// Only this exact sentence is removed, curly apostrophe and ellipsis character included;
		// any difference in the template's wording leaves it in place.
		str = txtOfficeText.text.Replace ("And then there’s another knock on the door …", string.Empty);
		txtOfficeText.text = str;
		talkAnthonyOffice = true;

		// Of the three office buttons only No survives. It is cycled to reset its look,
		// relabelled, and reused as the exit.
		btnOfficeLeft.SetActive (false);
		btnOfficeYes.SetActive (false);
		btnOfficeNo.SetActive (false);
		btnOfficeNo.SetActive (true);
		txtOffNo.text = "Continue";

		// change No onclick functionality
		btnOfficeNo.GetComponent<Button>().onClick.RemoveAllListeners();
		// RemoveAllListeners clears only listeners added from script, so a listener assigned in
		// the Inspector would still fire beside this one. Clearing first keeps repeated visits
		// from stacking handlers.
		if (comingFrom == "DM") {
			btnOfficeNo.GetComponent<Button>().onClick.AddListener( () => {CoachAfterAnthony(); } );
		} else {
			btnOfficeNo.GetComponent<Button>().onClick.AddListener( () => {GameAfterAnthony(); } );
		}
	}



	/// <summary>
	/// Exit from the office when it was opened with "DM". It does the same hand-off to the coach
	/// panel that DoneManagers does directly, and also undoes what TalkAInOffice turned off: the
	/// office panel, the visitor image, the background and the bottom-only panel.
	/// </summary>
	public void CoachAfterAnthony() {
		MakeButtonsInteract (true);
		GameObject.Find ("btnTalkToMgrs").GetComponent<Button> ().interactable = false;
		btnMngrOn = false;
		UIOffice.GetComponent<CanvasGroup> ().alpha = 0.0f; 
		UIOffice.GetComponent<CanvasGroup> ().interactable = false; 
		UIOffice.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		imgOfficeVisitor.SetActive (false);
		bgPanel.SetActive(true);
		pnlBottomOnly.SetActive(true);
		Debug.LogError ("calling ChangeAudio");
		GetComponent<SeasonManager>().ChangeAudio("Cold Sober");
		UICoach.GetComponent<CanvasGroup> ().alpha = 1f; 
		UICoach.GetComponent<CanvasGroup> ().interactable = true; 
		UICoach.GetComponent<CanvasGroup> ().blocksRaycasts = true;
		coachScroll.verticalNormalizedPosition = 1f; // starts at top
		txtCoachName.text = "Coach Christine Uno";
		// Same prompt ladder as in DoneManagers; a week outside 1 to 4 keeps the previous coach
		// text.
		if (coachResigned == false) {
			switch (weekNumber) {
			case 1:
				if (btnPractOn && btnPlyrOn) {
					txtCoach.text = "We'd better practice. Click the practice button. Or talk to your players.";
				} else if (btnPractOn) {
					txtCoach.text = "We'd better practice. Click the practice button.";
				} else if (btnPlyrOn) {
					txtCoach.text = "Remember to talk to the players, too.";
				} else {
					txtCoach.text = "Click 'Play game!' whenever you're ready to play this week's game.";
				}
				break;
			case 2:
				if (btnPractOn && btnPlyrOn) {
					txtCoach.text = "We'd better practice. Click the practice button. Or talk to your players."; 
				} else if (btnPractOn) {
					txtCoach.text = "We'd better practice. Click the practice button.";
				} else if (btnPlyrOn) {
					txtCoach.text = "Remember to talk to the players, too.";
				} else {
					txtCoach.text = "Click 'Play game!' whenever you're ready to play this week's game.";
				}
				break;
			case 3:
				if (btnPractOn && btnPlyrOn) {
					txtCoach.text = "We'd better practice. Click the practice button. Or talk to your players."; 
				} else if (btnPractOn) {
					txtCoach.text = "We'd better practice. Click the practice button.";
				} else if (btnPlyrOn) {
					txtCoach.text = "Remember to talk to the players, too.";
				} else {
					txtCoach.text = "Click 'Play game!' whenever you're ready to play this week's game.";
				}
				break;
			case 4:
				if (btnPractOn && btnPlyrOn) {
					txtCoach.text = "We'd better practice. Click the practice button. Or talk to your players."; 
				} else if (btnPractOn) {
					txtCoach.text = "We'd better practice. Click the practice button.";
				} else if (btnPlyrOn) {
					txtCoach.text = "Remember to talk to the players, too.";
				} else {
					txtCoach.text = "Click 'Play game!' whenever you're ready to play this week's game.";
				}
				break;
			default:
				break;
			}
		} else {
			txtCoach.text = "<i>[There is no coach]</i>";
		}
	}

	/// <summary>
	/// Exit from the office for any caller tag other than "DM". It restores UI1 and the bottom
	/// panel instead of the coach panel, then passes control to StartGameSim.StartAfterAnthony.
	/// Unlike CoachAfterAnthony, it leaves the music and the manager buttons as they are.
	/// </summary>
	public void GameAfterAnthony() {
		UI_Bottom.GetComponent<CanvasGroup> ().alpha = 1f; 
		UI_Bottom.GetComponent<CanvasGroup> ().interactable = true; 
		UI_Bottom.GetComponent<CanvasGroup> ().blocksRaycasts = true;
		UI1.GetComponent<CanvasGroup> ().alpha = 1f; 
		UI1.GetComponent<CanvasGroup> ().interactable = true; 
		UI1.GetComponent<CanvasGroup> ().blocksRaycasts = true;
		UIOffice.GetComponent<CanvasGroup> ().alpha = 0.0f; 
		UIOffice.GetComponent<CanvasGroup> ().interactable = false; 
		UIOffice.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		imgOfficeVisitor.SetActive (false);
		bgPanel.SetActive(true);
		pnlBottomOnly.SetActive(true);
		UIOffice.GetComponent<CanvasGroup> ().alpha = 0.0f; 
		UIOffice.GetComponent<CanvasGroup> ().interactable = false; 
		UIOffice.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		GetComponent<StartGameSim> ().StartAfterAnthony ();
	}

	/// <summary>
	/// Closes the coach conversation and returns to the coach panel, not to the main screen. It
	/// does not set txtCoach, so the panel shows whatever text was last written there.
	/// </summary>
	public void DoneCoaches () {
		MakeButtonsInteract (true);
		// The coach Continue button is hidden, while the conversation buttons are cycled off and
		// on to reset their look, as in DoneManagers.
		btnCoachCont.SetActive (false);
		btnConvo1.SetActive (false);	
		btnConvo1.SetActive (true);	
		btnConvo2.SetActive (false);	
		btnConvo2.SetActive (true);	
		btnConvo3.SetActive (false);	
		btnConvo3.SetActive (true);	
		UICoachTalk.GetComponent<CanvasGroup> ().alpha = 0.0f; 
		UICoachTalk.GetComponent<CanvasGroup> ().interactable = false; 
		UICoachTalk.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		ConvoBar.GetComponent<CanvasGroup> ().alpha = 0.0f; 
		ConvoBar.GetComponent<CanvasGroup> ().interactable = false; 
		ConvoBar.GetComponent<CanvasGroup> ().blocksRaycasts = false;  
		UI_Bottom.GetComponent<CanvasGroup> ().alpha = 0.0f; 
		UI_Bottom.GetComponent<CanvasGroup> ().interactable = false; 
		UI_Bottom.GetComponent<CanvasGroup> ().blocksRaycasts = false;  
		UICoach.GetComponent<CanvasGroup> ().alpha = 1f; 
		UICoach.GetComponent<CanvasGroup> ().interactable = true; 
		UICoach.GetComponent<CanvasGroup> ().blocksRaycasts = true;		
		coachScroll.verticalNormalizedPosition = 1f; // starts at top
	}




}
