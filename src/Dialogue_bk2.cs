/*
 * Loads one conversation from an XML table file under the local application data folder and walks
 * it as a branching dialogue. Init reads the file, and getXml turns every dialogue entry of the
 * matching conversation into a DialogInfo in NewDialog. bakeDialogue starts at a sub-branch,
 * follows NPC text links to the next player group, and fills the NPC and player-option fields.
 * ContinueBaking takes the chosen option's branch and either ends the conversation on an exit
 * entry or loops back into bakeDialogue. Init must run before either baking method, and Init is
 * needed again after any path that clears NewDialog.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;


public class Dialogue_bk2 : MonoBehaviour {
	
	/// <summary>
	/// One parsed dialogue entry. thisBranch is the entry's ID attribute, and title decides how the
	/// baking methods treat it. pResponseBranch holds up to three outgoing link destination IDs, in
	/// document order; a slot stays 0 when there is no link because a new int array starts zeroed.
	/// </summary>
	public class DialogInfo{
		public string title = string.Empty;
		public string description = string.Empty;
		public string menuText = string.Empty;
		public string dialogueText = string.Empty;
		public string moodText = string.Empty;
		public string affectText = string.Empty;
		public string innerVoiceText = string.Empty;
		public int[] pResponseBranch = new int[3];
		public string thisConvID = string.Empty;
		public int thisBranch;
		public string myNPC = string.Empty;
		public string myAIBranch = string.Empty;
		public bool playerTextBubble;
		public bool textYes;
	}
	
	/// <summary>
	/// bakeDialogue compares currentBranch with oldBranch to tell whether following an NPC line
	/// moved it to a new entry that must be looked up.
	/// </summary>
	int currentBranch = 1;
	int oldBranch = 1;
	
	/// <summary>
	/// Menu text of up to three Interact Group options, indexed by option position; ContinueBaking
	/// inspects the first four characters of the slot named by effectNum.
	/// </summary>
	string[] persEffects = new string[]{string.Empty, string.Empty, string.Empty};
	string[] innerVoices = new string[]{string.Empty, string.Empty, string.Empty};
	int checkForResponse = -1;
	
	GameObject playerChar;
	string playerTag; 
	string nameChar;
	
	XmlDocument xmlDoc = new XmlDocument();
	string currentPTitle = string.Empty;
	string NPCText;
	string NPCMood;
	string NPCAffect;
	string NPCIVoice;
	string playerHead;
	string playerText1;
	string playerText2;
	string playerText3;
	string charName;
	
	int pResponseBranch1;
	int pResponseBranch2;
	int pResponseBranch3;
	
	string ConvID;
	string myNPC;
	string myAIBranch;
	bool playerTextBubble;
	
	/// <summary>
	/// Folder holding the XML tables; Init reads its conversation file from here.
	/// </summary>
	string filePath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) +"/CALVAVEX/Resources/Tables";
	
	bool textYes = false;
	
	List<DialogInfo> NewDialog = new List<DialogInfo>();
	
	public int currConv = 0;
	
	string NPCTag;
	string chosenName;
	System.Random random;
	bool doneRandom = false;
	
	/// <summary>
	/// Branch ID of the last Self Group shown. A ContinueBaking call with -5 jumps back to it and
	/// then resets it to 0.
	/// </summary>
	int selfGroupNumber = 0;
	
	string Alastair;
	
	string temptxtXML;
	/// <summary>
	/// These persist between calls so an NPCTextGroup reached in ContinueBaking can compare an
	/// earlier recorded choice with a later one.
	/// </summary>
	int myOwnChoice;
	int myAltChoice;
	
	/// <summary>
	/// The file text must be read before getXml parses it. The conversation ID is compared as the
	/// number's decimal string, so 12 matches an ID attribute of "12". getXml only appends to
	/// NewDialog, so entries from an earlier Init stay until an exit path or HardExit clears the
	/// list.
	/// </summary>
	public void Init(int convName, string currTag, string plTag){
		Alastair = File.ReadAllText(filePath + "/Alastair.xml");
		getXml(convName.ToString(), currTag);
		currConv = convName;
		NPCTag = currTag;
		playerTag = plTag;
	}
	
	/// <summary>
	/// Fills the display fields in stages. An NPCTextGroup is replaced by one of its linked
	/// entries. An NPCText or NPCContinueText sets the NPC fields and moves to its first link. The
	/// entry reached then, if it is a Self Group or Interact Group, supplies up to three player
	/// options with their follow-up branches.
	/// </summary>
	public void bakeDialogue(string ConversationID, string NPC, string AIBranch, int SubBranch){
		
		ConvID = ConversationID;
		charName = NPC;
		myAIBranch = AIBranch;
		
		currentBranch = SubBranch;
		oldBranch = currentBranch;
		currentPTitle = string.Empty;
		Debug.Log("ConvID: " + ConvID + ", branch: " + currentBranch);
		// Find returns the first entry with this ID, or null when none exists, so SubBranch must
		// name an entry in NewDialog.
		DialogInfo curDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
		DialogInfo nextDialog;
		
		// A "99" title blanks the display fields and empties NewDialog, while the rest of the
		// method still runs on the entry already fetched.
		if (curDialog.title == "99"){	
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
			
			NewDialog.Clear();
		}
		string[] NPCGroup = new string[]{string.Empty, string.Empty, string.Empty};
		int[] potentialReturn = new int[3];
		if (curDialog.title == "NPCTextGroup"){
			Debug.Log("do we get here to the npctextgroup?");
			
			// The generator is created once, on the first group reached, and then kept for later
			// calls.
			if(doneRandom == false){
				random = new System.Random();
				doneRandom= true;
			}
			// Each nonzero link records its destination in potentialReturn and that entry's
			// description in NPCGroup; a zero link leaves the slot 0 and empty.
			if(curDialog.pResponseBranch[0] != 0){
				currentBranch = curDialog.pResponseBranch[0];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				NPCGroup[0] = nextDialog.description; 
				potentialReturn[0] = currentBranch;
			}
			if(curDialog.pResponseBranch[1] != 0){
				currentBranch = curDialog.pResponseBranch[1];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				NPCGroup[1] = nextDialog.description; 
				potentialReturn[1] = currentBranch;
			}
			else if(curDialog.pResponseBranch[1] == 0){
				NPCGroup[1] = string.Empty;
				potentialReturn[1] = 0;
			}
			if(curDialog.pResponseBranch[2] != 0){
				currentBranch = curDialog.pResponseBranch[2];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				NPCGroup[2] = nextDialog.description; 
				potentialReturn[2] = currentBranch;
			}
			else if(curDialog.pResponseBranch[2] == 0){
				NPCGroup[2] = string.Empty;
				potentialReturn[2] = 0;
			}
			
			
			// With myChoice 0 the group continues with its first link. For example, links 20, 21,
			// 0 give potentialReturn {20, 21, 0}, so currentBranch and oldBranch become 20 and
			// entry 20 is processed next.
			int myChoice = 0;
			
			currentBranch = potentialReturn[myChoice];
			oldBranch = currentBranch;
			curDialog = NewDialog.Find(d => d.thisBranch == (potentialReturn[myChoice]));
			
		}
		// An NPC line stores its four texts and moves currentBranch to its first link. Any other
		// title blanks the NPC fields.
		if (curDialog.title == "NPCText" || curDialog.title == "NPCContinueText"){
			
			NPCText = curDialog.dialogueText;
			NPCAffect = curDialog.affectText;
			NPCMood = curDialog.moodText;
			NPCIVoice = curDialog.innerVoiceText;
			
			
			
			currentBranch = curDialog.pResponseBranch[0];
			Debug.Log("current branch changed to : " + currentBranch);
		}
		else{
			NPCText = string.Empty;
			NPCMood = string.Empty;
			NPCAffect = string.Empty;
			NPCIVoice = string.Empty;
		}
		// A new entry is fetched only when the NPC step moved the branch. For example, NPCText 5
		// linking to 6 makes currentBranch 6 and loads entry 6, which is then checked for a player
		// group.
		if(currentBranch != oldBranch){
			curDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
			oldBranch = currentBranch;
		}
		Debug.Log(" and title is: " + curDialog.title);
		// The group's own branch is saved so that -5 can return here. For each nonzero link, the
		// linked entry's dialogue text becomes an option, and that entry's first link becomes the
		// branch taken when the option is chosen. currentBranch ends on the last filled link.
		if(curDialog.title == "Self Group"){
			selfGroupNumber = currentBranch;
			playerHead = curDialog.description;
			currentPTitle = curDialog.title;
			if(curDialog.pResponseBranch[0] != 0){
				currentBranch = curDialog.pResponseBranch[0];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				
				playerText1 = nextDialog.dialogueText;
				pResponseBranch1 = nextDialog.pResponseBranch[0];
				innerVoices[0] = nextDialog.innerVoiceText;
				
			}
			if(curDialog.pResponseBranch[1] != 0){
				currentBranch = curDialog.pResponseBranch[1];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				
				playerText2 = nextDialog.dialogueText;
				pResponseBranch2 = nextDialog.pResponseBranch[0];
				innerVoices[1] = nextDialog.innerVoiceText;
				
			}
			if(curDialog.pResponseBranch[2] != 0){
				currentBranch = curDialog.pResponseBranch[2];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				
				playerText3 = nextDialog.dialogueText;
				pResponseBranch3 = nextDialog.pResponseBranch[0];
				innerVoices[2] = nextDialog.innerVoiceText;
				
			}
			
			oldBranch = currentBranch;
			
			// Self Group options show without the player bubble. textYes marks that options are
			// ready.
			playerTextBubble = false;
			textYes = true;
		}
		else if(curDialog.title == "Interact Group"){
			playerHead = curDialog.description;
			if(curDialog.pResponseBranch[0] != 0){
				currentBranch = curDialog.pResponseBranch[0];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				
				pResponseBranch1 = nextDialog.pResponseBranch[0];
				persEffects[0] = nextDialog.menuText;
				innerVoices[0] = nextDialog.innerVoiceText;
				Debug.Log("personality effect: " + persEffects[0]);
				// A "Continue ..." first option blanks options 2 and 3; they are refilled only if
				// links 2 and 3 exist. The option itself is shown as "Continue".
				if(nextDialog.dialogueText == "Continue ..."){
					playerText2 = string.Empty;
					playerText3 = string.Empty;
				}
				// DialogInfo is a class, so the edit to nextDialog changes the stored entry
				// itself, and later visits to that entry see the rewritten text. chosenName
				// records which name was offered.
				if(nextDialog.dialogueText == "I feel like my name is Kael."){
					if(playerTag == "Healer"){
							
						nextDialog.dialogueText = "I feel like my name is Caela.";
						chosenName = "Caela";
					}
					else{
						chosenName = "Kael";
					}
				}
				if(nextDialog.dialogueText != "Continue ..."){
					playerText1 = nextDialog.dialogueText;
				}
				else{
					playerText1 = "Continue";
				}
				
			}
			if(curDialog.pResponseBranch[1] != 0){
				currentBranch = curDialog.pResponseBranch[1];
				nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
				playerText2 = nextDialog.dialogueText;
				pResponseBranch2 = nextDialog.pResponseBranch[0];
				persEffects[1] = nextDialog.menuText;
				innerVoices[1] = nextDialog.innerVoiceText;
			}
			if(curDialog.pResponseBranch[2] != 0){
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
		
		if (textYes == true){
			
		Debug.Log(textYes + NPCText + NPCMood + NPCAffect + NPCIVoice + playerHead + playerText1 + pResponseBranch1 + playerText2 + pResponseBranch2 + playerText3 + pResponseBranch3 + charName + playerTextBubble + currentPTitle);
		}
	}
	
	public void bakeDialogue(bool textNo){
		Debug.Log("strange call" + playerChar.tag);
	}
	/// <summary>
	/// Advances after the player picks an option. newSubBranch is that option's follow-up branch
	/// and effectNum its 1-based position. The option's menu-text effect is only classified and
	/// logged. Exit titles clear the state; any other title is resolved and handed back to
	/// bakeDialogue.
	/// </summary>
	public void ContinueBaking(int newSubBranch, int effectNum) {
		
		if(effectNum == 1){
			Debug.Log("effect continued: " + persEffects[0]);
			if(persEffects[0] != string.Empty){
				// Substring(0,4) needs at least four characters, so nonempty menu text shorter
				// than that throws ArgumentOutOfRangeException.
				if(persEffects[0].Substring(0,4) == "plus" || persEffects[0].Substring(0,4) == "minu"){
					Debug.Log("changeperson0");
				}
				else if(persEffects[0].Substring(0,4) == "chec"){
					Debug.Log("checkperson0");
				}
			}
		}
		else if(effectNum == 2){
			if(persEffects[1] != string.Empty){
				if(persEffects[1].Substring(0,4) == "plus" || persEffects[1].Substring(0,4) == "minu"){
					Debug.Log("changeperson1");
				}
				else if(persEffects[1].Substring(0,4) == "chec"){
					Debug.Log("checkperson1");
				}
			}
		}
		else if(effectNum == 3){
			if(persEffects[2] != string.Empty){
				if(persEffects[2].Substring(0,4) == "plus" || persEffects[2].Substring(0,4) == "minu"){
					Debug.Log("changeperson2");
				}
				else if(persEffects[2].Substring(0,4) == "chec"){
					Debug.Log("checkperson2");
				}
			}
		}
		// -5 returns to the saved Self Group. For example, with selfGroupNumber 40 the branch
		// becomes 40 and the number resets to 0, so a second -5 is not redirected.
		if(newSubBranch == -5 && selfGroupNumber != 0){
			newSubBranch = selfGroupNumber;
			selfGroupNumber = 0;
			Debug.Log ("selfGroupNumber = "+selfGroupNumber+"; new branch = "+newSubBranch);
		}
		DialogInfo curDialog = NewDialog.Find(d => d.thisBranch == newSubBranch);
		DialogInfo tfd;
		// All three exit titles blank the display fields and empty NewDialog. Exit and
		// ExitAndAdvance also clear currentPTitle and log the StartTimer or Repeat description
		// keywords.
		if(curDialog.title == "Exit"){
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
			
			Debug.Log("curDialog descrip: " + curDialog.description);
			if(curDialog.description != string.Empty){
				if(curDialog.description == "StartTimer"){
					Debug.Log("turned timer on");
				}
				if(curDialog.description == "Repeat"){
					Debug.Log("Repeat, don't advance");
				}
			}
			Debug.Log("finished conversation " + currConv);
		}
		else if(curDialog.title == "ExitAndBlink"){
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
		else if(curDialog.title == "ExitAndAdvance"){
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
			
			Debug.Log("curDialog descrip: " + curDialog.description);
			if(curDialog.description != string.Empty){
				if(curDialog.description == "StartTimer"){
					Debug.Log("turned timer on");
				}
				if(curDialog.description == "Repeat"){
					Debug.Log("Repeat, don't advance");
				}
			}
			Debug.Log("finished conversation " + currConv);
		}
		else{
			
			string[] NPCGroup = new string[]{string.Empty, string.Empty, string.Empty};
			int[] potentialReturn = new int[3];
			
			
			Debug.Log("current title: " + curDialog.title);
			Debug.Log("current menu effect: " + curDialog.menuText);
			// The same link collection as in bakeDialogue, for a group reached directly from a
			// player choice.
			if (curDialog.title == "NPCTextGroup"){
				if(curDialog.pResponseBranch[0] != 0){
					currentBranch = curDialog.pResponseBranch[0];
					tfd = NewDialog.Find(d => d.thisBranch == currentBranch);
					NPCGroup[0] = tfd.description; 
					potentialReturn[0] = currentBranch;
				}
				if(curDialog.pResponseBranch[1] != 0){
					currentBranch = curDialog.pResponseBranch[1];
					tfd = NewDialog.Find(d => d.thisBranch == currentBranch);
					NPCGroup[1] = tfd.description; 
					potentialReturn[1] = currentBranch;
				}
				else if(curDialog.pResponseBranch[1] == 0){
					NPCGroup[1] = string.Empty;
					potentialReturn[1] = 0;
				}
				if(curDialog.pResponseBranch[2] != 0){
					currentBranch = curDialog.pResponseBranch[2];
					tfd = NewDialog.Find(d => d.thisBranch == currentBranch);
					NPCGroup[2] = tfd.description; 
					potentialReturn[2] = currentBranch;
				}
				else if(curDialog.pResponseBranch[2] == 0){
					NPCGroup[2] = string.Empty;
					potentialReturn[2] = 0;
				}
				
				
				int myChoice = 0;
				// If menu text is set and differs from that literal, a fifth character other than
				// "T" records myOwnChoice; Substring(4,1) needs at least five characters.
				// Otherwise myAltChoice is recorded and compared with myOwnChoice: equal gives 0,
				// myOwnChoice greater gives 1, and smaller gives 2. For example, 0 and 0 give 0.
				if(curDialog.menuText != string.Empty && curDialog.menuText != "checFKAPAlt"){
					if(curDialog.menuText.Substring(4,1) != "T"){
						myOwnChoice = myChoice;
					}
				}
				else{
					
					myAltChoice = myChoice;
					Debug.Log ("myOwn: "+myOwnChoice+"; myAlt: "+myAltChoice);
					if(myOwnChoice == myAltChoice){
						myChoice = 0;
					}
					else if(myOwnChoice > myAltChoice){
						myChoice = 1;
					}
					else{
						myChoice = 2;
					}
				}
				
				Debug.Log ("myChoice = "+myChoice+" and effects "+persEffects[0]);
				
				checkForResponse = -1;
				// The chosen slot becomes the branch bakeDialogue starts from; a 0 slot looks up
				// ID 0.
				newSubBranch = potentialReturn[myChoice];
				curDialog = NewDialog.Find(d => d.thisBranch == (potentialReturn[myChoice]));
			}
			
			// An NPCContinueText entry clears every display field before it is rebaked.
			if(curDialog.title == "NPCContinueText"){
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
			// Options are blanked so that a following group with fewer links does not keep texts
			// from the previous group.
			playerText1 = string.Empty;
			pResponseBranch1 = 0;
			playerText2 = string.Empty;
			pResponseBranch1 = 0;
			playerText3 = string.Empty;
			pResponseBranch1 = 0;
			
			// Reuses the conversation ID and AI branch saved by the previous bakeDialogue call.
			bakeDialogue(ConvID, myNPC, myAIBranch, newSubBranch);
		}
		
	}
	/// <summary>
	/// Ends the conversation whatever entry is current, with the same clearing as ExitAndBlink;
	/// Init is needed before baking again.
	/// </summary>
	public void HardExit(){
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
	/// <summary>
	/// With XmlResolver set to null, no external resources are resolved while loading. Only
	/// Conversation elements whose ID attribute equals conversationID are read, and each child of
	/// their DialogEntries becomes one DialogInfo.
	/// </summary>
	void getXml(string conversationID, string NPCName){
		temptxtXML = Alastair;
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(temptxtXML);
		
		XmlNodeList tables = xmlDoc.GetElementsByTagName("Conversation");
		foreach(XmlNode conversation in tables){
			
			if(conversation.Attributes.GetNamedItem("ID").Value == conversationID){
				foreach(XmlNode convTitle in conversation){
					
					if(convTitle.Name == "DialogEntries"){
						
						foreach(XmlNode dEntry in convTitle){
							
							DialogInfo theseDialogs = new DialogInfo();
							bool getTitle = false;
							bool getDesc = false;
							bool getMenu = false;
							bool getMood = false;
							bool getAffect= false;
							bool getDText= false;
							bool getIVoice= false;
							int b = 0;
							
							
							theseDialogs.thisConvID = conversationID; 
							// int.Parse throws FormatException when an entry ID is not an integer.
							theseDialogs.thisBranch = int.Parse(dEntry.Attributes.GetNamedItem("ID").Value);
							
							// Each field's first child holds its name and its second child the
							// value. Each field is checked only against the next wanted name, in
							// the order Title, Description, Menu Text, Dialogue Text, Mood,
							// Affectation, InnerVoice. For example, with Title, Mood, Description,
							// the Mood field is tested against "Description", so it is skipped.
							foreach(XmlNode title in dEntry){
								
								if(title.Name == "Fields"){
									foreach(XmlNode titl in title){
										
										if(getTitle == false){
											if(titl.ChildNodes.Item(0).InnerText == "Title"){
												theseDialogs.title = titl.ChildNodes.Item(1).InnerText;
												getTitle = true;
											}
										}
										else if(getDesc == false){
											if(titl.ChildNodes.Item(0).InnerText == "Description"){
												theseDialogs.description = titl.ChildNodes.Item(1).InnerText;
												getDesc = true;
											}
										}
										else if(getMenu == false){
											if(titl.ChildNodes.Item(0).InnerText == "Menu Text"){
												theseDialogs.menuText = titl.ChildNodes.Item(1).InnerText;
												getMenu = true;
											}
										}
										else if(getDText == false){
											if(titl.ChildNodes.Item(0).InnerText == "Dialogue Text"){
												theseDialogs.dialogueText = titl.ChildNodes.Item(1).InnerText;
												getDText = true;
											}
										}
										else if(getMood == false){
											if(titl.ChildNodes.Item(0).InnerText == "Mood"){
												theseDialogs.moodText = titl.ChildNodes.Item(1).InnerText;
												getMood = true;
											}
										}
										else if(getAffect == false){
											if(titl.ChildNodes.Item(0).InnerText == "Affectation"){
												theseDialogs.affectText = titl.ChildNodes.Item(1).InnerText;
												getAffect = true;
											}
										}
										else if(getIVoice == false){
											if(titl.ChildNodes.Item(0).InnerText == "InnerVoice"){
												theseDialogs.innerVoiceText = titl.ChildNodes.Item(1).InnerText;
												getIVoice = true;
											}
										}
									}
								}
								else if(title.Name == "OutgoingLinks"){
									// Links fill pResponseBranch in order; a fourth link overruns
									// the three-slot array and throws IndexOutOfRangeException.
									foreach(XmlNode oLink in title){
										theseDialogs.pResponseBranch[b] = int.Parse(oLink.Attributes.GetNamedItem("DestinationDialogID").Value);
										b += 1;
									}
								}
								
							}
							NewDialog.Add(theseDialogs);
						}
					}
				}
			}
		}
		// Logs every entry in NewDialog, including any left from earlier loads.
		foreach(DialogInfo dInf in NewDialog){
			Debug.Log("Conversation ID: " + dInf.thisConvID);
			Debug.Log("Branch: " +  dInf.thisBranch);
			Debug.Log("Title: " + dInf.title);
			Debug.Log("Description: " + dInf.description);
			Debug.Log("Menu Text: " + dInf.menuText);
			Debug.Log("Mood: " + dInf.moodText);
			Debug.Log("Affectation: " + dInf.affectText);
			Debug.Log("InnerVoice: " + dInf.innerVoiceText);
			Debug.Log("Dialogue Text: " + dInf.dialogueText);
			Debug.Log("ResponseBranch1: " + dInf.pResponseBranch[0]);
			Debug.Log("ResponseBranch2: " + dInf.pResponseBranch[1]);
			Debug.Log("ResponseBranch3: " + dInf.pResponseBranch[2]);
		}
	}
}
