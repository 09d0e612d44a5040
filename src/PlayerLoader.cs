/*
 * Drives a player-conversation screen and the personality traits behind it, using the clsPlayer
 * records in the allPlayers list of a PlyrXMLAIInterface on the same GameObject. LoadPlayer must
 * run first, since it caches the UI objects that TestDialogue and DoneDialogue show and hide and
 * records which player, button and reason the talk concerns. ChangePersonality and
 * CheckPersonality then act on whatever record the player field holds, through its plyrAI. The
 * string "Group" stands for the whole team, and team-wide effects loop over allPlayers1, which
 * each lookup method refills from the shared list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

using UnityEngine.UI;

public class PlayerLoader : MonoBehaviour {

    /// <summary>
    /// Starts as a fresh record and is replaced by the matching entry from the shared list in
    /// GetPlyrInfo and ChangeTeamPersonality; every personality method reads and writes through
    /// this field.
    /// </summary>
    public clsPlayer player = new clsPlayer();
    string whichPlyr;
    string whyPlyr;
    /// <summary>
    /// Index of the roster button that opened the talk, handed back to SeasonManager.GreyPlayer
    /// when the talk ends.
    /// </summary>
    int whichBtn;
    /// <summary>
    /// Set by LoadPlayer; ChangePersonality records trade answers through TradeTalks only while
    /// this is true and the stored reason is "wantsTrade".
    /// </summary>
    bool forDialogue;
    Text whoSpeaks, speech;
    Text txtPlyrTalkName, txtPlyrTalk;
    GameObject UIPlayerTalk;
    ScrollRect plyrTalkScroll;
    GameObject imgPlyrTalk, imgTeamTalk, imgPlyrPos;
    GameObject UI_Bottom;
    GameObject UIPlayers;
    GameObject ConvoBar;
    GameObject btnConvo1, btnConvo2, btnConvo3, btnDonePlyr;

    int currentConv = 0;
    string filePath;
    string myTblPlayerInfo;
    /// <summary>
    /// Holds the list last fetched from PlyrXMLAIInterface. The team-wide cases in
    /// ChangePersonality loop over it, so they see nothing until LoadPlayer, ChangeTeamPersonality
    /// or CheckVsOriginals has filled it.
    /// </summary>
    List<clsPlayer> allPlayers1 = new List<clsPlayer>();

    /// <summary>
    /// The seven starting team members. TestDialogue uses this list to choose a named portrait
    /// card, and CheckVsOriginals needs all seven present to report the starting team.
    /// </summary>
    List<string> initDotsPlayers = new List<string>
    {
        "Adrian Robins",
        "Elena Osian",
        "Elva McGee",
        "Ford Richards",
        "Leyton Ball",
        "Savanna Sanchez",
        "Zephyr Zaim"
    };

    static Dictionary<string, int> jk;

    static Dictionary<string, int> jl;

    void Awake()
    {
        // Unity does not allow Application.persistentDataPath to be read from a MonoBehaviour
        // constructor or field initializer, so it is read here in Awake.
        filePath = Application.persistentDataPath + "/Resources/Tables";
    }

    /// <summary>
    /// Must be called before TestDialogue, DoneDialogue or the personality methods, since it caches
    /// every UI object they use and sets the current player. GameObject.Find only returns active
    /// objects, so a panel that is inactive at this point yields null and the chained GetComponent
    /// calls throw.
    /// </summary>
    public void LoadPlayer(string whichPlayer, int whichButton, string whyPlayer, bool isDialogue = true)
    {
        UIPlayerTalk = GameObject.Find("UIPlayerTalk");
        plyrTalkScroll = GameObject.Find("Scroll View PlyrTalk").GetComponent<ScrollRect>();
        ConvoBar = GameObject.Find("pnlConvoBar");
        btnConvo1 = GameObject.Find("btnConvoChoice1");
        btnConvo2 = GameObject.Find("btnConvoChoice2");
        btnConvo3 = GameObject.Find("btnConvoChoice3");

        whichPlyr = whichPlayer;
        whyPlyr = whyPlayer;
        whichBtn = whichButton;
        speech = GameObject.Find("txtSpeech").GetComponent<Text>();
        whoSpeaks = GameObject.Find("txtWhoSpeaks").GetComponent<Text>();
        txtPlyrTalk = GameObject.Find("txtPlyrTalk").GetComponent<Text>();
        txtPlyrTalkName = GameObject.Find("txtPlyrTalkName").GetComponent<Text>();
        imgPlyrTalk = GameObject.Find("imgPlyrTalk");
        imgTeamTalk = GameObject.Find("imgTeamTalk");
        imgPlyrPos = GameObject.Find("imgPlyrPos");
        btnDonePlyr = GameObject.Find("btnDonePlyr");

        UI_Bottom = GameObject.Find("pnlBottombar");
        UIPlayers = GameObject.Find("UIPlayers");

        // For a single player the name is looked up in the shared list; if no record has that
        // name, player keeps whatever it held before.
        if (whichPlyr != "Group")
        {
            GetPlyrInfo(whichPlyr);
        }
        else
        {
            // For "Group" no single record is chosen; the whole list is kept so that group effects
            // can reach every member.
            allPlayers1 = GetComponent<PlyrXMLAIInterface>().allPlayers;
        }

        // With isDialogue false only the flag is cleared and no panel is shown, which lets
        // personality effects run without opening the conversation.
        if (isDialogue)
        {
            forDialogue = true;

            txtPlyrTalkName.text = whichPlayer;
            TestDialogue();
        }
        else
        {
            forDialogue = false;
        }
    }


    // Update is called once per frame
    void Update () {
		
	}

    /// <summary>
    /// Shows the talk panel and the choice bar, starts the dialogue for the current target and sets
    /// the portraits; it relies on the references cached by LoadPlayer.
    /// </summary>
    public void TestDialogue()
    {
        // Alpha, interactable and blocksRaycasts are set together so that the panel is both
        // visible and clickable; DoneDialogue reverses all three.
        UIPlayerTalk.GetComponent<CanvasGroup>().alpha = 1;
        UIPlayerTalk.GetComponent<CanvasGroup>().interactable = true;
        UIPlayerTalk.GetComponent<CanvasGroup>().blocksRaycasts = true;
        // A normalized vertical position of 1 is the top of the scroll content, so each talk
        // starts scrolled to its beginning.
        plyrTalkScroll.verticalNormalizedPosition = 1;

        ConvoBar.GetComponent<CanvasGroup>().alpha = 1;
        ConvoBar.GetComponent<CanvasGroup>().interactable = true;
        ConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = true;

        // test render of the parse of the dialogue

        if (whichPlyr == "Group")
        {
            // The group talk passes the fixed name "Group" to both Init and bakeDialogue, whereas
            // the single-player branch passes the player's own name.
            player.plyrDialogue.Init(1, "Group", "SomePlayer", string.Empty);

            player.plyrDialogue.bakeDialogue("1", "Group", string.Empty, 1, string.Empty);

            // Color is a struct, so the copy is edited and assigned back. Only alpha changes,
            // which hides the single-player portrait while the team image is shown.
            Color tColor = imgPlyrTalk.GetComponent<Image>().color;
            tColor.a = 0;
            imgPlyrTalk.GetComponent<Image>().color = tColor;

            tColor = imgTeamTalk.GetComponent<Image>().color;
            tColor.a = 1;
            imgTeamTalk.GetComponent<Image>().color = tColor;
            imgTeamTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("DotsTeam_spread");
        }
        else
        {
            player.plyrDialogue.Init(1, player.plyrName, "SomePlayer", "TradePlayer");

            player.plyrDialogue.bakeDialogue("1", player.plyrName, string.Empty, 1, string.Empty);

            Color tColor = imgPlyrTalk.GetComponent<Image>().color;
            tColor.a = 1;
            imgPlyrTalk.GetComponent<Image>().color = tColor;

            tColor = imgTeamTalk.GetComponent<Image>().color;
            tColor.a = 0;
            imgTeamTalk.GetComponent<Image>().color = tColor;

            Debug.Log("player name: " + player.plyrName);
            bool isNew = true;
            // Linear search of the starting roster; a name that is not in it counts as a newcomer
            // and gets the generic card.
            foreach(string checkPlayer in initDotsPlayers)
            {
                if (checkPlayer == player.plyrName)
                {
                    isNew = false;
                    break;
                }
            }

            if (!isNew)
            {
                // Sprite names are built from the player's name or position, so a position "X"
                // loads "Dots X". Resources.Load returns null when no asset has that name, which
                // leaves the Image without a sprite.
                imgPlyrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Card " + player.plyrName);
                imgPlyrPos.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots " + player.plyrPosition);
            }
            else
            {
                imgPlyrTalk.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots Card New");
                imgPlyrPos.GetComponent<Image>().sprite = Resources.Load<Sprite>("Dots " + player.plyrPosition);
            }
        }
    }

    /// <summary>
    /// Closes the talk panel and the choice bar, brings back the roster and the bottom bar, and
    /// tells SeasonManager which button and dialogue finished. For a group talk it also writes a
    /// fixed line into the speech text.
    /// </summary>
    public void DoneDialogue(int whichDialogue)
    {
        if (whichPlyr == "Group")
        {
            Debug.Log("saving Group");
            speech.text = "There are no individual players to talk to.";
        }
        else
        {
            Debug.Log("saving AI player: " + player.plyrName);
        }

        Debug.Log("finished this conversation " + whichDialogue);

        UIPlayerTalk.GetComponent<CanvasGroup>().alpha = 0;
        UIPlayerTalk.GetComponent<CanvasGroup>().interactable = false;
        UIPlayerTalk.GetComponent<CanvasGroup>().blocksRaycasts = false;

        ConvoBar.GetComponent<CanvasGroup>().alpha = 0;
        ConvoBar.GetComponent<CanvasGroup>().interactable = false;
        ConvoBar.GetComponent<CanvasGroup>().blocksRaycasts = false;

        UIPlayers.GetComponent<CanvasGroup>().alpha = 1;
        UIPlayers.GetComponent<CanvasGroup>().interactable = true;
        UIPlayers.GetComponent<CanvasGroup>().blocksRaycasts = true;

        UI_Bottom.GetComponent<CanvasGroup>().alpha = 1;
        UI_Bottom.GetComponent<CanvasGroup>().interactable = true;
        UI_Bottom.GetComponent<CanvasGroup>().blocksRaycasts = true;

        // whichBtn comes from the last LoadPlayer call, so calling this without a prior load
        // passes 0.
        GetComponent<SeasonManager>().GreyPlayer(whichBtn, whichDialogue);

        btnDonePlyr.GetComponent<Button>().interactable = true;

        //reset the conversation choice buttons for the next time
        btnConvo1.SetActive(false); btnConvo2.SetActive(false); btnConvo3.SetActive(false);
        // Disabling and then re-enabling within the same call runs OnDisable followed by OnEnable
        // on each button's components before the next talk.
        btnConvo1.SetActive(true); btnConvo2.SetActive(true); btnConvo3.SetActive(true);

    }

    public void SavePersonality()
    {
        player.plyrAI.SavePersonalityAndInit();
    }

    /// <summary>
    /// Only logs, then closes the conversation exactly as DoneDialogue does.
    /// </summary>
    public void TradeTalks(int currentDialogue)
    {
        Debug.Log("trading method");
        DoneDialogue(currentDialogue);
    }

    /// <summary>
    /// Updates the current player's trade flags from a reason string. "toldNo" and "toldYes" clear
    /// triedAsk and reset timeSinceAsked, "tried" sets triedAsk but leaves timeSinceAsked as it
    /// was, and any other string changes nothing. SaveInfo is called in every case, unknown reasons
    /// included.
    /// </summary>
    public void TradeTalks(string reason)
    {
        if (reason == "toldNo")
        {
            player.askedToldNo = true;
            player.triedAsk = false;
            player.timeSinceAsked = 0;
        }
        else if (reason == "tried")
        {
            player.askedToldNo = false;
            player.triedAsk = true;
        }
        else if (reason == "toldYes")
        {
            player.askedToldNo = false;
            player.triedAsk = false;
            player.timeSinceAsked = 0;
        }

        SaveInfo(reason);
    }

    /// <summary>
    /// Stops at the first record with a matching name, so with duplicate names the earlier entry
    /// wins; no match leaves player unchanged.
    /// </summary>
    void GetPlyrInfo(string plyrName)
    {
        allPlayers1 = GetComponent<PlyrXMLAIInterface>().allPlayers;
        foreach (clsPlayer checker in allPlayers1)
        {
            if (checker.plyrName == plyrName)
            {
                player = checker;
                break;
            }
        }
    }

    void SaveInfo(string whichInfo)
    {
        Debug.Log("Here at PL Save");
    }

    /// <summary>
    /// Applies one effect to each member of teamName in turn by pointing player at that member
    /// before calling ChangePersonality. Afterwards player is left on the last matching member, or
    /// unchanged when none match. Because ChangePersonality also reads whyPlyr and forDialogue from
    /// the last LoadPlayer, a trade answer can be recorded once per member.
    /// </summary>
    public void ChangeTeamPersonality(string teamName, string whichEffect)
    {
        allPlayers1 = GetComponent<PlyrXMLAIInterface>().allPlayers;
        foreach (clsPlayer checker in allPlayers1)
        {
            if (checker.plyrTeam == teamName)
            {
                player = checker;
                ChangePersonality(whichEffect);
            }
        }
    }

    /// <summary>
    /// Applies a named effect by calling AINoResult on the current player's plyrAI with the target
    /// "Player" and a true or false flag per trait. Effects whose names contain "Group" or "Star"
    /// instead loop over the Dots members of allPlayers1. An unknown effect name matches no case
    /// and only logs.
    /// </summary>
    public void ChangePersonality(string whichEffect)
    {
        Debug.Log("change " + player.plyrName);

        string ai1Name = string.Empty;
        string playerName = string.Empty;

        switch (whichEffect)
        {
            case "plusPity":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "sadness", true);
                player.plyrAI.AINoResult(playerName, "anxiety", true);
                player.plyrAI.AINoResult(playerName, "condescension", true);
                break;

            case "plusKind":
                playerName = "Player";
                // Friendship is affectionate minus selfishness. Above 2 calls kind with true
                // twice, from -3 to 2 once, and below -3 not at all; for example, affectionate 4
                // and selfishness 1 give 3, so kind is called twice.
                int i = player.plyrAI.AIReturnResult(playerName, "affectionate", false, true);
                int il = player.plyrAI.AIReturnResult(playerName, "selfishness", false, true);
                int myFriend = i - il;
                Debug.Log("my friendship: " + myFriend);
                if (myFriend > 2)
                {
                    player.plyrAI.AINoResult(playerName, "kind", true);
                    player.plyrAI.AINoResult(playerName, "kind", true);
                }
                else if (myFriend >= -3)
                {
                    player.plyrAI.AINoResult(playerName, "kind", true);
                }
                // When the talk was opened with the reason "wantsTrade", this case also records
                // "toldYes" through TradeTalks; plusLike below applies the same friendship rule
                // but records no trade answer.
                if (whyPlyr == "wantsTrade" && forDialogue) { TradeTalks("toldYes"); }
                break;
            case "plusLike":
                playerName = "Player";
                i = player.plyrAI.AIReturnResult(playerName, "affectionate", false, true);
                il = player.plyrAI.AIReturnResult(playerName, "selfishness", false, true);
                myFriend = i - il;
                Debug.Log("my friendship: " + myFriend);
                if (myFriend > 2)
                {
                    player.plyrAI.AINoResult(playerName, "kind", true);
                    player.plyrAI.AINoResult(playerName, "kind", true);
                }
                else if (myFriend >= -3)
                {
                    player.plyrAI.AINoResult(playerName, "kind", true);
                }
                break;
            // Mirrors plusKind with false: friendship below -2 gives two calls, -2 to 3 gives one,
            // and above 3 gives none, so 5 minus 1 gives 4 and leaves kind alone.
            case "minuKind":
                playerName = "Player";
                i = player.plyrAI.AIReturnResult(playerName, "affectionate", false, true);
                il = player.plyrAI.AIReturnResult(playerName, "selfishness", false, true);
                myFriend = i - il;
                Debug.Log("my friendship: " + myFriend);
                if (myFriend < -2)
                {
                    player.plyrAI.AINoResult(playerName, "kind", false);
                    player.plyrAI.AINoResult(playerName, "kind", false);
                }
                else if (myFriend <= 3)
                {
                    player.plyrAI.AINoResult(playerName, "kind", false);
                }
                if (whyPlyr == "wantsTrade" && forDialogue) { TradeTalks("toldNo"); }
                break;
            case "minuLike":
                playerName = "Player";
                i = player.plyrAI.AIReturnResult(playerName, "affectionate", false, true);
                il = player.plyrAI.AIReturnResult(playerName, "selfishness", false, true);
                myFriend = i - il;
                Debug.Log("my friendship: " + myFriend);
                if (myFriend < -2)
                {
                    player.plyrAI.AINoResult(playerName, "kind", false);
                    player.plyrAI.AINoResult(playerName, "kind", false);
                }
                else if (myFriend <= 3)
                {
                    player.plyrAI.AINoResult(playerName, "kind", false);
                }
                break;

            case "plusAnger":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "anger", true);
                break;
            case "plusRespect":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "distrustful", false);
                player.plyrAI.AINoResult(playerName, "kind", true);
                player.plyrAI.AINoResult(playerName, "helpfulness", true);
                break;
            // These two cases only set the target name and change no trait.
            case "plusRespectAll":
                playerName = "Player";
                break;
            case "minuRespect":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "distrustful", true);
                player.plyrAI.AINoResult(playerName, "kind", false);
                player.plyrAI.AINoResult(playerName, "helpfulness", false);
                break;
            case "minuRespectAll":
                playerName = "Player";
                break;
            case "plusTrust":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "distrustful", false);
                break;
            case "minuTrust":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "distrustful", true);
                break;

            case "plusPityDisrespect":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "distrustful", true);
                player.plyrAI.AINoResult(playerName, "kind", false);
                player.plyrAI.AINoResult(playerName, "helpfulness", false);
                player.plyrAI.AINoResult(playerName, "sadness", true);
                player.plyrAI.AINoResult(playerName, "anxiety", true);
                player.plyrAI.AINoResult(playerName, "condescension", true);
                break;
            case "plusAngerDisrespect":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "distrustful", true);
                player.plyrAI.AINoResult(playerName, "kind", false);
                player.plyrAI.AINoResult(playerName, "helpfulness", false);
                player.plyrAI.AINoResult(playerName, "anger", true);
                if (whyPlyr == "wantsTrade" && forDialogue) { TradeTalks("toldNo"); }
                break;
            case "plusKindPity":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "kind", true);
                player.plyrAI.AINoResult(playerName, "sadness", true);
                player.plyrAI.AINoResult(playerName, "anxiety", true);
                player.plyrAI.AINoResult(playerName, "condescension", true);
                break;

            case "plusDiscomfort":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "guilt", true);
                player.plyrAI.AINoResult(playerName, "distrustful", true);
                player.plyrAI.AINoResult(playerName, "anxiety", true);
                break;
            case "minuDiscomfort":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "guilt", false);
                player.plyrAI.AINoResult(playerName, "distrustful", false);
                player.plyrAI.AINoResult(playerName, "anxiety", false);
                break;
            case "plusDisappointment":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "annoyedWith", true);
                player.plyrAI.AINoResult(playerName, "anger", true);
                player.plyrAI.AINoResult(playerName, "helpfulness", false);
                break;
            case "plusDepression":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "anger", true);
                player.plyrAI.AINoResult(playerName, "sadness", true);
                player.plyrAI.AINoResult(playerName, "happiness", false);
                break;
            case "minuDepression":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "anger", false);
                player.plyrAI.AINoResult(playerName, "sadness", false);
                player.plyrAI.AINoResult(playerName, "happiness", true);
                break;

            // Team-wide effects act on every Dots member in allPlayers1 rather than on the player
            // field, so they need that list filled beforehand.
            case "plusGroupRespect":
                playerName = "Player";
                foreach (clsPlayer checker in allPlayers1)
                {
                    if (checker.plyrTeam == "Dots")
                    {
                        checker.plyrAI.AINoResult(playerName, "distrustful", false);
                        checker.plyrAI.AINoResult(playerName, "kind", true);
                        checker.plyrAI.AINoResult(playerName, "helpfulness", true);
                    }
                }
                break;
            case "minuGroupLike":
                playerName = "Player";
                foreach (clsPlayer checker in allPlayers1)
                {
                    if (checker.plyrTeam == "Dots")
                    {
                        i = checker.plyrAI.AIReturnResult(playerName, "affectionate", false, true);
                        il = checker.plyrAI.AIReturnResult(playerName, "selfishness", false, true);
                        myFriend = i - il;
                        Debug.Log("my friendship: " + myFriend);
                        if (myFriend < -2)
                        {
                            checker.plyrAI.AINoResult(playerName, "kind", false);
                            checker.plyrAI.AINoResult(playerName, "kind", false);
                        }
                        else if (myFriend <= 3)
                        {
                            checker.plyrAI.AINoResult(playerName, "kind", false);
                        }
                    }
                }
                break;
            // Two named members react opposite to the rest. Ordinary members get kind with false
            // plus distrustful with true and helpfulness with false, while the two exceptions get
            // kind with true. For the exceptions, friendship below -2 gives one call, -2 to 3
            // gives two, and above 3 gives none.
            case "minuStarLike":
                Debug.LogError("Here at minuStarLike");
                playerName = "Player";
                foreach (clsPlayer checker in allPlayers1)
                {
                    if (checker.plyrTeam == "Dots")
                    {
                        i = checker.plyrAI.AIReturnResult(playerName, "affectionate", false, true);
                        il = checker.plyrAI.AIReturnResult(playerName, "selfishness", false, true);
                        myFriend = i - il;
                        Debug.Log("my friendship: " + myFriend);
                        if (checker.plyrName != "Zephyr Zaim" && checker.plyrName != "Elva McGee")
                        {
                            if (myFriend < -2)
                            {
                                checker.plyrAI.AINoResult(playerName, "kind", false);
                                checker.plyrAI.AINoResult(playerName, "kind", false);
                            }
                            else if (myFriend <= 3)
                            {
                                checker.plyrAI.AINoResult(playerName, "kind", false);
                            }
                            checker.plyrAI.AINoResult(playerName, "distrustful", true);
                            checker.plyrAI.AINoResult(playerName, "helpfulness", false);
                            Debug.LogError("Here at minuStarLike, most players");
                        }
                        else if (checker.plyrName == "Zephyr Zaim")
                        {
                            // This exception also gets distrustful with false and helpfulness with
                            // true; the final else, reached only by the other exception, changes
                            // kind alone.
                            if (myFriend < -2)
                            {
                                checker.plyrAI.AINoResult(playerName, "kind", true);
                            }
                            else if (myFriend <= 3)
                            {
                                checker.plyrAI.AINoResult(playerName, "kind", true);
                                checker.plyrAI.AINoResult(playerName, "kind", true);
                            }
                            checker.plyrAI.AINoResult(playerName, "distrustful", false);
                            checker.plyrAI.AINoResult(playerName, "helpfulness", true);
                            Debug.LogError("Here at minuStarLike, Zephyr");
                        }
                        else
                        {
                            if (myFriend < -2)
                            {
                                checker.plyrAI.AINoResult(playerName, "kind", true);
                            }
                            else if (myFriend <= 3)
                            {
                                checker.plyrAI.AINoResult(playerName, "kind", true);
                                checker.plyrAI.AINoResult(playerName, "kind", true);
                            }
                            Debug.LogError("Here at minuStarLike, Elva");
                        }
                    }
                }
                break;
            case "plusGroupLike":
                playerName = "Player";
                foreach (clsPlayer checker in allPlayers1)
                {
                    if (checker.plyrTeam == "Dots")
                    {
                        i = checker.plyrAI.AIReturnResult(playerName, "affectionate", false, true);
                        il = checker.plyrAI.AIReturnResult(playerName, "selfishness", false, true);
                        myFriend = i - il;
                        Debug.Log("my friendship: " + myFriend);
                        if (myFriend > 2)
                        {
                            checker.plyrAI.AINoResult(playerName, "kind", true);
                            checker.plyrAI.AINoResult(playerName, "kind", true);
                        }
                        else if (myFriend >= -3)
                        {
                            checker.plyrAI.AINoResult(playerName, "kind", true);
                        }
                    }
                }
                break;
            case "minuEoS":
                playerName = "Player";
                player.plyrAI.AINoResult(playerName, "distrustful", true);
                player.plyrAI.AINoResult(playerName, "kind", false);
                player.plyrAI.AINoResult(playerName, "helpfulness", false);
                player.plyrAI.AINoResult(playerName, "anger", true);
                break;
        }

        Debug.Log(player.plyrName + " changing according to " + whichEffect + ", player name " + playerName);
    }

    /// <summary>
    /// Reads traits of the current player and maps them to a code of 0, 1 or 2 whose meaning
    /// depends on the case, as the trailing notes show, so the same number means different things
    /// across cases. wantChange and posChange pass straight to AIReturnResult, except where
    /// posChange is flipped for the distrustful read. Any unmatched case returns 0.
    /// </summary>
    public int CheckPersonality(string whichEffect, bool wantChange, bool posChange = true)
    {
        Debug.Log("check " + player.plyrName);

        string whichAIWho = "Player";
        int returner = 0;

        Debug.Log("which effect: " + whichEffect);
        // The first five characters are skipped and the rest selects the case, so "abcdeTrust"
        // selects Trust; a string shorter than five characters makes Substring throw
        // ArgumentOutOfRangeException.
        switch (whichEffect.Substring(5))
        {
            case "KAP":
                {
                    int i = player.plyrAI.AIReturnResult(whichAIWho, "kind", wantChange, true);
                    int il = player.plyrAI.AIReturnResult(whichAIWho, "anger", wantChange, true);
                    int ik = player.plyrAI.AIReturnResult(whichAIWho, "sadness", wantChange, true);
                    int im = player.plyrAI.AIReturnResult(whichAIWho, "anxiety", wantChange, true);
                    // Integer division truncates, so sadness 3 and anxiety 4 average to 3.
                    int avgPity = (ik + im) / 2;

                    // Kind must strictly beat anger to be compared with pity, and a tie goes to
                    // the anger branch. Kind 4, anger 2 and a pity average of 3 give 0; kind 2,
                    // anger 2 and an average of 3 give 2.
                    if (i > il)
                    {
                        if (i >= avgPity)
                        {
                            returner = 0;// "Receptive";
                        }
                        else
                        {
                            returner = 2; // "Pity";
                        }
                    }
                    else
                    {
                        if (il >= avgPity)
                        {
                            returner = 1; // "Angry";
                        }
                        else
                        {
                            returner = 2; // "Pity";
                        }
                    }
                    break;
                }
            case "KAPAlt":
                {
                    // Matches but reads no trait, so it returns 0.
                    break;
                }
            case "Anger":
                {
                    int il = player.plyrAI.AIReturnResult(whichAIWho, "anger", wantChange, posChange);
                    // Anger of 1 or less gives 0, 2 or 3 gives 1, and 4 or more gives 2.
                    if (il <= 1)
                    {
                        returner = 0; /*"Casual";*/
                    }
                    else if (il > 1 && il <= 3)
                    {
                        returner = 1; /*"Irritated";*/
                    }
                    else
                    {
                        returner = 2; /*"Angry";*/
                    }
                    break;
                }
            case "Trust":
                {
                    int il = player.plyrAI.AIReturnResult(whichAIWho, "distrustful", wantChange, posChange);
                    if (il <= 1)
                    {
                        returner = 0; // "Trusting";
                    }
                    else if (il == 2)
                    {
                        // The integer overload of Random.Range excludes its upper bound, so a
                        // value of exactly 2 yields 0 or 1 at random.
                        int i = UnityEngine.Random.Range(0, 2);
                        returner = i; // "Guarded";
                    }
                    else if (il >= 3)
                    {
                        returner = 1; // "Distrusting";
                    }
                    break;
                }
            case "Like":
                {
                    // The mapping runs opposite to Trust: a low kind value gives 1 and a high one
                    // gives 0, while exactly 2 is again chosen at random.
                    int i = player.plyrAI.AIReturnResult(whichAIWho, "kind", wantChange, posChange);
                    if (i <= 1)
                    {
                        returner = 1; // "Distaste";
                    }
                    else if (i == 2)
                    {
                        int il = UnityEngine.Random.Range(0, 2);
                        returner = il; //"Uncertain";
                    }
                    else if (i >= 3)
                    {
                        returner = 0; //"Favored";
                    }
                    break;
                }

            case "TrustLike":
                {
                    int i = player.plyrAI.AIReturnResult(whichAIWho, "kind", wantChange, posChange);
                    // posChange is a local copy, so flipping it affects only the distrustful read
                    // that follows, not the caller.
                    posChange = !posChange;
                    int il = player.plyrAI.AIReturnResult(whichAIWho, "distrustful", wantChange, posChange);

                    // Distrust weighs 1.5 times as much as kind. Kind 2 and distrustful 3 give 2 -
                    // 4.5 = -2.5, which lies between -3 and 1, so 1 is returned.
                    float wut = (((float)(i)) -(((float)(il)) * 1.5f));
                    if (wut <= -3)
                    {
                        returner = 2; // "Distrust";
                    }
                    else if (wut > -3 && wut < 1)
                    {
                        returner = 1; // "Neutral";
                    }
                    else if (wut >= 1)
                    {
                        returner = 0; // "Friendly";
                    }
                    break;
                }
            case "LikeTrust":
                {
                    int i = player.plyrAI.AIReturnResult(whichAIWho, "kind", wantChange, posChange);
                    posChange = !posChange;
                    int il = player.plyrAI.AIReturnResult(whichAIWho, "distrustful", wantChange, posChange);

                    // Here kind carries the 1.5 weight instead. Kind 2 and distrustful 1 give 3 -
                    // 1 = 2, which lies inside -1 to 3, so 1 is returned.
                    float wut = (((float)(i) * 1.5f) - ((float)(il)));
                    if (wut <= -1)
                    {
                        returner = 2; // "Distrust";
                    }
                    else if (wut > -1 && wut < 3)
                    {
                        returner = 1; // "Neutral";
                    }
                    else if (wut >= 3)
                    {
                        returner = 0; // "Friendly";
                    }
                    break;
                }

            case "Frustration":
                {
                    int i = player.plyrAI.AIReturnResult(whichAIWho, "annoyedWith", wantChange, posChange);
                    int il = player.plyrAI.AIReturnResult(whichAIWho, "anger", wantChange, posChange);
                    int ij = player.plyrAI.AIReturnResult(whichAIWho, "demanding", wantChange, posChange);

                    // Sum of three traits. 4 or less gives 0, 8 or more gives 1, and 5 to 7 picks
                    // 0 or 1 at random, so Frustration never returns 2.
                    int wut = i + il + ij;
                    if (wut <= 4)
                    {
                        returner = 0; // "Low";
                    }
                    else if (wut > 4 && wut < 8)
                    {
                        int ik = UnityEngine.Random.Range(0, 2);
                        returner = ik; // "Med";
                    }
                    else if (wut >= 8)
                    {
                        returner = 1; // "High";
                    }
                    break;
                }
            case "Respect":
                {
                    int i = player.plyrAI.AIReturnResult(whichAIWho, "kind", wantChange, posChange);
                    int il = player.plyrAI.AIReturnResult(whichAIWho, "helpfulness", wantChange, posChange);
                    posChange = !posChange;
                    int ik = player.plyrAI.AIReturnResult(whichAIWho, "distrustful", wantChange, posChange);

                    // Kind plus helpfulness minus distrustful. 3 + 2 - 1 = 4 returns 1, while 3 +
                    // 3 - 1 = 5 reaches 2.
                    int wut = i + il - ik;
                    if (wut >= 5)
                    {
                        returner = 2; // "Ally";
                    }
                    else if (wut > -1 && wut < 5)
                    {
                        returner = 1; // "Neutral";
                    }
                    else if (wut <= -1)
                    {
                        returner = 0; // "Enemy";
                    }
                    break;
                }
            case "Helpful":
                {
                    int il = player.plyrAI.AIReturnResult(whichAIWho, "helpfulness", wantChange, posChange);
                    // Higher helpfulness gives a lower code: 3 or more is 0, exactly 2 is 1, and 1
                    // or less is 2.
                    if (il >= 3)
                    {
                        returner = 0; /*"Low";*/
                    }
                    else if (il == 2)
                    {
                        returner = 1; /*"Med";*/
                    }
                    else if (il <= 1)
                    {
                        returner = 2; /*"High";*/
                    }
                    break;
                }
        }

        // Substring(5) is taken again here, so the log shows the same case key the switch used.
        Debug.Log("checking according to " + whichEffect.Substring(5) + "; returning: " + returner);
        return returner;
    }

    /// <summary>
    /// Reports whether all seven starting members are still on the Dots team by counting Dots
    /// records whose names appear in the starting roster. It refills allPlayers1 as a side effect,
    /// which also changes what the team-wide personality effects loop over.
    /// </summary>
    public bool CheckVsOriginals()
    {
        allPlayers1 = GetComponent<PlyrXMLAIInterface>().allPlayers;
        int totalOGs = 0;

        foreach (clsPlayer checker in allPlayers1)
        {
            if (checker.plyrTeam == "Dots")
            {
                Debug.LogError("Dots member: " + checker.plyrName);
                foreach (string ogPlayer in initDotsPlayers)
                {
                    Debug.LogError("Original Dots member: " + ogPlayer);
                    // The break stops one record from counting twice, but two records carrying the
                    // same starting name each count once.
                    if (checker.plyrName == ogPlayer)
                    {
                        totalOGs++;
                        break;
                    }
                }
            }
        }

        Debug.LogError("OGDots: " + totalOGs);

        // Only an exact count of seven returns true. If one starting member has been replaced, the
        // count is 6; a duplicated name could push it to 8; both return false.
        if (totalOGs == 7)
        {
            return true;
        }
        //if not all original players are found, a new team is in play
        else
        {
            return false;
        }
    }
}
