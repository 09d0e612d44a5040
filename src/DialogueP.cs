/*
 * Loads one conversation's dialogue entries from encrypted XML tables and walks them branch by
 * branch. Each step sends the NPC line and up to three player replies to a DrawDialogueP on the
 * player object. Init reads the five table files, picks one by NPC name or conversation type,
 * decrypts it and fills NewDialog through getXml; bakeDialogue must run after that, because every
 * branch lookup searches NewDialog. When a reply is picked, ContinueBaking applies that reply's
 * personality effect through PlayerLoader, handles the exit titles, resolves NPCTextGroup choices
 * and then calls bakeDialogue for the next branch. Display text, reply branches and effects live
 * in fields shared across these calls, and the exits clear them and empty NewDialog.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Xml;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System;
using System.IO;

/// <summary>
/// Holds one loaded conversation at a time. NewDialog and the display fields are overwritten on
/// each step and reset by the exit paths, so a single instance serves one dialogue at once.
/// </summary>
public class DialogueP
{
    /// <summary>
    /// One dialogue entry from a DialogEntries child. thisBranch is its ID attribute, the text
    /// fields come from its Fields list, and pResponseBranch holds the DestinationDialogID of up to
    /// three outgoing links, with 0 meaning no link.
    /// </summary>
    public class DialogInfo
    {
        public int thisBranch;
        public bool playerTextBubble;
        public bool textYes;

        public string title = string.Empty;
        public string description = string.Empty;
        public string menuText = string.Empty;
        public string dialogueText = string.Empty;
        public string moodText = string.Empty;
        public string affectText = string.Empty;
        public string innerVoiceText = string.Empty;
        /// <summary>
        /// Fixed at three slots. getXml writes links in document order, so a fourth link throws
        /// IndexOutOfRangeException.
        /// </summary>
        public int[] pResponseBranch = new int[3];
        public string thisConvID = string.Empty;
        public string myNPC = string.Empty;
        public string myAIBranch = string.Empty;
    }
    /// <summary>
    /// currentBranch is the branch being worked on, and oldBranch is the branch curDialog was last
    /// loaded for. bakeDialogue compares the two to decide whether to fetch a new entry.
    /// </summary>
    int currentBranch = 1;
    int oldBranch = 1;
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
    /// <summary>
    /// Holds the Menu Text of each reply from the last Interact Group, applied by ContinueBaking
    /// when that reply is chosen. A slot is only overwritten when its link is nonzero, so a group
    /// with fewer replies leaves older values in the rest.
    /// </summary>
    string[] persEffects = {string.Empty, string.Empty, string.Empty};
    string charName;

    /// <summary>
    /// Inner voice text of each reply slot, filled together with the reply text by both group
    /// kinds.
    /// </summary>
    string[] innerVoices = {string.Empty, string.Empty, string.Empty};

    /// <summary>
    /// First outgoing link of each offered reply's entry, passed to DrawText beside the matching
    /// reply text.
    /// </summary>
    int pResponseBranch1;
    int pResponseBranch2;
    int pResponseBranch3;
    int checkForResponse = -1;

    string ConvID;
    string myNPC;
    string myAIBranch;
    bool playerTextBubble;
    bool textYes;
    /// <summary>
    /// Conversation number given to Init. It is reported to PlayerLoader.DoneDialogue on Exit and
    /// to TradeTalks on ExitAndTrade.
    /// </summary>
    public int currConv;
    string NPCTag;
    string chosenName;

    /// <summary>
    /// Created once on the first NPCTextGroup seen in bakeDialogue; doneRandom guards against
    /// creating it again.
    /// </summary>
    System.Random random;
    bool doneRandom;
    /// <summary>
    /// Branch of the last Self Group shown. ContinueBaking jumps back to it when given -5 and then
    /// sets it to 0, so each return happens only once.
    /// </summary>
    int selfGroupNumber;

    /// <summary>
    /// Reused by every getXml call. LoadXml replaces its previous content.
    /// </summary>
    XmlDocument xmlDoc = new XmlDocument();
    /// <summary>
    /// Peoria, Chester, Alastair, TradePlayer and Group hold the still-encrypted text of each table
    /// as Init read it. getXml decrypts a copy into temptxtXML.
    /// </summary>
    string Peoria;
    string Chester;
    string Alastair;
    string TradePlayer;
    string Group;
    string temptxtXML;
    string filePath;

    /// <summary>
    /// Set to "Self Group" only when such an entry is shown. It is cleared at the start of each
    /// bakeDialogue call and by Exit and ExitAndAdvance, and is sent to DrawText as the last
    /// argument.
    /// </summary>
    string currentPTitle = string.Empty;
    /// <summary>
    /// myOwnChoice keeps an earlier non-T personality check result from ContinueBaking. myAltChoice
    /// is the later checFKAPAlt result it is compared with.
    /// </summary>
    int myOwnChoice;
    int myAltChoice;

    /// <summary>
    /// Entries of the loaded conversation. List.Find returns null for a branch that is not present,
    /// so the .title read that follows a lookup then throws NullReferenceException.
    /// </summary>
    List<DialogInfo> NewDialog = new List<DialogInfo>();
    GameObject mngr;

    /// <summary>
    /// Prepares a conversation. convName is matched as a string against Conversation ID attributes,
    /// and a non-empty convType replaces currTag when choosing the table, while NPCTag still
    /// records currTag. All five files are read on every call, so a missing one makes
    /// File.ReadAllText throw before anything is parsed.
    /// </summary>
    public void Init(int convName, string currTag, string plTag, string convType=""){
       
      
      // Tables are read from the Resources/Tables folder under Unity's persistent data path, not
      // from packaged assets.
      filePath = Application.persistentDataPath + "/Resources/Tables";
      
      Debug.LogError("filePath: "+filePath);
        mngr = GameObject.Find("Main");
        TradePlayer = File.ReadAllText(filePath + "/TradePlayer.xml");
        Group = File.ReadAllText(filePath + "/GroupPlayersConvos.xml");
        Peoria = File.ReadAllText(filePath + "/PeoriaConvos.xml");
        Chester = File.ReadAllText(filePath + "/CatsConvos.xml");
        Alastair = File.ReadAllText(filePath + "/AlastairConvos.xml");
        // Cleared first because getXml only appends; without this, entries of an earlier
        // conversation with the same branch IDs would be found before the new ones.
        NewDialog.Clear();
        if(convType == string.Empty)
            getXml(convName.ToString(),currTag);
        else
            getXml(convName.ToString(),convType);
        currConv = convName;
        NPCTag = currTag;
        playerTag = plTag;
        // The object found here must carry DrawDialogueP, because every drawing path calls
        // GetComponent on it.
        playerChar = GameObject.FindWithTag(playerTag);
        mngr = GameObject.Find("Main");
    }

    /// <summary>
    /// Shows one branch. An optional NPCTextGroup first picks one of its targets, an NPCText or
    /// NPCContinueText entry then sets the NPC line and follows its first link, and the entry
    /// reached is expanded as a Self Group or Interact Group of up to three replies. Everything
    /// ends in one DrawText call.
    /// </summary>
    public void bakeDialogue(string ConversationID, string NPC, string AIBranch, int SubBranch, string typeTalk = ""){
        ConvID = ConversationID;
        charName = NPC;
        myNPC = NPC;
        myAIBranch = AIBranch;
        currentBranch = SubBranch;
        oldBranch = currentBranch;
        currentPTitle = string.Empty;
        Debug.Log("ConvID: " + ConvID + ", branch: " + currentBranch);
		// Lookup by thisBranch. The entry for SubBranch must exist, or the title check below
		// throws.
		DialogInfo curDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
        DialogInfo oldDialog = curDialog;

        // Title "99" wipes the display state.
        if(curDialog.title == "99"){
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
        string[] returnPossibilities = {string.Empty, string.Empty, string.Empty};
        // Slot i gets the target branch of link i, or 0 when that link is absent. It is indexed by
        // the slot number chosen below.
        int[] potentialReturn = new int[3];
        if(curDialog.title == "NPCTextGroup"){
            Debug.Log("do we get here to the npctextgroup?");
            if(doneRandom == false){
                random = new System.Random();
                doneRandom = true;
            }
            if (curDialog.pResponseBranch[0] != 0) {
                currentBranch = curDialog.pResponseBranch[0];
                oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                returnPossibilities[0] = oldDialog.description;
                potentialReturn[0] = currentBranch;
            }
            if (curDialog.pResponseBranch[1] != 0) {
                currentBranch = curDialog.pResponseBranch[1];
                oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                returnPossibilities[1] = oldDialog.description;
                potentialReturn[1] = currentBranch;
            }
            else if (curDialog.pResponseBranch[1] == 0) {
                returnPossibilities[1] = string.Empty;
                potentialReturn[1] = 0;
            }
            if (curDialog.pResponseBranch[2] != 0) {
                currentBranch = curDialog.pResponseBranch[2];
                oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                returnPossibilities[2] = oldDialog.description;
                potentialReturn[2] = currentBranch;
            }
            else if (curDialog.pResponseBranch[2] == 0) {
                returnPossibilities[2] = string.Empty;
                potentialReturn[2] = 0;
            }
            // Slot 0 is the default. Menu text starting with "chec" asks
            // PlayerLoader.CheckPersonality for a slot index, with true as the second argument
            // when the fifth character is "T". Menu text shorter than four characters makes
            // Substring throw.
            int myChoice = 0;
            if (curDialog.menuText != string.Empty) {
                if (curDialog.menuText.Substring(0,4) == "chec") {
                    if (curDialog.menuText.Substring(4,1) == "T") {
                        myChoice = mngr.GetComponent<PlayerLoader>().CheckPersonality(curDialog.menuText, true, true);
                    } else {
                        myChoice = mngr.GetComponent<PlayerLoader>().CheckPersonality(curDialog.menuText, false, true);
                    }
                }
            }

            // Example: links 12, 15 and 0, and CheckPersonality returns 1, so branch 15 is used.
            // If the returned slot holds 0, Find gets no entry; an index above 2 throws.
            currentBranch = potentialReturn[myChoice];
            oldBranch = currentBranch;
            curDialog = NewDialog.Find(d => d.thisBranch == potentialReturn[myChoice]);
        }
        // An NPC line entry's first link is followed, and that target is expected to be the group
        // of replies for this line.
        if (curDialog.title == "NPCText" || curDialog.title == "NPCContinueText") {
            NPCText = curDialog.dialogueText;
            NPCAffect = curDialog.affectText;
            NPCMood = curDialog.moodText;
            NPCIVoice = curDialog.innerVoiceText;
            currentBranch = curDialog.pResponseBranch[0];
            Debug.Log("current branch changed to : " + currentBranch);
            // Any other title blanks the NPC line, so a group reached directly shows replies with
            // no NPC text.
            oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
        }
        else {
            NPCText = string.Empty;
            NPCMood = string.Empty;
            NPCAffect = string.Empty;
            NPCIVoice = string.Empty;
        }

        // Example: NPCText entry 5 links to 6, so currentBranch 6 differs from oldBranch 5 and
        // curDialog becomes entry 6 before the group checks.
        if(currentBranch != oldBranch){
            curDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
            oldBranch = currentBranch;
        }
        Debug.Log(" and title is: " + curDialog.title);

        // Self Group: remembers this branch for a -5 return, shows the description as heading, and
        // fills each reply slot from its linked entry's dialogue text and first link.
        if(curDialog.title == "Self Group"){
            selfGroupNumber = currentBranch;
            playerHead = curDialog.description;
            currentPTitle = curDialog.title;
            if (curDialog.pResponseBranch[0] != 0) {
                currentBranch = curDialog.pResponseBranch[0];
                oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                playerText1 = oldDialog.dialogueText;
                pResponseBranch1 = oldDialog.pResponseBranch[0];
                innerVoices[0] = oldDialog.innerVoiceText;
            }
            if (curDialog.pResponseBranch[1] != 0) {
                currentBranch = curDialog.pResponseBranch[1];
                oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                playerText2 = oldDialog.dialogueText;
                pResponseBranch2 = oldDialog.pResponseBranch[0];
                innerVoices[1] = oldDialog.innerVoiceText;
            }
            if (curDialog.pResponseBranch[2] != 0) {
                currentBranch = curDialog.pResponseBranch[2];
                oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                playerText3 = oldDialog.dialogueText;
                pResponseBranch3 = oldDialog.pResponseBranch[0];
                innerVoices[2] = oldDialog.innerVoiceText;
            }
            // Ends holding the last visited reply branch, not the group's own branch.
            oldBranch = currentBranch;
            // Replies are drawn without the player bubble, but textYes is still set so DrawText
            // shows them.
            playerTextBubble = false;
            textYes = true;
        }
        else if (curDialog.title == "Interact Group") {
            playerHead = curDialog.description;
            if (curDialog.pResponseBranch[0] != 0) {
                currentBranch = curDialog.pResponseBranch[0];
                oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                pResponseBranch1 = oldDialog.pResponseBranch[0];
                persEffects[0] = oldDialog.menuText;
                innerVoices[0] = oldDialog.innerVoiceText;
                Debug.Log("personality effect: " + persEffects[0]);
                
                // A "Continue ..." first reply clears slots two and three and is shown as
                // "Continue"; a nonzero second or third link below still refills its slot.
                if(oldDialog.dialogueText == "Continue ..."){
                    playerText2 = string.Empty;
                    playerText3 = string.Empty;
                }
                // For a Healer the entry's text is rewritten in place, so later visits to this
                // entry in the loaded conversation already read the Caela line and skip this
                // check.
                if(oldDialog.dialogueText == "I feel like my name is Kael."){
                    if(playerTag == "Healer"){
                        oldDialog.dialogueText = "I feel like my name is Caela.";
                        chosenName = "Caela";
                    }
                    else {
                        chosenName = "Kael";
                    }
                }
                
                if (oldDialog.dialogueText != "Continue ...") {
                    playerText1 = oldDialog.dialogueText;
                }
                else {
                    playerText1 = "Continue";
                }
            }
            if (curDialog.pResponseBranch[1] != 0) {
                currentBranch = curDialog.pResponseBranch[1];
                oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                playerText2 = oldDialog.dialogueText;
                pResponseBranch2 = oldDialog.pResponseBranch[0];
                persEffects[1] = oldDialog.menuText;
                innerVoices[1] = oldDialog.innerVoiceText;
            }
            if (curDialog.pResponseBranch[2] != 0) {
                currentBranch = curDialog.pResponseBranch[2];
                oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                playerText3 = oldDialog.dialogueText;
                pResponseBranch3 = oldDialog.pResponseBranch[0];
                persEffects[2] = oldDialog.menuText;
                innerVoices[2] = oldDialog.innerVoiceText;
            }
            oldBranch = currentBranch;
            playerTextBubble = true;
            textYes = true;
        }
        // textYes is a field, so when no group was expanded in this call it keeps its value from
        // earlier calls. Both arms pass the same arguments to DrawText.
        if (textYes) {
            Debug.Log("yes "+ playerChar.name);
            playerChar.GetComponent<DrawDialogueP>().DrawText(textYes, NPCText,NPCMood,NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
           Debug.Log(textYes + NPCText + NPCMood + NPCAffect + NPCIVoice + playerHead + playerText1 + pResponseBranch1 + playerText2 + pResponseBranch2 + playerText3 + pResponseBranch3 + charName + playerTextBubble + currentPTitle);
        }
        else {
            playerChar.GetComponent<DrawDialogueP>().DrawText(textYes, NPCText, NPCMood,NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
        }
    }

    /// <summary>
    /// Redraws the dialogue as empty and hidden without changing any stored state or NewDialog. The
    /// argument is not read.
    /// </summary>
    public void bakeDialogue(bool textNo){
        Debug.Log("strange call" +playerChar.tag);
        playerChar.GetComponent<DrawDialogueP>().DrawText(false, string.Empty, string.Empty,string.Empty, string.Empty, string.Empty, string.Empty, 0, string.Empty, 0, string.Empty, 0, string.Empty, false, string.Empty);
    }
    /// <summary>
    /// Handles a picked reply. effectNum 1 to 3 selects which reply slot's effect to apply, and any
    /// other value applies none; newSubBranch is the branch to continue from, with -5 meaning a
    /// return to the last Self Group.
    /// </summary>
    public void ContinueBaking(int newSubBranch, int effectNum) {
        Debug.Log(newSubBranch + " " + effectNum);
        if (effectNum == 1) {
           Debug.Log("effect continued: " + persEffects[0]);
            if (persEffects[0] != string.Empty) {
                // Effects starting "plus" or "minu" go to PlayerLoader.ChangePersonality; "chec"
                // effects are only logged here. Effects shorter than four characters make
                // Substring throw.
                if (persEffects[0].Substring(0,4) == "plus" || persEffects[0].Substring(0,4) == "minu") {
                    mngr.GetComponent<PlayerLoader>().ChangePersonality(persEffects[0]);
                    Debug.Log("changeperson0");
                }
                else if(persEffects[0].Substring(0,4) == "chec"){
                    Debug.Log("checkperson0");
                }
            }
        }
        else if (effectNum == 2) {
            if (persEffects[1] != string.Empty) {
                if (persEffects[1].Substring(0,4) == "plus" || persEffects[1].Substring(0,4) == "minu") {
                    mngr.GetComponent<PlayerLoader>().ChangePersonality(persEffects[1]);
                    Debug.Log("changeperson1");
                }
                else if(persEffects[1].Substring(0,4) == "chec"){
                    Debug.Log("checkperson1");
                }
            }
        }
        else if (effectNum == 3) {
            if (persEffects[2] != string.Empty) {
                if (persEffects[2].Substring(0,4) == "plus" || persEffects[2].Substring(0,4) == "minu") {
                    mngr.GetComponent<PlayerLoader>().ChangePersonality(persEffects[2]);
                    Debug.Log("changeperson2");
                }
                else if(persEffects[2].Substring(0,4) == "chec"){
                    Debug.Log("checkperson2");
                }
            }
        }
        effectNum = 0;
        // A return only happens while selfGroupNumber is nonzero; otherwise -5 is looked up as a
        // branch ID.
        if(newSubBranch == -5 && selfGroupNumber != 0){
            newSubBranch = selfGroupNumber;
            selfGroupNumber = 0;
            Debug.Log("selfGroupNumber = "+selfGroupNumber+"; new branch = " +newSubBranch);
        }

        // This is what bakeDialogue receives at the end, unless an NPCTextGroup below replaces it
        // with its chosen target.
        int oldSubBranch = newSubBranch;
        DialogInfo curDialog = NewDialog.Find(d => d.thisBranch == newSubBranch);
        DialogInfo oldDialog = curDialog;
        // Exit clears every display field, empties NewDialog, asks DrawDialogueP to show NPC text
        // again, and redraws hidden. It then reports the conversation to
        // PlayerLoader.DoneDialogue. After any exit, Init must run again before bakeDialogue can
        // find entries.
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
            playerChar.GetComponent<DrawDialogueP>().ChangeShowNPCText(true);
            playerChar.GetComponent<DrawDialogueP>().DrawText(textYes, NPCText, NPCMood,NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
            Debug.Log("curDialog descrip: " + curDialog.description);
            // The StartTimer and Repeat descriptions are only logged here.
            if (curDialog.description != string.Empty) {
                if (curDialog.description == "StartTimer") {
                    Debug.Log("turned timer on");
                }
                if (curDialog.description == "Repeat") {
                    Debug.Log("Repeat, don't advance");
                }
            }
            Debug.Log("finished conversation " + currConv);
            GameObject.Find("Main").GetComponent<PlayerLoader>().DoneDialogue(currConv);
        }
        else if (curDialog.title == "ExitAndBlink") {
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
            playerChar.GetComponent<DrawDialogueP>().DrawText(textYes, NPCText, NPCMood, NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
        }
        else if (curDialog.title == "ExitAndAdvance") {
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
            playerChar.GetComponent<DrawDialogueP>().ChangeShowNPCText(true);
            playerChar.GetComponent<DrawDialogueP>().DrawText(textYes, NPCText, NPCMood,NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
            Debug.Log("curDialog descrip: " + curDialog.description);
            if (curDialog.description != string.Empty) {
                if (curDialog.description == "StartTimer") {
                    Debug.Log("turned timer on");
                }
                if (curDialog.description == "Repeat") {
                    Debug.Log("Repeat, don't advance");
                }
            }
            Debug.Log("finished conversation " + currConv);
        }
        else if (curDialog.title == "ExitAndTrade") {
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
            playerChar.GetComponent<DrawDialogueP>().DrawText(textYes, NPCText, NPCMood,NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
            // This local variable hides the mngr field and uses a fresh lookup of the Main object.
            UnityEngine.GameObject mngr = UnityEngine.GameObject.Find("Main");
            mngr.GetComponent<PlayerLoader>().TradeTalks(currConv);
        }
        else {

            string[] returnPossibilities = { string.Empty, string.Empty, string.Empty };
            int[] potentialReturn = new int[3];
            Debug.Log("current title: " + curDialog.title);
            Debug.Log("current menu effect: " + curDialog.menuText);

            // The group is resolved here rather than in bakeDialogue. Unlike there, any non-empty
            // menu text is used as a check without testing a "chec" prefix, and its fifth
            // character is read, so menu text shorter than five characters throws.
            if (curDialog.title == "NPCTextGroup") {
                if (curDialog.pResponseBranch[0] != 0) {
                    currentBranch = curDialog.pResponseBranch[0];
                    oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                    returnPossibilities[0] = oldDialog.description;
                    potentialReturn[0] = currentBranch;
                }
                if (curDialog.pResponseBranch[1] != 0) {
                    currentBranch = curDialog.pResponseBranch[1];
                    oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                    returnPossibilities[1] = oldDialog.description;
                    potentialReturn[1] = currentBranch;
                }
                else if (curDialog.pResponseBranch[1] == 0) {
                    returnPossibilities[1] = string.Empty;
                    potentialReturn[1] = 0;
                }
                if (curDialog.pResponseBranch[2] != 0) {
                    currentBranch = curDialog.pResponseBranch[2];
                    oldDialog = NewDialog.Find(d => d.thisBranch == currentBranch);
                    returnPossibilities[2] = oldDialog.description;
                    potentialReturn[2] = currentBranch;
                }
                else if (curDialog.pResponseBranch[2] == 0) {
                    returnPossibilities[2] = string.Empty;
                    potentialReturn[2] = 0;
                }
                int myChoice = 0;
                // "checFKAPAlt" takes the comparison path instead of a single check, and an empty
                // menuText keeps slot 0.
                if (curDialog.menuText != string.Empty && curDialog.menuText != "checFKAPAlt") {
                    if (curDialog.menuText.Substring(4, 1) == "T") {
                        myChoice = mngr.GetComponent<PlayerLoader>().CheckPersonality(curDialog.menuText, true,true);
                    }
                    else {
                        myChoice = mngr.GetComponent<PlayerLoader>().CheckPersonality(curDialog.menuText, false,true);
                        // Only non-T results are remembered, for a later checFKAPAlt comparison.
                        myOwnChoice = myChoice;
                    }
                }
                else if (curDialog.menuText == "checFKAPAlt") {
                    myChoice = mngr.GetComponent<PlayerLoader>().CheckPersonality(curDialog.menuText, false, true);
                    myAltChoice = myChoice;
                    Debug.Log("myOwn: " + myOwnChoice+"; myAlt: "+myAltChoice);
                    // Example: myOwn 2 and myAlt 1 give slot 1, equal values give slot 0, and
                    // myOwn 0 with myAlt 1 gives slot 2.
                    if (myOwnChoice == myAltChoice) {
                        myChoice = 0;
                    }
                    else if (myOwnChoice > myAltChoice) {
                        myChoice = 1;
                    }
                    else {
                        myChoice = 2;
                    }
                }

                Debug.Log("myChoice = " + myChoice + " and effects " + persEffects[0]);
                checkForResponse = -1;
                // bakeDialogue then starts from the chosen target, so its own group step runs
                // again only if that target is itself an NPCTextGroup.
                oldSubBranch = potentialReturn[myChoice];
                curDialog = NewDialog.Find(d => d.thisBranch == potentialReturn[myChoice]);
            }

            // The NPC display is blanked and drawn hidden first; bakeDialogue below then sets the
            // NPC line from this entry again.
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
                playerChar.GetComponent<DrawDialogueP>().DrawText(textYes, NPCText, NPCMood,NPCAffect, NPCIVoice, playerHead, playerText1, pResponseBranch1, playerText2, pResponseBranch2, playerText3, pResponseBranch3, charName, playerTextBubble, currentPTitle);
            }

            // Reply texts are cleared because the next group fills only slots whose links are
            // nonzero, and old text would otherwise stay in the rest.
            playerText1 = string.Empty;
            pResponseBranch1 = 0;
            playerText2 = string.Empty;
            pResponseBranch1 = 0;
            playerText3 = string.Empty;
            pResponseBranch1 = 0;

            // Reuses the conversation ID, NPC and AI branch stored by the first bakeDialogue call.
            bakeDialogue(ConvID, myNPC, myAIBranch, oldSubBranch, string.Empty);
        }
    }
    /// <summary>
    /// Clears the display fields and NewDialog without drawing anything or reporting to
    /// PlayerLoader.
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
    /// Fills NewDialog from one table. An NPCName that matches no case leaves temptxtXML as the
    /// previous call left it; on a first call it is null, and decryptData throws.
    /// </summary>
    void getXml(string conversationID, string NPCName){
        switch(NPCName){
            case "Peoria":
            temptxtXML = Peoria;
            break;
            case "Chester Cats":
            temptxtXML = Chester;
            break;
            case "Alastair":
            temptxtXML = Alastair;
            break;
            case "TradePlayer":
            temptxtXML = TradePlayer;
            break;
            case "Group":
            temptxtXML = Group;
            break;
        }
        temptxtXML = decryptData(temptxtXML);
        // With no resolver, LoadXml does not fetch external DTDs or entities named in the
        // document.
        xmlDoc.XmlResolver = null;
        xmlDoc.LoadXml(temptxtXML);
        // Expected layout: Conversation elements with an ID attribute, holding DialogEntries,
        // whose child entries carry an ID attribute plus Fields and OutgoingLinks children. Every
        // matching Conversation is appended.
        XmlNodeList nodeList = xmlDoc.GetElementsByTagName("Conversation");
        foreach(XmlNode conv in nodeList){
            if(conv.Attributes.GetNamedItem("ID").Value == conversationID){
                foreach(XmlNode nodetwo in conv){
                    if(nodetwo.Name == "DialogEntries"){
                        foreach(XmlNode nodethree in nodetwo){
                            DialogInfo thisDialogInfo = new DialogInfo();
                            // Fields are taken in a fixed order: Title, Description, Menu Text,
                            // Dialogue Text, Mood, Affectation, InnerVoice. Each field element's
                            // first child is read as its name and its second as its value. Only
                            // the next awaited name is tested, so a field out of order is skipped,
                            // and a missing one stops all later fields from being read.
                            bool hasTitle = false,hasDes = false, hasMenu = false, hasDialogue = false, hasMood = false, hasAffect = false, hasIVoice = false;
                            // Next free slot in pResponseBranch, counting link elements in
                            // document order.
                            int addiTmer = 0;
                            thisDialogInfo.thisConvID = conversationID;
                            // The entry ID must parse as an integer, or int.Parse throws.
                            thisDialogInfo.thisBranch = int.Parse(nodethree.Attributes.GetNamedItem("ID").Value);
                            foreach(XmlNode nodefour in nodethree){
                               
                                if(nodefour.Name=="Fields"){ 
                                    foreach(XmlNode nodefive in nodefour){
                                        if(hasTitle == false){
                                            if(nodefive.ChildNodes[0].InnerText == "Title"){
                                                thisDialogInfo.title = nodefive.ChildNodes[1].InnerText;
                                                hasTitle = true;
                                            }
                                        }
                                        else if(hasDes == false){
                                            if(nodefive.ChildNodes[0].InnerText == "Description"){
                                                thisDialogInfo.description = nodefive.ChildNodes[1].InnerText;
                                                hasDes = true;
                                            }
                                        }
                                        else if(hasMenu == false){
                                            if(nodefive.ChildNodes[0].InnerText == "Menu Text"){
                                                thisDialogInfo.menuText = nodefive.ChildNodes[1].InnerText;
                                                hasMenu = true;
                                            }
                                        }
                                        else if(hasDialogue == false){
                                            if(nodefive.ChildNodes[0].InnerText == "Dialogue Text"){
                                                thisDialogInfo.dialogueText = nodefive.ChildNodes[1].InnerText;
                                                hasDialogue = true;
                                            }
                                            
                                        }
                                        else if(hasMood == false){
                                            if(nodefive.ChildNodes[0].InnerText == "Mood"){
                                                thisDialogInfo.moodText = nodefive.ChildNodes[1].InnerText;
                                                hasMood = true;
                                            }
                                        }
                                        else if(hasAffect == false){
                                            if(nodefive.ChildNodes[0].InnerText == "Affectation"){
                                                thisDialogInfo.affectText = nodefive.ChildNodes[1].InnerText;
                                                hasAffect = true;
                                            }
                                            
                                        }
                                        else if(hasIVoice == false){
                                            if(nodefive.ChildNodes[0].InnerText == "InnerVoice"){
                                                thisDialogInfo.innerVoiceText = nodefive.ChildNodes[1].InnerText;
                                                hasIVoice = true;
                                            }
                                            
                                        }
                                    }
                                }
                                else if(nodefour.Name=="OutgoingLinks"){
                                    foreach(XmlNode nodefive in nodefour){
                                        // Every child of OutgoingLinks must carry a numeric
                                        // DestinationDialogID attribute.
                                        thisDialogInfo.pResponseBranch[addiTmer] = int.Parse(nodefive.Attributes.GetNamedItem("DestinationDialogID").Value);
                                        addiTmer++;
                                    }
                                }
                            }
                            // Added even without Fields, in which case the text fields stay empty
                            // and the title matches no case.
                            NewDialog.Add(thisDialogInfo);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Reverses the table encoding: Base64 text is decoded, AES-decrypted in ECB mode with PKCS7
    /// padding, and read as UTF-8. ECB needs no IV, so each block is decrypted on its own with the
    /// key alone.
    /// </summary>
    public string decryptData(string toDecrypt)
    {
        // The key is the UTF-8 bytes of a fixed string. Its length must be a valid Rijndael key
        // size, or setting Key throws.
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!"); //Get byte array of key
        // Input that is not valid Base64 makes this throw FormatException.
        byte[] toDecryptArray = Convert.FromBase64String(toDecrypt); //Turn text into bytes

        RijndaelManaged rDel = new RijndaelManaged(); //Create Rijndael algorithm
        rDel.Key = keyArray; //Set Algorithm Key
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateDecryptor(); //Create a decryptor
        // Data encrypted with a different key usually fails the padding check here with a
        // CryptographicException.
        byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length); //Decrypt

        return UTF8Encoding.UTF8.GetString(resultArray); //Return string data
    }

}
