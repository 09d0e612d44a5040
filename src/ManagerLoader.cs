/*
 * Drives the hub's talks with seven rival managers: picking a manager, choosing which conversation
 * to run that week, and sending the player into dialogue, trades or a drink scene. LoadManager
 * sets the shared `manager`, `whichMngr` and `weekNum` fields, picks a conversation number from
 * the week and from the manager's stored memories, then hands off to TestDialogue. The Done,
 * TradeTalks, Drinks and TradeDrinks handlers hide and show panels through their CanvasGroups, and
 * save flags both through MngrXMLAIInterface and in the in-memory manager list. ChangePersonality,
 * CheckPersonality, SetFlagMem and CheckMemory read and write each manager's emotion scores and
 * stories.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;

public class ManagerLoader : MonoBehaviour {

	// a temporary manager
	public clsManager manager = new clsManager();
	/// <summary>
	/// Index 1–7 of the manager being talked to, set by LoadManager. TradeTalks and TradeDrinks
	/// switch on it to pick sprites, and it is passed to SeasonManager.GreyManager, so its meaning
	/// must match LoadManager's case numbers.
	/// </summary>
	private int whichMngr;
	/// <summary>
	/// Each flag is true when no "left hanging ... week N" story was found for that week. Only some
	/// LoadManager branches recompute them, so they keep whatever value the last scan left, and
	/// CheckPersonality's PLikesWon case reads them.
	/// </summary>
	private bool spokeWk1 = true;
	private bool spokeWk2 = true;
	private bool spokeWk3 = true;

	/// <summary>
	/// Points at MngrXMLAIInterface's allManagers list once LoadAllManagersList or GetMngrInfo has
	/// run. Until then it is an empty list, and every loop over it does nothing.
	/// </summary>
	private List<clsManager> allManagers1 = new List<clsManager>();
	/// <summary>
	/// Small portrait beside the bottom speech line; trade methods set it to the manager, and the
	/// Done methods set it back to the coach card.
	/// </summary>
	private GameObject imgTinySpeaks;

	// Speaker text:

	private Text whoSpeaks, speech;
	/// <summary>
	/// Conversation number that the trade and drink handlers remember. The Yes/No lambdas in
	/// TestDialogue read this field when clicked, not when wired.
	/// </summary>
	private int currentConv;
	/// <summary>
	/// Week cached by LoadManager; ChangePersonality builds the "Week N" text of its hint and
	/// promise stories from it.
	/// </summary>
	private int weekNum;
	/// <summary>
	/// One-shot mode flags. LoadManager may set them, and TestDialogue clears whichever one it acts
	/// on; LoadManager never clears them itself.
	/// </summary>
	private bool tradeOnly = false;
	private bool noNothing = false;

	// Managers:
	GameObject btnMngrChoice1, btnMngrChoice2, btnMngrChoice3, btnMngrChoice4, btnMngrChoice5, btnMngrChoice6, btnMngrChoice7,
	btnDoneMngr;
	/// <summary>
	/// These panel references are found once in Start. Drinks deactivates bgPanel and
	/// pnlBottomOnly, and GameObject.Find cannot find inactive objects, so the stored references
	/// are what let DoneDrinks turn them back on.
	/// </summary>
	GameObject UIManagerTalk; // holds conversation with managers
	GameObject pnlConvoBar; // three buttons for convos or trade talk
	GameObject UI_Bottom; // lower UI tray panel
	GameObject UIManagers; // the managers' UI panel
	GameObject pnlBottomOnly, bgPanel; // for not showing manager talk over other conversations
	
	// Manager conversation buttons:
	ScrollRect btmScroll, mngrTalkScroll;
	// tile, text, image
	Text txtMngrTalkName, txtMngrTalk, txtMngrPoem;
	/// <summary>
	/// Large manager portrait in the talk panel; LoadManager and TradeDrinks swap its sprite.
	/// </summary>
	GameObject imgMngrTalk;
	
	// Manager convo buttons:
	GameObject btnConvo1, btnConvo2, btnConvo3;
	
	// Drink panel
	GameObject UIDrink; // whole drink panel
	// image, scroll, text, title, button
	GameObject imgDrinkSplash;
	/// <summary>
	/// Drink scene widgets. Drinks fills the title and body text; DoneDrinks toggles the continue
	/// button off and on.
	/// </summary>
	ScrollRect drinkScroll;
	Text txtDrinking, txtDrinkTitle;
	GameObject btnDrinkContinue;
	
	// File path for creating a fileInfo for data tables
	string filePath;

	// Data tables
	string myTblManagerInfo; // Tbl_ManagerInfo table
	private static Dictionary<string, int> jc;

	private static Dictionary<string, int> jd;

	/// <summary>
	/// Runs before Start, so filePath is set before any other method of this component runs.
	/// </summary>
	void Awake(){
		// Load resources folder path for data tables
		filePath = Application.persistentDataPath + "/Resources/Tables";
	}

	// Use this for initialization
	void Start () {
		// GameObject.Find only returns active objects, so every name looked up here must be active
		// in the scene when Start runs. A missing or renamed object leaves a null field, or throws
		// at once when GetComponent is chained on it.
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
		btnDoneMngr = GameObject.Find("btnDoneMngr");
		UIManagerTalk = GameObject.Find("UIManagerTalk");
		mngrTalkScroll = GameObject.Find("Scroll View MngrTalk").GetComponent<ScrollRect>();
		txtMngrTalkName = GameObject.Find("txtMngrTalkName").GetComponent<Text>();
		txtMngrTalk = GameObject.Find("txtMngrTalk").GetComponent<Text>();
		imgMngrTalk = GameObject.Find("imgMngrTalk");
		txtMngrPoem = GameObject.Find("txtMngrPoem").GetComponent<Text>();
		
		UIManagers = GameObject.Find("UIManagers");
		imgTinySpeaks = GameObject.Find("imgTinySpeaks");
		
		pnlConvoBar = GameObject.Find("pnlConvoBar");
		UI_Bottom = GameObject.Find("pnlBottombar");
		btmScroll = GameObject.Find("Scroll View Btm").GetComponent<ScrollRect>();
		
		pnlBottomOnly = GameObject.Find("pnlBottomOnly");
		bgPanel = GameObject.Find("bgPanel");
		
		imgDrinkSplash = GameObject.Find("imgDrinkSplash");
		txtDrinking = GameObject.Find("txtDrinking").GetComponent<Text>();
		txtDrinkTitle = GameObject.Find("txtDrinkTitle").GetComponent<Text>();
		
		UIDrink = GameObject.Find("UIDrink");
		// The drink panel is hidden by setting its CanvasGroup alpha, not by SetActive, so it
		// stays active. Drinks and DoneDrinks toggle alpha, interactable and blocksRaycasts
		// together to show or hide it.
		UIDrink.GetComponent<CanvasGroup>().alpha = 0f;
		drinkScroll = GameObject.Find("Scroll View Drink").GetComponent<ScrollRect>();
		btnDrinkContinue = GameObject.Find("btnDrinkContinue");
		
	}

	/// <summary>
	/// Takes the interface's manager list by reference. Call it before SetFlagMem, CheckMemory,
	/// CheckDrinks or MinuRespectAll if no manager has been loaded yet; otherwise those loop over
	/// an empty list.
	/// </summary>
	public void LoadAllManagersList(){
		allManagers1 = this.GetComponent<MngrXMLAIInterface>().allManagers;
	}
	
	/// <summary>
	/// Entry point when a manager button is pressed. whichManager selects one of seven cases. Each
	/// case loads that manager into `manager` by name, sets the portrait and audio, and disables
	/// that manager's button. A week switch then picks convoNum or sets tradeOnly/noNothing, and
	/// TestDialogue runs with the result. Any other number skips all setup but still shows the
	/// convo bar and calls TestDialogue.
	/// </summary>
	public void LoadManager(int whichManager) {
		// provide us, within this class, with whichever manager we are talking to now
		// and load the correct dialogue for this manager and this week
		
		whichMngr = whichManager;
		
		// get that manager's text and the speaker text
		speech = GameObject.Find("txtSpeech").GetComponent<Text>();
		whoSpeaks = GameObject.Find("txtWhoSpeaks").GetComponent<Text>();
		
		// refer to manager according to the number; create that manager instance within this ManagerLoader object
		// depending on the week number, load the correct conversation number for the manager
		
		weekNum = this.GetComponent<SeasonManager>().GetWeekNumber();
		
		// Default when a week case does not override it: the conversation number equals the week.
		// For example, case 1 in week 1 runs conversation 1.
		int convoNum = weekNum;

		// Chooses between two portrait sprites and whether the poem line shows a notebook heading;
		// the same pattern repeats in every case.
		bool notebookRead = this.GetComponent<SeasonManager>().NotebookRead();
		
		// Each case calls GetMngrInfo before anything touches `manager`. The memory scans below
		// read manager.managerMem, so if that order were swapped they would read the previously
		// loaded manager.
		switch(whichManager) {
		case 1: { // Alastair
			GetMngrInfo("Alastair");
			txtMngrTalkName.text = "Alastair";
			if (notebookRead) {
				txtMngrPoem.text = "Notebook Entry";
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Alastair");
			}
			
			else {
				txtMngrPoem.text = string.Empty;
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("AlastairImg");
			}
			
			// can't talk twice
			btnMngrChoice1.GetComponent<Button>().interactable = false;
			btnDoneMngr.GetComponent<Button>().interactable = false;
			
			Debug.Log("Alastair chosen");
			
			Debug.LogError("calling ChangeAudio");
			this.GetComponent<SeasonManager>().ChangeAudio("Shaving Mirror");
			
			// Week 2 branches on the Dots vs Terrapins result from Standings, week 3 on a memory
			// scan, and week 4 is fixed; other weeks keep convoNum = weekNum.
			switch (weekNum) {
			case 2:
				
				// Alastair wins or loses?
				
				bool dotsWin = this.GetComponent<Standings>().GetWLVs("Dots","Terrapins");
				if (dotsWin) {
					convoNum = 2; // Mm, well played.
				}
				else { // dots didn't beat terps
					convoNum = 1; // It's amazing that they won.
				}
				
				break;
			case 3:
				spokeWk2 = true;
				
				Debug.Log("Alastair Wk 3");
				
				// MemRetAllStories gets a five-slot buffer by ref, so the callee can fill or
				// replace it. SetFlagMem writes stories as "<reason> in week <n>". For example,
				// "left hanging in week 2" matches both tests, clears spokeWk2 and selects
				// conversation 10 instead of 3.
				string[] allStories = new string[5];
				manager.managerMem.MemRetAllStories(ref allStories, false);
				foreach (string str in allStories) {
					Debug.Log(str);
					if (str.Contains("left hanging") && str.Contains("week 2")) {
						spokeWk2 = false;
						Debug.Log("AltWk4");
						break;
					}
				}

				if (spokeWk2) {
					convoNum = 3; // Dots win; Magda LH issue
				}
				else {
					convoNum = 10; // LH issue
				}
				
				Debug.Log("convoNum: "+convoNum);
				
				break;
			case 4:
				convoNum = 12; // Magda LH issue // Week 4
				Debug.Log("convoNum: "+convoNum);
				break;
			default:
				break;
			}
			
			break;
		}
		// Case 2 uses a fixed conversation 1 in week 3. In week 4 it checks for a week-3 "left
		// hanging" story, which gives 3, and otherwise 2.
		case 2: { // Cats
			GetMngrInfo("Chester Cats");
			txtMngrTalkName.text = "Chester Cats";
			if (notebookRead) {
				txtMngrPoem.text = "Notebook Entry";
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Cats");
			}
			
			else {
				txtMngrPoem.text = string.Empty;
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("CatsImg");
			}
			// can't talk twice
			btnMngrChoice2.GetComponent<Button>().interactable = false;
			btnDoneMngr.GetComponent<Button>().interactable = false;
			Debug.LogError("calling ChangeAudio");

			this.GetComponent<SeasonManager>().ChangeAudio("Junkyard Tribe");
			
			switch (weekNum) {
			case 3:
				convoNum = 1; // Week 3 (1): Tabatha's roster changes - no week 3 retrospective - just "first game"
				break;
			case 4:
				spokeWk3 = true;
				
				Debug.Log("Chester Cats Wk 4");
				
				string[] allStories = new string[5];
				manager.managerMem.MemRetAllStories(ref allStories, false);
				foreach (string str in allStories) {
					Debug.Log(str);
					if (str.Contains("left hanging") && str.Contains("week 3")) {
						spokeWk3 = false;
						Debug.Log("AltWk4");
						break;
					}
				}

				
				if (spokeWk3) {
					convoNum = 2; // Week 4 (2): Retrospective LH - party vs Monster - Chester's Wk 1 LH who's winning here
				}
				else {
					convoNum = 3; // LH issue
				}
				Debug.Log("convoNum: "+convoNum);

				break;
			default:
				break;
			}
			
			break;
		}
		case 3: { // Peoria
			GetMngrInfo("Peoria");
			txtMngrTalkName.text = "Peoria";
			if (notebookRead) {
				txtMngrPoem.text = "Notebook Entry";
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Peoria");
			}
			
			else {
				txtMngrPoem.text = string.Empty;
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("PeoriaImg");
			}
			// can't talk twice
			btnMngrChoice3.GetComponent<Button>().interactable = false;
			btnDoneMngr.GetComponent<Button>().interactable = false;
			Debug.LogError("calling ChangeAudio");

			this.GetComponent<SeasonManager>().ChangeAudio("Morgana Rides");
			
			// Case 3 resets all three flags and scans every story with no early break, so one
			// story can clear at most its own week's flag, while several stories can clear several
			// flags. The week switch then reads only the flag for the week before.
			spokeWk1 = true;
			spokeWk2 = true;
			spokeWk3 = true;
			
			string[] allStoriesPO = new string[5];
			manager.managerMem.MemRetAllStories(ref allStoriesPO, false);
			foreach (string str in allStoriesPO) {
				Debug.Log(str);
				if (str.Contains("left hanging") && str.Contains("week 1")) {
					spokeWk1 = false;
				}
				if (str.Contains("left hanging") && str.Contains("week 2")) {
					spokeWk2 = false;
				}
				if (str.Contains("left hanging") && str.Contains("week 3")) {
					spokeWk3 = false;
				}
			}

			// Week 2 reads spokeWk1 (3, or 6 when left hanging) and week 3 reads spokeWk2 (2, or
			// 5). Week 4 gives 8 on either branch.
			switch (weekNum) {
			case 1:
				convoNum = 1; // Week 1: Main, identify self
				break;
			case 2:
				if (spokeWk1) {
					convoNum = 3; // Week 2 (2): Returns after Mur, angry that Alastair told her about issue without permission.
				}
				else {
					convoNum = 6; // LH issue
				}
				break;
			case 3:
				if (spokeWk2) {
					convoNum = 2; // Week 3: Retro; switches to planting flowers at home
				}
				else {
					convoNum = 5; // LH issue
				}
				break;
			case 4:
				if (spokeWk3) {
					convoNum = 8; // Week 4: retro; back on track
				}
				else {
					convoNum = 8; // You two have compatibility issues played straight.
				}
				break;
			default:
				break;
			}
			
			break;
		}
		case 4: { // Jasmine
			GetMngrInfo("Jasmine Green");
			txtMngrTalkName.text = "Jasmine Green";
			if (notebookRead) {
				txtMngrPoem.text = "Notebook Entry";
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Jasmine");
			}
			
			else {
				txtMngrPoem.text = string.Empty;
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("JasmineImg");
			}
			// can't talk twice
			btnMngrChoice4.GetComponent<Button>().interactable = false;
			btnDoneMngr.GetComponent<Button>().interactable = false;
			Debug.LogError("calling ChangeAudio");

			this.GetComponent<SeasonManager>().ChangeAudio("On My Way");
			
			switch (weekNum) {
			case 2:
				convoNum = 1; // Week 2: Hypocrite after Week 1's Mur loss.
				break;
			case 4:
				spokeWk2 = true;
				
				Debug.Log("Jasmine Green Wk 4");
				
				string[] allStories = new string[5];
				manager.managerMem.MemRetAllStories(ref allStories, false);
				foreach (string str in allStories) {
					Debug.Log(str);
					if (str.Contains("left hanging") && str.Contains("week 2")) {
						spokeWk2 = false;
						Debug.Log("AltWk4");
						break;
					}
				}

				
				if (spokeWk2) {
					convoNum = 2; // Week 4: retro; Peoria's behavior; maybe Anthony too
				}
				else {
					convoNum = 3; // LH issue
				}
				Debug.Log("convoNum: "+convoNum);
				break;
			default:
				break;
			}
			
			break;
		}
		case 5: { // Magda
			GetMngrInfo("Magda");
			txtMngrTalkName.text = "Magda";
			if (notebookRead) {
				txtMngrPoem.text = "Notebook Entry";
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Magda");
			}
			
			else {
				txtMngrPoem.text = string.Empty;
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("MagdaImg");
			}
			// can't talk twice
			btnMngrChoice5.GetComponent<Button>().interactable = false;
			btnDoneMngr.GetComponent<Button>().interactable = false;
			
			Debug.LogError("calling ChangeAudio");

			this.GetComponent<SeasonManager>().ChangeAudio("Shadowlands 3 - Machine");
			// Personas: Desire for self-control, offering advice
			switch (weekNum) {
			// In weeks 1 and 2 this manager only trades. In weeks 3 and 4 talk opens only after
			// mngrTriedTrade has been set, which TradeTalks and TradeDrinks do. Until then
			// tradeOnly sends TestDialogue to the Yes/No trade prompt.
			case 1:
				tradeOnly = true;
				break;
			case 2:
				tradeOnly = true;
				break;
			case 3: { // with caveats; might result in tradeOnly or new convo
				if (manager.mngrTriedTrade) {
					convoNum = 1;
				// Week 3 (1): LH retrospective; was Player aware of lost noteBook and do I need to retreat for my intense eigen mode; Happy to oblige (SOLVE)
				}
				else {
					tradeOnly = true;
				}
				
				break;
			}
			case 4:
				// Week 4 after a trade attempt: no week-3 "left hanging" story gives conversation
				// 2, and one found gives 3.
				if (manager.mngrTriedTrade) {
					
					spokeWk3 = true;
					
					Debug.Log("Magda Wk 4");
					
					string[] allStories = new string[5];
					manager.managerMem.MemRetAllStories(ref allStories, false);
					foreach (string str in allStories) {
						Debug.Log(str);
						if (str.Contains("left hanging") && str.Contains("week 3")) {
							spokeWk3 = false;
							Debug.Log("AltWk4");
							break;
						}
					}

					
					if (spokeWk3) {
						convoNum = 2; // Week 4: Retro LH; Ah, now you see why (SOLVE); same for Alastair and your situation
					}
					
					else { // should still be able to get tradeOnly
						convoNum = 3; // LH issue
					}
					Debug.Log("convoNum: "+convoNum);


				}
				else {
					tradeOnly = true;
				}
				
				break;
			default:
				break;
			}
			break;
		}
		case 6: { // Anthony
			GetMngrInfo("Anthony");
			txtMngrTalkName.text = "Anthony";
			if (notebookRead) {
				txtMngrPoem.text = "Notebook Entry";
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Anthony");
			}
			
			else {
				txtMngrPoem.text = string.Empty;
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("AnthonyImg");
			}
			// can't talk twice
			btnMngrChoice6.GetComponent<Button>().interactable = false;
			btnDoneMngr.GetComponent<Button>().interactable = false;
			// Adds a "spoke" story to this manager on every load, before the week logic, so repeat
			// visits across weeks add more stories.
			manager.managerMem.AddWholeStory("Player spoke with me.",100f,new string[]{"Player", "spoke"},new string[]{"past"},new string[]{"none"});
			
			Debug.LogError("calling ChangeAudio");
			
			this.GetComponent<SeasonManager>().ChangeAudio("River of Io");
			// Personas: :"Reading the room", threats/threat response, listening
			switch (weekNum) {
			case 1:
				convoNum = 1; // Week 1: Main, identify self
				break;
			case 2:
				// LH check
				spokeWk1 = true;
				
				Debug.Log("Anthony Wk 2");
				
				string[] allStoriesA = new string[5];
				manager.managerMem.MemRetAllStories(ref allStoriesA, false);
				foreach (string str in allStoriesA) {
					Debug.Log(str);
					if (str.Contains("left hanging") && str.Contains("week 1")) {
						spokeWk1 = false;
						Debug.Log("AltWk2");
						break;
					}
				}

				
				// Order matters: mngrDrinks, which Drinks and TradeDrinks set, wins over the
				// left-hanging check. So after a drink, week 2 always runs conversation 2, even if
				// week 1 was left hanging.
				if (manager.mngrDrinks) { // this class, Anthony specific
					convoNum = 2; // Week 2: Retrospective: Weeks 1-2
				}
				else if (!spokeWk1) {
					convoNum = 6; // LH issue
				}
				else {
					convoNum = 3; // Drink TOD
				}
				

				break;
			case 3:
				
				spokeWk2 = true;
				
				Debug.Log("Anthony Wk 3");
				
				// The buffer is reallocated before each scan so leftover entries from another
				// week's scan are not read again.
				allStoriesA = new string[5];
				manager.managerMem.MemRetAllStories(ref allStoriesA, false);
				foreach (string str in allStoriesA) {
					Debug.Log(str);
					if (str.Contains("left hanging") && str.Contains("week 2")) {
						spokeWk2 = false;
						Debug.Log("AltWk3");
						break;
					}
				}

				
				// Week 3 follows the same order: drinks first (conversation 4), then left hanging
				// (7). If neither holds, noNothing is set and TestDialogue shows the unanswered
				// phone message.
				if (manager.mngrDrinks) { // this class, Anthony specific
					convoNum = 4; // Week 3: LH retrospective, and re Ursula LH issue // following a drink (8.1)
				}
				else if (!spokeWk2) {
					convoNum = 7;
				}
				else {
					noNothing = true;
				}
				break;
			case 4:
				spokeWk3 = true;
				
				Debug.Log("Anthony Wk 4");
				
				allStoriesA = new string[5];
				manager.managerMem.MemRetAllStories(ref allStoriesA, false);
				foreach (string str in allStoriesA) {
					Debug.Log(str);
					if (str.Contains("left hanging") && str.Contains("week 3")) {
						spokeWk3 = false;
						Debug.Log("AltWk4");
						break;
					}
				}

				
				// In week 4 all three branches set noNothing, so this manager never talks in week
				// 4.
				if (manager.mngrDrinks) {
					noNothing = true;
				}
				else if (!spokeWk3) {
					noNothing = true;
				}
				else {
					noNothing = true;
				}
				break;
			default:
				break;
			}
			break;
		}
		case 7: { // Ursula
			GetMngrInfo("Ursula");
			txtMngrTalkName.text = "Ursula";
			if (notebookRead) {
				txtMngrPoem.text = "Notebook Entry";
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Ursula");
			}
			
			else {
				txtMngrPoem.text = string.Empty;
				imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("UrsulaImg");
			}
			// can't talk twice
			btnMngrChoice7.GetComponent<Button>().interactable = false;
			btnDoneMngr.GetComponent<Button>().interactable = false;
			Debug.LogError("calling ChangeAudio");

			this.GetComponent<SeasonManager>().ChangeAudio("Loopster");
			
			// Case 7 scans all three weeks like case 3; the week switch then combines the flags.
			spokeWk1 = true;
			spokeWk2 = true;
			spokeWk3 = true;
			
			string[] allStoriesU = new string[5];
			manager.managerMem.MemRetAllStories(ref allStoriesU, false);
			foreach (string str in allStoriesU) {
				Debug.Log(str);
				if (str.Contains("left hanging") && str.Contains("week 1")) {
					spokeWk1 = false;
				}
				if (str.Contains("left hanging") && str.Contains("week 2")) {
					spokeWk2 = false;
				}
				if (str.Contains("left hanging") && str.Contains("week 3")) {
					spokeWk3 = false;
				}
			}
			
			// Ursula convos and possible personas: +hints; -excuses (observes shifting behavior and demands accountability); +/-"pay whatever amount you want"
			switch (weekNum) {
			case 1:
				convoNum = 1; // Week 1: Main, identify self: sharing incentives and potential outcomes; before Alastair's notebook is revealed to Player.
				break;
			case 2:
				if (spokeWk1) {
					convoNum = 2; // Week 2: Confront now knowing Peoria is taking drugs; retrospective: Week 1 -- payment vs Notebook -- exception for player -- alliance strengthens
				}
				else {
					convoNum = 5; // LH issue
				}
				break;
			case 3:
				// Week 3 talks (conversation 3) if the player did not leave this manager hanging
				// in at least one of weeks 1–2. Only when both weeks hold a left-hanging story
				// does it fall to tradeOnly.
				if ((spokeWk2) || (spokeWk1)) {
					convoNum = 3; // Week 3: Player needs hint about Week 4; retro game closeness;
				}
				else if ((!spokeWk2) && (!spokeWk1)) {
					tradeOnly = true;
				}
				else {
					convoNum = 3;
				}
				break;
			case 4:
				// Week 4 needs at least one of weeks 1–3 without a left-hanging story to run
				// conversation 6. For example, stories for weeks 1 and 2 but not week 3 still
				// leave spokeWk3 true and give conversation 6. Left hanging in all three sets
				// noNothing.
				if ((spokeWk3) || (spokeWk2) || (spokeWk1)) {
					convoNum = 6; // Week 4: sharing about manager; +-hint; retro fears alliance is solid
				}
				else if ((!spokeWk3) && (!spokeWk2) && (!spokeWk1)) {
					noNothing = true;
				}
				else {
					tradeOnly = true;
				}

				break;
			default:
				break;
			}
			
			break;
		}
		default:
			break;
		}
		// ^ that sets convoNum
		
		// Loads manager dialogue based on which Manager
		pnlConvoBar.GetComponent<CanvasGroup>().alpha = 1f;
		pnlConvoBar.GetComponent<CanvasGroup>().interactable = true;
		pnlConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = true;
		TestDialogue(convoNum);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Three outcomes, checked in order. Normal talk shows the talk panel and starts the dialogue
	/// tree. tradeOnly asks the player to confirm a trade with Yes/No buttons. Otherwise only a
	/// no-answer message appears. The flag that was acted on is cleared first, so the next
	/// LoadManager starts from normal talk.
	/// </summary>
	public void TestDialogue(int convoNum){ // Hub Manager Dialogue Layout Method
		if ((!tradeOnly) && (!noNothing)) {
			UIManagerTalk.GetComponent<CanvasGroup>().alpha = 1f;
			UIManagerTalk.GetComponent<CanvasGroup>().interactable = true;
			UIManagerTalk.GetComponent<CanvasGroup>().blocksRaycasts = true;
			
			// Scroll to the top so a new conversation does not open at the previous scroll
			// position.
			mngrTalkScroll.verticalNormalizedPosition = 1f;
			
			UIManagers.GetComponent<CanvasGroup>().alpha = 0f;
			UIManagers.GetComponent<CanvasGroup>().interactable = false;
			UIManagers.GetComponent<CanvasGroup>().blocksRaycasts = false;
			
			UI_Bottom.GetComponent<CanvasGroup>().alpha = 0f;
			UI_Bottom.GetComponent<CanvasGroup>().interactable = false;
			UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = false;
			
			// The speech line is cleared because the dialogue itself now takes over the talk
			// panel.
			speech.text = string.Empty;
			
			// Init must run before bakeDialogue. Both receive convoNum, and bakeDialogue gets it
			// as a string key together with the manager name.
			manager.mngrDialogue.Init(convoNum,manager.mngrName,manager.mngrName, string.Empty);
			
			// this initiates the dialogue tree
			manager.mngrDialogue.bakeDialogue(convoNum.ToString(),manager.mngrName, /*ID*/string.Empty, 1, string.Empty);
		}
		else if (tradeOnly) {
			// Cleared before the buttons are wired, so a later LoadManager in a normal week is not
			// stuck in trade-only mode.
			tradeOnly = false;
			
			whoSpeaks.text = "Coach Christine Uno";
			
			// The resigned state changes only the prompt text; the Yes/No wiring is the same on
			// both branches.
			if (!this.GetComponent<SeasonManager>().GetResigned()) {
				speech.text = "This manager will only do trades this week, not talk. OK?";
				
				btnConvo1.GetComponent<CanvasGroup>().alpha = 1f;
				btnConvo1.GetComponent<CanvasGroup>().interactable = true;
				btnConvo1.GetComponent<CanvasGroup>().blocksRaycasts = true;
				
				btnConvo2.GetComponent<CanvasGroup>().alpha = 1f;
				btnConvo2.GetComponent<CanvasGroup>().interactable = true;
				btnConvo2.GetComponent<CanvasGroup>().blocksRaycasts = true;
				
				btnConvo1.GetComponentInChildren<Text>().text = "Yes";
				btnConvo2.GetComponentInChildren<Text>().text = "No";
				
				// RemoveAllListeners drops the handlers that earlier prompts added with
				// AddListener; without it each visit would stack another TradeTalks or
				// DoneDialogue call on the same click. Yes opens trading with tradeOnly true, and
				// No ends the talk.
				btnConvo1.GetComponent<Button>().onClick.RemoveAllListeners();
				btnConvo1.GetComponent<Button>().onClick.AddListener(() => TradeTalks(currentConv, true));
				
				btnConvo2.GetComponent<Button>().onClick.RemoveAllListeners();
				btnConvo2.GetComponent<Button>().onClick.AddListener(() => DoneDialogue(currentConv));
				
				ResetConvoButtons();
			}
			else {
				speech.text = "<i>This manager will only do trades this week. OK? [There is no coach]</i>";
				
				btnConvo1.GetComponent<CanvasGroup>().alpha = 1f;
				btnConvo1.GetComponent<CanvasGroup>().interactable = true;
				btnConvo1.GetComponent<CanvasGroup>().blocksRaycasts = true;
				
				btnConvo2.GetComponent<CanvasGroup>().alpha = 1f;
				btnConvo2.GetComponent<CanvasGroup>().interactable = true;
				btnConvo2.GetComponent<CanvasGroup>().blocksRaycasts = true;
				
				btnConvo1.GetComponentInChildren<Text>().text = "Yes";
				btnConvo2.GetComponentInChildren<Text>().text = "No";
				
				btnConvo1.GetComponent<Button>().onClick.RemoveAllListeners();
				btnConvo1.GetComponent<Button>().onClick.AddListener(() => TradeTalks(currentConv, true));
				
				btnConvo2.GetComponent<Button>().onClick.RemoveAllListeners();
				btnConvo2.GetComponent<Button>().onClick.AddListener(() => DoneDialogue(currentConv));
				
				ResetConvoButtons();
			}
		}
		else {
			// This path only sets text. The talk panel is not opened and the Done button stays
			// disabled from LoadManager, so the player leaves through the convo bar or the next
			// manager choice.
			noNothing = false;
			
			whoSpeaks.text = "Coach Christine Uno";
			
			if (!this.GetComponent<SeasonManager>().GetResigned()) {
				speech.text = "This manager isn't answering the phone for some reason ...";
			}
			else {
				speech.text = "<i>[The phone rings and rings, but there's no answer.]</i>";
			}
		}
	}

	private void ResetConvoButtons() {
		
	}

	/// <summary>
	/// Closes a talk: hides the talk panel and convo bar, restores the manager list and bottom
	/// tray, greys the manager in SeasonManager, re-enables Done, and posts the coach's summary of
	/// how many managers are left.
	/// </summary>
	public void DoneDialogue(int whichDialogue) {

				UIManagerTalk.GetComponent<CanvasGroup>().alpha = 0f;
				UIManagerTalk.GetComponent<CanvasGroup>().interactable = false;
				UIManagerTalk.GetComponent<CanvasGroup>().blocksRaycasts = false; 
				
				// hide convo bar, reactivate manager buttons
				pnlConvoBar.GetComponent<CanvasGroup>().alpha = 0f;
				pnlConvoBar.GetComponent<CanvasGroup>().interactable = false;
				pnlConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = false;
				
				UIManagers.GetComponent<CanvasGroup>().alpha = 1f;
				UIManagers.GetComponent<CanvasGroup>().interactable = true;
				UIManagers.GetComponent<CanvasGroup>().blocksRaycasts = true;

				UI_Bottom.GetComponent<CanvasGroup>().alpha = 1f;
				UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
				UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;
				
				// When the current manager is case 1, a "spoke" story goes to them. GetMngrInfo
				// then switches `manager` to case 2's manager and adds "... spoke to Player"
				// there. That story is what CheckPersonality's CLies case looks for. From here on
				// `manager` is the case-2 manager until the next LoadManager.
				if (manager.mngrName == "Alastair") {
					manager.managerMem.AddWholeStory("Spoke to Player",100f,new string[]{"Player", "spoke"},new string[]{"past"},new string[]{"none"});
					
					GetMngrInfo("Chester Cats");
					manager.managerMem.AddWholeStory("Alastair spoke to Player",100f,new string[]{"Player", "spoke", "Alastair"},new string[]{"past"},new string[]{"none"});
				}
				
				Debug.Log ("finished this conversation " + whichDialogue );
				// The convo buttons are turned off and on again in the same call so their
				// enable/disable handling runs again before the next use.
				btnConvo1.SetActive(false);
				btnConvo2.SetActive(false);
				btnConvo3.SetActive(false);
				btnConvo1.SetActive(true);
				btnConvo2.SetActive(true);
				btnConvo3.SetActive(true);
				
				this.GetComponent<SeasonManager>().GreyManager(whichMngr,whichDialogue);
				btnDoneMngr.GetComponent<Button>().interactable = true;

			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Coach Card tiny");
			whoSpeaks.text = "Coach Christine Uno";
			
			if (!this.GetComponent<SeasonManager>().GetResigned()) {
				// The count comes from the choice buttons LoadManager disabled. With seven
				// managers and five visited it is 2, which gives the plural line; 1 gives the
				// singular line; 0 gives the closing line.
				if (MngrsToTalkTo() > 1) {
					speech.text = "There are other managers to talk to. Pick one, or choose Done.";
				}
				else if (MngrsToTalkTo() == 1) {
					speech.text = "There's one manager left to talk to. Choose them, or choose Done.";
				}
				else {
					speech.text = "There's no one left to talk to. Let's do something else.";
				}
			}
			else {
				speech.text = "<i>[There is no coach]</i>";
			}
				
				
				this.GetComponent<SeasonManager>().ChangeAudio("Cold Sober");
	}
	
	/// <summary>
	/// Counts the seven choice buttons that are still interactable. LoadManager disables one per
	/// visit, so this is the number of managers not yet visited this session.
	/// </summary>
	private int MngrsToTalkTo() {
		int mngrCnt = 0;
		if (btnMngrChoice1.GetComponent<Button>().interactable) {
			mngrCnt++;
		}
		if (btnMngrChoice2.GetComponent<Button>().interactable) {
			mngrCnt++;
		}
		if (btnMngrChoice3.GetComponent<Button>().interactable) {
			mngrCnt++;
		}
		if (btnMngrChoice4.GetComponent<Button>().interactable) {
			mngrCnt++;
		}
		if (btnMngrChoice5.GetComponent<Button>().interactable) {
			mngrCnt++;
		}
		if (btnMngrChoice6.GetComponent<Button>().interactable) {
			mngrCnt++;
		}
		if (btnMngrChoice7.GetComponent<Button>().interactable) {
			mngrCnt++;
		}
		return mngrCnt;
	}
	
	/// <summary>
	/// Same close-down as DoneDialogue, without the two "spoke" stories, plus it marks this manager
	/// as having no more hints.
	/// </summary>
	public void DoneDialogueHints(int whichDialogue) {
		Debug.Log ("finished this conversation " + whichDialogue);
		Debug.Log ("plus no more hints");
		
		UIManagerTalk.GetComponent<CanvasGroup>().alpha = 0f;
		UIManagerTalk.GetComponent<CanvasGroup>().interactable = false;
		UIManagerTalk.GetComponent<CanvasGroup>().blocksRaycasts = false;

		pnlConvoBar.GetComponent<CanvasGroup>().alpha = 0f;
		pnlConvoBar.GetComponent<CanvasGroup>().interactable = false;
		pnlConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = false;
		UIManagers.GetComponent<CanvasGroup>().alpha = 1f;
		UIManagers.GetComponent<CanvasGroup>().interactable = true;
		UIManagers.GetComponent<CanvasGroup>().blocksRaycasts = true;
		UI_Bottom.GetComponent<CanvasGroup>().alpha = 1f;
		UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
		UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;
		
		// upon giving hint, no more hints
		this.GetComponent<MngrXMLAIInterface>().ChangeNoHints(manager.mngrName, true);
		// this will show effects during current session
		foreach (clsManager mngr1 in allManagers1) {
			if (mngr1.mngrName == manager.mngrName) {
				mngr1.mngrNoHints = true;
				break;
			}
		}
		
		btnConvo1.SetActive(false);
		btnConvo2.SetActive(false);
		btnConvo3.SetActive(false);
		btnConvo1.SetActive(true);
		btnConvo2.SetActive(true);
		btnConvo3.SetActive(true);
		
		this.GetComponent<SeasonManager>().GreyManager(whichMngr,whichDialogue);
		btnDoneMngr.GetComponent<Button>().interactable = true;
		
		imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Coach Card tiny");
		whoSpeaks.text = "Coach Christine Uno";
		
		if (!this.GetComponent<SeasonManager>().GetResigned()) {
			if (MngrsToTalkTo() > 1) {
				speech.text = "There are other managers to talk to. Pick one, or choose Done.";
			}
			else if (MngrsToTalkTo() == 1) {
				speech.text = "There's one manager left to talk to. Choose them, or choose Done.";
			}
			else {
				speech.text = "There's no one left to talk to. Let's do something else.";
			}
		}
		else {
			speech.text = "<i>[There is no coach]</i>";
		}
		
		
		this.GetComponent<SeasonManager>().ChangeAudio("Cold Sober");
	}
	
	/// <summary>
	/// The parameter tradeOnly hides the field of the same name; only the argument goes to
	/// StartTrade, and the field is not changed. The method stores currentDialogue in currentConv,
	/// points the bottom speaker at the manager, and opens trading through SeasonManager and
	/// TradeScript.
	/// </summary>
	public void TradeTalks(int currentDialogue, bool tradeOnly = false) {
		// show trade talks panel
		Debug.Log("trading method");
		UIManagerTalk.GetComponent<CanvasGroup>().alpha = 0f;
		UIManagerTalk.GetComponent<CanvasGroup>().interactable = false;
		UIManagerTalk.GetComponent<CanvasGroup>().blocksRaycasts = false;
	
		currentConv = currentDialogue;
		whoSpeaks.text = manager.mngrName;
		speech.text = "Please choose the players to trade.";
		
		// Sprite names follow the manager index from LoadManager; an index outside 1–7 leaves the
		// previous portrait.
		switch(whichMngr) {
			
		case 1:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("AlastairImg");
			break;
		case 2:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Chester CatsImg");
			break;
		case 3:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("PeoriaImg");
			break;
		case 4:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("JasmineImg");
			break;
		case 5:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("MagdaImg");
			break;
		case 6:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("AnthonyImg");
			break;
		case 7:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("UrsulaImg");
			break;
		}
		
		// TradeManagers(false) here and TradeManagers(true) in TradeDrinks are the only difference
		// in how SeasonManager is told about the trade; StartTrade gets the manager's team.
		this.GetComponent<SeasonManager>().TradeManagers(false);
		
		this.GetComponent<TradeScript>().StartTrade (manager.mngrTeam, currentConv, tradeOnly);

		// cross reference to aiPersonalities XML
		this.GetComponent<MngrXMLAIInterface>().ChangeTriedTrade(manager.mngrName, true);
		// this will show effects during current session
		foreach (clsManager mngr1 in allManagers1) {
			if (mngr1.mngrName == manager.mngrName) {
				mngr1.mngrTriedTrade = true;
				break;
			}
		}
		
		btnConvo1.SetActive(false);
		btnConvo2.SetActive(false);
		btnConvo3.SetActive(false);
		btnConvo1.SetActive(true);
		btnConvo2.SetActive(true);
		btnConvo3.SetActive(true);
	}
	
	// Designed for coming back after separating a side convo from trades
	// (One manager with both - Magda? - so done to prevent 20 copies)
	// almost the same code as above, but wrote TradeTalks(); as a repeat
	public void TradeTalks() {
		// show trade talks panel
		Debug.Log("trading method repeat");
		UIManagerTalk.GetComponent<CanvasGroup>().alpha = 0f;
		UIManagerTalk.GetComponent<CanvasGroup>().interactable = false;
		UIManagerTalk.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		whoSpeaks.text = manager.mngrName;
		speech.text = "Please choose the players to trade.";
		
		switch(whichMngr) {
			
		case 1:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("AlastairImg");
			break;
		case 2:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Chester CatsImg");
			break;
		case 3:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("PeoriaImg");
			break;
		case 4:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("JasmineImg");
			break;
		case 5:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("MagdaImg");
			break;
		case 6:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("AnthonyImg");
			break;
		case 7:
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("UrsulaImg");
			break;
		}
		
		this.GetComponent<SeasonManager>().TradeManagers(false);
		
		this.GetComponent<TradeScript>().StartTrade (manager.mngrTeam, currentConv, false);
		
		// cross reference to aiPersonalities XML
		this.GetComponent<MngrXMLAIInterface>().ChangeTriedTrade(manager.mngrName, true);
		// this will show effects during current session
		foreach (clsManager mngr1 in allManagers1) {
			if (mngr1.mngrName == manager.mngrName) {
				mngr1.mngrTriedTrade = true;
				break;
			}
		}
		
		btnConvo1.SetActive(false);
		btnConvo2.SetActive(false);
		btnConvo3.SetActive(false);
		btnConvo1.SetActive(true);
		btnConvo2.SetActive(true);
		btnConvo3.SetActive(true);
	}
	
	/// <summary>
	/// Opens the drink scene. The default of -1 keeps the conversation number already in
	/// currentConv, so a caller without its own number reuses the last one. The method also records
	/// that this manager has had drinks, which LoadManager case 6 reads to pick its conversation.
	/// </summary>
	public void Drinks(int currentDialogue = -1) {
		// show drink splash panel
		UIManagerTalk.GetComponent<CanvasGroup>().alpha = 0f;
		UIManagerTalk.GetComponent<CanvasGroup>().interactable = false;
		UIManagerTalk.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		// hide manager
		pnlConvoBar.GetComponent<CanvasGroup>().alpha = 0f;
		pnlConvoBar.GetComponent<CanvasGroup>().interactable = false;
		pnlConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = false;

		UI_Bottom.GetComponent<CanvasGroup>().alpha = 0f;
		UI_Bottom.GetComponent<CanvasGroup>().interactable = false;
		UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		// These two objects are deactivated here and only DoneDrinks reactivates them, through the
		// references stored in Start.
		bgPanel.SetActive(false);
		pnlBottomOnly.SetActive(false);
		
		if (currentDialogue != -1) {
			currentConv = currentDialogue;
		}
		Debug.Log("drinks method, currDialogue "+currentConv);
		
		// cross reference to aiPersonalities XML
		this.GetComponent<MngrXMLAIInterface>().ChangeDrinks(manager.mngrName, true);
		// this will show effects during current session
		foreach (clsManager mngr1 in allManagers1) {
			if (mngr1.mngrName == manager.mngrName) {
				mngr1.mngrDrinks = true;
				break;
			}
		}

		// GreyManager is told about the manager here, before the scene text is chosen.
		this.GetComponent<SeasonManager>().GreyManager(whichMngr,currentConv);
		// Conversations 1, 3 and 6 load scene text 1 and ChangeDrinks3(1); 2 loads scene text 2
		// with substitutions and ChangeDrinks3(2); 4 and 7 load scene text 3 and ChangeDrinks3(3).
		// Any other number skips text and audio changes, and the panel still opens with its
		// previous text.
		switch(currentConv) {
		case 1:
			// Base time (9.1)
			imgDrinkSplash.GetComponent<Image>().sprite = Resources.Load<Sprite>("beer unsplash4_edited");
			txtDrinkTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("DrinkText1");
			
			txtDrinking.text = this.GetComponent<GameTxtInterface>().ReturnText("DrinkText1");
			this.GetComponent<SeasonManager>().ChangeDrinks3(1);
			Debug.LogError("calling ChangeAudio");

			this.GetComponent<SeasonManager>().ChangeAudio("Shadowlands 1 - Horizon");
			
			break;
		case 6:
			// Base time (9.1), week 2+
			imgDrinkSplash.GetComponent<Image>().sprite = Resources.Load<Sprite>("beer unsplash4_edited");
			txtDrinkTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("DrinkText1");
			
			txtDrinking.text = this.GetComponent<GameTxtInterface>().ReturnText("DrinkText1");
			this.GetComponent<SeasonManager>().ChangeDrinks3(1);
			Debug.LogError("calling ChangeAudio");

			this.GetComponent<SeasonManager>().ChangeAudio("Shadowlands 1 - Horizon");
			break;
		case 3:
			// Extra drink time (8.1)
			imgDrinkSplash.GetComponent<Image>().sprite = Resources.Load<Sprite>("beer unsplash4_edited");
			txtDrinkTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("DrinkText1");
			
			txtDrinking.text = this.GetComponent<GameTxtInterface>().ReturnText("DrinkText1");
			this.GetComponent<SeasonManager>().ChangeDrinks3(1);
			Debug.LogError("calling ChangeAudio");

			this.GetComponent<SeasonManager>().ChangeAudio("Shadowlands 1 - Horizon");
			break;
		case 2:
			// The "Night Of" (16.1): 
			imgDrinkSplash.GetComponent<Image>().sprite = Resources.Load<Sprite>("beer unsplash edited");
			txtDrinkTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("DrinkText2");
			
			txtDrinking.text = this.GetComponent<GameTxtInterface>().ReturnText("DrinkText2");
			
			// Two placeholder passes over scene text 2. Each writes its result back to
			// txtDrinking.text before the next pass reads it; otherwise the second Replace would
			// start from the original text and undo the first. For example, a Dots win over the
			// Terrapins turns "[Commiserations]" into "Congratulations".
			string drinkText = string.Empty;
			
			if (this.GetComponent<Standings>().GetWLVs("Dots","Terrapins")) {
				drinkText = txtDrinking.text.Replace("[Commiserations]","Congratulations");
			}
			else {
				drinkText = txtDrinking.text.Replace("[Commiserations]","Commiserations");
			}
			
			txtDrinking.text = drinkText;
			
			// The notebook placeholder must match exactly, including its two trailing newlines. If
			// the notebook has been read it is replaced by a passage; otherwise it is deleted
			// along with the blank line.
			if (this.GetComponent<SeasonManager>().NotebookRead()) {
				drinkText = txtDrinking.text.Replace("[if notebook available]\n\n","\"They did!\" You pull out the notebook, start to say \"Do you know anything about this?\", but Anthony pushes it off the table and back into your lap, trying to camouflage the movement as wiping up spilled beer.");
			}
			
			else {
				drinkText = txtDrinking.text.Replace("[if notebook available]\n\n",string.Empty);
			}

			txtDrinking.text = drinkText;

			this.GetComponent<SeasonManager>().ChangeDrinks3(2);
			Debug.LogError("calling ChangeAudio");

			this.GetComponent<SeasonManager>().ChangeAudio("Shadowlands 5 - Antechamber");
			
			break;
		case 4:
			// Special click on mysterious scream (16.1)
			imgDrinkSplash.GetComponent<Image>().sprite = Resources.Load<Sprite>("beer unsplash4_edited");
			txtDrinkTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("DrinkText3");
			
			txtDrinking.text = this.GetComponent<GameTxtInterface>().ReturnText("DrinkText3");
			this.GetComponent<SeasonManager>().ChangeDrinks3(3);
			Debug.LogError("calling ChangeAudio");
			this.GetComponent<SeasonManager>().ChangeAudio("Shadowlands 6 - The Pit");
			
			break;
		case 7:
			// Special click on mysterious scream (16.1)
			imgDrinkSplash.GetComponent<Image>().sprite = Resources.Load<Sprite>("beer unsplash4_edited");
			txtDrinkTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("DrinkText3");
			
			txtDrinking.text = this.GetComponent<GameTxtInterface>().ReturnText("DrinkText3");
			this.GetComponent<SeasonManager>().ChangeDrinks3(3);
			Debug.LogError("calling ChangeAudio");
			this.GetComponent<SeasonManager>().ChangeAudio("Shadowlands 6 - The Pit");
			
			break;
		}
		
		// drink panel
		UIDrink.GetComponent<CanvasGroup>().alpha = 1f;
		UIDrink.GetComponent<CanvasGroup>().interactable = true;
		UIDrink.GetComponent<CanvasGroup>().blocksRaycasts = true;
		drinkScroll.verticalNormalizedPosition = 1f;
		// Once the drink panel is visible, SeasonManager is asked to switch off the manager talk
		// for now.
		this.GetComponent<SeasonManager>().TempTurnOffMngrTalk();
	}
	
	/// <summary>
	/// Closes the drink scene. It keeps the convo bar hidden, restores the bottom tray scrolled to
	/// the top, reactivates the two panels Drinks turned off, resets the buttons and posts the
	/// coach's count message.
	/// </summary>
	public void DoneDrinks() {
		UIDrink.GetComponent<CanvasGroup>().alpha = 0f;
		UIDrink.GetComponent<CanvasGroup>().interactable = false;
		UIDrink.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		pnlConvoBar.GetComponent<CanvasGroup>().alpha = 0f;
		pnlConvoBar.GetComponent<CanvasGroup>().interactable = false;
		pnlConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		UI_Bottom.GetComponent<CanvasGroup>().alpha = 1f;
		UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
		UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;
		
		btmScroll.verticalNormalizedPosition = 1f;
		
		bgPanel.SetActive(true);
		pnlBottomOnly.SetActive(true);

		// reset drink and convo buttons
		btnDrinkContinue.SetActive(false);
		btnDrinkContinue.SetActive(true);
		
		btnConvo1.SetActive(false);
		btnConvo2.SetActive(false);
		btnConvo3.SetActive(false);
		btnConvo1.SetActive(true);
		btnConvo2.SetActive(true);
		btnConvo3.SetActive(true);

		btnDoneMngr.GetComponent<Button>().interactable = true;
		
		imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Coach Card tiny");
		whoSpeaks.text = "Coach Christine Uno";
		
		if (!this.GetComponent<SeasonManager>().GetResigned()) {
			if (MngrsToTalkTo() > 1) {
				speech.text = "There are other managers to talk to. Pick one, or choose Done.";
			}
			else if (MngrsToTalkTo() == 1) {
				speech.text = "There's one manager left to talk to. Choose them, or choose Done.";
			}
			else {
				speech.text = "There's no one left to talk to. Let's do something else.";
			}
		}
		else {
			speech.text = "<i>[There is no coach]</i>";
		}
		
		
		this.GetComponent<SeasonManager>().ChangeAudio("Cold Sober");
	}
	
	/// <summary>
	/// Drink-then-trade path: records both the drinks and tried-trade flags, changes the large
	/// portrait by manager index, and opens trading with TradeManagers(true). The small speaker
	/// portrait gets the same fixed sprite whichever manager is loaded.
	/// </summary>
	public void TradeDrinks(int currentDialogue) {
		// drink has been had;
		// now with trades
		Debug.Log("trade, then drinks method, currDialogue "+currentDialogue);
		UIManagerTalk.GetComponent<CanvasGroup>().alpha = 0f;
		UIManagerTalk.GetComponent<CanvasGroup>().interactable = false;
		UIManagerTalk.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("AnthonyImg");
		
		currentConv = currentDialogue;
		whoSpeaks.text = manager.mngrName;
		speech.text = "Please choose the players to trade.";
		
		// cross reference to aiPersonalities XML
		this.GetComponent<MngrXMLAIInterface>().ChangeDrinks(manager.mngrName, true);
		// this will show effects during current session
		foreach (clsManager mngr1 in allManagers1) {
			if (mngr1.mngrName == manager.mngrName) {
				mngr1.mngrDrinks = true;
				break;
			}
		}
		
		// Uses a different set of sprites from LoadManager's portraits; indexes outside 1–7 leave
		// the portrait unchanged.
		switch(whichMngr) {
		case 1:
			imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Alastair1");
			break;
		case 2:
			imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("robot_wp_7_cropped");
			break;
		case 3:
			imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Office_Lady_Peoria_by_ArtistOne");
			break;
		case 4:
			imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("jupiter_baseball_cap_crop");
			break;
		case 5:
			imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("mercury");
			break;
		case 6:
			imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("AnthonyImg");
			break;
		case 7:
			imgMngrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("utena-tenjou");
			break;
		}
		
		this.GetComponent<SeasonManager>().TradeManagers(true);
		
		this.GetComponent<TradeScript>().StartTrade (manager.mngrTeam, currentConv, false);
		
		this.GetComponent<MngrXMLAIInterface>().ChangeTriedTrade(manager.mngrName, true);
		// this will show effects during current session
		foreach (clsManager mngr1 in allManagers1) {
			if (mngr1.mngrName == manager.mngrName) {
				mngr1.mngrTriedTrade = true;
				break;
			}
		}
		
		btnConvo1.SetActive(false);
		btnConvo2.SetActive(false);
		btnConvo3.SetActive(false);
		btnConvo1.SetActive(true);
		btnConvo2.SetActive(true);
		btnConvo3.SetActive(true);
	}
	
	/// <summary>
	/// Refreshes allManagers1 from the interface, then scans the whole list with no break, so if
	/// two entries share a name the last one wins. An unknown name leaves `manager` as it was.
	/// </summary>
	private void GetMngrInfo(string mngrName){
		allManagers1 = this.GetComponent<MngrXMLAIInterface>().allManagers;
		foreach (clsManager mngr1 in allManagers1) {
			if (mngr1.mngrName == mngrName) {
				manager = mngr1; // temporary manager accessible to the class
			}
		}
	}

	public void SavePersonality() {
		manager.managerAI.SavePersonalityAndInit();
	}
	
	/// <summary>
	/// Maps an effect key from the dialogue to emotion changes on the current manager toward
	/// "Player". AINoResult's last argument is true to raise an emotion and false to lower it.
	/// Memory keys add stories instead, and some of those stories are searched later by
	/// CheckPersonality. Unknown keys do nothing except the final log.
	/// </summary>
	public void ChangePersonality(string whichEffect){
		Debug.Log("change "+manager.mngrName);
		string where = string.Empty;
		string who = string.Empty;
		switch(whichEffect){
		case "plusPity":
			who = "Player";
			manager.managerAI.AINoResult(who,"sadness",true);
			manager.managerAI.AINoResult(who,"anxiety",true);
			manager.managerAI.AINoResult(who,"condescension",true);
			break;
		case "plusKind":
			who = "Player";
			// friendship impacts kind effect
			int posK = manager.managerAI.AIReturnResult(who, "affectionate", false, true);
			int negK = manager.managerAI.AIReturnResult(who, "selfishness", false, true);
			int friendK = posK - negK;
			Debug.Log("my friendship: "+friendK);
			if (friendK > 2) {
				manager.managerAI.AINoResult(who,"kind",true);
				manager.managerAI.AINoResult(who,"kind",true);
			}
			else if (friendK >= -3) {
				manager.managerAI.AINoResult(who,"kind",true); // let friendK count
			}
			break;
		case "plusKindA":
			who = "Player";
			// friendship impacts kind effect
			posK = manager.managerAI.AIReturnResult(who, "affectionate", false, true);
			negK = manager.managerAI.AIReturnResult(who, "selfishness", false, true);
			friendK = posK - negK;
			
			Debug.LogError("my friendship: "+friendK);
			Debug.LogError ("my friendship: "+manager.mngrName);
			
			if (friendK > 2) {
				manager.managerAI.AINoResult(who,"kind",true);
				manager.managerAI.AINoResult(who,"kind",true);
			}
			else if (friendK >= -3) {
				manager.managerAI.AINoResult(who,"kind",true); // let friendK count
			}

			// additional side effect: Cats
			foreach (clsManager mngr1 in allManagers1) {
				if (mngr1.mngrName == "Chester Cats") {
					Debug.LogError("Cats a little jealous");
					mngr1.managerAI.AINoResult(who,"jealousy",true);
				}
			}
			break;
		case "plusLike":
			who = "Player";
			// friendship impacts kind effect
			posK = manager.managerAI.AIReturnResult(who, "affectionate", false, true);
			negK = manager.managerAI.AIReturnResult(who, "selfishness", false, true);
			friendK = posK - negK;

			Debug.Log("my friendship: "+friendK);
			
			Debug.LogError("my friendship: "+manager.mngrName);
			
			if (friendK > 2) {
				manager.managerAI.AINoResult(who,"kind",true);
				manager.managerAI.AINoResult(who,"kind",true);
			}
			else if (friendK >= -3) {
				manager.managerAI.AINoResult(who,"kind",true); // let friendK count
			}
			break;
		case "plusPLike":
			who = "Player";
			// friendship impacts kind effect
			posK = manager.managerAI.AIReturnResult(who, "affectionate", false, true);
			negK = manager.managerAI.AIReturnResult(who, "selfishness", false, true);
			friendK = posK - negK;
			
			Debug.Log("my friendship: "+friendK);
			
			if (friendK > 2) {
				manager.managerAI.AINoResult(who,"kind",true);
				manager.managerAI.AINoResult(who,"kind",true);
			}
			else if (friendK >= -3) {
				manager.managerAI.AINoResult(who,"kind",true); // let friendK count
			}

			// additional side effect: Jasmine
			foreach (clsManager mngr1 in allManagers1) {
				if (mngr1.mngrName == "Jasmine Green") {
					Debug.LogError("Jasmine a little jealous");
					mngr1.managerAI.AINoResult(who,"jealousy",true);
				}
			}
			break;
		case "minuKind":
			who = "Player";
			// friendship impacts kind effect
			posK = manager.managerAI.AIReturnResult(who, "affectionate", false, true);
			negK = manager.managerAI.AIReturnResult(who, "selfishness", false, true);
			friendK = posK - negK;
			Debug.Log("my friendship: "+friendK);
			// Minus keys mirror the plus ones: below −2 lowers kind twice, −2 to 3 lowers it once,
			// and above 3 leaves it unchanged. For example, 1 − 5 = −4 gives two decrements, and 6
			// − 1 = 5 gives none.
			if (friendK < -2) {
				manager.managerAI.AINoResult(who,"kind",false);
				manager.managerAI.AINoResult(who,"kind",false);
			}
			else if (friendK <= 3) {
				manager.managerAI.AINoResult(who,"kind",false); // let friendK count
			}
			break;
		case "minuKindA":
			who = "Player";
			// friendship impacts kind effect
			posK = manager.managerAI.AIReturnResult(who, "affectionate", false, true);
			negK = manager.managerAI.AIReturnResult(who, "selfishness", false, true);
			friendK = posK - negK;
			Debug.Log("my friendship: "+friendK);
			if (friendK < -2) {
				manager.managerAI.AINoResult(who,"kind",false);
				manager.managerAI.AINoResult(who,"kind",false);
			}
			else if (friendK <= 3) {
				manager.managerAI.AINoResult(who,"kind",false); // let friendK count
			}
			break;
		case "minuLike":
			who = "Player";
			// friendship impacts kind effect
			posK = manager.managerAI.AIReturnResult(who, "affectionate", false, true);
			negK = manager.managerAI.AIReturnResult(who, "selfishness", false, true);
			friendK = posK - negK;
			Debug.Log("my friendship: "+friendK);
			if (friendK < -2) {
				manager.managerAI.AINoResult(who,"kind",false);
				manager.managerAI.AINoResult(who,"kind",false);
			}
			else if (friendK <= 3) {
				manager.managerAI.AINoResult(who,"kind",false); // let friendK count
			}
			break;
		case "plusAnger":
			who = "Player";
			manager.managerAI.AINoResult(who,"anger",true);
			break;
		case "plusSadOffended":
			who = "Player";
			manager.managerAI.AINoResult(who,"sadness",true);
			// The "Player offended" story is added in addition to the sadness change.
			manager.managerMem.AddWholeStory("Player offended",100f,new string[]{"Player","offended"},new string[]{"past"},new string[]{"none"});
			Debug.Log("Player offended");
			break;
		case "plusRespect":
			who = "Player";
			manager.managerAI.AINoResult(who,"distrustful",false);
			manager.managerAI.AINoResult(who,"kind",true);
			manager.managerAI.AINoResult(who,"helpfulness",true);
			break;
		case "plusRespectAll":
			who = "Player";
			break;
		case "minuRespect":
			who = "Player";
			manager.managerAI.AINoResult(who,"distrustful",true);
			manager.managerAI.AINoResult(who,"kind",false);
			manager.managerAI.AINoResult(who,"helpfulness",false);
			break;
		case "minuRespectAll":
			who = "Player";
			break;
		case "plusTrust":
			who = "Player";
			manager.managerAI.AINoResult(who,"distrustful",false);
			break;
		case "minuTrust":
			who = "Player";
			manager.managerAI.AINoResult(who,"distrustful",true);
			break;
		case "plusPityDisrespect":
			who = "Player";
			manager.managerAI.AINoResult(who,"distrustful",true);
			manager.managerAI.AINoResult(who,"kind",false);
			manager.managerAI.AINoResult(who,"helpfulness",false);
			manager.managerAI.AINoResult(who,"sadness",true);
			manager.managerAI.AINoResult(who,"anxiety",true);
			manager.managerAI.AINoResult(who,"condescension",true);
			break;
		case "plusAngerDisrespect":
			who = "Player";
			manager.managerAI.AINoResult(who,"distrustful",true);
			manager.managerAI.AINoResult(who,"kind",false);
			manager.managerAI.AINoResult(who,"helpfulness",false);
			manager.managerAI.AINoResult(who,"anger",true);
			
			break;
		case "plusKindPity":
			who = "Player";
			manager.managerAI.AINoResult(who,"kind",true);
			manager.managerAI.AINoResult(who,"sadness",true);
			manager.managerAI.AINoResult(who,"anxiety",true);
			manager.managerAI.AINoResult(who,"condescension",true);
			break;
		case "plusDiscomfort":
			who = "Player";
			manager.managerAI.AINoResult(who,"guilt",true);
			manager.managerAI.AINoResult(who,"distrustful",true);
			manager.managerAI.AINoResult(who,"anxiety",true);
			break;
		case "minuDiscomfort":
			who = "Player";
			manager.managerAI.AINoResult(who,"guilt",false);
			manager.managerAI.AINoResult(who,"distrustful",false);
			manager.managerAI.AINoResult(who,"anxiety",false);
			break;
		case "plusDisappointment":
			who = "Player";
			manager.managerAI.AINoResult(who,"annoyedWith",true);
			manager.managerAI.AINoResult(who,"anger",true);
			manager.managerAI.AINoResult(who,"helpfulness",false);
			break;
		case "plusDepression":
			who = "Player";
			manager.managerAI.AINoResult(who,"anger",true);
			manager.managerAI.AINoResult(who,"sadness",true);
			manager.managerAI.AINoResult(who,"happiness",false);
			break;
		case "minuDepression":
			who = "Player";
			manager.managerAI.AINoResult(who,"anger",false);
			manager.managerAI.AINoResult(who,"sadness",false);
			manager.managerAI.AINoResult(who,"happiness",true);
			break;
		case "plusATip":
			// The story text contains "tip", which CheckPersonality's AlastairWk3Reply matches on.
			// Likewise "rules" and "advice" are read by JKnows, and "nihilistic" by UPlNihilist.
			manager.managerMem.AddWholeStory("Gave player one tip",100f,new string[]{"Player","tip"},new string[]{"past"},new string[]{"none"});
			Debug.Log("gave tip");
			break;
		case "plusPRules":
			manager.managerMem.AddWholeStory("Gave player rules",100f,new string[]{"Player","rules"},new string[]{"past"},new string[]{"none"});
			Debug.Log("gave rules");
			break;
		case "plusPAdvice":
			manager.managerMem.AddWholeStory("Gave player advice",100f,new string[]{"Player","advice"},new string[]{"past"},new string[]{"none"});
			Debug.Log("gave advice");
			break;
		case "plusOutburst":
			manager.managerMem.AddWholeStory("Player outburst",100f,new string[]{"Player","outburst"},new string[]{"past"},new string[]{"none"});
			Debug.Log("Player outburst");
			break;
		case "plusNihilism":
			manager.managerMem.AddWholeStory("Player nihilistic",100f,new string[]{"Player","nihilistic"},new string[]{"past"},new string[]{"none"});
			Debug.Log("Player nihilism");
			break;
		case "plusUGiveBack":
			manager.managerMem.AddWholeStory("Player owes me",100f,new string[]{"Player","owes"},new string[]{"past"},new string[]{"none"});
			Debug.Log("Player owes Ursula");
			break;
		case "minuLikeUGive":
			manager.managerMem.AddWholeStory("Player refuses to pay for hint",100f,new string[]{"Player","refuses"},new string[]{"past"},new string[]{"none"});
			who = "Player";
			// friendship impacts kind effect
			posK = manager.managerAI.AIReturnResult(who, "affectionate", false, true);
			negK = manager.managerAI.AIReturnResult(who, "selfishness", false, true);
			friendK = posK - negK;
			Debug.Log("my friendship: "+friendK);
			if (friendK < -2) {
				manager.managerAI.AINoResult(who,"kind",false);
				manager.managerAI.AINoResult(who,"kind",false);
			}
			else if (friendK <= 3) {
				manager.managerAI.AINoResult(who,"kind",false); // let friendK count
			}
			
			Debug.Log("Player refuses to owe Ursula");
			break;
		case "minuAnLike":
			manager.managerMem.AddWholeStory("Player called me paranoid",100f,new string[]{"Player","paranoid"},new string[]{"past"},new string[]{"none"});
			who = "Player";
			// friendship impacts kind effect
			posK = manager.managerAI.AIReturnResult(who, "affectionate", false, true);
			negK = manager.managerAI.AIReturnResult(who, "selfishness", false, true);
			friendK = posK - negK;
			Debug.Log("my friendship: "+friendK);
			if (friendK < -2) {
				manager.managerAI.AINoResult(who,"kind",false);
				manager.managerAI.AINoResult(who,"kind",false);
			}
			else if (friendK <= 3) {
				manager.managerAI.AINoResult(who,"kind",false); // let friendK count
			}
			
			Debug.Log("Player called Anthony paranoid");
			break;
		case "minuAnLikePlus":
			manager.managerMem.AddWholeStory("Player was spiteful",100f,new string[]{"Player","spiteful"},new string[]{"past"},new string[]{"none"});
			who = "Player";
			// friendship impacts kind effect
			posK = manager.managerAI.AIReturnResult(who, "affectionate", false, true);
			negK = manager.managerAI.AIReturnResult(who, "selfishness", false, true);
			friendK = posK - negK;
			Debug.Log("my friendship: "+friendK);
			if (friendK < -2) {
				manager.managerAI.AINoResult(who,"kind",false);
				manager.managerAI.AINoResult(who,"kind",false);
			}
			else if (friendK <= 3) {
				manager.managerAI.AINoResult(who,"kind",false); // let friendK count
			}
			
			Debug.Log("Player called Anthony paranoid, was spiteful");
			break;
		case "addMemSurprised":
			manager.managerMem.AddWholeStory("Surprised Player asking about parents so soon",100f,new string[]{"Player","surprise","parents"},new string[]{"past"},new string[]{"none"});
			who = "Player";
			Debug.Log("Player surprised Peoria by asking about parents so abruptly, so soon after meeting her.");
			break;
		case "addMemAfraidDrink":
			manager.managerMem.AddWholeStory("Made paranoid and afraid about drinking with Player",100f,new string[]{"Player","afraid","drink"},new string[]{"past"},new string[]{"none"});
			who = "Player";
			Debug.Log("Player surprised Peoria by asking about parents so abruptly, so soon after meeting her.");
			break;
		case "memAskReGame":
			manager.managerMem.AddWholeStory("Player needs to show game knowledge",100f,new string[]{"Player","game","knowledge"},new string[]{"past"},new string[]{"none"});
			who = "Player";
			Debug.Log("Player needs to show game knowledge to get hint next time");
			break;
		case "plusUHint":
			// Built from the cached weekNum. In week 2 the text is "Player asked for hint in Week
			// 2", which UHintGiven matches exactly.
			manager.managerMem.AddWholeStory("Player asked for hint in Week "+weekNum,100f,new string[]{"Player","hint","Week "+weekNum},new string[]{"past"},new string[]{"none"});
			who = "Player";
			Debug.Log("Player asked for hint in Week "+weekNum);
			break;
		case "plusPPromise":
			manager.managerMem.AddWholeStory("Player promised to get to game in Week "+weekNum,100f,new string[]{"Player","promised","Week "+weekNum},new string[]{"past"},new string[]{"none"});
			who = "Player";
			Debug.Log("Player promised in Week "+weekNum);
			break;
		case "plusATalk":
			// Affects SeasonManager state only, with no emotion or memory change; `who` stays
			// empty for the final log.
			this.GetComponent<SeasonManager>().ChangeAOffice(true);
			
			Debug.Log("Anthony going to office to talk");
			break;
		case "plusCJealous":
			who = "Player";
			foreach (clsManager mngr1 in allManagers1) {
				if (mngr1.mngrName == "Chester Cats") {
					mngr1.managerAI.AINoResult(who,"jealousy",true);
				}
			}
			break;
		default:
			break;
		}
		Debug.Log("changing according to "+whichEffect+", player name "+who);
	}
	
	/// <summary>
	/// Turns the current manager's emotion scores, memories or league standings into an answer
	/// index, usually 0, 1 or 2, for the dialogue to branch on. The first five characters of
	/// whichEffect are dropped, and the rest selects the case. A key shorter than five characters
	/// makes Substring throw, and any unmatched remainder returns 0.
	/// </summary>
	public int CheckPersonality(string whichEffect, bool wantChange, bool posChange = true){
		Debug.Log("check "+manager.mngrName);
		Debug.Log("which effect: "+whichEffect);
		int giveAnAnswer = 0;
		string whole = whichEffect.Substring(5);
		string who = "Player";
		
		switch(whole) {
		case "KAP":
			// emotion 1, per mngr effect array
			int gi = manager.managerAI.AIReturnResult(who,"kind",wantChange, true);
			int ea = manager.managerAI.AIReturnResult(who,"anger",wantChange, true);
			int es = manager.managerAI.AIReturnResult(who,"sadness",wantChange, true);
			int ep = manager.managerAI.AIReturnResult(who,"anxiety",wantChange, true);
			int eap = (es + ep)/2;
				if (gi > ea) {
					if (gi >= eap) {
						giveAnAnswer = 0;
					}
					else {
						giveAnAnswer = 2;
					}
				}
				else {
					if (ea >= eap) {
						giveAnAnswer = 1;
					}
					else {
						giveAnAnswer = 2;
					}
				}
			break;
		case "KAPAlt":
			
			break;
		case "Anger": // none, near, over
			
			// emotion 1, per mngr effect array
			ea = manager.managerAI.AIReturnResult(who,"anger",wantChange,posChange);
			// Anger 0–1 gives 0, 2–3 gives 1, and 4 or more gives 2.
			if (ea <= 1) {
				giveAnAnswer = 0;
			} else if (ea > 1 && ea <= 3) {
				giveAnAnswer = 1;
			} else {
				giveAnAnswer = 2;
			}
			break;
		case "Trust": // none, near, over

			// emotion 1, per mngr effect array
			gi = manager.managerAI.AIReturnResult(who,"distrustful",wantChange,posChange);
			// Distrust 0–1 gives 0, exactly 2 picks 0 or 1 at random (Random.Range's int upper
			// bound is exclusive), and 3 or more gives 1.
			if (gi <= 1) {
				giveAnAnswer = 0;
			} else if (gi == 2) {
				int whichOne = Random.Range(0,2);
				giveAnAnswer = whichOne;
			}
			else if (gi >= 3) {
				giveAnAnswer = 1;
			}
			break;
		case "Like": // reluctant, neutral, happy
			
			// emotion 1, per mngr effect array
			gi = manager.managerAI.AIReturnResult(who,"kind",wantChange,posChange);
			// Inverted scale: kind 0–1 gives 1, exactly 2 is random, and 3 or more gives 0.
			if (gi <= 1) {
				giveAnAnswer = 1;
			} else if (gi == 2) {
				int whichOne = Random.Range(0,2);
				giveAnAnswer = whichOne;
			}
			else if (gi >= 3) {
				giveAnAnswer = 0;
			}
			break;
		case "TrustLike":
			// emotion 1, per mngr effect array
			gi = manager.managerAI.AIReturnResult(who,"kind",wantChange,posChange);
			// posChange is flipped between the two reads, so distrust is read in the opposite
			// direction from kind. Score = kind − 1.5 × distrust. For example, kind 2 and distrust
			// 2 give −1, which falls in (−3, 1) and returns 1.
			posChange = !posChange;
			int gd = manager.managerAI.AIReturnResult(who,"distrustful",wantChange,posChange);
			float giF = (gi - gd*1.5f);
			if (giF <= -3) {
				giveAnAnswer = 2;
			} else if (giF > -3 && giF < 1) {
				giveAnAnswer = 1;
			}
			else if (giF >= 1) {
				giveAnAnswer = 0;
			}
			break;
		case "LikeTrust":
			// emotion 1, per mngr effect array
			gi = manager.managerAI.AIReturnResult(who,"kind",wantChange,posChange);
			posChange = !posChange;
			gd = manager.managerAI.AIReturnResult(who,"distrustful",wantChange,posChange);
			// The weighting is reversed: score = 1.5 × kind − distrust. For example, kind 2 and
			// distrust 0 give 3, which returns 0; kind 0 and distrust 1 give −1, which returns 2.
			giF = (gi*1.5f - gd);
			if (giF <= -1) {
				giveAnAnswer = 2;
			} else if (giF > -1 && giF < 3) {
				giveAnAnswer = 1;
			}
			else if (giF >= 3) {
				giveAnAnswer = 0;
			}
			break;
		case "Frustration": // ignore, "try your best," get the hell off my back
			// emotion 1, per mngr effect array: Annoyance with you for not doing as told
			int af = manager.managerAI.AIReturnResult(who,"annoyedWith",wantChange,posChange);
			// emotion 2: Can't shake skeptical feeling
			ea = manager.managerAI.AIReturnResult(who,"anger",wantChange,posChange);
			// emotion 3: Don't wanna work with a demanding pain
			int df = manager.managerAI.AIReturnResult(who,"demanding",wantChange,posChange);
			
			// Sum of annoyance, anger and demanding. 4 or less gives 0, 5–7 picks 0 or 1 at
			// random, and 8 or more gives 1.
			int cF = af + ea + df;
			if (cF <= 4) {
				giveAnAnswer = 0;
			} else if (cF > 4 && cF < 8) {
				int whichOne = Random.Range(0,2);
				giveAnAnswer = whichOne;
			}
			else if (cF >= 8) {
				giveAnAnswer = 1;
			}
			break;
		case "Respect": // none, near, over
			
			// emotion 1, per mngr effect array
			gi = manager.managerAI.AIReturnResult(who,"kind",wantChange,posChange);
			int ah = manager.managerAI.AIReturnResult(who,"helpfulness",wantChange,posChange);
			posChange = !posChange;
			// emotion 3, per mngr effect array
			int dt = manager.managerAI.AIReturnResult(who,"distrustful",wantChange,posChange);
			// kind + helpfulness − distrust, with distrust read with the flipped posChange. 5 or
			// more gives 2, 0–4 gives 1, and −1 or less gives 0. For example, 3 + 2 − 1 = 4
			// returns 1.
			int dF = gi + ah - dt;

			if (dF >= 5) {
				giveAnAnswer = 2;
			} else if (dF > -1 && dF < 5) {
				giveAnAnswer = 1;
			}
			else if (dF <= -1) {
				giveAnAnswer = 0;
			}
			break;
		case "Helpful": // none, miss opportunities, fully optimized
			
			// emotion 1, per mngr effect array
			ah = manager.managerAI.AIReturnResult(who,"helpfulness",wantChange,posChange);
			// Helpfulness 3 or more gives 0, exactly 2 gives 1, and 1 or less gives 2.
			if (ah >= 3) {
				giveAnAnswer = 0;
			} else if (ah == 2) {
				giveAnAnswer = 1;
			}
			else if (ah <= 1) {
				giveAnAnswer = 2;
			}
			break;
		case "KindAngry": // 0 - kind
			// emotion 2, per mngr effect array, remove "what I learned here"
			ea = manager.managerAI.AIReturnResult(who,"anger",wantChange,posChange) - 2;
			// emotion 1, per mngr effect array, remove "what I learned here"
			gi = manager.managerAI.AIReturnResult(who,"kind",wantChange,posChange) - 2;
			Debug.LogError("anger = "+ea);
			Debug.LogError("kindness = "+gi);
			float rF = this.GetComponent<MngrXMLAIInterface>().CheckRelations(manager.mngrName,"Warmth");
			float rHF = this.GetComponent<MngrXMLAIInterface>().CheckRelations(manager.mngrName,"Angry Hostility");
			
			Debug.LogError("myWarmth = "+rF);
			Debug.LogError("myAngHost = "+rHF);
			
			// Both emotions are offset by 2, then relation floats are added. For example, kind 3 →
			// 1, anger 2 → 0, warmth 0.5, hostility 1 gives 1 − 0 + 0.5 − 1 = 0.5, which is not
			// below zero, so the answer is 1.
			if ((gi - ea +rF - rHF) < 0) {
				giveAnAnswer = 0;
			} else {
				giveAnAnswer = 1;
			}
			break;
		case "AKind":
			Debug.Log("Here at AKind");
			giveAnAnswer = 1;
			break;
		case "AKindMur":
			Debug.Log("Here at AKindMur");
			giveAnAnswer = 1;
			break;
		case "AlastairWk3Reply":
			// looks to see if player opposed to Alastair
			// givAnAnswer 2 = no idea, 0 opposed or block, 1 for thx and/or Mur
			
			bool dWinsAM = this.GetComponent<Standings>().GetWLVs("Dots","Circles");
			
			bool aTAM = false; // aTip
			bool aLHAM = true; // LH
			
			string[] allMems = new string[5];
			manager.managerMem.MemRetAllStories(ref allMems, false);
			foreach (string mem in allMems) {
				if (mem.Contains("tip")) {
					aTAM = true;
				}
				
				if ((mem.Contains("left hanging")) && (mem.Contains("week 2"))) {
					aLHAM = false;
				}
			}
			
			// With a tip story and a Dots win over the Circles: 0 if not left hanging in week 2,
			// and 1 if left hanging. With a tip and no win: 1. With no tip story: 2, whatever the
			// result.
			if ((dWinsAM) && (aTAM)) { // if a tip, opposed & thx
				if (aLHAM) {
					giveAnAnswer = 0;
				}
				else {
					giveAnAnswer = 1;
				}
			}
			else if ((!dWinsAM) && (aTAM)) {
				giveAnAnswer = 1;
			}
			else { // if not thanks, idc
				giveAnAnswer = 2;
			}
				
			
			Debug.Log("Here at AlastairWk3Reply; reply is "+giveAnAnswer);
			break; // end case "AlastairWk3Reply":
		case "AnWin":
			Debug.Log("Here at AnWin");
			bool anWinsAW = this.GetComponent<Standings>().GetWLVs("Dots", "Terrapins");
			if (anWinsAW) {
				giveAnAnswer = 0;
			}
			else {
				giveAnAnswer = 1;
			}
			break;
		case "AnRecord":
			Debug.Log("Here at AnRecord");
			// 6 or more total points for that team gives 1, and fewer gives 0.
			float anPoints = this.GetComponent<Standings>().ReturnTotalPoints("Dogs");
			if (anPoints >= 6f) {
				giveAnAnswer = 1;
			}
			else {
				giveAnAnswer = 0;
			}
			break;
		case "PlRecord":
			Debug.Log("Here at PlRecord");
			giveAnAnswer = 1;
			break;
		case "CResult":
			Debug.Log("Here at CResult");
			bool cWinsAW = this.GetComponent<Standings>().GetWLVs("Dots", "Squares");
			if (cWinsAW) {
				giveAnAnswer = 1;
			}
			else {
				giveAnAnswer = 0;
			}
			break;
		case "CLies":
			Debug.Log("Here at CLies");
			bool aSAW = false; // aSpoke
			
			allMems = new string[5];
			manager.managerMem.MemRetAllStories(ref allMems, false);
			foreach (string mem in allMems) {
				// Looks for the "spoke" story that DoneDialogue adds to this manager, which also
				// names the other manager.
				if ((mem.Contains("spoke")) && (mem.Contains("Alastair"))) {
					aSAW = true;
					break;
				}
			}
			
			if (aSAW) {
				giveAnAnswer = 1; // Cats upset that player is ignorant of alastair's notebook
			}
			else {
				giveAnAnswer = 0; // Cats normal relationship
			}
			break;
		case "CALikesP":
			// Reads kind toward the player from another manager's entry, not the current one. Only
			// the first entry with that name counts, and if none is found the answer stays 0.
			foreach (clsManager mngr1 in allManagers1) {
				if (mngr1.mngrName == "Alastair") {
					int sF =mngr1.managerAI.AIReturnResult(who, "kind", false, true);
					if (sF <= 1) {
						giveAnAnswer = 1;
					} else if (sF == 2) {
						int whichOne = Random.Range(0,2);
						giveAnAnswer = whichOne;
					}
					else if (sF >= 3) {
						giveAnAnswer = 0;
					}
					break;
				}
			}
			break;
		case "JKnows":
			Debug.Log("Here at JKnows");
			bool jRAJK = false; // Peoria rules?
			bool jTAJK = false; // Peoria tip?
			
			foreach (clsManager mngr1 in allManagers1) {
				if (mngr1.mngrName == "Peoria") {
					allMems = new string[5];
					mngr1.managerMem.MemRetAllStories(ref allMems, false);
					// Reads another manager's memories: only "rules" gives 0, only "advice" gives
					// 1, and both or neither gives 0 or 1 at random.
					foreach (string mem in allMems) {
						if (mem.Contains("rules")) {
							jRAJK = true;
						}
						
						if (mem.Contains("advice")) {
							jTAJK = true;
						}
					}
					break;
				}
			}
			
			if ((jRAJK) && (!jTAJK)) {
				giveAnAnswer = 0;
			} else if ((!jRAJK) && (jTAJK)) {
				giveAnAnswer = 1;
			}
			else {
				int whichOne = Random.Range(0,2);
				giveAnAnswer = whichOne;
			}
			break;
		case "JWins":
			Debug.Log("Here at JWins");
			bool dWinsAJK = this.GetComponent<Standings>().GetWLVs("Dots", "Circles");
			
			if (dWinsAJK) {
				giveAnAnswer = 0;
			}
			else {
				giveAnAnswer = 1;
			}
			break;
		case "JLikes":
			Debug.Log("Here at JLikes");
			gi = manager.managerAI.AIReturnResult(who,"kind",false, true);
			
			if (gi <= 1) {
				giveAnAnswer = 0;
			} else if (gi == 2) {
				int whichOne = Random.Range(0,2);
				giveAnAnswer = whichOne;
			}
			else if (gi >= 3) {
				giveAnAnswer = 1;
			}
			
			break;
		case "MWins":
			Debug.Log("Here at MWins");
			float dashP = this.GetComponent<Standings>().ReturnTotalPoints("Dashes");
			float dotP = this.GetComponent<Standings>().ReturnTotalPoints("Dots");
			
			// Compares two teams' float point totals: 0 if the Dashes lead, 2 if the Dots lead,
			// and 1 on a tie.
			if (dashP > dotP) {
				giveAnAnswer = 0;
			}
			else if (dotP > dashP) {
				giveAnAnswer = 2;
			}
			else {
				giveAnAnswer = 1; // some other tie
			}
			break;
		case "MWinLikes":
			Debug.Log("Here at MWinLikes");
			dashP = this.GetComponent<Standings>().ReturnTotalPoints("Dashes");
			dotP = this.GetComponent<Standings>().ReturnTotalPoints("Dots");
			
			gi = manager.managerAI.AIReturnResult(who,"kind",false, true);
			
			// For example, both teams on 6 or more points with kind 2 gives 1; Dashes on 4 with
			// kind 3 gives 0. Kind below 2 always gives 2.
			if ((dashP >= 6f) && (dotP >= 6f) && (gi >= 2)) {
				giveAnAnswer = 1;
			}
			else if ((dashP < 6f) && (gi >= 2)) {
				giveAnAnswer = 0;
			}
			else {
				giveAnAnswer = 2;
			}
			
			break;
		case "PLikesWon":
			Debug.Log("Here at PLikesWon");
			
			bool dWinsAPLW = this.GetComponent<Standings>().GetWLVs("Dots", "Squares");
			int afLW = manager.managerAI.AIReturnResult(who,"kind",false, true);
			
			// spokeWk1 and spokeWk2 are the fields last computed by LoadManager, so the answer
			// depends on which manager branch set them last. If both are false the answer is 2;
			// otherwise a Dots win over the Squares gives 0, and a loss gives 1.
			if ((!spokeWk1) && (!spokeWk2)) {
				giveAnAnswer = 2;
			}
			else if (dWinsAPLW) {
				giveAnAnswer = 0;
			}
			else {
				giveAnAnswer = 1;
			}
			break;
		case "PLikesWon2":
			Debug.Log("Here at PLikesWon2");
			
			bool dWinsAPLW2 = this.GetComponent<Standings>().GetWLVs("Dots", "Squares");
			int afLW2 = manager.managerAI.AIReturnResult(who,"kind",false, true);
			
			// Kind below 2 gives 2 whatever the result; otherwise the Dots vs Squares result
			// decides between 0 and 1.
			if (afLW2 < 2) {
				giveAnAnswer = 2;
			}
			else if (dWinsAPLW2) {
				giveAnAnswer = 0;
			}
			else {
				giveAnAnswer = 1;
			}
			break;
		case "UPlNihilist":
			Debug.Log("Here at UPlNihilist");
			bool tWinsAUPN = this.GetComponent<Standings>().GetWLVs("Dots", "Terrapins");
			bool bPNihilist = false;
			allMems = new string[5];
			manager.managerMem.MemRetAllStories(ref allMems, false);
			foreach (string mem in allMems) {
				if ((mem.Contains("Player")) && (mem.Contains("nihilistic"))) {
					bPNihilist = true;
					break;
				}
			}

			// The match result is checked first: a Dots win over the Terrapins gives 0 even when a
			// nihilistic story exists, which would otherwise give 2.
			if (tWinsAUPN) {
				giveAnAnswer = 0;
			} else if (bPNihilist) {
				giveAnAnswer = 2;
			}
			else {
				giveAnAnswer = 1;
			}
			break;
		case "UPlWon":
			Debug.Log("Here at UPlWon");
			bool dWinsAUPW = this.GetComponent<Standings>().GetWLVs("Dots", "Squares");
			if (dWinsAUPW) {
				giveAnAnswer = 0;
			}
			else {
				giveAnAnswer = 1;
			}
			break;
		case "UHintGiven":
			Debug.Log("Here at UHintGiven");
			bool UhAUPW = false; // Hint pre; any?
			
			allMems = new string[5];
			manager.managerMem.MemRetAllStories(ref allMems, false);
			foreach (string mem in allMems) {
				// Matches the exact text that ChangePersonality's plusUHint stores when the week
				// is 2.
				if (mem.Contains("Player asked for hint in Week 2")) {
					UhAUPW = true;
					break;
				}
			}
			
			if (UhAUPW) {
				giveAnAnswer = 0;
			}
			else {
				giveAnAnswer = 1;
			}
			break;
		default:
			break;
		}
		Debug.Log("checking according to "+whichEffect.Substring(5)+"; returning: "+giveAnAnswer);
		return giveAnAnswer;
	}
	
	/// <summary>
	/// Adds "&lt;reason&gt; in week &lt;n&gt;" to the named manager's memory, tagged with the
	/// reason and week; these are the strings LoadManager scans for. For reason "left hanging" it
	/// also raises distrust and lowers kind and helpfulness. Only the first entry with that name is
	/// changed, and an unknown name or an empty list does nothing.
	/// </summary>
	public void SetFlagMem(string mngrName, string reason, int weekNum) {
		Debug.Log("SetFlagMem reached");
		
		foreach (clsManager mngr1 in allManagers1) {
			Debug.Log("SetFlagMem "+mngr1.mngrName);
			if (mngr1.mngrName == mngrName) {
				Debug.Log("SetFlagMem loop");
				mngr1.managerMem.AddWholeStory(reason + " in week "+weekNum,100f,new string[]{reason,"week "+weekNum},new string[]{"past"},new string[]{"none"});
				if (reason == "left hanging") {
					string who = "Player";
					mngr1.managerAI.AINoResult(who,"distrustful",true);
					mngr1.managerAI.AINoResult(who,"kind",false);
					mngr1.managerAI.AINoResult(who,"helpfulness",false);
					Debug.Log("SetFlagMem");
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// Returns the string "true" if any of the named manager's stories contains inMem, and an empty
	/// string otherwise, so callers compare text rather than a bool. Every entry with that name is
	/// searched, reusing one buffer.
	/// </summary>
	public string CheckMemory(string mngrName, string inMem) {
		string resultM = string.Empty;
		
		string[] allMems = new string[5];
		foreach (clsManager mngr1 in allManagers1) {
			if (mngr1.mngrName == mngrName) {
				Debug.Log("found coach name");
				mngr1.managerMem.MemRetAllStories(ref allMems, false);
				foreach (string mem in allMems) {
					Debug.Log(mem);
					if (mem.Contains(inMem)) {
						Debug.Log("it's true");
						resultM = "true";
						break;
					}
				}
			}
		}
		
		return resultM;
	}
	
	/// <summary>
	/// True if any entry with that name has mngrDrinks set; an unknown name gives false.
	/// </summary>
	public bool CheckDrinks(string mngrName) {
		bool returnResult = false;
		foreach (clsManager mngr1 in allManagers1) {
			if (mngr1.mngrName == mngrName) {
				Debug.Log("found manager name");
				if (mngr1.mngrDrinks) {
					returnResult = true;
				}
			}
		}
		return returnResult;
	}

	/// <summary>
	/// Applies the same three changes as ChangePersonality's minuRespect to every entry in
	/// allManagers1 whose name is not "Player".
	/// </summary>
	public void MinuRespectAll()
	{
		foreach (clsManager mngr1 in allManagers1) {
			if (mngr1.mngrName != "Player") {
				Debug.Log("lowering respect of "+mngr1.mngrName);
				mngr1.managerAI.AINoResult("Player","distrustful",true);
				mngr1.managerAI.AINoResult("Player","kind",false);
				mngr1.managerAI.AINoResult("Player","helpfulness",false);
			}
		}
	}
}
