/*
 * Drives coach conversations and the coach's personality model in a sports-season game. LoadCoach
 * picks a coach record from the list held by CoachXMLAIInterface, fills the talk panel and starts
 * a numbered dialogue. Dialogue effects come back as strings. ChangePersonality maps each one onto
 * trait or memory updates on the current coach, and CheckPersonality reduces traits, memories,
 * standings or SeasonManager flags to a small branch index. All of this works on the shared
 * `coach` field, while SetFlagMem, CheckMemory and MinuRespectAll search `allCoaches1`, which must
 * be loaded first. Panels are shown and hidden through their CanvasGroup alpha, interactable and
 * blocksRaycasts settings, and SeasonManager is told when a conversation or note is finished.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class CoachLoader : MonoBehaviour
{
	private GameObject pnlConvoBar;

	/// <summary>
	/// Current coach that every dialogue, ChangePersonality and CheckPersonality call works on.
	/// GetCoachInfo replaces it with a record from the shared list, so changes made through it
	/// reach that list entry, not a private copy.
	/// </summary>
	public clsCoach coach = new clsCoach ();
	int whichCoach;
	int currentConv;
	int weekNum;

	private GameObject bgPanel;
	private GameObject pnlBottomOnly;

	private GameObject UICoachTalk;
	private Text txtCoachTalkName;
	private Text txtCoachTalk;
	private GameObject imgCoachTalk;

	private GameObject UICoachNote;
	private Text txtCoachNoteTitle;
	private Text txtCoachNote;
	private GameObject imgCoachNote;

	/// <summary>
	/// Starts empty. GetCoachInfo and LoadAllCoachesList point it at
	/// CoachXMLAIInterface.allCoaches. Until one of them runs, SetFlagMem, CheckMemory and
	/// MinuRespectAll loop over nothing.
	/// </summary>
	private List<clsCoach> allCoaches1 = new List<clsCoach> ();

	static Dictionary<string, int> yesToThrowCoachID;

	static Dictionary<string, int> whichNumberPersonality;

	// Use this for initialization
	void Start ()
	{
		// GameObject.Find only returns active objects, so every UI element named here must be
		// active when the scene starts. For the text fields, a missing object makes GetComponent
		// throw at once.
		pnlConvoBar = GameObject.Find ("pnlConvoBar");

		bgPanel = GameObject.Find ("bgPanel");
		pnlBottomOnly = GameObject.Find ("pnlBottomOnly");
	
		UICoachTalk = GameObject.Find ("UICoachTalk");
		txtCoachTalkName = GameObject.Find ("txtCoachTalkName").GetComponent<Text> ();
		txtCoachTalk = GameObject.Find ("txtCoachTalk").GetComponent<Text> ();
		imgCoachTalk = GameObject.Find ("imgCoachTalk");

		UICoachNote = GameObject.Find ("UICoachNote");
		txtCoachNoteTitle = GameObject.Find ("txtCoachNoteTitle").GetComponent<Text> ();
		txtCoachNote = GameObject.Find ("txtCoachNote").GetComponent<Text> ();
		imgCoachNote = GameObject.Find ("imgCoachNote");
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/// <summary>
	/// Shows the conversation bar, resolves the coach, and may replace the requested dialogue
	/// number before starting it. Only coach 1 is handled. Any other number leaves the previous
	/// coach, name label and image in place but still plays convoNum.
	/// </summary>
	public void LoadCoach (int whichCoach, int whichDialogue = 1, bool addToText = false)
	{
		pnlConvoBar.GetComponent<CanvasGroup> ().alpha = 1;
		pnlConvoBar.GetComponent<CanvasGroup> ().interactable = true;
		pnlConvoBar.GetComponent<CanvasGroup> ().blocksRaycasts = true;

		// The week is read on every call, so the week-1 check below always uses the current season
		// state.
		weekNum = GetComponent<SeasonManager>().GetWeekNumber();

		int convoNum = whichDialogue;
		Debug.Log("whichDialogue: " + whichDialogue);
		switch (whichCoach) 
		{
		case 1:
			GetCoachInfo ("Coach Christine Uno");
			txtCoachTalkName.text = "Coach Christine Uno";
			imgCoachTalk.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Dots Coach Card");
			// In week 1 with the notebook unread, conversation 2 replaces whatever was asked for.
			// For example, LoadCoach(1, 5) in week 1 with NotebookRead() false plays dialogue 2.
			if (!GetComponent<SeasonManager> ().NotebookRead () && (weekNum == 1)) {
				convoNum = 2;
			}
			break;
		}

		Debug.Log("convoNum: " + convoNum);
		// GetCoachInfo must have run first, because TestDialogue reads coach.coachDialogue and
		// coach.coachName.
		TestDialogue (convoNum, addToText);
	}


	/// <summary>
	/// Starts a dialogue on the current coach's dialogue object. Init is called before
	/// bakeDialogue, and the conversation number is passed as an int to Init and as its string form
	/// to bakeDialogue. addToText is forwarded unchanged.
	/// </summary>
	public void TestDialogue (int convoNum, bool addToText = false)
	{
		Debug.Log ("TestDialogue, convoNum: " + convoNum);
		coach.coachDialogue.Init (convoNum, coach.coachName, coach.coachName, string.Empty);
		coach.coachDialogue.bakeDialogue (convoNum.ToString (), coach.coachName, string.Empty, 1, string.Empty, addToText);	
	}


	/// <summary>
	/// Linear search by exact name over the shared list. If several records match, the last one
	/// wins. If none match, `coach` keeps its previous value.
	/// </summary>
	void GetCoachInfo (string mngrName)
	{
		allCoaches1 = GetComponent<CoachXMLAIInterface>().allCoaches;

		foreach (clsCoach crch in allCoaches1) {
			if (crch.coachName == mngrName) {
				coach = crch;
			}
		}
	}

	/// <summary>
	/// Loads the shared list without changing `coach`. Call it before SetFlagMem, CheckMemory or
	/// MinuRespectAll if no coach has been loaded yet.
	/// </summary>
	public void LoadAllCoachesList ()
	{
		allCoaches1 = GetComponent<CoachXMLAIInterface>().allCoaches;
	}


	/// <summary>
	/// Ends a conversation that has no note. It hides the talk panel and conversation bar and hands
	/// control back to SeasonManager.DoneCoaches. The whichDialogue value is only logged.
	/// </summary>
	public void DoneDialogue (int whichDialogue)
	{
		UICoachTalk.GetComponent<CanvasGroup> ().alpha = 0;
		UICoachTalk.GetComponent<CanvasGroup> ().interactable = false;
		UICoachTalk.GetComponent<CanvasGroup> ().blocksRaycasts = false;

		pnlConvoBar.GetComponent<CanvasGroup> ().alpha = 0;
		pnlConvoBar.GetComponent<CanvasGroup> ().interactable = false;
		pnlConvoBar.GetComponent<CanvasGroup> ().blocksRaycasts = false;

		GetComponent<SeasonManager>().DoneCoaches();

		Debug.Log ("finished this Coach conversation " + whichDialogue);
	}

	/// <summary>
	/// Ends a conversation by showing the note panel instead of returning to the season.
	/// DoneCoaches is not called here; CoachNoteBtnClicked calls it once the note is dismissed.
	/// </summary>
	public void CoachNote (int whichDialogue)
	{
		UICoachTalk.GetComponent<CanvasGroup> ().alpha = 0;
		UICoachTalk.GetComponent<CanvasGroup> ().interactable = false;
		UICoachTalk.GetComponent<CanvasGroup> ().blocksRaycasts = false;

		pnlConvoBar.GetComponent<CanvasGroup> ().alpha = 0;
		pnlConvoBar.GetComponent<CanvasGroup> ().interactable = false;
		pnlConvoBar.GetComponent<CanvasGroup> ().blocksRaycasts = false;

		// The background panels are deactivated with SetActive rather than faded, and
		// CoachNoteBtnClicked reactivates them.
		bgPanel.SetActive(false);
		pnlBottomOnly.SetActive(false);

		UICoachNote.GetComponent<CanvasGroup> ().alpha = 1;
		UICoachNote.GetComponent<CanvasGroup> ().interactable = true;
		UICoachNote.GetComponent<CanvasGroup> ().blocksRaycasts = true;

		// The note body is built in steps with `+=`, and the `<i>` tags rely on rich text being
		// enabled on the Text component.
		txtCoachNoteTitle.text = "Note from Your Mom";
		txtCoachNote.text = "<i>This is a note Christine has found in her own files. It appears to be in your mother’s handwriting:</i>\n\n";
		txtCoachNote.text += "Cx: See Strat etc if unfound via notebook code.Thx!\n\n";
		txtCoachNote.text += "<i>There’s an attached note from Christine as well:</i>\n\n";

		txtCoachNote.text += "Found this in my coaching files from the week before your parents died. Not sure if it helps, but figured I should give it to you. –C\n\n";
		// The closing line depends on whether the notebook has been read, so the player is told
		// where the note can be seen again.
		if (GetComponent<SeasonManager>().NotebookRead()) {
			txtCoachNote.text += "<i>This note can now be found pasted on the last page of the Notebook</i>";
		} else {
			txtCoachNote.text += "<i>You can look at this note again by clicking \"View note\"</i>";
		}
		// Sets the note flag in SeasonManager so the note stays reachable after this panel closes.
		GetComponent<SeasonManager>().ChangeMumNote(true);

		Debug.Log ("finished this Coach conversation " + whichDialogue);
		Debug.Log ("lead to note");
	}

	/// <summary>
	/// Undoes CoachNote: hides the note panel, reactivates both background panels and only then
	/// calls DoneCoaches, completing the conversation.
	/// </summary>
	public void CoachNoteBtnClicked () {
		UICoachNote.GetComponent<CanvasGroup> ().alpha = 0;
		UICoachNote.GetComponent<CanvasGroup> ().interactable = false;
		UICoachNote.GetComponent<CanvasGroup> ().blocksRaycasts = false;

		bgPanel.SetActive(true);
		pnlBottomOnly.SetActive(true);

		GetComponent<SeasonManager>().DoneCoaches();
	}

	/// <summary>
	/// Passes straight through to the current coach's AI; it acts on whichever coach is loaded in
	/// `coach`.
	/// </summary>
	public void SavePersonality () {
		coach.coachAI.SavePersonalityAndInit();
	}

	/// <summary>
	/// Applies a named dialogue effect to the current coach. Trait effects call AINoResult for
	/// "Player" with a true or false flag. Memory effects add a story with AddWholeStory, using the
	/// same 100 value throughout. Some effects only set SeasonManager state. An unrecognised name
	/// changes nothing and is only logged.
	/// </summary>
	public void ChangePersonality (string whichEffect) {
		Debug.Log ("change " + coach.coachName);
		string playerName = string.Empty;
		// playerName stays empty for the memory-only and SeasonManager cases, and that shows up in
		// the closing log line.
		switch (whichEffect) {
		case "plusPity":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "sadness", true);
			coach.coachAI.AINoResult(playerName, "anxiety", true);
			coach.coachAI.AINoResult(playerName, "condescension", true);
			break;
		case "plusKind":
			playerName = "Player";
			int ffcResult = coach.coachAI.AIReturnResult(playerName, "affectionate", false, true);
			int slfhResult = coach.coachAI.AIReturnResult(playerName, "selfishness", false, true);
			// Friendship is the current coach's "affectionate" result minus its "selfishness"
			// result.
			int friendResult = ffcResult - slfhResult;
			Debug.Log("my friendship: " + friendResult);
			// Thresholds for raising "kind": above 2 it is applied twice, from -3 to 2 once, below
			// -3 not at all. Example: affectionate 4 and selfishness 1 give 3, so two calls; 1 and
			// 1 give 0, so one call.
			if (friendResult > 2) {
				coach.coachAI.AINoResult(playerName, "kind", true);
				coach.coachAI.AINoResult(playerName, "kind", true);
			} else if (friendResult >= -3) {
				coach.coachAI.AINoResult(playerName, "kind", true);
			}
			break;
		// Same friendship computation and thresholds as plusKind.
		case "plusKindA":
			playerName = "Player";
			ffcResult = coach.coachAI.AIReturnResult(playerName, "affectionate", false, true);
			slfhResult = coach.coachAI.AIReturnResult(playerName, "selfishness", false, true);
			friendResult = ffcResult - slfhResult;
			Debug.Log("my friendship: " + friendResult);
			if (friendResult > 2) {
				coach.coachAI.AINoResult(playerName, "kind", true);
				coach.coachAI.AINoResult(playerName, "kind", true);
			} else if (friendResult >= -3) {
				coach.coachAI.AINoResult(playerName, "kind", true);
			}
			break;
		// Same friendship computation and thresholds as plusKind.
		case "plusLike":
			playerName = "Player";
			ffcResult = coach.coachAI.AIReturnResult(playerName, "affectionate", false, true);
			slfhResult = coach.coachAI.AIReturnResult(playerName, "selfishness", false, true);
			friendResult = ffcResult - slfhResult;
			Debug.Log("my friendship: " + friendResult);
			if (friendResult > 2) {
				coach.coachAI.AINoResult(playerName, "kind", true);
				coach.coachAI.AINoResult(playerName, "kind", true);
			} else if (friendResult >= -3) {
				coach.coachAI.AINoResult(playerName, "kind", true);
			}
			break;
		// Mirror of plusKind with the flag false: below -2 it is applied twice, from -2 to 3 once,
		// above 3 not at all. Example: friendship -3 gives two calls, 2 gives one, 5 gives none.
		case "minuKind":
			playerName = "Player";
			ffcResult = coach.coachAI.AIReturnResult(playerName, "affectionate", false, true);
			slfhResult = coach.coachAI.AIReturnResult(playerName, "selfishness", false, true);
			friendResult = ffcResult - slfhResult;
			Debug.Log("my friendship: " + friendResult);
			if (friendResult < -2) {
				coach.coachAI.AINoResult(playerName, "kind", false);
				coach.coachAI.AINoResult(playerName, "kind", false);
			} else if (friendResult <= 3) {
				coach.coachAI.AINoResult(playerName, "kind", false);
			}
			break;
		case "minuKindA":
			playerName = "Player";
			ffcResult = coach.coachAI.AIReturnResult(playerName, "affectionate", false, true);
			slfhResult = coach.coachAI.AIReturnResult(playerName, "selfishness", false, true);
			friendResult = ffcResult - slfhResult;
			Debug.Log("my friendship: " + friendResult);
			if (friendResult < -2) {
				coach.coachAI.AINoResult(playerName, "kind", false);
				coach.coachAI.AINoResult(playerName, "kind", false);
			} else if (friendResult <= 3) {
				coach.coachAI.AINoResult(playerName, "kind", false);
			}
			break;
		case "minuLike":
			playerName = "Player";
			ffcResult = coach.coachAI.AIReturnResult(playerName, "affectionate", false, true);
			slfhResult = coach.coachAI.AIReturnResult(playerName, "selfishness", false, true);
			friendResult = ffcResult - slfhResult;
			Debug.Log("my friendship: " + friendResult);
			if (friendResult < -2) {
				coach.coachAI.AINoResult(playerName, "kind", false);
				coach.coachAI.AINoResult(playerName, "kind", false);
			} else if (friendResult <= 3) {
				coach.coachAI.AINoResult(playerName, "kind", false);
			}
			break;
		// The next cases apply fixed trait combinations with no friendship check.
		case "plusAnger":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "anger", true);
			break;
		case "plusRespect":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "distrustful", false);
			coach.coachAI.AINoResult(playerName, "kind", true);
			coach.coachAI.AINoResult(playerName, "helpfulness", true);
			break;
		// Has no trait calls. The method MinuRespectAll below is what applies a change to every
		// loaded coach.
		case "plusRespectAll":
			playerName = "Player";
			break;
		case "minuRespect":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "distrustful", true);
			coach.coachAI.AINoResult(playerName, "kind", false);
			coach.coachAI.AINoResult(playerName, "helpfulness", false);
			break;
		// Applies the same three trait calls as minuRespect, then stores a memory and sets the
		// thrown state in SeasonManager. The NotebookThrown case in CheckPersonality reads that
		// state.
		case "minuRespectThrow":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "distrustful", true);
			coach.coachAI.AINoResult(playerName, "kind", false);
			coach.coachAI.AINoResult(playerName, "helpfulness", false);
			coach.coachMem.AddWholeStory("Player threw away notebook", 100, new string[] {"Player", "notebook", "throwing"}, new string[] {"past"}, new string[] {"anger"});
			GetComponent<SeasonManager>().ChangeNotebookThrown();
			break;
		case "minuRespectAll":
			playerName = "Player";
			break;
		case "plusTrust":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "distrustful", false);
			break;
		case "minuTrust":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "distrustful", true);
			break;
		// Combines the minuRespect trio with the three plusPity traits.
		case "plusPityDisrespect":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "distrustful", true);
			coach.coachAI.AINoResult(playerName, "kind", false);
			coach.coachAI.AINoResult(playerName, "helpfulness", false);
			coach.coachAI.AINoResult(playerName, "sadness", true);
			coach.coachAI.AINoResult(playerName, "anxiety", true);
			coach.coachAI.AINoResult(playerName, "condescension", true);
			break;
		case "plusAngerDisrespect":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "distrustful", true);
			coach.coachAI.AINoResult(playerName, "kind", false);
			coach.coachAI.AINoResult(playerName, "helpfulness", false);
			coach.coachAI.AINoResult(playerName, "anger", true);
			break;
		case "plusKindPity":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "kind", true);
			coach.coachAI.AINoResult(playerName, "sadness", true);
			coach.coachAI.AINoResult(playerName, "anxiety", true);
			coach.coachAI.AINoResult(playerName, "condescension", true);
			break;
		case "plusDiscomfort":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "guilt", true);
			coach.coachAI.AINoResult(playerName, "distrustful", true);
			coach.coachAI.AINoResult(playerName, "anxiety", true);
			break;
		case "minuDiscomfort":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "guilt", false);
			coach.coachAI.AINoResult(playerName, "distrustful", false);
			coach.coachAI.AINoResult(playerName, "anxiety", false);
			break;
		case "plusDisappointment":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "annoyedWith", true);
			coach.coachAI.AINoResult(playerName, "anger", true);
			coach.coachAI.AINoResult(playerName, "helpfulness", false);
			break;
		case "plusDepression":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "anger", true);
			coach.coachAI.AINoResult(playerName, "sadness", true);
			coach.coachAI.AINoResult(playerName, "happiness", false);
			break;
		case "minuDepression":
			playerName = "Player";
			coach.coachAI.AINoResult(playerName, "anger", false);
			coach.coachAI.AINoResult(playerName, "sadness", false);
			coach.coachAI.AINoResult(playerName, "happiness", true);
			break;
		// The next cases only add a memory story and leave traits alone. The story text and tags
		// are what later substring searches in CheckPersonality and CheckMemory match against.
		case "plusATip":
			coach.coachMem.AddWholeStory("Gave player one tip", 100, new string[] {"Player", "tip"}, new string[] {"past"}, new string[] {"none"});
			Debug.Log("gave tip");
			break;
		case "plusPRules":
			coach.coachMem.AddWholeStory("Gave player rules", 100, new string[] {"Player", "rules"}, new string[] {"past"}, new string[] {"none"});
			Debug.Log("gave rules");
			break;
		case "plusPAdvice":
			coach.coachMem.AddWholeStory("Gave player advice", 100, new string[] {"Player", "advice"}, new string[] {"past"}, new string[] {"none"});
			Debug.Log("gave advice");
			break;
		// Stores the text "Player nihilistic", which contains both substrings the UPlNihilist
		// check searches for.
		case "plusNihilism":
			coach.coachMem.AddWholeStory("Player nihilistic", 100, new string[] {"Player", "nihilistic"}, new string[] {"past"}, new string[] {"none"});
			Debug.Log("Player nihilism");
			break;
		case "plusUGiveBack":
			coach.coachMem.AddWholeStory("Player owes me", 100, new string[] {"Player", "owes"}, new string[] {"past"}, new string[] {"none"});
			Debug.Log("Player owes Ursula");
			break;
		// Stores a memory first, then applies the same friendship-scaled lowering of "kind" as
		// minuKind.
		case "minuLikeUGive":
			coach.coachMem.AddWholeStory("Player refuses to pay for hint", 100, new string[] {"Player", "refuses"}, new string[] {"past"}, new string[] {"none"});
			playerName = "Player";
			ffcResult = coach.coachAI.AIReturnResult(playerName, "affectionate", false, true);
			slfhResult = coach.coachAI.AIReturnResult(playerName, "selfishness", false, true);
			friendResult = ffcResult - slfhResult;
			Debug.Log("my friendship: " + friendResult);
			if (friendResult < -2) {
				coach.coachAI.AINoResult(playerName, "kind", false);
				coach.coachAI.AINoResult(playerName, "kind", false);
			} else if (friendResult <= 3) {
				coach.coachAI.AINoResult(playerName, "kind", false);
			}
			Debug.Log("Player refuses to owe Ursula");
			break;
		// Stores a memory first, then applies the same friendship-scaled lowering of "kind" as
		// minuKind.
		case "minuAnLike":
			coach.coachMem.AddWholeStory("Player called me paranoid", 100, new string[] {"Player", "paranoid"}, new string[] {"past"}, new string[] {"none"});
			playerName = "Player";
			ffcResult = coach.coachAI.AIReturnResult(playerName, "affectionate", false, true);
			slfhResult = coach.coachAI.AIReturnResult(playerName, "selfishness", false, true);
			friendResult = ffcResult - slfhResult;
			Debug.Log("my friendship: " + friendResult);
			if (friendResult < -2) {
				coach.coachAI.AINoResult(playerName, "kind", false);
				coach.coachAI.AINoResult(playerName, "kind", false);
			} else if (friendResult <= 3) {
				coach.coachAI.AINoResult(playerName, "kind", false);
			}
			Debug.Log("Player called Anthony paranoid");
			break;
		// Stores a memory first, then applies the same friendship-scaled lowering of "kind" as
		// minuKind.
		case "minuAnLikePlus":
			coach.coachMem.AddWholeStory("Player was spiteful", 100, new string[] {"Player", "spiteful"}, new string[] {"past"}, new string[] {"none"});
			playerName = "Player";
			ffcResult = coach.coachAI.AIReturnResult(playerName, "affectionate", false, true);
			slfhResult = coach.coachAI.AIReturnResult(playerName, "selfishness", false, true);
			friendResult = ffcResult - slfhResult;
			Debug.Log("my friendship: " + friendResult);
			if (friendResult < -2) {
				coach.coachAI.AINoResult(playerName, "kind", false);
				coach.coachAI.AINoResult(playerName, "kind", false);
			} else if (friendResult <= 3) {
				coach.coachAI.AINoResult(playerName, "kind", false);
			}
			Debug.Log("Player called Anthony paranoid, was spiteful");
			break;

		// These last effects only change SeasonManager state.
		case "plusChangeEntries":
			GetComponent<SeasonManager>().ChangeEntries(true);
			break;
		case "plusMumsPapers":
			GetComponent<SeasonManager>().ChangeMumsPapers(true);
			break;
		case "plusOpenNotebook":
			GetComponent<SeasonManager>().OpenNotebook();
			break;
		}

		Debug.Log ("changing Coach according to " + whichEffect + ", player name " + playerName);
	}

	/// <summary>
	/// Turns an effect name into a branch index for the dialogue. The first five characters of
	/// whichEffect are skipped and the rest picks the rule, so the string must have at least five
	/// characters or Substring throws. Every case yields 0, 1 or 2, and an unrecognised suffix
	/// returns 0. wantChange and posChange are passed on to AIReturnResult, except where a case
	/// fixes them.
	/// </summary>
	public int CheckPersonality (string whichEffect, bool wantChange, bool posChange = true) {
		Debug.Log ("check " + coach.coachName);
		Debug.Log("which effect: " + whichEffect);
		int returnInt = 0;
		string playerName = "Player";
		switch (whichEffect.Substring(5)) 
		{
		// Pity is the average of sadness and anxiety, using integer division. Example: kind 3,
		// anger 1, sadness 3, anxiety 2 gives pity 2; kind beats anger and is at least pity, so
		// the result is 0. When kind equals anger, the anger branch decides.
		case ("KAP"):
			int kindResult = coach.coachAI.AIReturnResult(playerName, "kind", wantChange, true);
			int angerResult = coach.coachAI.AIReturnResult(playerName, "anger", wantChange, true);
			int sadnessResult = coach.coachAI.AIReturnResult(playerName, "sadness", wantChange, true);
			int anxietyResult = coach.coachAI.AIReturnResult(playerName, "anxiety", wantChange, true);
			int pityResult = (sadnessResult + anxietyResult) / 2;
			if (kindResult > angerResult) {
				if (kindResult >= pityResult) {
					returnInt = 0;
				} else {
					returnInt = 2;
				}
			} else if (angerResult >= pityResult) {
				returnInt = 1;
			} else {
				returnInt = 2;
			}
			break;
		case ("KAPAlt"):
			
			break;
		// Anger bands: 1 or less gives 0, 2 to 3 gives 1, above 3 gives 2.
		case ("Anger"):
			angerResult = coach.coachAI.AIReturnResult(playerName, "anger", wantChange, posChange);
			if (angerResult <= 1) {
				returnInt = 0;
			} else if ((angerResult > 1) && (angerResult <= 3)) {
				returnInt = 1;
			} else {
				returnInt = 2;
			}
			break;
		// The "distrustful" value maps as follows: 1 or less gives 0, 3 or more gives 1. At
		// exactly 2, Random.Range(0, 2) picks 0 or 1, since the int upper bound is exclusive.
		case ("Trust"):
			int trustResult = coach.coachAI.AIReturnResult(playerName, "distrustful", wantChange, posChange);
			if (trustResult <= 1) {
				returnInt = 0;
			} else if (trustResult == 2) {
				returnInt = UnityEngine.Random.Range (0, 2);
			} else if (trustResult >= 3) {
				returnInt = 1;
			} 
			break;
		// Inverse of the Trust mapping, applied to "kind": 1 or less gives 1, 3 or more gives 0,
		// and exactly 2 is a random 0 or 1.
		case ("Like"):
			kindResult = coach.coachAI.AIReturnResult(playerName, "kind", wantChange, posChange);
			if (kindResult <= 1) {
				returnInt = 1;
			} else if (kindResult == 2) {
				returnInt = UnityEngine.Random.Range (0, 2);
			} else if (kindResult >= 3) {
				returnInt = 0;
			}
			break;
		// posChange is flipped before "distrustful" is read, so that trait is queried with the
		// opposite flag to "kind". Score = kind - 1.5 × distrust. Example: kind 2 and distrust 2
		// give -1, which falls in the open range (-3, 1) and returns 1.
		case ("TrustLike"):
			kindResult = coach.coachAI.AIReturnResult(playerName, "kind", wantChange, posChange);
			posChange = !posChange;
			trustResult = coach.coachAI.AIReturnResult(playerName, "distrustful", wantChange, posChange);
			float kindTrust = kindResult - (trustResult * 1.5f);
			if (kindTrust <= -3) {
				returnInt = 2;
			} else if ((kindTrust > -3) && (kindTrust < 1)) {
				returnInt = 1;
			} else if (kindTrust >= 1) {
				returnInt = 0;
			} 
			break;
		// Weights kind instead: score = 1.5 × kind - distrust, again with the flag flipped for
		// distrust. Example: kind 2 and distrust 0 give 3, which returns 0. A score of -1 or less
		// returns 2.
		case ("LikeTrust"):
			kindResult = coach.coachAI.AIReturnResult(playerName, "kind", wantChange, posChange);
			posChange = !posChange;
			trustResult = coach.coachAI.AIReturnResult(playerName, "distrustful", wantChange, posChange);
			kindTrust = (kindResult * 1.5f) - trustResult;
			if (kindTrust <= -1) {
				returnInt = 2;
			} else if ((kindTrust > -1) && (kindTrust < 3)) {
				returnInt = 1;
			} else if (kindTrust >= 3) {
				returnInt = 0;
			} 
			break;

		// Sums annoyedWith, anger and demanding. A sum of 4 or less gives 0, 8 or more gives 1,
		// and 5 to 7 gives a random 0 or 1.
		case ("Frustration"):
			int disappResult = coach.coachAI.AIReturnResult(playerName, "annoyedWith", wantChange, posChange);
			angerResult = coach.coachAI.AIReturnResult(playerName, "anger", wantChange, posChange);
			int demandResult = coach.coachAI.AIReturnResult(playerName, "demanding", wantChange, posChange);
			int frustration = disappResult + angerResult + demandResult;
			if (frustration <= 4) {
				returnInt = 0;
			} else if ((frustration > 4) && (frustration < 8)) {
				returnInt = UnityEngine.Random.Range (0, 2);
			} else if (frustration >= 8) {
				returnInt = 1;
			} 
			break;

		// Respect = kind + helpfulness - distrust, with the flag flipped only for distrust.
		// Example: 2 + 2 - 0 = 4, which falls in the range 0 to 4 and returns 1. A score of 5 or
		// more returns 2, and -1 or less returns 0.
		case ("Respect"):
			kindResult = coach.coachAI.AIReturnResult(playerName, "kind", wantChange, posChange);
			int helpResult = coach.coachAI.AIReturnResult(playerName, "helpfulness", wantChange, posChange);
			posChange = !posChange;
			trustResult = coach.coachAI.AIReturnResult(playerName, "distrustful", wantChange, posChange);
			int respect = kindResult + helpResult - trustResult;
			if (respect >= 5) {
				returnInt = 2;
			} else if ((respect > -1) && (respect < 5)) {
				returnInt = 1;
			} else if (respect <= -1) {
				returnInt = 0;
			} 
			break;
		// Three bands: 3 or more gives 0, exactly 2 gives 1, 1 or less gives 2. Helpful2 below
		// merges the lower two bands into 1.
		case ("Helpful"):
			helpResult = coach.coachAI.AIReturnResult(playerName, "helpfulness", wantChange, posChange);
			Debug.Log("Helpful: " + helpResult);
			if (helpResult >= 3) {
				returnInt = 0;
			} else if (helpResult == 2) {
				returnInt = 1;
			} else if (helpResult <= 1) {
				returnInt = 2;
			}
			break;
		case ("Helpful2"):
			helpResult = coach.coachAI.AIReturnResult(playerName, "helpfulness", wantChange, posChange);
			Debug.Log("Helpful: " + helpResult);
			if (helpResult >= 3) {
				returnInt = 0;
			} else {
				returnInt = 1;
			}
			break;

		case ("NotebookThrown"):
			if (GetComponent<SeasonManager> ().NotebookThrown () == 0)
			{
				if (GetComponent<SeasonManager> ().CabinetOpen ())
				{
					returnInt = 0;
				} 
				else 
				{
					returnInt = 0;
				}
			} 
			else if (GetComponent<SeasonManager> ().NotebookThrown () == 1)
			{
				returnInt = 2;
			}
			Debug.Log ("here at notebook, returning " + returnInt);
			break;
		// Open cabinet gives 0, closed gives 1.
		case ("Cabinet"):
			if (GetComponent<SeasonManager> ().CabinetOpen ()) {
				returnInt = 0;
			} 
			else 
			{
				returnInt = 1;
			}
			break;
		// A "distrustful" value of 2 or less gives 1, anything higher gives 0.
		case ("CTrust"):
			if (coach.coachAI.AIReturnResult (playerName, "distrustful", wantChange, posChange) <= 2) {
				returnInt = 1;
			} else {
				returnInt = 0;
			}
			break;
		// Any positive CheckDrinks3 count gives 0; otherwise the result is 2.
		case ("Anthony"):
			if (GetComponent<SeasonManager> ().CheckDrinks3 () > 0) {
				returnInt = 0;
			} else {
				returnInt = 2;
			}
			break;
		case ("AKind"):
			Debug.Log ("Here at AKind");
			returnInt = 1;
			break;
		case ("AKindMur"):
			Debug.Log ("Here at AKindMur");
			returnInt = 1;
			break;

		// Combines a match result from Standings with two scans of the coach's memories.
		case ("AlastairWk3Reply"):
			bool jckWon = GetComponent<Standings> ().GetWLVs ("Dots", "Circles");
				bool didTip = false;
				// Starts true and is cleared when a memory contains both "left hanging" and "week
				// 2". SetFlagMem builds story text such as "left hanging in week 2", which
				// contains both substrings.
				bool didLeaveHanging = true;
				string[] allMemories = new string[5];
				coach.coachMem.MemRetAllStories (ref allMemories, false);
				foreach (string aMemory in allMemories) {
					if (aMemory.Contains ("tip")) {
						didTip = true;
					}
					if (aMemory.Contains ("left hanging") && aMemory.Contains ("week 2")) {
						didLeaveHanging = false;
					}
				}
			// Outcomes: win, tip and flag still true give 0; win, tip and flag cleared give 1; no
			// win but a tip gives 1; no tip gives 2.
			if (jckWon && didTip) {
					if (didLeaveHanging) {
						returnInt = 0;
					} else {
						returnInt = 1;
					}
				} else if (!jckWon && didTip) {
					returnInt = 1;
				} else {
					returnInt = 2;
				}
			Debug.Log ("Here at AlastairWk3Reply; reply is " + returnInt);
			break;

		case ("AnWin"):
			Debug.Log ("Here at AnWin");
			bool anWon = GetComponent<Standings> ().GetWLVs ("Dots", "Terrapins");
				if (anWon) {
					returnInt = 0;
				} else {
					returnInt = 1;
				}
			break;

		// Two-way branch on a team's total points from Standings: 6 or more gives 1, fewer gives
		// 0.
		case ("AnRecord"):
			Debug.Log ("Here at AnRecord");
			float anWins = GetComponent<Standings> ().ReturnTotalPoints ("Dogs");
			if (anWins >= 6) {
				returnInt = 1;
			} else {
				returnInt = 0;
			}
			break;
		case ("PlRecord"):
			Debug.Log ("Here at PlRecord");
			returnInt = 1;
			break;
		// Returns 1 when GetWLVs returns true for this pair, otherwise 0.
		case ("CResult"):
			Debug.Log ("Here at CResult");
			bool cdhLost = GetComponent<Standings> ().GetWLVs ("Dots", "Squares");
				if (cdhLost) {
					returnInt = 1;
				} else {
					returnInt = 0;
				}
			break;
		// Returns 1 as soon as one memory contains both substrings; otherwise 0.
		case ("CLies"):
			Debug.Log ("Here at CLies");
			bool lied = false;
			allMemories = new string[5];
			coach.coachMem.MemRetAllStories (ref allMemories, false);
			foreach (string aMemory in allMemories) {
				if (aMemory.Contains("spoke") && aMemory.Contains("Alastair"))
				{
					lied = true;
					break;
				}
			}
			if (lied)
			{
				returnInt = 1;
			}
			else
			{
				returnInt = 0;
			}
			break;

				case ("JWins"):
					Debug.Log ("Here at JWins");
					bool jcWon = GetComponent<Standings> ().GetWLVs ("Dots", "Circles");
					if (jcWon) {
						returnInt = 0;
					} else {
						returnInt = 1;
					}
					break;

				// Always reads "kind" with fixed arguments (false, true) and ignores wantChange
				// and posChange. It uses the Trust-style bands: 1 or less gives 0, 2 gives a
				// random 0 or 1, 3 or more gives 1.
				case ("JLikes"):
					Debug.Log ("Here at JLikes");
					int kindResultA = coach.coachAI.AIReturnResult(playerName, "kind", false, true);
					if (kindResultA <= 1) {
						returnInt = 0;
					} else if (kindResultA == 2) {
						returnInt = UnityEngine.Random.Range (0, 2);
					} else if (kindResultA >= 3) {
						returnInt = 1;
					}
					break;

				// Compares two teams' point totals. The first team ahead gives 0, the second ahead
				// gives 2, and a tie gives 1.
				case ("MWins"):
					Debug.Log ("Here at MWins");
					float twWins = GetComponent<Standings> ().ReturnTotalPoints ("Dashes");
					float dhpWins = GetComponent<Standings> ().ReturnTotalPoints ("Dots");
					if (twWins > dhpWins) {
						returnInt = 0;
					} else if (dhpWins > twWins) {
						returnInt = 2;
					} else {
						returnInt = 1;
					}
					break;

				// Example: first team 7 points, second 5, kind 3. The first test fails because 5 <
				// 6, the second fails because 7 is not below 6, so the result is 2. Kind below 2
				// always gives 2.
				case ("MWinLikes"):
					Debug.Log ("Here at MWinLikes");
					twWins = GetComponent<Standings> ().ReturnTotalPoints ("Dashes");
					dhpWins = GetComponent<Standings> ().ReturnTotalPoints ("Dots");
					kindResultA = coach.coachAI.AIReturnResult(playerName, "kind", false, true);
					if ((twWins >= 6) && (dhpWins >= 6) && (kindResultA >= 2)) {
						returnInt = 1;
					} else if ((twWins < 6) && (kindResultA >= 2)) {
						returnInt = 0;
					} else {
						returnInt = 2;
					}
					break;

				// Kind of 1 or less gives 2 whatever the match result. Otherwise a win gives 0 and
				// a loss gives 1.
				case ("PLikesWon"):
					Debug.Log ("Here at PLikesWon");
					bool pcdWon = GetComponent<Standings> ().GetWLVs ("Dots", "Squares");
					kindResultA = coach.coachAI.AIReturnResult(playerName, "kind", false, true);
					if (kindResultA <= 1) {
						returnInt = 2;
					} else if (kindResultA >= 2) {
						if (pcdWon) {
							returnInt = 0;
						} else {
							returnInt = 1;
						}
					}
					break;

				// The match result takes priority: a win gives 0 even if a nihilism memory exists.
				// Without a win, a memory containing "Player" and "nihilistic" gives 2, otherwise
				// 1.
				case ("UPlNihilist"):
					Debug.Log ("Here at UPlNihilist");
					bool tsWon = GetComponent<Standings> ().GetWLVs ("Dots", "Terrapins");
					bool isNihilist = false;
					allMemories = new string[5];
					coach.coachMem.MemRetAllStories (ref allMemories, false);
					foreach (string aMemory in allMemories) {
						if (aMemory.Contains("Player") && aMemory.Contains("nihilistic"))
						{
							isNihilist = true;
							break;
						}
					}
					if (tsWon) {
						returnInt = 0;
					} else if (isNihilist) {
						returnInt = 2;
					} else {
						returnInt = 1;
					}
					break;

				case ("UPlWon"):
					Debug.Log ("Here at UPlWon");
					pcdWon = GetComponent<Standings> ().GetWLVs ("Dots", "Squares");
						if (pcdWon) {
							returnInt = 0;
						} else {
							returnInt = 1;
						}
					break;
		
		// Either condition is enough: the office flag or a positive drinks count gives 0;
		// otherwise 1.
		case ("AnthonyTold"):
			Debug.Log("Here at AnthonyTold");
			Debug.Log("AOffice: " + GetComponent<SeasonManager>().CheckAOffice());
			if (GetComponent<SeasonManager>().CheckAOffice() || GetComponent<SeasonManager>().CheckDrinks3() > 0)
			{
				returnInt = 0;
			}
			else
			{
				returnInt = 1;
			}
			break;

		// Any positive drinks count gives 0 if the cabinet is open or 1 if it is closed. With no
		// drinks the result is 2, whatever the cabinet state.
		case ("CabinetDrink"):
			Debug.Log("Here at AnthonyTold");
			Debug.Log("AOffice: " + GetComponent<SeasonManager>().CheckAOffice());
			if (GetComponent<SeasonManager>().CabinetOpen() && GetComponent<SeasonManager>().CheckDrinks3() > 0)
			{
				returnInt = 0;
			}
			else if (!GetComponent<SeasonManager>().CabinetOpen() && GetComponent<SeasonManager>().CheckDrinks3() > 0)
			{
				returnInt = 1;
			}
			else
			{
				returnInt = 2;
			}
			break;
		}
		Debug.Log("checking according to " + whichEffect.Substring(5) + "; returning: " + returnInt);
		return returnInt;
	}

	/// <summary>
	/// Acts on the named coach in allCoaches1, not on `coach`. The weekNum parameter hides the
	/// field of the same name, so the caller's week is what gets stored.
	/// </summary>
	public void SetFlagMem (string coachName, string reason, int weekNum) {
		Debug.Log ("SetFlagMem coach reached");
		foreach (clsCoach crch in allCoaches1) {		
			Debug.Log("SetFlagMem " + crch.coachName);

			if (crch.coachName == coachName) {
				Debug.Log ("SetFlagMem loop");
				// Example: reason "left hanging" and week 2 store "left hanging in week 2", tagged
				// "left hanging" and "week 2".
				crch.coachMem.AddWholeStory (reason + " in week " + weekNum, 100, new string[] {reason , "week " + weekNum }, new string[] {"past"}, new string[] {"none"});
				// Both "left hanging" reasons apply the same respect-lowering trio as minuRespect.
				// Any other reason only records the memory.
				if (reason == "left hanging") {
					string playerName = "Player";
					crch.coachAI.AINoResult(playerName, "distrustful", true);
					crch.coachAI.AINoResult(playerName, "kind", false);
					crch.coachAI.AINoResult(playerName, "helpfulness", false);	
					Debug.Log ("SetFlagMem coach");

				} 
				if (reason == "left players hanging") {
					string playerName = "Player";
					crch.coachAI.AINoResult(playerName, "distrustful", true);
					crch.coachAI.AINoResult(playerName, "kind", false);
					crch.coachAI.AINoResult(playerName, "helpfulness", false);	
					Debug.Log ("SetFlagMem coach");
				} 
				// Stops at the first coach with a matching name, so a duplicate name never
				// receives the flag twice.
				break;
			}
		}
	}

	/// <summary>
	/// Returns the string "true" if any memory of a coach with this name contains inMem, otherwise
	/// string.Empty. Callers must compare against "true" rather than parse a bool.
	/// </summary>
	public string CheckMemory (string coachName, string inMem) {
		string foundMem = string.Empty;
		string[] allMemories = new string[5];
		// The outer loop does not stop at the first matching coach, so duplicate names are all
		// searched. The inner break only ends the scan of one coach's memories.
		foreach (clsCoach crch in allCoaches1) {
			if (crch.coachName == coachName) {
				Debug.Log ("found coach name");
				crch.coachMem.MemRetAllStories (ref allMemories, false);
				foreach (string aMemory in allMemories) {
					Debug.Log (aMemory);
					if (aMemory.Contains (inMem)) {
						Debug.Log ("it's true");
						foundMem = "true";
						break;
					}
				}
			}
		}
		return foundMem;
	}

	/// <summary>
	/// Applies the minuRespect trio to every coach in allCoaches1, whatever its name. With an
	/// unloaded list it does nothing.
	/// </summary>
	public void MinuRespectAll () {
		foreach (clsCoach crch in allCoaches1) {		
			Debug.Log ("lowering respect of " + crch.coachName);
			crch.coachAI.AINoResult("Player", "distrustful", true);
			crch.coachAI.AINoResult("Player", "kind", false);
			crch.coachAI.AINoResult("Player", "helpfulness", false);	
		}
	}
}
