/*
 * Loads one conversation from an XML table into a list of DialogInfo entries keyed by branch ID,
 * then walks that list to fill string fields with the current NPC line and up to three player
 * replies. Init reads FighterH.xml and calls getXml, which fills NewDialog, so it must run before
 * bakeDialogue or ContinueBaking, both of which look entries up by thisBranch. bakeDialogue
 * resolves the entry at a given sub-branch: an NPC text group, NPC text, a self-talk group or an
 * interaction menu. ContinueBaking applies the chosen reply's stored effect, handles exit entries
 * that clear all state, and otherwise calls bakeDialogue again with the next branch. The fields
 * currentBranch, oldBranch, selfGroupNumber, persEffects, innerVoices, myOwnChoice and myAltChoice
 * carry state between these calls.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Xml;

/*
 * Facilitates the handling of dialogue based upon interaction between the player and NPCs.
 * May utilize a number of other scripts that will reveal the player's current personality
 * and provide bases for dialogue choices.
 */

public class Dialogue_bk : MonoBehaviour 
{
	// misc. variables
	public int currConv;
	string				NPCTag;
	GameObject playerChar;
	string playerTag;
	string nameChar;
	string NPCText;
	string NPCMood;
	string NPCAffect;
	string NPCIVoice;
	string playerHead;
	string playerText1;
	string playerText2;
	string playerText3;
	string charName;
	string chosenName;
	/// <summary>
	/// Each holds the first outgoing link of the entry a displayed reply came from, so reply N
	/// continues at pResponseBranchN.
	/// </summary>
	int pResponseBranch1;
	int pResponseBranch2;
	int pResponseBranch3;
	/// <summary>
	/// currentBranch moves as links are followed. oldBranch records the branch that currDialog was
	/// last loaded from, so a mismatch after the NPC-text step forces a fresh lookup.
	/// </summary>
	int currentBranch = 1;
	int oldBranch = 1;
	/// <summary>
	/// Menu Text of each Interact Group reply, by slot. ContinueBaking reads it with a 1-based
	/// effectNum, so 1 maps to index 0.
	/// </summary>
	string[] persEffects = new string[] {string.Empty, string.Empty, string.Empty};
	string[] innerVoices = new string[] {string.Empty, string.Empty, string.Empty};
	int checkForResponse = -1;
	
	string ConvID;
	string myNPC;
	string myAIBranch;
	
	bool		playerTextBubble;
	bool		textYes;

	/// <summary>
	/// Makes sure the System.Random is created only once, on the first NPCTextGroup that
	/// bakeDialogue meets.
	/// </summary>
	bool doneRandom;
	System.Random random;
	/// <summary>
	/// Branch ID of the last Self Group entry. ContinueBaking treats a newSubBranch of -5 as a jump
	/// back here, then zeroes this field so the jump happens once.
	/// </summary>
	int selfGroupNumber;
	
	/// <summary>
	/// Reused by every getXml call; LoadXml replaces whatever it held before.
	/// </summary>
	XmlDocument xmlDoc = new XmlDocument();
	
	string FighterH; 
	
	/// <summary>
	/// Built from the user's Documents folder. Init reads FighterH.xml from here with
	/// File.ReadAllText, which throws if the file is missing.
	/// </summary>
	string filePath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "/SMG/Resources/Tables";
	string temptxtXML;
	string currentPTitle = string.Empty;

	/// <summary>
	/// Kept across ContinueBaking calls. myOwnChoice holds a non-T check result and myAltChoice a
	/// later alternate-check result; together they pick which of three links an alternate group
	/// follows.
	/// </summary>
	int myOwnChoice;
	int myAltChoice;

	/*
	 * MAIN METHODS
	 * 
	 * ****	Dialogue ****
	 * The dialogue method is the main method involved in generating dialogue 
	 * for a player/NPC pair.
	 * 
	 * The calculations will utilize the NPCs conversation IDs, and based upon
	 * the calculated response will access a particular conversation tree,
	 * starting with the top of the tree and move down. 
	 */

