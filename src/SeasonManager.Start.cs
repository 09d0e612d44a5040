/*
 * Sets up the season screen at startup by looking up every scene object the rest of the class
 * drives, mostly panels, buttons, text labels, scroll views and audio sources, and storing each in
 * a field. Start runs the lookups in one long sequence, sets six button flags to true, and
 * disables the load button when no save folder exists. BtnLoadClicked is the handler for the start
 * buttons. It records that a start was chosen, stores the game type, and locks the new, load and
 * options buttons so none of them can be pressed again.
 */
using UnityEngine;
using System.IO;
using UnityEngine.UI;

/* This script governs the organization of the game. It waits until a button is clicked before doing certain actions.
 * Once complete, it moves on.
 */
public partial class SeasonManager : MonoBehaviour
{
	/// <summary>
	/// Unity calls Start once, before the first frame. GameObject.Find matches by name and returns
	/// only active objects, so each named object must exist and be active in the scene at this
	/// point. A missing or inactive target makes Find return null. In the lines that chain
	/// GetComponent, that null throws a NullReferenceException, which ends Start early and leaves
	/// every later field unset.
	/// </summary>
	void Start ()
	{
		// Plain GameObject references are kept for buttons and panels, so their Button component
		// or active state is looked up later on demand.
		btnHideSched = GameObject.Find("btnHideSched");
		btnNoGames = GameObject.Find("btnNoGames");
		btnNoPractice = GameObject.Find("btnNoPractice");
		btnDoneMngr = GameObject.Find("btnDoneMngr");
		btnPressQuit = GameObject.Find("btnPressQuit");
		btnStatRestart = GameObject.Find("btnStatRestart");
		UILoadNew = GameObject.Find("UILoadNew");
		btnNewGame = GameObject.Find("btnNewGame");
		btnLoadGame = GameObject.Find("btnLoadGame");
		btnOptions = GameObject.Find("btnOptions");
		// These lines chain GetComponent<Text>() to keep the label component itself, so its text
		// can be set directly. If the named object has no Text component, the field is left null.
		txtNewGame = GameObject.Find("txtNewGame").GetComponent<Text>();
		txtLoadGame = GameObject.Find("txtLoadGame").GetComponent<Text>();
		audioOpening = GameObject.Find("audioOpening").GetComponent<AudioSource>();
		audio1 = GameObject.Find("audio1").GetComponent<AudioSource>();
		audio2 = GameObject.Find("audio2").GetComponent<AudioSource>();
		bgPanel = GameObject.Find("bgPanel");
		pnlBottomOnly = GameObject.Find("pnlBottomOnly");
		cracksPanel = GameObject.Find("cracksPanel");
		// Several fields do not share the scene object's name, for example UI_Side finds
		// "pnlSidebar" and UI_Bottom finds "pnlBottombar". Renaming an object in the scene has to
		// follow the string here, not the field name.
		UI_Side = GameObject.Find("pnlSidebar");
		btnViewNotebook = GameObject.Find("btnViewNotebook");
		txtBtnViewNotebook = GameObject.Find("txtBtnViewNotebook").GetComponent<Text>();
		txtNotebookTitle = GameObject.Find("txtNotebookTitle").GetComponent<Text>();
		UINotebook = GameObject.Find("UINotebook");
		btnNBExit = GameObject.Find("btnNBExit");
		btnNBPrevious = GameObject.Find("btnNBPrevious");
		btnNBNext = GameObject.Find("btnNBNext");
		imgNBRight = GameObject.Find("imgNBRight");
		imgNBLeft = GameObject.Find("imgNBLeft");
		UI_Bottom = GameObject.Find("pnlBottombar");
		// The ScrollRect components are cached from objects whose names contain spaces, such as
		// "Scroll View Btm". The string has to match the hierarchy name exactly, spaces included.
		btmScroll = GameObject.Find("Scroll View Btm").GetComponent<ScrollRect>();
		statsScroll = GameObject.Find("Scroll View Stats").GetComponent<ScrollRect>();
		imgTinySpeaks = GameObject.Find("imgTinySpeaks");
		UIOpening = GameObject.Find("UIOpening");
		// imgOpChurch and OpImageChurch (set further down) both look up "OpImageChurch", so both
		// fields hold the same object.
		imgOpChurch = GameObject.Find("OpImageChurch");
		UIOpeningB = GameObject.Find("UIOpeningB");
		UIOpeningC = GameObject.Find("UIOpeningC");
		UIOpeningC2 = GameObject.Find("UIOpeningC2");
		UIOpeningC3 = GameObject.Find("UIOpeningC3");
		UIOpeningC2N = GameObject.Find("UIOpeningC2N");
		UIOpeningC3M = GameObject.Find("UIOpeningC3M");
		UIOpeningC3N = GameObject.Find("UIOpeningC3N");
		openingScroll = GameObject.Find("Scroll View Opening").GetComponent<ScrollRect>();
		UIOffice = GameObject.Find("UIOffice");
		officeScroll = GameObject.Find("Scroll View Office").GetComponent<ScrollRect>();
		txtOfficeTitle = GameObject.Find("txtOfficeTitle").GetComponent<Text>();
		txtOfficeText = GameObject.Find("txtOfficeText").GetComponent<Text>();
		btnOfficeYes = GameObject.Find("btnOfficeYes");
		btnOfficeNo = GameObject.Find("btnOfficeNo");
		btnOfficeLeft = GameObject.Find("btnOfficeLeft");
		txtOffYes = GameObject.Find("txtOffYes").GetComponent<Text>();
		txtOffNo = GameObject.Find("txtOffNo").GetComponent<Text>();
		txtOffLeft = GameObject.Find("txtOffLeft").GetComponent<Text>();
		UIClosing = GameObject.Find("UIClosing");
		txtClosingTitle = GameObject.Find("txtClosingTitle").GetComponent<Text>();
		txtClosing = GameObject.Find("txtClosing").GetComponent<Text>();
		btnClFinish = GameObject.Find("btnClFinish");
		btnClCredits = GameObject.Find("btnClCredits");
		btnClFeelings = GameObject.Find("btnClFeelings");
		btnClStats = GameObject.Find("btnClStats");
		btnClRestart = GameObject.Find("btnClRestart");
		btnStatFinish = GameObject.Find("btnStatFinish");
		btnStatCredits = GameObject.Find("btnStatCredits");
		btnStatFeelings = GameObject.Find("btnStatFeelings");
		btnStatStats = GameObject.Find("btnStatStats");
		closeScroll = GameObject.Find("Scroll View Closing").GetComponent<ScrollRect>();
		UI1 = GameObject.Find("UIScreen1");
		UIWarnPlayer = GameObject.Find("UIWarnPlayer");
		UIManagers = GameObject.Find("UIManagers");
		UIPlayers = GameObject.Find("UIPlayers");
		ConvoBar = GameObject.Find("pnlConvoBar");
		UITrades = GameObject.Find("UITrades");
		UIPress = GameObject.Find("UIPress");
		pressScroll = GameObject.Find("Scroll View Press").GetComponent<ScrollRect>();
		imgPress = GameObject.Find("imgPress");
		UI3 = GameObject.Find("UIScreen3");
		UISchedule = GameObject.Find("UISchedule");
		UIStandings = GameObject.Find("UIStandings");
		UICoach = GameObject.Find("UICoach");
		coachScroll = GameObject.Find("Scroll View Coach").GetComponent<ScrollRect>();
		txtCoachName = GameObject.Find("txtCoachName").GetComponent<Text>();
		txtCoach = GameObject.Find("txtCoach").GetComponent<Text>();
		UICoachTalk = GameObject.Find("UICoachTalk");
		coachTalkScroll = GameObject.Find("Scroll View CoachTalk").GetComponent<ScrollRect>();
		txtCoachTalkName = GameObject.Find("txtCoachTalkName").GetComponent<Text>();
		txtCoachTalk = GameObject.Find("txtCoachTalk").GetComponent<Text>();
		imgCoach = GameObject.Find("imgCoach");
		btnCoachCont = GameObject.Find("btnCoachCont");
		gameScroll = GameObject.Find("Scroll View GameSplash").GetComponent<ScrollRect>();
		// imgOfficeVisitor is found and then hidden straight away. The order matters: once it is
		// inactive, GameObject.Find can no longer locate it, so the Find must come first.
		imgOfficeVisitor = GameObject.Find("imgOfficeVisitor");
		imgOfficeVisitor.SetActive(false);
		OpImageChurch = GameObject.Find("OpImageChurch");
		txtOpening = GameObject.Find("txtOpening").GetComponent<Text>();
		txtOpeningTitle = GameObject.Find("txtOpeningTitle").GetComponent<Text>();
		txtOpeningB = GameObject.Find("txtOpeningB").GetComponent<Text>();
		txtOpeningBTitle = GameObject.Find("txtOpeningBTitle").GetComponent<Text>();
		txtOpeningC = GameObject.Find("txtOpeningC").GetComponent<Text>();
		txtOpeningCTitle = GameObject.Find("txtOpeningCTitle").GetComponent<Text>();
		txtOpeningC2 = GameObject.Find("txtOpeningC2").GetComponent<Text>();
		txtOpeningC2Title = GameObject.Find("txtOpeningC2Title").GetComponent<Text>();
		txtOpeningC3 = GameObject.Find("txtOpeningC3").GetComponent<Text>();
		txtOpeningC3Title = GameObject.Find("txtOpeningC3Title").GetComponent<Text>();
		txtOpeningC2N = GameObject.Find("txtOpeningC2N").GetComponent<Text>();
		txtOpeningC2NTitle = GameObject.Find("txtOpeningC2NTitle").GetComponent<Text>();
		txtOpeningC3M = GameObject.Find("txtOpeningC3M").GetComponent<Text>();
		txtOpeningC3MTitle = GameObject.Find("txtOpeningC3MTitle").GetComponent<Text>();
		txtOpeningC3N = GameObject.Find("txtOpeningC3N").GetComponent<Text>();
		txtOpeningC3NTitle = GameObject.Find("txtOpeningC3NTitle").GetComponent<Text>();
		// The convo and choice buttons use field names that differ from their scene names. For
		// example, btnMngrChoice1 finds "btnChoice1" and btnPlyrChoice1 finds "btnPChoice1".
		btnConvo1 = GameObject.Find("btnConvoChoice1");
		btnConvo2 = GameObject.Find("btnConvoChoice2");
		btnConvo3 = GameObject.Find("btnConvoChoice3");
		btnMngrChoice1 = GameObject.Find("btnChoice1");
		btnMngrChoice2 = GameObject.Find("btnChoice2");
		btnMngrChoice3 = GameObject.Find("btnChoice3");
		btnMngrChoice4 = GameObject.Find("btnChoice4");
		btnMngrChoice5 = GameObject.Find("btnChoice5");
		btnMngrChoice6 = GameObject.Find("btnChoice6");
		btnMngrChoice7 = GameObject.Find("btnChoice7");
		btnPlyrChoice1 = GameObject.Find("btnPChoice1");
		btnPlyrChoice2 = GameObject.Find("btnPChoice2");
		btnPlyrChoice3 = GameObject.Find("btnPChoice3");
		btnPlyrChoice4 = GameObject.Find("btnPChoice4");
		btnPlyrChoice5 = GameObject.Find("btnPChoice5");
		btnPlyrChoice6 = GameObject.Find("btnPChoice6");
		btnPlyrChoice7 = GameObject.Find("btnPChoice7");
		btnDonePlyr = GameObject.Find("btnDonePlyr");
		btnWarnCont = GameObject.Find("btnWarnCont");
		btnWarnMiddle = GameObject.Find("btnWarnMiddle");
		btnWarnGoBack = GameObject.Find("btnWarnGoBack");
		txtWarning = GameObject.Find("txtWarning").GetComponent<Text>();
		txtPChoice1 = GameObject.Find("txtPChoice1").GetComponent<Text>();
		txtPChoice2 = GameObject.Find("txtPChoice2").GetComponent<Text>();
		txtPChoice3 = GameObject.Find("txtPChoice3").GetComponent<Text>();
		txtPChoice4 = GameObject.Find("txtPChoice4").GetComponent<Text>();
		txtPChoice5 = GameObject.Find("txtPChoice5").GetComponent<Text>();
		txtPChoice6 = GameObject.Find("txtPChoice6").GetComponent<Text>();
		txtPChoice7 = GameObject.Find("txtPChoice7").GetComponent<Text>();
		// The schedule has eight week buttons, btnWeekOne to btnWeekEight. The press screen below
		// has only four, btnPressWeekOne to btnPressWeekFour.
		btnSchdWk1 = GameObject.Find("btnWeekOne");
		btnSchdWk2 = GameObject.Find("btnWeekTwo");
		btnSchdWk3 = GameObject.Find("btnWeekThree");
		btnSchdWk4 = GameObject.Find("btnWeekFour");
		btnSchdWk5 = GameObject.Find("btnWeekFive");
		btnSchdWk6 = GameObject.Find("btnWeekSix");
		btnSchdWk7 = GameObject.Find("btnWeekSeven");
		btnSchdWk8 = GameObject.Find("btnWeekEight");
		btnPressWeekOne = GameObject.Find("btnPressWeekOne");
		btnPressWeekTwo = GameObject.Find("btnPressWeekTwo");
		btnPressWeekThree = GameObject.Find("btnPressWeekThree");
		btnPressWeekFour = GameObject.Find("btnPressWeekFour");
		// The speaker name, speech body and sidebar heading labels are found as "txtWhoSpeaks",
		// "txtSpeech" and "txtTitle" respectively.
		whoSpeaks = GameObject.Find("txtWhoSpeaks").GetComponent<Text>();
		speech = GameObject.Find("txtSpeech").GetComponent<Text>();
		hdngSide = GameObject.Find("txtTitle").GetComponent<Text>();
		txtRecord = GameObject.Find("txtRecord").GetComponent<Text>();
		txtSchedWk = GameObject.Find("txtSchedWk").GetComponent<Text>();
		txtPressSnippets = GameObject.Find("txtPressSnippets").GetComponent<Text>();
		// The closing stats screen and its five column labels, txtCol1 to txtCol5, are cached
		// together.
		UIClosingStats = GameObject.Find("UIClosingStats");
		txtCol1 = GameObject.Find("txtCol1").GetComponent<Text>();
		txtCol2 = GameObject.Find("txtCol2").GetComponent<Text>();
		txtCol3 = GameObject.Find("txtCol3").GetComponent<Text>();
		txtCol4 = GameObject.Find("txtCol4").GetComponent<Text>();
		txtCol5 = GameObject.Find("txtCol5").GetComponent<Text>();
		// The six On flags are set only after all the lookups above. They are reached only if none
		// of those lines threw.
		btnPractOn = true;
		btnPlyrOn = true;
		btnPressOn = true;
		btnMngrOn = true;
		btnGameOn = true;
		btnViewNBOn = true;

		// If there are no saved games - don't turn on load button
		if (!Directory.Exists(filePathSRM))
			btnLoadGame.GetComponent<Button>().interactable = false;
	}

	// These buttons take us to the intro, or at the least disables the two start buttons
	public void BtnLoadClicked(int gameType)
	{
		// loadBtnClicked flags that one of the start buttons has been pressed.
		loadBtnClicked = true;
		// gameType is stored as given, with no range check. Which value means new and which means
		// load is decided by the int the button passes in.
		typeGame = gameType;
		// All three start buttons are made non-interactable, including the one just clicked. After
		// this, neither a repeat click nor the other start choice can run this handler again.
		// Options is locked as well, so it cannot be opened once a start is chosen. Nothing here
		// turns them back on.
		btnNewGame.GetComponent<Button>().interactable = false;
		btnLoadGame.GetComponent<Button>().interactable = false;
		btnOptions.GetComponent<Button>().interactable = false;
	}
}
