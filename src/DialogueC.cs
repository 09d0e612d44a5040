/*
 * Loads the encrypted XML conversation tables from the persistent data folder. It decrypts the
 * table chosen by a character or conversation type and parses one conversation into DialogInfo
 * nodes keyed by branch ID. bakeDialogue walks from a given node: group nodes pick a branch
 * through CoachLoader personality checks, NPC text nodes follow their first link, and Self or
 * Interact Group nodes gather up to three player options, which all go to the player's
 * DrawDialogueC. ContinueBaking handles the player's pick by applying its effect, then either ends
 * the conversation on an exit node or re-enters bakeDialogue. Init must run first, and the display
 * and branch fields persist between calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.IO;
using UnityEngine.Events;
using System.Xml;
using System.Security.Cryptography;
using System.Text;
using System.Linq;

/// <summary>
/// A plain class rather than a component, so it holds no scene state of its own. It finds the
/// player and the "Main" object by lookup, and its fields carry the current conversation between
/// calls.
/// </summary>
public class DialogueC {
	/// <summary>
	/// One dialogue entry from the XML. thisBranch is its entry ID, and the string fields are
	/// filled from named Fields children in getXml.
	/// </summary>
	public class DialogInfo {
		public string thisConvID = string.Empty;
		public int thisBranch;
		public string title = string.Empty;
		public string description = string.Empty;
		public string menuText = string.Empty;
		public string dialogueText = string.Empty;
		public string moodText = string.Empty;
		public string affectText = string.Empty;
		public string innerVoiceText = string.Empty;
		/// <summary>
		/// Destination IDs of the entry's outgoing links, in document order, with 0 meaning no
		/// link. getXml writes one slot per link, so an entry may have at most three links.
		/// </summary>
		public int[] pResponseBranch = new int[3];
		public string myNPC = string.Empty;
		public string myAIBranch = string.Empty;
		public bool playerTextBubble = false;
		public bool textYes = false;
	}

	/// <summary>
	/// Found by tag in Init. Every draw goes through its DrawDialogueC component.
	/// </summary>
	private GameObject playerChar;
	private string playerTag;
	
	private string nameChar;
	
	// NPC' fields
	private string NPCText;
	private string NPCMood;
	private string NPCAffect;
	private string NPCIVoice;

	// Player' fields
	private string playerHead;
	private string playerText1;
	private string playerText2;
	private string playerText3;
	

	private string charName;

	// NPC path control variables
	private int currentBranch = 1;
	private int oldBranch = 1;
	/// <summary>
	/// For each shown option, the first link of that option's node, handed to DrawDialogueC
	/// alongside the option text.
	/// </summary>
	private int pResponseBranch1 = 0;
	private int pResponseBranch2 = 0;
	private int pResponseBranch3 = 0;
	/// <summary>
	/// menuText of each Interact Group option, indexed by option slot. ContinueBaking applies the
	/// entry for the effectNum it receives.
	/// </summary>
	private string[] persEffects = { string.Empty, string.Empty, string.Empty };
	private string[] innerVoices = { string.Empty, string.Empty, string.Empty };
	/// <summary>
	/// Only ever reset to -1 after a group choice in ContinueBaking.
	/// </summary>
	private int checkForResponse = -1;

	private string ConvID;
	private string myNPC;
	private string myAIBranch;
	/// <summary>
	/// Reused for every load; LoadXml replaces its previous content.
	/// </summary>
	private XmlDocument xmlDoc = new XmlDocument();
	
	private bool playerTextBubble = false;
	private bool textYes = false;
	/// <summary>
	/// Conversation number from Init, reported to CoachLoader by DoneDialogue and CoachNote.
	/// </summary>
	public int currConv = 0;

	private string NPCTag;
	private string currentPTitle = string.Empty;

	/// <summary>
	/// Nodes of the loaded conversation. Every lookup is Find on thisBranch, so with duplicate IDs
	/// the first entry wins, and an ID with no entry returns null, which the following member
	/// access then throws on.
	/// </summary>
	List<DialogInfo> NewDialog = new List<DialogInfo> ();

	private string chosenName;
	// For Idea Generation
	private System.Random random;
	private bool doneRandom = false;
	 
	/// <summary>
	/// ID of the last Self Group shown. A response link of -5 returns to it once in ContinueBaking.
	/// </summary>
	private int selfGroupNumber = 0;

	// Text storage until I can find a more suitable structure
	private string Peoria;
	private string Chester;
	private string Alastair;
	private string Jasmine;
	private string Magda;
	private string Anthony;
	private string Ursula;
	private string TradePlayer;

	/// <summary>
	/// The table text picked in getXml, replaced by its decrypted XML.
	/// </summary>
	private string temptxtXML;

	private string coachUno;

	private string filePath;

	/// <summary>
	/// Reads all tables, then parses conversation convName from one of them. convType, when given,
	/// picks the table instead of currTag. For example, Init(3, tag, plTag, "TradePlayer") loads
	/// the conversation with ID "3" from the TradePlayer table. Init must run before bakeDialogue,
	/// which needs playerChar, mngr and the filled node list.
	/// </summary>
	public void Init (int convName, string currTag, string plTag, string convType = "") {
		filePath = Application.persistentDataPath + "/Resources/Tables";
		Debug.LogError ("filePath: " + filePath);
		this.mngr = GameObject.Find ("Main");

		// The tables are read from disk on every Init. A missing file throws here, before any
		// conversation is loaded.
		coachUno = File.ReadAllText (filePath + "/CoachConvos.xml");
		Peoria = File.ReadAllText (filePath + "/PeoriaConvos.xml");
		Chester = File.ReadAllText (filePath + "/CatsConvos.xml");
		Alastair = File.ReadAllText (filePath + "/AlastairConvos.xml");
		Jasmine = File.ReadAllText (filePath + "/JasmineConvos.xml");
		Magda = File.ReadAllText (filePath + "/MagdaConvos.xml");
		Ursula = File.ReadAllText (filePath + "/UrsulaConvos.xml");
		Anthony = File.ReadAllText (filePath + "/AnthonyConvos.xml");
		TradePlayer = File.ReadAllText (filePath + "/TradePlayer.xml");

		// getXml only appends, so the previous conversation's nodes are removed first.
		NewDialog.Clear ();
		if (convType == string.Empty) {
			getXml (convName.ToString (), currTag);
		} else {
			getXml (convName.ToString (), convType);
		}
		// These are set after parsing; getXml does not use them.
		currConv = convName;
		NPCTag = currTag;
		playerTag = plTag;
		// FindWithTag returns one active object with that tag, or null if none exists.
		playerChar = GameObject.FindWithTag (playerTag);
		
		this.mngr = GameObject.Find ("Main");
	}

	/// <summary>
	/// Kept across ContinueBaking calls so a later "checFKAPAlt" check can compare against the
	/// result of an earlier non-Alt check.
	/// </summary>
	private int myOwnChoice;
	private int myAltChoice;
	
	GameObject mngr;


	/// <summary>
	/// Passed unchanged to every DrawText call made from bakeDialogue.
	/// </summary>
	private bool addText = false; 
	
	/// <summary>
	/// Shows one step starting at node SubBranch. A group node first resolves to one of its
	/// destinations through a personality check. An NPC text node sets the NPC fields and moves to
	/// its first link, and the node reached there, if it is a Self or Interact Group, fills the
	/// player header and options. The result is always drawn once at the end.
	/// </summary>
	public void bakeDialogue (string ConversationID, string NPC, string AIBranch, int SubBranch, string typeTalk = "", bool addToText = false) {
		addText = addToText;
		ConvID = ConversationID;
		charName = NPC;
		myNPC = NPC;
		myAIBranch = AIBranch;
		currentBranch = SubBranch;
		oldBranch = currentBranch;
		currentPTitle = string.Empty;
		Debug.Log ("ConvID: " + ConvID + ", branch: " + currentBranch);
		// SubBranch must be an existing entry ID; otherwise curDialog is null and the title test
		// below throws.
		DialogInfo curDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
		DialogInfo nextDialog = curDialog;

		// CLEAR OUT BUBBLES IF CONTINUE WAS SELECTED
		if (curDialog.title == "99") { // Continue
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
			playerHead = string.Empty;
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			charName = string.Empty;
			playerTextBubble = false;
			textYes = false;
		}

		string[] randomWords = { string.Empty, string.Empty, string.Empty};
		int[] potentialReturn = new int[3];

		// IGNORE NARRATIVE INTERACTION FOR THIS ONE, DEALS ONLY WITH IDEA GENERATION
		if (curDialog.title == "NPCTextGroup") { // Misc Idea Generation
			Debug.Log ("do we get here to the npctextgroup?");
			// if don't have random yet, get now
			if (doneRandom == false) {
				random = new System.Random(); 
				doneRandom = true;
			}

			// if first random exists
			if (curDialog.pResponseBranch[0] != 0) {
				currentBranch = curDialog.pResponseBranch[0];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				randomWords[0] = nextDialog.description;
				potentialReturn[0] = currentBranch;
			}

			// if second random exists
			if (curDialog.pResponseBranch[1] != 0) {
				currentBranch = curDialog.pResponseBranch[1];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				randomWords[1] = nextDialog.description;
				potentialReturn[1] = currentBranch;
			} else if ( curDialog.pResponseBranch[1] == 0 ) {
				randomWords[1] = string.Empty;
				potentialReturn[1] = 0;
			}

			// if third random exists
			if (curDialog.pResponseBranch[2] != 0) {
				currentBranch = curDialog.pResponseBranch[2];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				randomWords[2] = nextDialog.description;
				potentialReturn[2] = currentBranch;
			} else if (curDialog.pResponseBranch[2] == 0) {
				randomWords[2] = string.Empty;
				potentialReturn[2] = 0;
			}
			// With empty menuText or a "plus" prefix the first candidate is taken. A "chec" text
			// sends the fifth character's 'T' test as a flag to CheckPersonality. The Substring
			// calls need menuText to be at least four characters, or five for "chec".
			int myChoice = 0;
			if (curDialog.menuText != string.Empty) {
				if (curDialog.menuText.Substring(0,4) == "chec") {
					if (curDialog.menuText.Substring(4, 1) == "T"){
						myChoice = mngr.GetComponent<CoachLoader> ().CheckPersonality(curDialog.menuText, true, true);
					} else {
						myChoice = mngr.GetComponent<CoachLoader> ().CheckPersonality(curDialog.menuText, false, true);
					}
				} else if (curDialog.menuText.Substring(0,4) == "plus") { // PLUS
				}
			} else {
			} 		
			// The returned index must be 0 to 2. Choosing a slot whose link was 0 looks up branch
			// 0. oldBranch is synced so the reload check below does not fire again for this node.
			currentBranch = potentialReturn[myChoice];
			oldBranch = currentBranch;
			curDialog = NewDialog.Find(d => d.thisBranch == potentialReturn[myChoice]);
		}

		// THIS IS THE NARRATIVE PORTION IF GROUP COULD NOT FIND
		if (curDialog.title == "NPCText" || curDialog.title == "NPCContinueText") {
			NPCText = curDialog.dialogueText;
			NPCAffect = curDialog.affectText;
			NPCMood = curDialog.moodText;
			NPCIVoice = curDialog.innerVoiceText;
			currentBranch = curDialog.pResponseBranch[0];

			Debug.Log ("current branch changed to : " + currentBranch);
			nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
		} else {
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
		}
		// Loads the node reached by following a link above, which is where a group after an NPC
		// line gets handled.
		if (currentBranch != oldBranch) {
			curDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
			oldBranch = currentBranch;
		}

		Debug.Log(" and title is: " + curDialog.title);

		// A Self Group offers options without NPC interaction. Its ID is remembered for a later -5
		// link, and currentPTitle is set only here, so DrawDialogueC receives "Self Group" as the
		// title.
		if (curDialog.title == "Self Group") { //option interact self response
			// set earlier towards the group number
			selfGroupNumber = currentBranch;
			playerHead = curDialog.description;
			currentPTitle = curDialog.title;

			// first text bubble, player interaction dialog option

			if (curDialog.pResponseBranch[0] != 0) { // 1
				currentBranch = curDialog.pResponseBranch[0];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				playerText1 = nextDialog.dialogueText;
				pResponseBranch1 = nextDialog.pResponseBranch[0];
				innerVoices[0] = nextDialog.innerVoiceText;

			}

			if (curDialog.pResponseBranch[1] != 0) { // 2
				currentBranch = curDialog.pResponseBranch[1];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				playerText2 = nextDialog.dialogueText;
				pResponseBranch2 = nextDialog.pResponseBranch[0];
				innerVoices[1] = nextDialog.innerVoiceText;

			}

			if (curDialog.pResponseBranch[2] != 0) { // 3
				currentBranch = curDialog.pResponseBranch[2];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				playerText3 = nextDialog.dialogueText;
				pResponseBranch3 = nextDialog.pResponseBranch[0];
				innerVoices[2] = nextDialog.innerVoiceText;

			}
			// currentBranch ends at the last option node visited, and oldBranch follows it.
			oldBranch = currentBranch;

			playerTextBubble = false;
			textYes = true;

		} else if (curDialog.title == "Interact Group") { // option interact with NPC response
			// Player dialogue field
			playerHead = curDialog.description;
			// player response choices

			// first text bubble, player interaction dialog option
			if (curDialog.pResponseBranch[0] != 0) { // 1
				currentBranch = curDialog.pResponseBranch[0];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				pResponseBranch1 = nextDialog.pResponseBranch[0];
				persEffects[0] = nextDialog.menuText; // path effects
				innerVoices[0] = nextDialog.innerVoiceText;
				Debug.Log ("personality effect: " + persEffects[0]);
				// A "Continue ..." first option blanks the other two slots. The slot 2 and slot 3
				// blocks below refill them when links exist, and the option itself is shown as
				// "Continue".
				if (nextDialog.dialogueText == "Continue ...") {
					playerText2 = string.Empty;
					playerText3 = string.Empty;
				}
				// This one name line picks an alternate wording and name when the player tag is
				// "Healer". The rewrite is made on the stored node itself, so it stays for later
				// visits until the list is reloaded.
				if (nextDialog.dialogueText == "I feel like my name is Kael.") {
					if (playerTag == "Healer") {
						nextDialog.dialogueText = "I feel like my name is Caela.";
						chosenName = "Caela";
					} else {
						chosenName = "Kael";
					}
				}
				if (nextDialog.dialogueText != "Continue ...") {
					playerText1 = nextDialog.dialogueText;

				} else {
					playerText1 = "Continue";
				}

			}

			// second, if exists, text bubble / player interaction dialog option 2
			if (curDialog.pResponseBranch[1] != 0) { // 2
				currentBranch = curDialog.pResponseBranch[1];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				playerText2 = nextDialog.dialogueText;
				pResponseBranch2 = nextDialog.pResponseBranch[0];
				persEffects[1] = nextDialog.menuText;
				innerVoices[1] = nextDialog.innerVoiceText;
				if (nextDialog.dialogueText == "Choose a name of my liking ...") {
				}
			}

			// third, if exists, text bubble / player interaction dialog option 3
			if (curDialog.pResponseBranch[2] != 0) { // 3
				currentBranch = curDialog.pResponseBranch[2];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				playerText3 = nextDialog.dialogueText;
				pResponseBranch3 = nextDialog.pResponseBranch[0];
				persEffects[2] = nextDialog.menuText;
				innerVoices[2] = nextDialog.innerVoiceText;
			}
			oldBranch = currentBranch;
			playerTextBubble = true;
			textYes = true;
		}

		// textYes is set only by the group branches above and cleared by the "99" reset, so
		// otherwise it keeps its value from the previous call. Both branches draw the same fields;
		// only the first also logs them.
		if (textYes) {
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				                    playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, addText);
			Debug.Log (textYes + NPCText + NPCMood + NPCAffect + NPCIVoice + playerHead + playerText1 + pResponseBranch1 + 
				playerText2 + pResponseBranch2 + playerText3 + pResponseBranch3 + charName + playerTextBubble + currentPTitle);
		} else {
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				                    playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, addText);
		}
	}

	/// <summary>
	/// Ignores its argument and draws an empty frame with no options, leaving every field
	/// untouched.
	/// </summary>
	public void bakeDialogue (bool textNo) {
		Debug.Log ("strange call" + playerChar.tag);
		playerChar.GetComponent<DrawDialogueC>().DrawText(false, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, false, string.Empty, false);
	}

	/// <summary>
	/// Called with the picked option's branch and slot number, from 1 to 3. It applies that slot's
	/// effect, then either finishes on an exit node or resolves a group and re-enters bakeDialogue
	/// at the resulting node.
	/// </summary>
	public void ContinueBaking(int newSubBranch, int effectNum) {
		Debug.Log(newSubBranch + " " + effectNum);

		// if response was an NPC effect
		if (effectNum == 1) {
			if (innerVoices[0] != string.Empty) {
			}
			Debug.Log("effect continued: " + persEffects[0]);
			if (persEffects[0] != string.Empty) {
				if (persEffects[0].Substring(0, 4) == "plus" || persEffects[0].Substring(0, 4) == "minu") { // PLUS or MINUS
					mngr.GetComponent<CoachLoader> ().ChangePersonality(persEffects[0]);
					Debug.Log("changeperson0");
				}
				else if (persEffects[0].Substring(0,4) == "chec") {
					Debug.Log("checkperson0");
				}
				
			}
		} else if (effectNum == 2) {
			if (innerVoices[1] != string.Empty) {
			}
			if (persEffects[1] != string.Empty) {
				if (persEffects[1].Substring(0, 4) == "plus" || persEffects[1].Substring(0, 4) == "minu") { // PLUS or MINUS
					mngr.GetComponent<CoachLoader> ().ChangePersonality(persEffects[1]);
					Debug.Log("changeperson1");
				}
				else if (persEffects[1].Substring(0,4) == "chec") {
					Debug.Log("checkperson1");
				}
				
			}
		} else if (effectNum == 3) {
			if (innerVoices[2] != string.Empty) {
			}
			if (persEffects[2] != string.Empty) {
				if (persEffects[2].Substring(0, 4) == "plus" || persEffects[2].Substring(0, 4) == "minu") { // PLUS or MINUS
					mngr.GetComponent<CoachLoader> ().ChangePersonality(persEffects[2]);
					Debug.Log("changeperson2");
				}
				else if (persEffects[2].Substring(0,4) == "chec") {
					Debug.Log("checkperson2");
				}
				
			}
		}
		effectNum = 0;
		// if next branch is supposed to be the selfgoupnumber, change accordingly
		if (newSubBranch == -5 && selfGroupNumber != 0) {
			newSubBranch = selfGroupNumber;
			selfGroupNumber = 0;
			Debug.Log ("selfGroupNumber = " + selfGroupNumber + "; new branch = " + newSubBranch);
		}
		int nbran = newSubBranch;
		// A branch with no entry yields null here, and the title test throws.
		DialogInfo curDialog = NewDialog.Find(d => d.thisBranch == newSubBranch);
		DialogInfo testDialog = curDialog;

		// reaching the end, so end
		if (curDialog.title == "Exit") {
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
			currentPTitle = string.Empty;
			playerHead = string.Empty;
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			charName = string.Empty;
			playerTextBubble = false;
			NewDialog.Clear();

			textYes = false;
			// Among the exits, this call appears only in the Exit, ExitAndAdvance and
			// ExitAndNotNote branches.
			playerChar.GetComponent<DrawDialogueC>().ChangeShowNPCText(true);
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, false);
			bool advance = false;
			Debug.Log("curDialog descrip: " + curDialog.description);
			if (curDialog.description != string.Empty) {
				if (curDialog.description == "StartTimer") {
					Debug.Log("turned timer on");
				}
				if (curDialog.description == "Repeat") {
					advance = false;
					Debug.Log("Repeat, don't advance");
				}
				
			}
			Debug.Log ("finished conversation " + currConv);

			// Only Exit and ExitAndNotNote report the finished conversation to CoachLoader.
			GameObject.Find("Main").GetComponent<CoachLoader>().DoneDialogue(currConv);
		} else if (curDialog.title == "ExitAndBlink") {
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
			playerHead = string.Empty;
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			charName = string.Empty;
			playerTextBubble = false;
			NewDialog.Clear();

			textYes = false;
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, false);
		} else if (curDialog.title == "ExitAndAdvance") {
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
			currentPTitle = string.Empty;
			playerHead = string.Empty;
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			charName = string.Empty;
			playerTextBubble = false;
			NewDialog.Clear();

			textYes = false;
			bool advance = false;
			playerChar.GetComponent<DrawDialogueC>().ChangeShowNPCText(true);
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, false);
			Debug.Log("curDialog descrip: " + curDialog.description);
			if (curDialog.description != string.Empty) {
				if (curDialog.description == "StartTimer") {
					Debug.Log("turned timer on");
				}
				if (curDialog.description == "Repeat") {
					advance = false;
					Debug.Log("Repeat, don't advance");
				}
				
			}
			Debug.Log ("finished conversation " + currConv);
		} else if (curDialog.title == "ExitAndTrade") {
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
			playerHead = string.Empty;
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			charName = string.Empty;
			playerTextBubble = false;
			NewDialog.Clear();

			textYes = false;
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, false);
		} else if (curDialog.title == "ExitAndDrink") {
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
			playerHead = string.Empty;
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			charName = string.Empty;
			playerTextBubble = false;
			NewDialog.Clear();

			textYes = false;
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, false);
		} else if (curDialog.title == "ExitTradeDrink") {
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
			playerHead = string.Empty;
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			charName = string.Empty;
			playerTextBubble = false;
			NewDialog.Clear();

			textYes = false;
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, false);
		} else if (curDialog.title == "ExitNoHints") {
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
			playerHead = string.Empty;
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			charName = string.Empty;
			playerTextBubble = false;
			NewDialog.Clear();

			textYes = false;
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, false);
		} else if (curDialog.title == "ExitAndOpenNote") {
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
			playerHead = string.Empty;
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			charName = string.Empty;
			playerTextBubble = false;
			NewDialog.Clear();

			textYes = false;
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, false);
			// Reports the conversation to CoachLoader's note handling after the view is cleared.
			GameObject.Find("Main").GetComponent<CoachLoader>().CoachNote(currConv);
		} else if (curDialog.title == "ExitAndNotNote") {
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
			currentPTitle = string.Empty;
			playerHead = string.Empty;
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			charName = string.Empty;
			playerTextBubble = false;
			NewDialog.Clear();

			textYes = false;
			bool advance = false;
			playerChar.GetComponent<DrawDialogueC>().ChangeShowNPCText(true);
			playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, false);
			Debug.Log("curDialog descrip: " + curDialog.description);
			if (curDialog.description != string.Empty) {
				if (curDialog.description == "StartTimer") {
					Debug.Log("turned timer on");
				}
				if (curDialog.description == "Repeat") {
					advance = false;
					Debug.Log("Repeat, don't advance");
				}
				
			}
			Debug.Log ("finished conversation " + currConv);

			GameObject.Find("Main").GetComponent<CoachLoader>().DoneDialogue(currConv);

		} else {
			string[] randomWords = { string.Empty, string.Empty, string.Empty};
			int[] potentialReturn = new int[3];
			Debug.Log("current title: " + curDialog.title);
			Debug.Log("current menu effect: " + curDialog.menuText);
			if (curDialog.title == "NPCTextGroup") {
				if (curDialog.pResponseBranch[0] != 0) {
					currentBranch = curDialog.pResponseBranch[0];
					testDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
					randomWords[0] = testDialog.description;
					potentialReturn[0] = currentBranch;
				}

				// if second random exists
				if (curDialog.pResponseBranch[1] != 0) {
					currentBranch = curDialog.pResponseBranch[1];
					testDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
					randomWords[1] = testDialog.description;
					potentialReturn[1] = currentBranch;
				} else if ( curDialog.pResponseBranch[1] == 0 ) {
					randomWords[1] = string.Empty;
					potentialReturn[1] = 0;
				}

				// if third random exists
				if (curDialog.pResponseBranch[2] != 0) {
					currentBranch = curDialog.pResponseBranch[2];
					testDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
					randomWords[2] = testDialog.description;
					potentialReturn[2] = currentBranch;
				} else if (curDialog.pResponseBranch[2] == 0) {
					randomWords[2] = string.Empty;
					potentialReturn[2] = 0;
				}
				int myChoice = 0;
		        // Any non-empty menuText other than "checFKAPAlt" is treated as a check. Its result is
		        // stored in myOwnChoice when the flag is not 'T'. The Alt check then compares
		        // against that stored result. For example, myOwn 2 and myAlt 1 give choice 1,
		        // equal results give 0, and myOwn 1 with myAlt 2 gives 2. This relies on an
		        // earlier non-Alt check having run.
		        if (curDialog.menuText != string.Empty && curDialog.menuText != "checFKAPAlt") {
		            // Characters 0 to 3 are not tested here, so any menuText of at least five
		            // characters counts as a check.
		            if (curDialog.menuText.Substring(4,1) == "T"){
		                myChoice = mngr.GetComponent<CoachLoader> ().CheckPersonality(curDialog.menuText, true, true);
		            } else {
		                myChoice = mngr.GetComponent<CoachLoader> ().CheckPersonality(curDialog.menuText, false, true);
		                myOwnChoice = myChoice;
		            }
		        } else if (curDialog.menuText == "checFKAPAlt") {
		            myChoice = mngr.GetComponent<CoachLoader> ().CheckPersonality(curDialog.menuText, false, true);
		            myAltChoice = myChoice;
		            Debug.Log("myOwn: " + myOwnChoice + "; myAlt: " + myAltChoice);
		            if (myOwnChoice == myAltChoice) {
		                myChoice = 0;
		            } else if (myOwnChoice > myAltChoice) {
		                myChoice = 1;
		            } else {
		                myChoice = 2;
		            }
		        }
		        Debug.Log ("myChoice = " + myChoice + " and effects " + persEffects[0]);
		        checkForResponse = -1;
				// nbran is the chosen candidate, so bakeDialogue starts from that node rather than
				// from the group.
				nbran = potentialReturn[myChoice];
				curDialog = NewDialog.Find(d => d.thisBranch == potentialReturn[myChoice]);
			}
			// This draws a blank frame with no options before bakeDialogue shows the continued NPC
			// text.
			if (curDialog.title == "NPCContinueText") {
				NPCText = string.Empty;
				NPCMood = string.Empty;
				NPCAffect = string.Empty;
				NPCIVoice = string.Empty;
				playerHead = string.Empty;
				playerText1 = string.Empty;
				pResponseBranch1 = 0;
				playerText2 = string.Empty;
				pResponseBranch1 = 0;
				playerText3 = string.Empty;
				pResponseBranch1 = 0;
				charName = string.Empty;
				playerTextBubble = false;
				textYes = false;
				playerChar.GetComponent<DrawDialogueC>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, 
				playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle, false);
			}
			
			// Blanks the option texts so that slots without links in the next group do not show
			// text from this one.
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			// Any non-exit node is shown by re-entering bakeDialogue.
			bakeDialogue(ConvID, myNPC, myAIBranch, nbran);
		}

	}

	/// <summary>
	/// Clears the view fields and the node list without drawing and without telling CoachLoader.
	/// currConv keeps its value.
	/// </summary>
	public void HardExit () {
		NPCText = string.Empty;
		NPCMood = string.Empty;
		NPCAffect = string.Empty;
		NPCIVoice = string.Empty;
		playerHead = string.Empty;
		playerText1 = string.Empty;
		pResponseBranch1 = 0;
		playerText2 = string.Empty;
		pResponseBranch1 = 0;
		playerText3 = string.Empty;
		pResponseBranch1 = 0;
		charName = string.Empty;
		playerTextBubble = false;
		NewDialog.Clear();

		textYes = false;
		Debug.Log ("hard finished conversation " + currConv);
	}

	/// <summary>
	/// Picks a table by name, decrypts it, and appends every entry of the conversation whose ID
	/// attribute equals conversationID. The match is a string compare, so "3" does not match "03".
	/// A name with no case leaves temptxtXML as it was before.
	/// </summary>
	private void getXml(string conversationID, string NPCName) {
		Debug.Log("NPCName: " + NPCName);
		switch (NPCName) {
			case "Peoria":
				temptxtXML = Peoria;
				break;
			case "Chester Cats":
				temptxtXML = Chester;
				break;
			case "Alastair":
				temptxtXML = Alastair;
				break;
			case "Jasmine Green":
				temptxtXML = Jasmine;
				break;
			case "Magda":
				temptxtXML = Magda;
				break;
			case "Ursula":
				temptxtXML = Ursula;
				break;
			case "Anthony":
				temptxtXML = Anthony;
				break;
			case "TradePlayer":
				temptxtXML = TradePlayer;
				break;
		        case "Coach Christine Uno":
		            temptxtXML = coachUno;
		            break;
		}

		// The table text must be base64 ciphertext, and the decrypted text must be well-formed
		// XML, or LoadXml throws.
		temptxtXML = decryptData(temptxtXML);
		xmlDoc.LoadXml (temptxtXML);

		XmlNodeList conversations = xmlDoc.GetElementsByTagName ("Conversation");

		foreach (XmlNode convers in conversations) {
			if (convers.Attributes.GetNamedItem("ID").Value == conversationID) {

				foreach (XmlNode xmlList in convers) {
					if (xmlList.Name == "DialogEntries") {

						foreach (XmlNode xmlDialog in xmlList) {
							DialogInfo tempDialog = new DialogInfo();

							bool title = false;
							bool descript = false;
							bool menuText = false;
							bool dialogueText = false;
							bool moodtext = false;
							bool affectText = false;
							bool innerVoiceText = false;

							int whichBranch = 0;

							tempDialog.thisConvID = conversationID;
							// The entry ID attribute must parse as an int, or Parse throws.
							tempDialog.thisBranch = System.Int32.Parse(xmlDialog.Attributes.GetNamedItem("ID").Value);

							foreach (XmlNode childDialog in xmlDialog) {
								// Each field element holds its name in the first child and its
								// value in the second. Fields are taken in a fixed order: Title,
								// Description, Menu Text, Dialogue Text, Mood, Affectation,
								// InnerVoice. Each element is tested only against the next name
								// still missing, so a field out of order is skipped. For example,
								// Description placed before Title is skipped, and it stays empty
								// unless another Description appears after Title.
								if (childDialog.Name == "Fields") {
									foreach (XmlNode dialogBranch in childDialog) {
										if (!title) {
											if (dialogBranch.ChildNodes.Item (0).InnerText == "Title") {
												tempDialog.title = dialogBranch.ChildNodes.Item (1).InnerText;
												title = true;
											}
										} else if (!descript) {
											if (dialogBranch.ChildNodes.Item (0).InnerText == "Description") {
												tempDialog.description = dialogBranch.ChildNodes.Item (1).InnerText;
												descript = true;
											}
										} else if (!menuText) {
											if (dialogBranch.ChildNodes.Item (0).InnerText == "Menu Text") {
												tempDialog.menuText = dialogBranch.ChildNodes.Item (1).InnerText;
												menuText = true;
											}
										} else if (!dialogueText) {
											if (dialogBranch.ChildNodes.Item (0).InnerText == "Dialogue Text") {
												tempDialog.dialogueText = dialogBranch.ChildNodes.Item (1).InnerText;
												dialogueText = true;
											}
										}  else if (!moodtext) {
											if (dialogBranch.ChildNodes.Item (0).InnerText == "Mood") {
												tempDialog.moodText = dialogBranch.ChildNodes.Item (1).InnerText;
												moodtext = true;
											}
										} else if (!affectText) {
											if (dialogBranch.ChildNodes.Item (0).InnerText == "Affectation") {
												tempDialog.affectText = dialogBranch.ChildNodes.Item (1).InnerText;
												affectText = true;
											}
										} else if (!innerVoiceText) {
											if (dialogBranch.ChildNodes.Item (0).InnerText == "InnerVoice") {
												tempDialog.innerVoiceText = dialogBranch.ChildNodes.Item (1).InnerText;
												innerVoiceText = true;
											}
										}
									}
								} else if (childDialog.Name == "OutgoingLinks") {
									foreach (XmlNode outLinks in childDialog) {
										// whichBranch starts at 0 for each entry, so link order in
										// the XML decides slot order.
										tempDialog.pResponseBranch[whichBranch] = System.Int32.Parse(outLinks.Attributes.GetNamedItem("DestinationDialogID").Value);
										whichBranch++;
									}
								}
							}
							NewDialog.Add (tempDialog);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Reverses the table encryption: base64 decode, then Rijndael in ECB mode with PKCS7 padding,
	/// then UTF-8 decoding. Input that is not valid base64 throws FormatException, and ciphertext
	/// that does not decrypt to valid padding throws CryptographicException.
	/// </summary>
	public string decryptData(string toDecrypt) {
			// The key bytes are the UTF-8 encoding of this literal, and Rijndael accepts only 16,
			// 24 or 32 byte keys.
			string key = "YOUR-32-CHARACTER-AES-KEY-HERE!!";
			//We want to decrypt, so we take in the text and convert it 
			//FROM base 64, meaning from characters to a byte array.
			byte[] inputArray = UTF8Encoding.UTF8.GetBytes(key);
			byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
			
			RijndaelManaged rDel = new RijndaelManaged();
			rDel.Key = inputArray;
			// ECB uses no IV, so only the key has to match what was used for encryption.
			rDel.Mode = CipherMode.ECB;
			rDel.Padding = PaddingMode.PKCS7;
		
			//Since we're decryption, we create a decryptor, extract the byte array from the
			//input string and convert it back into text.
			var transform = rDel.CreateDecryptor();
			byte[] output = transform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
			return UTF8Encoding.UTF8.GetString(output);
		}
}