	public void Init(int convName, string currTag, string plTag)
	{
		// The whole table is read into a string and parsed before the conversation and tag fields
		// are set, so NewDialog already holds the entries by the time any baking call needs them.
		FighterH = File.ReadAllText(filePath + "/FighterH.xml");
		// Passed as text because getXml compares it with each Conversation element's ID attribute
		// string.
		getXml(convName.ToString(),currTag);
		currConv = convName;
		NPCTag = currTag;
		Debug.Log("player tag: " + plTag);
		playerTag = plTag;
	}
	
	/// <summary>
	/// One parsed dialog entry: its ID (thisBranch), its named fields, and up to three outgoing
	/// link IDs in pResponseBranch, where 0 means no link.
	/// </summary>
	public class DialogInfo
	{
		public string title = string.Empty;						// ******The following variables have default values of blank or null******
		public string description = string.Empty;
		public string menuText = string.Empty;
		public string dialogueText = string.Empty;
		public string moodText = string.Empty;
		public string affectText = string.Empty;
		public string innerVoiceText = string.Empty;
		public int thisBranch;
		public bool playerTextBubble;
		public bool textYes;
		public int [] pResponseBranch = new int[3];
		public string thisConvID = string.Empty;
		public string myNPC = string.Empty;
		public string myAIBranch = string.Empty;
	}
	
	
	/// <summary>
	/// Entries of the loaded conversation. List.Find returns the first match on thisBranch or null,
	/// and a null result makes the next field access throw.
	/// </summary>
	List<DialogInfo> NewDialog = new List<DialogInfo>();
	
	#region introDialogue
	// Use a particular conversation ID to access the dialogIDs
	
