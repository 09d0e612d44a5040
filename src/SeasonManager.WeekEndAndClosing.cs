using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class SeasonManager : MonoBehaviour {
	//for now, these functions are in SeasonManager. But it would be more elegant to separate this class
	// into smaller classes, having each game instance be one class, and then have another class control
	// them all. Could be useful if I think of some other experiences a person might have in this profession.
	public void MakeButtonsInteract(bool doInteract) {
		//if doInteract is true, check whether each button should be interactable to start with at all. If they aren't, don't turn them on.
		if (doInteract) {
			// Restoring only buttons whose btn*On flag is set keeps locked options (such as
			// practice after it is done) off when the rest of the panel comes back on.
			if (btnPractOn) {
				GameObject.Find ("btnPractice").GetComponent<Button> ().interactable = doInteract;
			}
			if (btnPlyrOn) {
				GameObject.Find ("btnTalkToPlayers").GetComponent<Button> ().interactable = doInteract;
			}
			if (btnPressOn) {
				GameObject.Find ("btnTalkToPress").GetComponent<Button> ().interactable = doInteract;
			}
			if (btnMngrOn) {
				GameObject.Find ("btnTalkToMgrs").GetComponent<Button> ().interactable = doInteract;
			}
			if (btnGameOn) {
				GameObject.Find ("btnPlayGame").GetComponent<Button> ().interactable = doInteract;
			}
			if (btnViewNBOn) {
				btnViewNotebook.GetComponent<Button> ().interactable = doInteract;
			}
			
			// Schedule has no flag, so it is always re-enabled along with the flagged buttons.
			GameObject.Find ("btnViewSched").GetComponent<Button> ().interactable = doInteract;
		} else {
			//for now, just turn everything off and then we know if it's interactable from before
			GameObject.Find ("btnPractice").GetComponent<Button> ().interactable = doInteract;
			GameObject.Find ("btnTalkToPlayers").GetComponent<Button> ().interactable = doInteract;
			GameObject.Find ("btnTalkToPress").GetComponent<Button> ().interactable = doInteract;
			GameObject.Find ("btnTalkToMgrs").GetComponent<Button> ().interactable = doInteract;
			GameObject.Find ("btnPlayGame").GetComponent<Button> ().interactable = doInteract;
			// Disabling ignores the flags, so the flags alone record what should come back when
			// doInteract is true again.
			btnViewNotebook.GetComponent<Button> ().interactable = doInteract;
			GameObject.Find ("btnViewSched").GetComponent<Button> ().interactable = doInteract;
		}
		
		//always let them save and quit
		GameObject.Find ("btnSave").GetComponent<Button> ().interactable = doInteract;
		// Save and Quit follow doInteract like the rest; only the music button below is forced on
		// in both cases.
		GameObject.Find ("btnQuit").GetComponent<Button> ().interactable = doInteract;
		
		//just in case music isn't a gameObject referred to in the "visible" or "interactable" parts of the inspector, do below here
		//and need it available
		GameObject.Find ("btnMusic").GetComponent<Button>().interactable = true;
	}
	
	// come back to the SM, button options determined by why we're here. If info sent, use it to communicate something.
	public void ReturnToSM(string why = "no reason", string info = "") {
		// Every return path first hides UI1 and UI3 completely, since alpha, interactable and
		// blocksRaycasts must all be reset or a hidden panel can still swallow clicks.
		Debug.Log ("returned to SM");

		UI1.GetComponent<CanvasGroup> ().alpha = 0f;
		UI1.GetComponent<CanvasGroup> ().interactable = false;
		UI1.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		
		UI3.GetComponent<CanvasGroup> ().alpha = 0f;
		UI3.GetComponent<CanvasGroup> ().interactable = false;
		UI3.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		
		// The why strings are compared exactly, so a caller passing any other text only gets the
		// panels hidden and no buttons restored.
		if (why == "done practice") {
			MakeButtonsInteract(false);

			//but for now -- turn off practice button again. they'll have to go talk to players before they can practice again
			GameObject.Find ("btnPractice").GetComponent<Button> ().interactable = false;
			// Clearing btnPractOn matters more than the interactable line above it, because the
			// next MakeButtonsInteract(true) reads the flag and would otherwise turn practice back
			// on.
			btnPractOn = false;
			
			UI_Bottom.GetComponent<CanvasGroup> ().alpha = 0f;
			UI_Bottom.GetComponent<CanvasGroup> ().interactable = false;
			UI_Bottom.GetComponent<CanvasGroup> ().blocksRaycasts = false;
			
			UICoach.GetComponent<CanvasGroup> ().alpha = 1f;
			UICoach.GetComponent<CanvasGroup> ().interactable = true;
			UICoach.GetComponent<CanvasGroup> ().blocksRaycasts = true;
			
			// A value of 1 scrolls the coach text back to the top so a new message is not shown
			// mid-scroll.
			coachScroll.verticalNormalizedPosition = 1;
			
			btnCoachCont.SetActive (true); //we can only click or press enter to show Continue button once, it seems
			// CoachSplash switches on this exact string, so it must match the case label there.
			coachContReason = "donePractice"; //should be requested whenever practice is done
			txtCoachName.text = "Coach Christine Uno";
			// After the coach resigns the message in info is replaced, but speech below still
			// receives info.
			if (!coachResigned) {
				txtCoach.text = info;
			} else {
				txtCoach.text = "<i>[There is no coach]</i>";
			}
			whoSpeaks.text = "Coach Christine Uno";
			speech.text = info;
		}
		if (why == "not practiced") {
			MakeButtonsInteract(true);

			//but for now -- turn practice button on again, because you should still be able to practice
			GameObject.Find ("btnPractice").GetComponent<Button> ().interactable = true;
			// Setting the flag keeps practice available through later MakeButtonsInteract(true)
			// calls too.
			btnPractOn = true;
			
			UI_Bottom.GetComponent<CanvasGroup> ().alpha = 0f;
			UI_Bottom.GetComponent<CanvasGroup> ().interactable = false;
			UI_Bottom.GetComponent<CanvasGroup> ().blocksRaycasts = false;
			
			UICoach.GetComponent<CanvasGroup> ().alpha = 1f;
			UICoach.GetComponent<CanvasGroup> ().interactable = true;
			UICoach.GetComponent<CanvasGroup> ().blocksRaycasts = true;

			// Toggling active off and on resets the button's highlight state.
			btnNoPractice.SetActive (false);
			btnNoPractice.SetActive (true);
		}
		if (why == "done game") {
			//in finish week, you will get out of interactions with the next announcement from the coach,
			//	so don't enable buttons here. Regular season week 4 also uses this, once coach talks.
			
			UI_Bottom.GetComponent<CanvasGroup> ().alpha = 0f;
			UI_Bottom.GetComponent<CanvasGroup> ().interactable = false;
			UI_Bottom.GetComponent<CanvasGroup> ().blocksRaycasts = false;
			
			UICoach.GetComponent<CanvasGroup> ().alpha = 1f;
			UICoach.GetComponent<CanvasGroup> ().interactable = true;
			UICoach.GetComponent<CanvasGroup> ().blocksRaycasts = true;
				
			coachScroll.verticalNormalizedPosition = 1;
			
			btnCoachCont.SetActive (true); //we can only click or press enter to show Continue button once, it seems
			coachContReason = "doneGame"; //should be requested whenever a game is done
			// Weeks other than 4 show the stats screen and wait for the Finish Week click; week 4
			// goes straight on to CoachSplash, which leads to the hospital.
			if (weekNumber != 4) {
				txtCoachName.text = "Sports Line Stats";
				txtCoach.text = info;
				imgCoach.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("stats unsplash_edited");
				//We also want to change CoachSplash text to "Finish Week"
				btnCoachCont.GetComponentInChildren<Text> ().text = "Finish Week";
				
				Debug.Log ("finished game, weekNumber " + weekNumber);
				// Press for the coming week is written now, so week 3 writes week 4's press; week
				// 4 also writes for week 5.
				GetComponent<PressWriter> ().WritePress (weekNumber + 1);
			} else {
				Debug.Log ("finished game, weekNumber " + weekNumber);
				GetComponent<PressWriter> ().WritePress (weekNumber + 1);
				// coachContReason was already set to "doneGame" above, so this call takes the
				// hospital branch in CoachSplash.
				CoachSplash ();
			}
		}
		if (why == "no game") {
			MakeButtonsInteract(true);
			//but for now -- turn play game button on again, because you should still be able to play the game
			GameObject.Find ("btnPlayGame").GetComponent<Button> ().interactable = true;
			// As with practice, the flag keeps Play Game enabled across later button refreshes.
			btnGameOn = true;
			
			UI_Bottom.GetComponent<CanvasGroup> ().alpha = 0f;
			UI_Bottom.GetComponent<CanvasGroup> ().interactable = false;
			UI_Bottom.GetComponent<CanvasGroup> ().blocksRaycasts = false;
			
			UICoach.GetComponent<CanvasGroup> ().alpha = 1f;
			UICoach.GetComponent<CanvasGroup> ().interactable = true;
			UICoach.GetComponent<CanvasGroup> ().blocksRaycasts = true;
			
			coachScroll.verticalNormalizedPosition = 1;
			
			// Off-and-on toggle resets the button's highlight state.
			btnNoGames.SetActive (false);
			btnNoGames.SetActive (true);
		}
	}
	
	// coach splash has various uses. We'll see. But for now, we need it after practice, after playing a game, and before going into Midweek for Week 4
	// coach splash, or at least clicking its continue button, should turn off Practice, (Talk to So-and-So), and Play Game
	public void CoachSplash() {
		// Any reason other than the two cases does nothing except hide the continue button at the
		// end.
		switch (coachContReason) {
			case "donePractice":
				//turn all buttons back on - they will be turned off in player interactions
				MakeButtonsInteract(true);

				if (!coachResigned) {
					// The week hint is appended to this text with +=, so it must be assigned
					// first.
					txtCoach.text = "Done with practice for the week! Let's move on to something else.\n\n";
				
					//add something to txtCoach dependent on the week and on what was done
					switch (weekNumber) {
						// Only week 1 gets an extra hint; every other week shows the base message
						// alone.
						default: break;
						case 1: 
							//if coach is kind, give a gentler hint about players or managers not yet talked to
							if (GetComponent<CoachXMLAIInterface> ().CheckCoachAI ("Coach Christine Uno", "kind") >= 2) {
								//kind
								if (btnPlyrOn) { //if not talked to players, haven't gotten their feelings yet
									// Players come first: if both players and managers are still
									// untalked to, only the player hint is shown.
									txtCoach.text += "Speaking to any players with concerns is important every week. They may " +
										"choose to sit out if they feel they aren't being treated fairly.";
								} else if (btnMngrOn) { //if not talked to players or managers, haven't gotten their feelings yet
									txtCoach.text += "You might want to try talking to other managers. Getting to know them might give you an " +
											"advantage.";

									// The extra notebook line is added only while nbookOpen is
									// true.
									if (nbookOpen) {
										txtCoach.text += " And they might be willing to give you hints that I won’t. Or rather, can’t. They are, after all, managers. " +
												"Owners. The makers of this league.";
									}
								}
							} else if (btnPlyrOn) {
								txtCoach.text += "Speak to your players. They may sit out if they feel they aren't being treated fairly.";
							} else if (btnMngrOn) {
								txtCoach.text += "Try talking to other managers. It might give you an advantage.";

								if (nbookOpen) {
									txtCoach.text += " Your father's notebook might be useful.";
								}
							}
						break;
					}
				} else {
					txtCoach.text = "<i>[There is no coach]</i>";
				}

				// Practice notes are cleared only on this branch, after practice ends, not after a
				// game.
				GetComponent<PracticeSimmer> ().ResetPracticeNotes ();
			break;
			case "doneGame":
				// Week 4 ends the season at the hospital; every other week moves on to the next
				// week's office scene.
				if (weekNumber == 4) {
					//if week is 4, we want to go straight to the hospital scene. Go to UIClosing and hide the other panels.
					// txtClosing describes AFTER the accident.
					UIClosing.GetComponent<CanvasGroup> ().alpha = 1f;
					UIClosing.GetComponent<CanvasGroup> ().interactable = true;
					UIClosing.GetComponent<CanvasGroup> ().blocksRaycasts = true;

					UISchedule.GetComponent<CanvasGroup> ().alpha = 0f;
					UISchedule.GetComponent<CanvasGroup> ().interactable = false;
					UISchedule.GetComponent<CanvasGroup> ().blocksRaycasts = false;
					
					UICoach.GetComponent<CanvasGroup> ().alpha = 0f;
					UICoach.GetComponent<CanvasGroup> ().interactable = false;
					UICoach.GetComponent<CanvasGroup> ().blocksRaycasts = false;
					
					// The background and bottom panels are turned off with SetActive, not alpha,
					// because the closing panel replaces them.
					bgPanel.SetActive (false);
					pnlBottomOnly.SetActive (false);
					
					// Title and body both come from the same "HospitalText" key, so they stay
					// paired.
					txtClosingTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("HospitalText");
					txtClosing.text = GetComponent<GameTxtInterface>().ReturnText ("HospitalText");

					//new: to allow us to return to this scene after checking the feelings, we need
					//we need to track whether we're at the hospital. Just to make sure btnStatRestart
					//will only allow us to return here in this case.
					atHospital = true;

					//disable restart button until they check feelings, if they want (hospital now has a relationship tracker as well as a start over button)
					btnClRestart.GetComponent<Button> ().interactable = false;

					// Both speaker and speech are cleared so a scene reset doesn't bring back the
					// last coach line.
					whoSpeaks.text = string.Empty; //clear out coach's speech text; if not, we will return to it if we reset scenes	
					speech.text = string.Empty;
					
					Debug.LogError ("calling ChangeAudio");
					GetComponent<SeasonManager> ().ChangeAudio ("Leaving Home");
				} else {
					//NOTE that this could be modified for variation: for example, if in practice wallowed too much, start midweek with a Don't Wallow spiel...
					//Always a good idea to give the player some margin for error, though - there's enough of that in the game already
					int nextNum = weekNumber + 1;
					// For example week 2 gives nextNum 3 and the label "3a", the opening segment
					// of that week passed to Office.
					string nextGame = nextNum.ToString () + "a";

					// Office is only reached for weeks other than 4.
					Office (nextGame);
				}
			break;
		}
		// Runs for every reason, so the continue button is always hidden after one use.
		btnCoachCont.SetActive (false);
    }

    /// <summary>
    /// Returns to the hospital tab from the other closing tabs with restart kept disabled here.
    /// </summary>
    public void ReviewHospital() {
		// Highlights are reset first so the tab just left doesn't stay lit.
		ResetHighlitClBtns();
		
		UIClosing.GetComponent<CanvasGroup>().alpha = 1f;
		UIClosing.GetComponent<CanvasGroup>().interactable = true;
		UIClosing.GetComponent<CanvasGroup>().blocksRaycasts = true;
		
		// Hiding the stats panel here matters when returning from ViewStats, which is the one that
		// shows it.
		UIClosingStats.GetComponent<CanvasGroup>().alpha = 0f;
		UIClosingStats.GetComponent<CanvasGroup>().interactable = false;
		UIClosingStats.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		//the start-over button we have on the hospital tab is more for the replay function than for first time deciding
		//   what to do after playing the game
		btnClRestart.GetComponent<Button> ().interactable = false;

		// Every closing tab button is re-enabled, since the hospital tab has no tab button of its
		// own to disable.
		btnClStats.GetComponent<Button>().interactable = true;
		btnClFeelings.GetComponent<Button>().interactable = true;
		btnClCredits.GetComponent<Button>().interactable = true;
		btnClFinish.GetComponent<Button>().interactable = true;
		
		closeScroll.verticalNormalizedPosition = 1;
		
		// Credits drop the font to 17, so each text tab restores 21 before loading its text.
		txtClosing.fontSize = 21; //need to set these back before going to hospital...
		
		txtClosingTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("HospitalText");
		txtClosing.text = GetComponent<GameTxtInterface>().ReturnText("HospitalText");
	}
	
    /// <summary>
    /// Credits tab disables only its own button and enables every other closing button, restart
    /// included.
    /// </summary>
    public void ShowCredits() {
		ResetHighlitClBtns();
		
		UIClosing.GetComponent<CanvasGroup>().alpha = 1f;
		UIClosing.GetComponent<CanvasGroup>().interactable = true;
		UIClosing.GetComponent<CanvasGroup>().blocksRaycasts = true;
		
		UIClosingStats.GetComponent<CanvasGroup>().alpha = 0f;
		UIClosingStats.GetComponent<CanvasGroup>().interactable = false;
		UIClosingStats.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		btnClCredits.GetComponent<Button>().interactable = false;
		
		btnClStats.GetComponent<Button>().interactable = true;
		btnClFeelings.GetComponent<Button>().interactable = true;
		btnClFinish.GetComponent<Button>().interactable = true;
		btnClRestart.GetComponent<Button>().interactable = true;
		
		closeScroll.verticalNormalizedPosition = 1;
		
		// Smaller font fits the long credits list.
		txtClosing.fontSize = 17;
		
		txtClosingTitle.text = "Credits";
		// Text is rebuilt from scratch with = here; every later line appends.
		txtClosing.text = "<b>Game Design & Coding:</b> Jeff Zentelor"; 
		txtClosing.text += "\n\n";
		
		txtClosing.text += "<b>Extreme AI Personality Engine & " +
			"RealMemory Engine:</b> Jeff Zentelor";
		txtClosing.text += "\n\n";
		
		txtClosing.text += "<b>Original Photos (all have been edited):</b>";
		txtClosing.text += "\n";
        txtClosing.text += "Whiteboard: SketchFox (pixabay.com)";
        txtClosing.text += "\n";
        txtClosing.text += "Cemetery: Pat Rowan (unsplash.com)";
        txtClosing.text += "\n";
        txtClosing.text += "Office: Lee Carver (unsplash.com)";
        txtClosing.text += "\n";
        txtClosing.text += "Plane: Sam Holt (pexels.com)";
        txtClosing.text += "\n";
        txtClosing.text += "Stadium: Dana Reyes (pexels.com)";
        txtClosing.text += "\n";
        txtClosing.text += "Traffic Jam: Robin Vale (pexels.com)";
		txtClosing.text += "\n";
        txtClosing.text += "Accident: Casey Dunn (unsplash.com)";
		txtClosing.text += "\n";
        txtClosing.text += "Hospital: Jordan Pike (unsplash.com)";
		txtClosing.text += "\n";
        txtClosing.text += "Newspaper and Donut: Morgan Lane (unsplash.com)";
		txtClosing.text += "\n";
        txtClosing.text += "Beer (three glasses): Taylor Brook (unsplash.com)";
        txtClosing.text += "\n";
        txtClosing.text += "Beer (pouring): Quinn Marsh (unsplash.com)";
        txtClosing.text += "\n";
        txtClosing.text += "Sports Line Stats: Riley Stone (unsplash.com)";
        txtClosing.text += "\n\n";

        txtClosing.text += "<b>Photo Editing:</b> Jeff Zentelor";
        txtClosing.text += "\n\n";

        txtClosing.text += "<b>Music:</b>";
		txtClosing.text += "\n";
        txtClosing.text += "All music by Chris Fenwick (music.example). Licensed under Creative Commons: By Attribution 4.0 License http://creativecommons.org/licenses/by/4.0/. Song names follow:\n";
        txtClosing.text += "\"Shadowlands 6 - The Pit\" (used as Splash Screen Theme)\n";
        txtClosing.text += "\"Send for the Horses\" (used as Cemetery Theme)\n";
        txtClosing.text += "\"Cold Sober\" (used as Coach's Theme/general background)\n";
        txtClosing.text += "\"Fearless First\" (used as Game 1 Theme)\n";
        txtClosing.text += "\"Crusade - Heavy Industry\" (used as Game 2 Theme; edited for length)\n";
        txtClosing.text += "\"Division\" (used as Game 3 Theme)\n";
        txtClosing.text += "\"Shadowlands 7 - Codex\" (used as Game 4 Theme)\n";
		txtClosing.text += "\"Shaving Mirror\" (used as Alastair's Theme)\n";
		txtClosing.text += "\"Morgana Rides\" (used as Peoria's Theme)\n";
		txtClosing.text += "\"River of Io\" (used as Anthony's Theme)\n";
		txtClosing.text += "\"Junkyard Tribe\" (used as Cats's Theme)\n";
		txtClosing.text += "\"On My Way\" (used as Jasmine's Theme)\n";
		txtClosing.text += "\"Shadowlands 3 - Machine\" (used as Magda's Theme)\n";
		txtClosing.text += "\"Loopster\" (used as Ursula's Theme)\n";
        txtClosing.text += "\"Shadowlands 1 - Horizon\" (used as MBar Week 1 Theme)\n";
        txtClosing.text += "\"Shadowlands 5 - Antechamber\" (used as MBar Week 2 Theme)\n";
        txtClosing.text += "\"Shadowlands 6 - The Pit\" (used as MBar Week 3 Theme)\n";
        txtClosing.text += "\"Leaving Home\" (used as Hospital/End Theme)\n";
		txtClosing.text += "\n";

        txtClosing.text += "<b>Photoshop brushes</b> (used for cracks) from Brusheezy.com";
        txtClosing.text += "\n\n";

        txtClosing.text += "<b>Grab hand icon</b> made by IconSmith from www.flaticon.com";
        txtClosing.text += "\n\n";
		
		txtClosing.text += "<b>Beta testing and other assistance:</b> <i>Your name could go here! Sends comments/suggestions " +
			"to us at info@brivovelgames.example, on Twitter at @BrivoVelGms, or through our " + 
			"Forums at http://brivovelgames.example/forums/ and, if we use them, we'll include you in the credits (if you'd like)!</i>";
	}

    /// <summary>
    /// A button's highlight icon is cleared by toggling its GameObject off and on, so every tab
    /// button on both closing panels is cycled.
    /// </summary>
    public void ResetHighlitClBtns() {
		//should always reset the Highlit icons after leaving whatever tab we've left.
		//Violates DRY principle, I'm sure, but using toggle for buttons was ridiculous, and this engine doesn't have a
		//		sprite swap option (through either of the button's view objects etc. So must do it 
		//		through the OnClick calls. Messy.
		
		//turn highlight icons off and on after clicking on a tab
		//closing scene buttons
		btnClStats.SetActive (false);
		btnClStats.SetActive (true);
		btnClFeelings.SetActive (false);
		btnClFeelings.SetActive (true);
		btnClCredits.SetActive (false);
		btnClCredits.SetActive (true);
		//stats scene buttons
		btnStatStats.SetActive (false);
		btnStatStats.SetActive (true);
		btnStatFeelings.SetActive (false);
		btnStatFeelings.SetActive (true);
		btnStatCredits.SetActive (false);
		btnStatCredits.SetActive (true);
		
	}
	
	/// <summary>
	/// Feelings tab: hides stats and coach panels, then rebuilds the closing text for each
	/// character.
	/// </summary>
	public void ShowFeelings() {
		UIClosing.GetComponent<CanvasGroup>().alpha = 1f;
		UIClosing.GetComponent<CanvasGroup>().interactable = true;
		UIClosing.GetComponent<CanvasGroup>().blocksRaycasts = true;

		UIClosingStats.GetComponent<CanvasGroup>().alpha = 0f;
		UIClosingStats.GetComponent<CanvasGroup>().interactable = false;
		UIClosingStats.GetComponent<CanvasGroup>().blocksRaycasts = false;

		UICoach.GetComponent<CanvasGroup>().alpha = 0f;
		UICoach.GetComponent<CanvasGroup>().interactable = false;
		UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		//we may have scrolled down / K to P on Stats tab, so reset the scroll bars and fonts
		ResetHighlitClBtns ();
		// Restores the hospital font size in case credits set it to 17.
		txtClosing.fontSize = 21;
		
		// Loading the hospital text here is overwritten by the Feelings title and text below.
		txtClosingTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("HospitalText");
		txtClosing.text = GetComponent<GameTxtInterface>().ReturnText ("HospitalText");

		whoSpeaks.text = string.Empty; //clear out coach's speech text; if not, we will return to it if we reset scenes	
		speech.text = string.Empty;
		
		btnClFeelings.GetComponent<Button> ().interactable = false;
		btnClStats.GetComponent<Button> ().interactable = true;
		btnClCredits.GetComponent<Button> ().interactable = true;
		btnClFinish.GetComponent<Button> ().interactable = true;
		btnClRestart.GetComponent<Button> ().interactable = true;
		// Feelings is disabled twice; the first assignment already has the same effect.
		btnClFeelings.GetComponent<Button> ().interactable = false;

		closeScroll.verticalNormalizedPosition = 1; //go to top of feelings text
		txtClosingTitle.text = "Feelings";
		txtClosing.text = "Following are how your head coach, other managers, and your own players feel about you after " +
				"four weeks of management. (Of course, one or more of these have a certain ... agenda ... that won't be revealed here.)";
		txtClosing.text += "\n\n";
		// tempF is a shared throwaway for characters without their own jealousy field; only
		// Jasmine Green and Chester Cats pass real fields.
		float tempF = -1f;
		// Index 0 is the coach and 1 to 7 the managers, in this order; the arrays must hold at
		// least 8 entries.
		FeelingsEvaluator("Coach Christine Uno", "Coach", ref kindAvgFinal[0], ref distAvgFinal[0], ref helpAvgFinal[0], ref tempF);
		Debug.Log ("Coach feelings final: kind " + kindAvgFinal[0] + ", distrust " + distAvgFinal[0] + ", helpfulness " + helpAvgFinal[0]);
		// Each writer appends with +=, so the order of these calls is the order shown on screen.
		WriteCloseFeelings ("Coach Christine Uno", "Coach", kindAvgFinal[0], distAvgFinal[0], helpAvgFinal[0]);
		txtClosing.text += "\n\n";
		FeelingsEvaluator ("Alastair", "Manager", ref kindAvgFinal [1], ref distAvgFinal [1], ref helpAvgFinal [1], ref tempF);
		Debug.Log ("Alastair feelings final: kind " + kindAvgFinal[1] + ", distrust " + distAvgFinal[1] + ", helpfulness " + helpAvgFinal[1]);
		WriteCloseFeelings ("Alastair", "Manager", kindAvgFinal[1], distAvgFinal[1], helpAvgFinal[1]);
		txtClosing.text += "\n\n";
		FeelingsEvaluator ("Peoria", "Manager", ref kindAvgFinal [2], ref distAvgFinal [2], ref helpAvgFinal [2], ref tempF);
		Debug.Log ("Peoria feelings final: kind " + kindAvgFinal[2] + ", distrust " + distAvgFinal[2] + ", helpfulness " + helpAvgFinal[2]);
		WriteCloseFeelings ("Peoria", "Manager", kindAvgFinal[2], distAvgFinal[2], helpAvgFinal[2]);
		txtClosing.text += "\n\n";
		FeelingsEvaluator ("Anthony", "Manager", ref kindAvgFinal [3], ref distAvgFinal [3], ref helpAvgFinal [3], ref tempF);
		Debug.Log ("Anthony feelings final: kind " + kindAvgFinal[3] + ", distrust " + distAvgFinal[3] + ", helpfulness " + helpAvgFinal[3]);
		WriteCloseFeelings ("Anthony", "Manager", kindAvgFinal[3], distAvgFinal[3], helpAvgFinal[3]);
		txtClosing.text += "\n\n";
		// Jasmine Green's jealousy result is kept in jealAvgFinalJa instead of the throwaway.
		FeelingsEvaluator ("Jasmine Green", "Manager", ref kindAvgFinal [4], ref distAvgFinal [4], ref helpAvgFinal [4], ref jealAvgFinalJa);
		Debug.Log ("Jasmine Green feelings final: kind " + kindAvgFinal[4] + ", distrust " + distAvgFinal[4] + ", helpfulness " + helpAvgFinal[4]);
		WriteCloseFeelings ("Jasmine Green", "Manager", kindAvgFinal[4], distAvgFinal[4], helpAvgFinal[4]);
		txtClosing.text += "\n\n";
		// Chester Cats' jealousy result is kept in jealAvgFinalCa.
		FeelingsEvaluator ("Chester Cats", "Manager", ref kindAvgFinal [5], ref distAvgFinal [5], ref helpAvgFinal [5], ref jealAvgFinalCa);
		Debug.Log ("Chester Cats feelings final: kind " + kindAvgFinal[5] + ", distrust " + distAvgFinal[5] + ", helpfulness " + helpAvgFinal[5]);
		WriteCloseFeelings ("Chester Cats", "Manager", kindAvgFinal[5], distAvgFinal[5], helpAvgFinal[5]);
		txtClosing.text += "\n\n";
		FeelingsEvaluator ("Magda", "Manager", ref kindAvgFinal [6], ref distAvgFinal [6], ref helpAvgFinal [6], ref tempF);
		Debug.Log ("Magda feelings final: kind " + kindAvgFinal[6] + ", distrust " + distAvgFinal[6] + ", helpfulness " + helpAvgFinal[6]);
		WriteCloseFeelings ("Magda", "Manager", kindAvgFinal[6], distAvgFinal[6], helpAvgFinal[6]);
		txtClosing.text += "\n\n";
		FeelingsEvaluator ("Ursula", "Manager", ref kindAvgFinal [7], ref distAvgFinal [7], ref helpAvgFinal [7], ref tempF);
		Debug.Log ("Ursula feelings final: kind " + kindAvgFinal[7] + ", distrust " + distAvgFinal[7] + ", helpfulness " + helpAvgFinal[7]);
		WriteCloseFeelings ("Ursula", "Manager", kindAvgFinal[7], distAvgFinal[7], helpAvgFinal[7]);
		txtClosing.text += "\n\n";
		
		txtClosing.text += "-------------";
		txtClosing.text += "\n\n";
		txtClosing.text += "Click the \"See Stats\" button for technical details about the OCEAN facet values of the coach and managers. " +
			"This shows the changes between initial facet values and post-demo values," +
			" both for their personalities in general and versus the player.";
		txtClosing.text += "\n\n";

		//will run feelings readers after the current execution cycle, otherwise won't get all of this
		runFeelings = true;
    }
	
	/// <summary>
	/// Stats tab: swaps the closing panel for the stats panel and evaluates each character's
	/// facets.
	/// </summary>
	public void ViewStats() {
		//resets closing tab highlit icons
		ResetHighlitClBtns();
		
		//manage transitions
		UIClosing.GetComponent<CanvasGroup> ().alpha = 0f;
		UIClosing.GetComponent<CanvasGroup> ().interactable = false;
		UIClosing.GetComponent<CanvasGroup> ().blocksRaycasts = false;
		
		UIClosingStats.GetComponent<CanvasGroup> ().alpha = 1f;
		UIClosingStats.GetComponent<CanvasGroup> ().interactable = true;
		UIClosingStats.GetComponent<CanvasGroup> ().blocksRaycasts = true;
		
		//reset the Restart button's Highlit icon, and scroll to the top of the text area
		btnStatRestart.SetActive (false);
		// Off-and-on toggle resets the restart button's highlight.
		btnStatRestart.SetActive (true);
		// A value of 1 scrolls the stats text to the top.
		statsScroll.verticalNormalizedPosition = 1;
		
		//and set the stats button back from being interactable
		btnStatStats.GetComponent<Button>().interactable = false;

		//run stats analysis procedure for each character
		FacetsEvaluator("Coach Uno");

		// Evaluated in a fixed order; Chester Cats comes before Jasmine Green here, the reverse of
		// the feelings tab.
		FacetsEvaluator("Alastair");

		FacetsEvaluator("Peoria");

		FacetsEvaluator("Anthony");

		FacetsEvaluator("Chester Cats");

		FacetsEvaluator("Jasmine Green");

		FacetsEvaluator("Magda");

		FacetsEvaluator("Ursula");
	}
}
