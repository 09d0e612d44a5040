/*
 * Loads one character's encrypted conversation table from the persistent data folder, decrypts it,
 * and parses a single conversation into a list of DialogInfo entries keyed by branch ID. Init must
 * run first: it reads the file text into a per-character field, parses it with getXml, and caches
 * the player object and the "Main" manager object. bakeDialogue walks from a start entry through
 * chance groups and NPC lines to a player choice group, then hands the collected display fields to
 * DrawDialogue.DrawText on the player. ContinueBaking takes the branch the player picked, applies
 * that option's personality effect through ManagerLoader, and either ends the conversation on an
 * exit entry or calls back into bakeDialogue. The entry list, the display strings and the branch
 * counters are shared instance state across all of these calls.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

using UnityEngine.SceneManagement;
using System.Xml;


/// <summary>
/// A plain class rather than a component, so callers create it with new and keep the instance; all
/// conversation state lives in its fields between Init, bakeDialogue and ContinueBaking calls.
/// </summary>
public class Dialogue {

	//Create a list of dialogs that we can add things to as we parse through the XML
	public class DialogInfo
	{
		/// <summary>
		/// Entry type that the walking code branches on, such as "NPCText", "NPCTextGroup", "Self
		/// Group", "Interact Group" or one of the "Exit" titles; "99" marks a start entry whose
		/// display fields are cleared.
		/// </summary>
		public string title = string.Empty;
		public string description = string.Empty;
		/// <summary>
		/// Personality code read by its first four characters: "chec" runs a check in a group, and
		/// "plus" or "minu" on a player option changes personality when that option is chosen.
		/// </summary>
		public string menuText = string.Empty;
		public string dialogueText = string.Empty;
		public string moodText = string.Empty;
		public string affectText = string.Empty;
		public string innerVoiceText = string.Empty;
        /// <summary>
        /// Destination IDs of up to three outgoing links, in document order; 0 means no link. The
        /// parser writes by index, so an entry with a fourth link throws IndexOutOfRangeException.
        /// </summary>
        public int[] pResponseBranch = new int[3];
		/// <summary>
		/// The entry's ID attribute; every lookup in NewDialog matches on this value.
		/// </summary>
		public int thisBranch = 0;
		public string thisConvID = string.Empty;
        
        public string myNPC = string.Empty;
        public string myAIBranch = string.Empty;
		public bool playerTextBubble = false;
		public bool textYes = false;

    }

    /// <summary>
    /// Branch currently being walked. oldBranch holds the value from before a step, so bakeDialogue
    /// can see that an NPC line moved it and reload the current entry.
    /// </summary>
    private int currentBranch = 1;
    private int oldBranch = 1;

	/// <summary>
	/// Menu texts of the three options in the last Interact Group, indexed by option number minus
	/// one. Only that group writes them, and ContinueBaking reads them by effectNum.
	/// </summary>
	private string[] persEffects = new string[3]{string.Empty, string.Empty, string.Empty};
	/// <summary>
	/// Inner voice text of each option in the last Self or Interact group, filled in the same
	/// option order as the texts.
	/// </summary>
	private string[] innerVoices = new string[3]{string.Empty, string.Empty, string.Empty};

    private GameObject playerChar;

    /// <summary>
    /// Tag used to find the player object; the value "Healer" also switches the name line in
    /// Interact Groups.
    /// </summary>
    private string playerTag = string.Empty;

    private string nameChar = string.Empty;
    /// <summary>
    /// These fields, through charName, are the arguments passed to DrawText; they persist between
    /// calls, so any field that a step does not reset is drawn again on the next call.
    /// </summary>
    private string NPCText = string.Empty;
    private string NPCMood = string.Empty;
    private string NPCAffect = string.Empty;
    private string NPCIVoice = string.Empty;
    private string playerHead = string.Empty;
    private string playerText1 = string.Empty;
    private string playerText2 = string.Empty;
    private string playerText3 = string.Empty;
    private string charName = string.Empty;
    /// <summary>
    /// For each option, the first link of that option's own entry, which is the branch the player
    /// lands on after choosing it.
    /// </summary>
    private int pResponseBranch1 = 0;
    private int pResponseBranch2 = 0;
    private int pResponseBranch3 = 0;
    private string ConvID = string.Empty;
    private string myNPC = string.Empty;
    private string myAIBranch = string.Empty;
    /// <summary>
    /// True for Interact Group options and false for Self Group ones; sent to DrawText.
    /// </summary>
    private bool playerTextBubble = false;
    /// <summary>
    /// Set to true only when a Self or Interact group is reached; DrawText receives false on exits
    /// and hidden frames.
    /// </summary>
    private bool textYes = false;

    /// <summary>
    /// Conversation number given to Init; exit entries report it to ManagerLoader.
    /// </summary>
    public int currConv;
    private int checkForResponse = -1;

    string NPCTag;

    //name chosen by the player
    string chosenName;

    //vars and functions for random selection between branches of a character
    System.Random random;
	
    /// <summary>
    /// Makes sure the System.Random object is created only once per instance.
    /// </summary>
    bool doneRandom = false;

    //var that says which of the groups we are currently in
    int selfGroupNumber = 0;

    /// <summary>
    /// Entries of the loaded conversation. Init and every exit clear it, and getXml appends to it.
    /// Lookups use Find by thisBranch; Find returns null when no entry has the ID, and reading
    /// title from that result throws NullReferenceException.
    /// </summary>
    List<DialogInfo> NewDialog = new List<DialogInfo>();

    //xml doc that we are reading from
    XmlDocument xmlDoc = new XmlDocument();
	
	/// <summary>
	/// Set to "Self Group" only while that group is drawn and emptied at the start of each
	/// bakeDialogue; passed as the last DrawText argument.
	/// </summary>
	string currentPTitle = string.Empty;
	
    //string document version
    string Peoria, Chester, Alastair, Jasmine, Magda, Anthony, Ursula;
	/// <summary>
	/// Text of the shared trade conversation file, loaded only when convType is "TradePlayer".
	/// </summary>
	string TradePlayer;
	/// <summary>
	/// Holds the selected file text, then the decrypted XML that is parsed.
	/// </summary>
	string temptxtXML;
	string coachUno;

    //where the file is stored
    string filePath;

    //results of the personality checks
    int myOwnChoice;
    /// <summary>
    /// Set from the last "checFKAPAlt" check and compared with myOwnChoice to pick a link.
    /// </summary>
    int myAltChoice;

    //the manager object
    GameObject mngr;

    /// <summary>
    /// Does nothing; Init must be called before either bake method, since both use playerChar, mngr
    /// and NewDialog.
    /// </summary>
    public Dialogue()
    {
    }

    //thing called intialize for the class gets/sets the things that are needed for future things
    public void Init(int convName, string currTag, string plTag, string convType = "")
    {
        //the current filepath with the dialoge
         filePath = Application.persistentDataPath + "/Resources/Tables";
        Debug.LogError("filePath: " + filePath);

        //get the manager stuff
        mngr = GameObject.Find("Main");

        //read in the xml dialogue for this character
        switch(currTag)
        {
        // Only the file for the matching tag is read into its own field. An unknown tag reads
        // nothing, and getXml then selects no text for that name. File.ReadAllText throws if the
        // file is missing.
        case "Alastair":
            Alastair = File.ReadAllText(filePath + "/AlastairConvos.xml");
            break;
        case "Chester Cats":
            Chester = File.ReadAllText(filePath + "/CatsConvos.xml");
            break;
        case "Peoria":
            Peoria = File.ReadAllText(filePath + "/PeoriaConvos.xml");
            break;
        case "Jasmine Green":
            Jasmine = File.ReadAllText(filePath + "/JasmineConvos.xml");
            break;
        case "Magda":
            Magda = File.ReadAllText(filePath + "/MagdaConvos.xml");
            break;
        case "Anthony":
            Anthony = File.ReadAllText(filePath + "/AnthonyConvos.xml");
            break;
        case "Ursula":
            Ursula = File.ReadAllText(filePath + "/UrsulaConvos.xml");
            break;
        case "Coach Christine Uno":
            coachUno = File.ReadAllText(filePath + "/CoachConvos.xml");
            break;
        }
        // The trade file is read in addition to the character's own file, so both are kept in
        // their fields.
        if(convType == "TradePlayer")
            TradePlayer = File.ReadAllText(filePath + "/TradePlayer.xml");

        //get the xml file to work with
        NewDialog.Clear();
        // The list is cleared before parsing because getXml only appends. An empty convType parses
        // the character's own file; any other value is used as the file name key instead, so
        // Init(4, tag, "Healer", "TradePlayer") parses conversation "4" from the trade file.
        if(convType == string.Empty)
            getXml(convName.ToString(), currTag);
        else
            getXml(convName.ToString(), convType);

        //init all the variables and objects
        currConv = convName;
        // These are set after parsing, since getXml does not need them. FindWithTag returns null
        // if no object has the player tag, and every later draw calls GetComponent on that object.
        NPCTag = currTag;
        playerTag = plTag;
        playerChar = GameObject.FindWithTag(playerTag);
        mngr = GameObject.Find("Main");
    }

    //first time it bakes the dialogue
    public void bakeDialogue(string ConversationID, string NPC, string AIBranch, int SubBranch, string typeTalk = "")
    {
        //init the real world equivalents of the vars
        ConvID = ConversationID;
        // NPC goes into both charName and myNPC; ConvID, myNPC and myAIBranch are kept so
        // ContinueBaking can call back in with the same arguments.
        charName = NPC;
        myNPC = NPC;
        myAIBranch = AIBranch;
        // SubBranch is the entry ID to start from. oldBranch starts equal to it, so a later
        // difference means an NPC line moved the walk.
        currentBranch = SubBranch;
        oldBranch = currentBranch;
		currentPTitle = string.Empty;

        Debug.Log("ConvID: " + ConvID + ", branch: " + currentBranch);

        //init the current dialog to the current id
        DialogInfo curDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
        // nextDialog starts at the current entry and then points to whichever linked entry was
        // looked up last.
        DialogInfo nextDialog = curDialog;

        //if its the start dialog, clear out the stuff
        if(curDialog.title == "99")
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

        //which option will it go to after the menu call
        string[] whereTo = new string[3]{string.Empty, string.Empty, string.Empty};

        //link to this option in main dialogue
        int[] potentialReturn = new int[3];
        
        //if it is a chance based branch, run it through a check
        if(curDialog.title == "NPCTextGroup")
        {
            Debug.Log("do we get here to the npctextgroup?");

            //set up the random generator if needed
            if(!doneRandom)
            {
                // Created lazily on the first chance group, then reused for the life of the
                // instance.
                random = new System.Random();
                doneRandom = true;
            }

            //check to see which branch we should be walking down currently
            if(curDialog.pResponseBranch[0] != 0)
            {
                // Each nonzero link has its destination stored in potentialReturn at the same
                // index; a missing first link leaves slot 0 at its default of 0. currentBranch
                // passes through each link here but is overwritten by the pick below.
                currentBranch = curDialog.pResponseBranch[0];
                nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                whereTo[0] = nextDialog.description;
                potentialReturn[0] = currentBranch;
            }

            if(curDialog.pResponseBranch[1] != 0)
            {
                currentBranch = curDialog.pResponseBranch[1];
                nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                whereTo[1] = nextDialog.description;
                potentialReturn[1] = currentBranch;
            }
            else if(curDialog.pResponseBranch[1] == 0)
            {
                whereTo[1] = string.Empty;
                potentialReturn[1] = 0;
            }

            if(curDialog.pResponseBranch[2] != 0)
            {
                currentBranch = curDialog.pResponseBranch[2]; 
                nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                whereTo[2] = nextDialog.description;
                potentialReturn[2] = currentBranch;
            }
            else if(curDialog.pResponseBranch[2] == 0)
            {
                whereTo[2] = string.Empty;
                potentialReturn[2] = 0;
            }

            //run the check
            int myChoice = 0;
            // With empty menuText the pick stays 0, which is the first link. A "chec" prefix asks
            // ManagerLoader.CheckPersonality for the index, passing true as the second argument
            // when the fifth character is "T". The result indexes potentialReturn directly, so it
            // must be 0 to 2, and menuText shorter than four characters makes Substring throw.
            if(curDialog.menuText != string.Empty)
            {
				 
                if(curDialog.menuText.Substring(0, 4) == "chec")
                {
                    if(curDialog.menuText.Substring(4, 1) == "T")
                    {
                        myChoice = mngr.GetComponent<ManagerLoader>().CheckPersonality(curDialog.menuText, true, true);
                    }
                    else
                    {
                        myChoice = mngr.GetComponent<ManagerLoader>().CheckPersonality(curDialog.menuText, false, true);
               
                    }
                }
            }
            
            // Example: links 12, 15 and 0 with a check result of 1 give branch 15. A result of 2
            // picks 0, which Find matches only if an entry has ID 0.
            currentBranch = potentialReturn[myChoice];
            oldBranch = currentBranch;
            curDialog = NewDialog.Find(d => d.thisBranch == potentialReturn[myChoice]);
        }

        

		// An NPC line fills the NPC fields and steps to its first link. Any other title blanks
		// those fields, so an earlier NPC line is not shown again above a choice group.
		if(curDialog.title == "NPCText" || curDialog.title == "NPCContinueText")
		{
            NPCText = curDialog.dialogueText;
            NPCAffect = curDialog.affectText;
            NPCMood = curDialog.moodText;
            NPCIVoice = curDialog.innerVoiceText;
            currentBranch = curDialog.pResponseBranch[0];

            Debug.Log("current branch changed to : " + currentBranch);

            nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
        }
		else
        {
            NPCText = string.Empty;
            NPCMood = string.Empty;
            NPCAffect = string.Empty;
            NPCIVoice = string.Empty;
        }

        //if the branches changed, put that into the dialog
        if(currentBranch != oldBranch)
        {
            // Example: start entry 3 is an NPCText that links to 7, so currentBranch is 7 here and
            // entry 7's title decides which group block runs below.
            curDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
            oldBranch = currentBranch;
        }
        
        
        Debug.Log(" and title is: " + curDialog.title);

        //if its our main group
        if(curDialog.title == "Self Group")
        {
            //say where self group we are in
            selfGroupNumber = currentBranch;

            // write in the Pers Agent head
            playerHead = curDialog.description;
			// Self Group stores its own ID in selfGroupNumber so a later -5 in ContinueBaking can
			// return here. Each option's text is the linked entry's dialogueText, and its branch
			// is that entry's first link, so choosing an option skips past the option entry
			// itself.
			currentPTitle = curDialog.title;

            //write in the possible personality agent branches
            if(curDialog.pResponseBranch[0] != 0)
            {
                currentBranch = curDialog.pResponseBranch[0];
                nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                playerText1 = nextDialog.dialogueText;
                pResponseBranch1 = nextDialog.pResponseBranch[0];
                innerVoices[0] = nextDialog.innerVoiceText;
            }

            if(curDialog.pResponseBranch[1] != 0)
            {
                currentBranch = curDialog.pResponseBranch[1];
                nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                playerText2 = nextDialog.dialogueText;
                pResponseBranch2 = nextDialog.pResponseBranch[0];
                innerVoices[1] = nextDialog.innerVoiceText;
            }

            if(curDialog.pResponseBranch[2] != 0)
            {
                currentBranch = curDialog.pResponseBranch[2];
                nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                playerText3 = nextDialog.dialogueText;
                pResponseBranch3 = nextDialog.pResponseBranch[0];
                innerVoices[2] = nextDialog.innerVoiceText;
            }

            //set up the vars for the call
            oldBranch = currentBranch;
            // Self Group options are drawn without the player bubble and Interact Group options
            // with it. Both set textYes, so the final draw shows them.
            playerTextBubble = false;
            textYes = true;
        }

        //if its the interact block
        else if(curDialog.title == "Interact Group")
        {
            // write in the Pers Agent head
            playerHead = curDialog.description;

            //write in the possible personality agent branches
            if(curDialog.pResponseBranch[0] != 0)
            {
                // Works like the Self Group, but it also records each option's menuText as the
                // personality effect that ContinueBaking applies when that option is picked.
                currentBranch = curDialog.pResponseBranch[0];
                nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);

                pResponseBranch1 = nextDialog.pResponseBranch[0];
                persEffects[0] = nextDialog.menuText;
                innerVoices[0] = nextDialog.innerVoiceText;
                Debug.Log("personality effect: " + persEffects[0]);

                // A "Continue ..." first option clears options two and three; the later blocks
                // fill them again if this group has those links. The option is labelled "Continue"
                // on screen.
                if(nextDialog.dialogueText == "Continue ...")
                {
                    playerText2 = string.Empty;
                    playerText3 = string.Empty;
                }

                //adjust for the name being kael (because it's like this a lot)
                if(nextDialog.dialogueText == "I feel like my name is Kael.")
                {
                    // For the "Healer" tag the name line is rewritten in the entry stored in
                    // NewDialog, so the changed text stays for later visits until the list is
                    // cleared.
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
                    playerText1 = "Continue";
            }

            if(curDialog.pResponseBranch[1] != 0)
            {
                currentBranch = curDialog.pResponseBranch[1];
                nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);

                playerText2 = nextDialog.dialogueText;
                pResponseBranch2 = nextDialog.pResponseBranch[0];
                persEffects[1] = nextDialog.menuText;
                innerVoices[1] = nextDialog.innerVoiceText;
            }

            if(curDialog.pResponseBranch[2] != 0)
            {
                currentBranch = curDialog.pResponseBranch[2];
                nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);

                playerText3 = nextDialog.dialogueText;
                pResponseBranch3 = nextDialog.pResponseBranch[0];
                persEffects[2] = nextDialog.menuText;
                innerVoices[2] = nextDialog.innerVoiceText;
            }
			
			//set up the vars for the call
			oldBranch = currentBranch;
            playerTextBubble = true;
            textYes = true;
		}

        // Both branches make the same DrawText call; the true branch also logs every value passed.
        // textYes is false when no choice group was reached, and the draw then gets false with
        // whatever fields remain.
        if(textYes)
        {
            playerChar.GetComponent<DrawDialogue>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, 
            pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
            Debug.Log(textYes + NPCText + NPCMood + NPCAffect + NPCIVoice + playerHead + playerText1 + 
            pResponseBranch1 + playerText2 + pResponseBranch2 + playerText3 + pResponseBranch3 + charName + playerTextBubble + currentPTitle);
        }
        else
        {
            playerChar.GetComponent<DrawDialogue>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, 
            pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
        }
    }

    /// <summary>
    /// Ignores its argument and sends DrawText false with empty strings and zero branches, without
    /// changing any stored field.
    /// </summary>
    public void bakeDialogue(bool textNo)
    {
        Debug.Log("strange call" + playerChar.tag);
        playerChar.GetComponent<DrawDialogue>().DrawText(false, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, 
            0, string.Empty, 0, string.Empty, 0, string.Empty, false, string.Empty);
    }

    /// <summary>
    /// Called with the branch the chosen option leads to and the option's number from 1 to 3. The
    /// effect is applied first, then the target entry decides whether the conversation ends or goes
    /// on.
    /// </summary>
    public void ContinueBaking(int newSubBranch, int effectNum)
    {
        Debug.Log(newSubBranch + " " + effectNum);

        //change personality before resetting everything

        if(effectNum == 1)
        {
            Debug.Log("effect continued: " + persEffects[0]);
            // effectNum 1 to 3 maps to persEffects index 0 to 2, and any other value applies
            // nothing. A "plus" or "minu" prefix passes the whole string to ChangePersonality,
            // while "chec" is only logged. An effect shorter than four characters makes Substring
            // throw.
            if(persEffects[0] != string.Empty)
            {
                if(persEffects[0].Substring(0, 4) == "plus" || persEffects[0].Substring(0, 4) == "minu")
                {
                    mngr.GetComponent<ManagerLoader>().ChangePersonality(persEffects[0]);
                    Debug.Log("changeperson0");
                }
                else if(persEffects[0].Substring(0, 4) == "chec")
                {
                    Debug.Log("checkperson0");
                }
            }
        }
        else if(effectNum == 2)
        {
            if(persEffects[1] != string.Empty)
            {
                if(persEffects[1].Substring(0, 4) == "plus" || persEffects[1].Substring(0, 4) == "minu")
                {
                    mngr.GetComponent<ManagerLoader>().ChangePersonality(persEffects[1]);
                    Debug.Log("changeperson1");
                }
                else if(persEffects[1].Substring(0, 4) == "chec")
                {
                    Debug.Log("checkperson1");
                }
            }
        }
        else if(effectNum == 3)
        {
            if(persEffects[2] != string.Empty)
            {
                if(persEffects[2].Substring(0, 4) == "plus" || persEffects[2].Substring(0, 4) == "minu")
                {
                    mngr.GetComponent<ManagerLoader>().ChangePersonality(persEffects[2]);
                    Debug.Log("changeperson2");
                }
                else if(persEffects[2].Substring(0, 4) == "chec")
                {
                    Debug.Log("checkperson2");
                }
            }
        }

        effectNum = 0;

        // -5 means return to the last Self Group. It is used up by resetting selfGroupNumber, so a
        // second -5 before another Self Group stays -5 and looks up entry -5. Example: after Self
        // Group 20, -5 becomes 20.
        if(newSubBranch == -5 && selfGroupNumber != 0)
        {
            newSubBranch = selfGroupNumber;
            selfGroupNumber = 0;
            Debug.Log("selfGroupNumber = " + selfGroupNumber + "; new branch = " + newSubBranch);
        }

        //stores the value that we should start at
        int returnPoint = newSubBranch;

        //init the current dialog to the current id
        DialogInfo curDialog = NewDialog.Find(d => d.thisBranch == newSubBranch);
        DialogInfo nextDialog = curDialog;

        // Exit titles end the conversation. Each one clears the display fields and NewDialog and
        // draws with textYes false, so Init must run again before the next bakeDialogue. This
        // plain Exit also re-enables the NPC text display and reports completion.
        if(curDialog.title == "Exit")
        {
            //this is a hard exit. Reset everything, clear out variables, etc
            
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

            playerChar.GetComponent<DrawDialogue>().ChangeShowNPCText(true);
            playerChar.GetComponent<DrawDialogue>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, 
            pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);

            //set up the bton for deleting later
            bool advanceTimer = false;
            // "StartTimer" and "Repeat" descriptions are only logged at this point.
            Debug.Log("curDialog descrip: " + curDialog.description);
            if(curDialog.description != string.Empty)
            {
                if(curDialog.description == "StartTimer")
                {
                    Debug.Log("turned timer on");
                }

                if(curDialog.description == "Repeat")
                {
                    advanceTimer = false;
                    Debug.Log("Repeat, don't advance");
                }
            }
            Debug.Log("finished conversation " + currConv);

            // The manager is found by name again and told that conversation currConv is finished.
            GameObject.Find("Main").GetComponent<ManagerLoader>().DoneDialogue(currConv);
        }
        else if(curDialog.title == "ExitAndBlink")
        {
            //this is a hard exit. Reset everything, clear out variables, etc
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
            

            // No manager call follows this exit. currentPTitle is not cleared, so it passes
            // whatever value was last set.
            playerChar.GetComponent<DrawDialogue>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, 
            pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
        }
        else if(curDialog.title == "ExitAndAdvance")
        {
            //this is a hard exit that advances. Reset everything, clear out variables, etc
            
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

            // Same reset and draw as Exit, but the manager is not told that the conversation
            // finished.
            playerChar.GetComponent<DrawDialogue>().ChangeShowNPCText(true);
            playerChar.GetComponent<DrawDialogue>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, 
            pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);

            //set up the bton for deleting later
            bool advanceTimer = false;
            Debug.Log("curDialog descrip: " + curDialog.description);
            if(curDialog.description != string.Empty)
            {
                if(curDialog.description == "StartTimer")
                {
                    Debug.Log("turned timer on");
                }

                if(curDialog.description == "Repeat")
                {
                    advanceTimer = false;
                    Debug.Log("Repeat, don't advance");
                }
            }
            Debug.Log("finished conversation " + currConv);
        }
        else if(curDialog.title == "ExitAndTrade")
        {
            //this is a hard exit. Reset everything, clear out variables, etc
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

            playerChar.GetComponent<DrawDialogue>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, 
            pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
            // Hands the conversation number to the manager's trade flow with false as the second
            // argument.
            GameObject.Find("Main").GetComponent<ManagerLoader>().TradeTalks(currConv, false);
        }
        else if(curDialog.title == "ExitAndDrink")
        {
            //this is a hard exit. Reset everything, clear out variables, etc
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

            playerChar.GetComponent<DrawDialogue>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, 
            pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
            // Hands the conversation number to the manager's drinks flow.
            GameObject.Find("Main").GetComponent<ManagerLoader>().Drinks(currConv);
        }
        else if(curDialog.title == "ExitTradeDrink")
        {
            //this is a hard exit. Reset everything, clear out variables, etc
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

            playerChar.GetComponent<DrawDialogue>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, 
            pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
            // Hands the conversation number to the manager's combined trade and drinks flow.
            GameObject.Find("Main").GetComponent<ManagerLoader>().TradeDrinks(currConv);
        }
        else if(curDialog.title == "ExitNoHints")
        {
            //this is a hard exit. Reset everything, clear out variables, etc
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

            playerChar.GetComponent<DrawDialogue>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, 
            pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);

            // Reports completion through the hints variant of the manager's done call.
            GameObject.Find("Main").GetComponent<ManagerLoader>().DoneDialogueHints(currConv);
        }

        else //it isnt the end, so get another line
        {
            // Not an exit, so any chance group is resolved here and the walk restarts in
            // bakeDialogue at returnPoint.
            string[] whereTo = new string[3]{string.Empty, string.Empty, string.Empty};

            //link to this option in main dialogue
            int[] potentialReturn = new int[3];


            Debug.Log("current title: " + curDialog.title);
            Debug.Log("current menu effect: " + curDialog.menuText);

            //if it is a chance based branch, run it through a check
            if(curDialog.title == "NPCTextGroup")
            {
                //check to see which branch we should be walking down currently
                if(curDialog.pResponseBranch[0] != 0)
                {
                    currentBranch = curDialog.pResponseBranch[0];
                    nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                    whereTo[0] = nextDialog.description;
                    potentialReturn[0] = currentBranch;
                }

                if(curDialog.pResponseBranch[1] != 0)
                {
                    currentBranch = curDialog.pResponseBranch[1];
                    nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                    whereTo[1] = nextDialog.description;
                    potentialReturn[1] = currentBranch;
                }
                else if(curDialog.pResponseBranch[1] == 0)
                {
                    whereTo[1] = string.Empty;
                    potentialReturn[1] = 0;
                }

                if(curDialog.pResponseBranch[2] != 0)
                {
                    currentBranch = curDialog.pResponseBranch[2]; 
                    nextDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                    whereTo[2] = nextDialog.description;
                    potentialReturn[2] = currentBranch;
                }
                else if(curDialog.pResponseBranch[2] == 0)
                {
                    whereTo[2] = string.Empty;
                    potentialReturn[2] = 0;
                }

                //run the check
                int myChoice = 0;

                // A "checFKAPAlt" menuText runs the alternate check, and an empty one keeps link 0.
                // The alternate result is compared with the one stored by the last plain check:
                // equal gives 0, own larger gives 1, alt larger gives 2. For example, own 2 and alt 1
                // picks link index 1.
                // Only a non-"T" check updates myOwnChoice.
                if(curDialog.menuText != string.Empty && curDialog.menuText != "checFKAPAlt")
                {
                    if(curDialog.menuText.Substring(4, 1) == "T")
                    {
                        myChoice = mngr.GetComponent<ManagerLoader>().CheckPersonality(curDialog.menuText, true, true);
                    }
                    else
                    {
                        myChoice = mngr.GetComponent<ManagerLoader>().CheckPersonality(curDialog.menuText, false, true);
                        myOwnChoice = myChoice;
                    }
                }
                else if(curDialog.menuText == "checFKAPAlt")
                {
                    myChoice = mngr.GetComponent<ManagerLoader>().CheckPersonality(curDialog.menuText, false, true);
                    myAltChoice = myChoice;

                    Debug.Log("myOwn: " + myOwnChoice + "; myAlt: " + myAltChoice);

                    if(myOwnChoice == myAltChoice)
                        myChoice = 0;
                    else if(myOwnChoice > myAltChoice)
                        myChoice = 1;
                    else
                        myChoice = 2;
    
                }
                Debug.Log("myChoice = " + myChoice + " and effects " + persEffects[0]);

                //reset the check var
                checkForResponse = -1;

                // returnPoint becomes the chosen link. That entry is passed to bakeDialogue rather
                // than drawn here, so if it is another group, bakeDialogue's own group handling
                // resolves it.
                returnPoint = potentialReturn[myChoice];
                curDialog = NewDialog.Find(d => d.thisBranch == potentialReturn[myChoice]);
            }

            // A continue line first sends a hidden, empty frame; bakeDialogue then draws that
            // entry's NPC text and the options that follow it.
            if(curDialog.title == "NPCContinueText")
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
                playerChar.GetComponent<DrawDialogue>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, 
                pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
            }

            // Option texts are emptied so that options the next group does not fill are not drawn
            // with old text.
            playerText1 = string.Empty;
            pResponseBranch1 = 0;
            playerText2 = string.Empty;
            pResponseBranch1 = 0;
            playerText3 = string.Empty;
            pResponseBranch1 = 0;
            //continue going down the branch
            bakeDialogue(ConvID, myNPC, myAIBranch, returnPoint, string.Empty);
        }
    }

    /// <summary>
    /// Clears the same state as the exit entries, including NewDialog, but does not draw or notify
    /// the manager; Init is needed before the next conversation.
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

    /// <summary>
    /// Picks the cached encrypted text by name, decrypts and parses it, and appends one DialogInfo
    /// for each entry of the conversation whose ID matches. A name not listed leaves temptxtXML
    /// with its previous value.
    /// </summary>
    void getXml(string conversationID, string NPCName)
    {

        Debug.Log("NPCName: " + NPCName);

        switch(NPCName)
        {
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

        //decode the xml that we need
        temptxtXML = decryptData(temptxtXML);

        //load the xml we need
        xmlDoc.XmlResolver = null;
        // With XmlResolver set to null, LoadXml resolves no external entities or DTDs. The
        // document object is reused, and each load replaces its content.
        xmlDoc.LoadXml(temptxtXML);

        //get all the "Conversation" nodes
        XmlNodeList convList = xmlDoc.GetElementsByTagName("Conversation");

        //go through each "Conversation" node
        foreach(XmlNode node in convList)
        {

            //check the attributes for the id
            if(node.Attributes.GetNamedItem("ID").Value == conversationID)
            {
                //now run through the 'DialogEntries' node
                foreach(XmlNode node2 in node)
                {
                    // Only the DialogEntries child is read, and each of its children becomes one
                    // entry.
                    if(node2.Name == "DialogEntries")
                    {
                        //now run through each node in dialog entry and store the info
                        foreach(XmlNode node3 in node2)
                        {
                            DialogInfo tempObject = new DialogInfo();

                            // The flags make the field scan sequential: each Field is tested only
                            // against the first name not yet found, in the order Title,
                            // Description, Menu Text, Dialogue Text, Mood, Affectation,
                            // InnerVoice. Example: Title, Mood, Description leaves Mood unread,
                            // because Description was still expected when Mood came.
                            bool firstIteration = false;
                            bool secondIteration = false;
                            bool thirdIteration = false;
                            bool fourthIteration = false;
                            bool fifthIteration = false;
                            bool sixthIteration = false;
                            bool seventhIteration = false;
                            int pResponseCount = 0;

                            tempObject.thisConvID = conversationID;
                            // Int32.Parse throws FormatException on a non-numeric ID and fails if
                            // the attribute is missing.
                            tempObject.thisBranch = Int32.Parse(node3.Attributes.GetNamedItem("ID").Value);

                            foreach(XmlNode node4 in node3)
                            {
                                if(node4.Name == "Fields")
                                {
                                    foreach(XmlNode node5 in node4)
                                    {
                                        if(firstIteration == false)
                                        {
                                            // Each Field's first child holds the field name and
                                            // its second child holds the value.
                                            if(node5.ChildNodes.Item(0).InnerText == "Title")
                                            {
                                                //assingn the title
                                                tempObject.title = node5.ChildNodes.Item(1).InnerText;
                                                firstIteration = true;
                                            }
                                        }
                                        else if(secondIteration == false)
                                        {
                                            if(node5.ChildNodes.Item(0).InnerText == "Description")
                                            {
                                                tempObject.description = node5.ChildNodes.Item(1).InnerText;
                                                secondIteration = true;
                                            }
                                        }

                                        else if(thirdIteration == false)
                                        {
                                            if(node5.ChildNodes.Item(0).InnerText == "Menu Text")
                                            {
                                                tempObject.menuText = node5.ChildNodes.Item(1).InnerText;
                                                thirdIteration = true;
                                            }
                                        }
                                        else if(fifthIteration == false)
                                        {
                                            if(node5.ChildNodes.Item(0).InnerText == "Dialogue Text")
                                            {
                                                tempObject.dialogueText = node5.ChildNodes.Item(1).InnerText;
                                                fifthIteration = true;
                                            }
                                        }
                                        else if(fourthIteration == false)
                                        {
                                            if(node5.ChildNodes.Item(0).InnerText == "Mood")
                                            {
                                                tempObject.moodText = node5.ChildNodes.Item(1).InnerText;
                                                fourthIteration = true;
                                            }
                                        }

                                        else if(sixthIteration == false)
                                        {
                                            if(node5.ChildNodes.Item(0).InnerText == "Affectation")
                                            {
                                                tempObject.affectText = node5.ChildNodes.Item(1).InnerText;
                                                sixthIteration = true;
                                            }
                                        }
                                        else if(seventhIteration == false)
                                        {
                                            if(node5.ChildNodes.Item(0).InnerText == "InnerVoice")
                                            {
                                                tempObject.innerVoiceText = node5.ChildNodes.Item(1).InnerText;
                                                seventhIteration = true;
                                            }
                                        }
                                    }
                                }

                                else if(node4.Name == "OutgoingLinks")
                                {
                                    foreach(XmlNode node6 in node4)
                                    {
                                        // Links are stored in the order they appear, and
                                        // pResponseCount starts at zero for every entry.
                                        tempObject.pResponseBranch[pResponseCount] = int.Parse(node6.Attributes.GetNamedItem("DestinationDialogID").Value);
                                        pResponseCount++;
                                    }
                                }
                            }

                            // The entry is added even when no Fields matched, keeping its empty
                            // defaults.
                            NewDialog.Add(tempObject);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Base64-decodes the input, then decrypts it with Rijndael in ECB mode using a fixed UTF-8
    /// key, and returns the plaintext as UTF-8. Bad Base64 throws FormatException, null input
    /// throws ArgumentNullException, and a wrong key usually throws CryptographicException on
    /// padding.
    /// </summary>
    public string decryptData(string toDecrypt)
    {
        //key for the dec.
        byte[] key = Encoding.UTF8.GetBytes ("YOUR-32-CHARACTER-AES-KEY-HERE!!");

        //convert to array
        byte[] toDec = Convert.FromBase64String (toDecrypt);

        //initialize our algorithm
        RijndaelManaged rdam = new RijndaelManaged();
        // The key must be a valid AES key size or the setter throws. ECB decrypts each block on
        // its own and uses no IV.
        rdam.Key = key;
        rdam.Mode = CipherMode.ECB;
        rdam.Padding = PaddingMode.PKCS7;

        //decrypt
        ICryptoTransform transform = rdam.CreateDecryptor();
        // The whole buffer is decrypted in one call, which also checks and removes the PKCS7
        // padding.
        byte[] decrypted = transform.TransformFinalBlock(toDec, 0, toDec.Length);
        return Encoding.UTF8.GetString(decrypted);

    }
}