	public void bakeDialogue(string ConversationID, string NPC, string AIBranch, int SubBranch)
	{
		ConvID = ConversationID;
		charName = NPC;
		myAIBranch = AIBranch;
		currentBranch = SubBranch;
		oldBranch = currentBranch;
		currentPTitle = string.Empty;
		Debug.Log("ConvID: " + ConvID + ", branch: " + currentBranch);
		// An unknown SubBranch gives null here, so reading currDialog.title below throws
		// NullReferenceException.
		DialogInfo currDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
		DialogInfo nextDialog = currDialog;
		
		// Clears the displayed fields and empties NewDialog. currentBranch is unchanged and "99"
		// matches no later title, so the call ends there, and nothing can be found until Init
		// loads the table again.
		if(currDialog.title == "99")		// Reset All - restart dialog UI
		{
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
			NewDialog.Clear();                  //  clear the lists
		}
		
		// Description and target branch ID for each of the group's three links; a missing link
		// leaves 0 in potentialReturn.
		string[] potential = new string[] {string.Empty, string.Empty, string.Empty};
		int[] potentialReturn = new int[3];

		if(currDialog.title == "NPCTextGroup")
		{
			Debug.Log ("do we get here to the npctextgroup?");
			if(!doneRandom)
			{
				random = new System.Random();
				doneRandom = true;
			}
			// Each existing link's target entry is looked up. currentBranch ends on the last
			// non-zero link, but the chosen link overwrites it below.
			if(currDialog.pResponseBranch[0] != 0)
			{
				currentBranch = currDialog.pResponseBranch[0];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				potential[0] = nextDialog.description;
				potentialReturn[0] = currentBranch;
			}
			if(currDialog.pResponseBranch[1] != 0)
			{
				currentBranch = currDialog.pResponseBranch[1];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				potential[1] = nextDialog.description;
				potentialReturn[1] = currentBranch;
			}
			else if(currDialog.pResponseBranch[1] == 0)
			{
				potential[1] = string.Empty;
				potentialReturn[1] = 0;
			}
			if(currDialog.pResponseBranch[2] != 0)
			{
				currentBranch = currDialog.pResponseBranch[2];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);	
				potential[2] = nextDialog.description;
				potentialReturn[2] = currentBranch;
			}
			else if(currDialog.pResponseBranch[2] == 0)
			{
				potential[2] = string.Empty;
				potentialReturn[2] = 0;
			}
			// Index into potentialReturn. A menuText starting with chec is passed to
			// CheckPersonality, with wantChange true when its fifth character is T. Substring
			// throws on a menuText shorter than four characters.
			int myChoice = 0;
			if(currDialog.menuText != string.Empty)
			{
				if(currDialog.menuText.Substring(0,4) == "chec")
				{
					if(currDialog.menuText.Substring(4,1) == "T")
					{
						myChoice = CheckPersonality(currDialog.menuText,true);
					}
					else
					{
						myChoice = CheckPersonality(currDialog.menuText,false);
					}
				}
				else if(currDialog.menuText.Substring(0,4) == "plus")
				{
				}
			}
			// The chosen link becomes the current entry, and oldBranch is synced so the reload
			// check below does not fire. Example: links 12, 15, 0 and myChoice 0 give
			// currentBranch 12 and entry 12.
			currentBranch = potentialReturn[myChoice];
			oldBranch = currentBranch;
			currDialog = NewDialog.Find(d => d.thisBranch == potentialReturn[myChoice]);
			
		}
		// Copies the NPC line into the display fields, then follows only the first link. Example:
		// entry 5 linking to 6 sets currentBranch to 6, which differs from oldBranch 5, so entry 6
		// is loaded below.
		if(currDialog.title == "NPCText" || currDialog.title == "NPCContinueText")		// Normal Dialog
		{
			NPCText = currDialog.dialogueText;
			NPCAffect = currDialog.affectText;
			NPCMood = currDialog.moodText;
			NPCIVoice = currDialog.innerVoiceText;
			currentBranch = currDialog.pResponseBranch[0];		// always set to only first pResponseBranch
			Debug.Log("current branch changed to : " + currentBranch);
			nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
		}
		else															//if it's not NPCText, erase the previous values
		{
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
		}
		if(currentBranch != oldBranch)
		{
			currDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
			oldBranch = currentBranch;
		}
		Debug.Log(" and title is: " + currDialog.title);
		// Records this group's ID for the -5 return in ContinueBaking. Then each linked reply
		// fills one text slot, its inner voice, and its own first link as the destination. The
		// bubble flag stays false here, unlike Interact Group.
		if(currDialog.title == "Self Group")							// Player self-talk
		{ 
			selfGroupNumber = currentBranch;
			playerHead = currDialog.description;					// Interact/Self
			currentPTitle = currDialog.title;
			if(currDialog.pResponseBranch[0] != 0)
			{
				currentBranch = currDialog.pResponseBranch[0];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				playerText1 = nextDialog.dialogueText;
				pResponseBranch1 = nextDialog.pResponseBranch[0];
				innerVoices[0] = nextDialog.innerVoiceText;
			}
			if(currDialog.pResponseBranch[1] != 0)
			{
				currentBranch = currDialog.pResponseBranch[1];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				playerText2 = nextDialog.dialogueText;
				pResponseBranch2 = nextDialog.pResponseBranch[0];
				innerVoices[1] = nextDialog.innerVoiceText;
			}	
			if(currDialog.pResponseBranch[2] != 0)
			{
				currentBranch = currDialog.pResponseBranch[2];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				playerText3 = nextDialog.dialogueText;
				pResponseBranch3 = nextDialog.pResponseBranch[0];	
				innerVoices[2] = nextDialog.innerVoiceText;
			}
			// Syncs oldBranch to the last link visited; nothing later in this call reads it.
			oldBranch = currentBranch;
			playerTextBubble = false;  
			textYes = true;
		}										// "Normal" player dialog (with HOWEVER, no extra headers.)
		else if(currDialog.title == "Interact Group")
		{ 				
			playerHead = currDialog.description;					// InteractGroup Header
			if(currDialog.pResponseBranch[0] != 0)
			{
				currentBranch = currDialog.pResponseBranch[0];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				pResponseBranch1 = nextDialog.pResponseBranch[0];
				persEffects[0] = nextDialog.menuText;
				innerVoices[0] = nextDialog.innerVoiceText;
				Debug.Log("personality effect: " + persEffects[0]);
				// A first reply of "Continue ..." blanks slots 2 and 3 and shows as "Continue".
				// Links 2 and 3 still refill those slots if they exist.
				if(nextDialog.dialogueText == "Continue ...")		// don't display continue options for interact group
				{
					playerText2 = string.Empty;
					playerText3 = string.Empty;
				}
				// The shared entry itself is rewritten when playerTag is Healer, so the change
				// stays in NewDialog until the list is cleared. chosenName records which name was
				// used.
				if(nextDialog.dialogueText == "I feel like my name is Kael.")
				{
					if(playerTag == "Healer")
					{
						nextDialog.dialogueText = "I feel like my name is Caela.";
						chosenName = "Caela";
					}
					else
					{
						chosenName = "Kael";
					}
				}
				if(nextDialog.dialogueText != "Continue ...")
				{
					playerText1 = nextDialog.dialogueText;
				}
				else
				{
					playerText1 = "Continue";
				}
			}
			if(currDialog.pResponseBranch[1] != 0)
			{
				currentBranch = currDialog.pResponseBranch[1];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				playerText2 = nextDialog.dialogueText;
				pResponseBranch2 = nextDialog.pResponseBranch[0];
				persEffects[1] = nextDialog.menuText;
				innerVoices[1] = nextDialog.innerVoiceText;
				if(nextDialog.dialogueText == "Choose a name of my liking ...")
				{
					
				}
			}	
			if(currDialog.pResponseBranch[2] != 0)
			{
				currentBranch = currDialog.pResponseBranch[2];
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
		// Only the two player-group cases set textYes, so the dump is logged only when replies
		// were built.
		if(textYes)
		{
			Debug.Log(textYes + NPCText + NPCMood + NPCAffect + NPCIVoice + playerHead + playerText1 + pResponseBranch1 + playerText2 + 
			          pResponseBranch2 + playerText3 + pResponseBranch3 + charName + playerTextBubble + currentPTitle);
		} 
	}
	/// <summary>
	/// Only logs the tag of the object tagged Player. FindWithTag returns null when there is none,
	/// and reading .tag then throws.
	/// </summary>
	public void bakeDialogue(bool textNo)		// in cases of STRANGE call.
	{
		Debug.Log("strange call" + GameObject.FindWithTag("Player").tag);
	}
	/// <summary>
	/// Continues to bake dialogue based upon the following criteria:
	/// 	@param int newSubBranch The next subbranch id for the conversation.
	/// 	@param int effectNum The personality effect number to modify (0 if none).
	/// </summary>
	/// <param name='newSubBranch'>
	/// New sub branch.
	/// </param>
	/// <param name='effectNum'>
	/// Effect number.
	/// </param>
	public void ContinueBaking(int newSubBranch, int effectNum)
	{
		// effectNum 1 to 3 picks which reply's stored effect applies; any other value skips
		// effects. Effects starting with plus or minu go to ChangePersonality, and chec is only
		// logged.
		if(effectNum == 1)
		{
			
			if(innerVoices[0] != string.Empty)
			{
				
			}
			Debug.Log("effect continued: " + persEffects[0]);
			if(persEffects[0] != string.Empty)
			{
				if(persEffects[0].Substring(0,4) == "plus" || persEffects[0].Substring(0,4) == "minu")
				{
					ChangePersonality(persEffects[0]);								// change this personality's points
					Debug.Log("changeperson0");
				}
				else if(persEffects[0].Substring(0,4) == "chec")
				{
					Debug.Log("checkperson0");
				}
			}
		}
		else if(effectNum == 2)
		{
			
			if(innerVoices[1] != string.Empty)
			{
				
			}
			if(persEffects[1] != string.Empty)
			{
				if(persEffects[1].Substring(0,4) == "plus" || persEffects[1].Substring(0,4) == "minu")
				{
					ChangePersonality(persEffects[1]);								// change this personality's points
					Debug.Log("changeperson1");
				}
				else if(persEffects[1].Substring(0,4) == "chec")
				{
					Debug.Log("checkperson1");
				}
			}
		}
		else if(effectNum == 3)
		{
			
			if(innerVoices[2] != string.Empty)
			{
				
			}
			if(persEffects[2] != string.Empty)
			{
				if(persEffects[2].Substring(0,4) == "plus" || persEffects[2].Substring(0,4) == "minu")
				{
					ChangePersonality(persEffects[2]);								// change this personality's points
					Debug.Log("changeperson2");
				}
				else if(persEffects[2].Substring(0,4) == "chec")
				{
					Debug.Log("checkperson2");
				}
			}
		}
		effectNum = 0;
		// -5 means "return to the last self-talk group". It is ignored when no group was recorded,
		// and then the lookup for branch -5 returns null.
		if(newSubBranch == -5 && selfGroupNumber != 0)
		{
			newSubBranch = selfGroupNumber;
			selfGroupNumber = 0;
			Debug.Log("selfGroupNumber = " + selfGroupNumber + "; new branch = " + newSubBranch );
		}
		int subBranch = newSubBranch;
		// A null lookup makes the title check below throw.
		DialogInfo currDialog = NewDialog.Find(d => d.thisBranch == newSubBranch);
		DialogInfo nextDialog = currDialog;
		
		// Clears all display state and NewDialog, so Init must be called again before another
		// conversation. A StartTimer or Repeat description is only logged.
		if(currDialog.title == "Exit")		// exit
		{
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

			Debug.Log("curDialog descrip: " + currDialog.description);
			if(currDialog.description != string.Empty)
			{
				if(currDialog.description == "StartTimer")
				{
					Debug.Log("turned timer on");
				}
				if(currDialog.description == "Repeat")
				{
					advance = false;
					Debug.Log("Repeat, don't advance");
				}
			}
			Debug.Log("finished conversation " + currConv);
		}
		else if(currDialog.title == "ExitAndBlink")
		{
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
		}
		else if(currDialog.title == "ExitAndAdvance")
		{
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
			
			Debug.Log("curDialog descrip: " + currDialog.description);
			if(currDialog.description != string.Empty)
			{
				if(currDialog.description == "StartTimer")
				{
					Debug.Log("turned timer on");
				}
				if(currDialog.description == "Repeat")
				{
					advance = false;
					Debug.Log("Repeat, don't advance");
				}
			}
			Debug.Log("finished conversation " + currConv);
		}
		else
		{
			// Non-exit entries: an NPCTextGroup is resolved here first, then control goes back to
			// bakeDialogue.
			string[] potential = new string[] {string.Empty, string.Empty, string.Empty};
			int[] potentialReturn = new int[3];
			Debug.Log("current title: " + currDialog.title);
			Debug.Log("current menu effect: " + currDialog.menuText);
			if(currDialog.title == "NPCTextGroup")
			{
				if(currDialog.pResponseBranch[0] != 0)
				{
					currentBranch = currDialog.pResponseBranch[0];
					nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
					potential[0] = nextDialog.description;
					potentialReturn[0] = currentBranch;
				}
				if(currDialog.pResponseBranch[1] != 0)
				{
					currentBranch = currDialog.pResponseBranch[1];
					nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
					potential[1] = nextDialog.description;
					potentialReturn[1] = currentBranch;
				}
				else if(currDialog.pResponseBranch[1] == 0)
				{
					potential[1] = string.Empty;
					potentialReturn[1] = 0;
				}
				if(currDialog.pResponseBranch[2] != 0)
				{
					currentBranch = currDialog.pResponseBranch[2];
					nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);	
					potential[2] = nextDialog.description;
					potentialReturn[2] = currentBranch;
				}
				else if(currDialog.pResponseBranch[2] == 0)
				{
					potential[2] = string.Empty;
					potentialReturn[2] = 0;
				}
				int myChoice = 0;
				// A non-empty menuText other than checFKAPAlt is checked, and a non-T result is
				// saved in myOwnChoice. An empty menuText or the alternate check saves its result
				// in myAltChoice and compares the two: equal gives link 0, own greater gives link
				// 1, otherwise link 2. Example: own 3 and alt 1 give link 1.
				if(currDialog.menuText != string.Empty && currDialog.menuText != "checFKAPAlt")
				{
					if(currDialog.menuText.Substring(4,1) == "T")
					{
						myChoice = CheckPersonality(currDialog.menuText,true);
					}
					else
					{
						myChoice = CheckPersonality(currDialog.menuText,false);
						myOwnChoice = myChoice;
					}
				}
				else
				{
					myChoice = CheckPersonality(currDialog.menuText,false);
					myAltChoice = myChoice;
					Debug.Log("myOwn: " + myOwnChoice + "; myAlt: " + myAltChoice);
					if(myOwnChoice == myAltChoice)
					{
						myChoice = 0;
					}
					else if(myOwnChoice > myAltChoice)
					{
						myChoice = 1;
					}
					else
					{
						myChoice = 2;
					}
					
				}
				checkForResponse = -1;
				// The chosen link becomes the branch handed to bakeDialogue. If it picks an empty
				// slot, the value is 0.
				subBranch = potentialReturn[myChoice];
				currDialog = NewDialog.Find(d => d.thisBranch == potentialReturn[myChoice]);
				
			}
			// Resets the display before rebaking. bakeDialogue then reads this same entry as NPC
			// text and sets the NPC fields again.
			if(currDialog.title == "NPCContinueText")
			{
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
			
			// Reply texts are always cleared before rebaking, so any slot the next group does not
			// refill stays blank.
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;    
			
			// Rebakes from subBranch using the stored ConvID and myAIBranch.
			bakeDialogue(ConvID, myNPC, myAIBranch, subBranch);
	
		}
	}

	void ChangePersonality(string whichEffect)
	{
	}

	/// <summary>
	/// Returns 0 for every input. Each check therefore yields link 0, and in the alternate case
	/// both stored results are 0, which also gives link 0.
	/// </summary>
	int CheckPersonality(string whichEffect, bool wantChange, bool posChange = true)
	{
		return 0;
	}

	/// <summary>
	/// Ends a conversation from outside with the same reset as ExitAndBlink; currentPTitle and
	/// selfGroupNumber are left unchanged.
	/// </summary>
	public void HardExit()
	{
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
		Debug.Log("hard finished conversation " + currConv);
	}

	void getXml(string conversationID, string NPCName)
	{
		Debug.Log ("NPCName: " + NPCName);
		// Drops the first character, so "pFighter" becomes "Fighter". An empty tag makes
		// Substring(1) throw ArgumentOutOfRangeException.
		NPCName = NPCName.Substring(1);

		temptxtXML = FighterH;
		
		// With no resolver, LoadXml does not fetch external DTDs or entities.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(temptxtXML);
		
		// GetElementsByTagName matches Conversation elements at any depth, in document order.
		XmlNodeList topNodes = xmlDoc.GetElementsByTagName("Conversation");
		
		// First: Get the desired conversation tree from its ID.		
		foreach(XmlNode childNodes in topNodes)
		{
			// A Conversation element without an ID attribute gives null here, and reading .Value
			// then throws.
			if(childNodes.Attributes.GetNamedItem("ID").Value == conversationID)
			{
				foreach(XmlNode childesNodes in childNodes)
				{
					// Each child of DialogEntries becomes one appended DialogInfo. Loading again
					// without clearing adds duplicates, and Find returns the earlier copy.
					if(childesNodes.Name == "DialogEntries")					// Get the Dialog Entries
					{
						foreach(XmlNode lChildrensNodes in childesNodes)		
						{
							DialogInfo tempDI = new DialogInfo();
							bool titleFound = false;
							bool descriptionFound = false;
							bool menuTextFound = false;
							bool dialogueTextFound = false;
							bool moodFound = false;
							bool affectFound = false;
							bool innerVoiceFound = false;
							
							int linkIndex = 0;
							tempDI.thisConvID = conversationID;
							// int.Parse throws FormatException when the entry's ID is not numeric.
							tempDI.thisBranch = int.Parse (lChildrensNodes.Attributes.GetNamedItem("ID").Value);
							
							foreach(XmlNode childrensNodes in lChildrensNodes)			// get fields and links
							{
								if(childrensNodes.Name == "Fields")
								{
									foreach(XmlNode xmlChildrensNodes in childrensNodes)		// get fields
									{
										// Fields are matched in a fixed order, and each is looked
										// for only after the previous one was found. Example: a
										// Description field that appears before Title is skipped,
										// and that entry's description stays blank. A field's
										// first child holds its name and its second child holds
										// its value.
										if(!titleFound)
										{
											if(xmlChildrensNodes.ChildNodes.Item(0).InnerText == "Title")
											{
												tempDI.title = xmlChildrensNodes.ChildNodes.Item(1).InnerText;
												titleFound = true;
											}
										}
										else if(!descriptionFound)
										{
											if(xmlChildrensNodes.ChildNodes.Item(0).InnerText == "Description")
											{
												tempDI.description = xmlChildrensNodes.ChildNodes.Item(1).InnerText;
												descriptionFound = true;
												
											}
										}
										else if(!menuTextFound)
										{
											if(xmlChildrensNodes.ChildNodes.Item(0).InnerText == "Menu Text")
											{
												tempDI.menuText = xmlChildrensNodes.ChildNodes.Item(1).InnerText;
												menuTextFound = true;
											}
										}
										else if(!dialogueTextFound)
										{
											if(xmlChildrensNodes.ChildNodes.Item(0).InnerText == "Dialogue Text")
											{
												tempDI.dialogueText = xmlChildrensNodes.ChildNodes.Item(1).InnerText;
												dialogueTextFound = true;
												
											}
										}
										else if(!moodFound)
										{
											if(xmlChildrensNodes.ChildNodes.Item(0).InnerText == "Mood")
											{
												tempDI.moodText = xmlChildrensNodes.ChildNodes.Item(1).InnerText;
												moodFound = true;
											}
										}
										else if(!affectFound)
										{
											if(xmlChildrensNodes.ChildNodes.Item(0).InnerText == "Affectation")
											{
												tempDI.affectText = xmlChildrensNodes.ChildNodes.Item(1).InnerText;
												affectFound = true;
											}
										}
										else if(!innerVoiceFound)
										{
											if(xmlChildrensNodes.ChildNodes.Item(0).InnerText == "InnerVoice")
											{
												tempDI.innerVoiceText = xmlChildrensNodes.ChildNodes.Item(1).InnerText;
												innerVoiceFound = true;
											}
										}
									}
								}
								else if(childrensNodes.Name == "OutgoingLinks")
								{
									// Links fill slots 0 to 2 in document order. A fourth link
									// throws IndexOutOfRangeException, and unused slots stay 0.
									foreach(XmlNode linksNodes in childrensNodes)
									{
										tempDI.pResponseBranch[linkIndex] = 
											int.Parse(linksNodes.Attributes.GetNamedItem("DestinationDialogID").Value);
										linkIndex++;
									}
								}
							}
							NewDialog.Add(tempDI);
						}
					}
					
				}
			}
		}
		// Logs every loaded entry, including those from earlier loads that were not cleared.
		foreach(DialogInfo reportEntry in NewDialog)
		{
			Debug.Log("Conversation ID: " + reportEntry.thisConvID);
			Debug.Log("Branch: " + reportEntry.thisBranch);
			Debug.Log("Title: " + reportEntry.title);
			Debug.Log("Description: " + reportEntry.description);
			Debug.Log("Menu Text: " + reportEntry.menuText);
			Debug.Log("Mood: " + reportEntry.moodText);
			Debug.Log("Affectation: " + reportEntry.affectText);
			Debug.Log("InnerVoice: " + reportEntry.innerVoiceText);
			Debug.Log("Dialogue Text: " + reportEntry.dialogueText);
			Debug.Log("ResponseBranch1: " + reportEntry.pResponseBranch[0]);
			Debug.Log("ResponseBranch2: " + reportEntry.pResponseBranch[1]);
			Debug.Log("ResponseBranch3: " + reportEntry.pResponseBranch[2]);
			
		}
	}
	
	/// <summary>
	/// Maps the Player-tagged object's name to a p-prefixed tag. The match is case-sensitive, so a
	/// name such as "Fighter" falls to the default and still returns pFighter.
	/// </summary>
	public string FindPlayer()
	{
		switch(GameObject.FindWithTag("Player").name)
		{
			case "fighter":
			return "pFighter";
			
			case "Healer":
			return "pHealer";
			
			case "Bard":
			return "pBard";
			
			case "Thief":
			return "pThief";
			
			default: return "pFighter";
		}
		
	}	// end dialog interface
	#endregion
}
