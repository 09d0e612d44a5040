/*
 * Runs the trade screen between the user's team, stored with plyrTeam "Dots", and one opponent
 * team, and plays the opposing manager's replies. StartTrade lays out up to seven name Texts per
 * side and fills them from PlyrXMLAIInterface.allPlayers. A name counts as offered or requested
 * only while its anchored x equals a recorded pool column, so every later step reads the trade
 * from on-screen positions rather than from separate lists. TryTrade scores the pool through
 * CheckTrade and then applies the swap by rewriting plyrTeam, refuses, or calls MakeCounteroffer,
 * which rearranges the pool itself; YesToCounter applies that arrangement. After each applied
 * trade StartTrade runs again to redraw the rosters, and noDrags records whether a counteroffer is
 * waiting for an answer.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TradeScript : MonoBehaviour {
    /// <summary>
    /// X coordinates read in StartTrade. leftPos is the user's roster column, rightPos the pool
    /// column for players the user offers, leftOppPos the pool column for opponent players the user
    /// asks for, and rightOppPos the opponent roster column. Every membership test compares against
    /// these with exact equality.
    /// </summary>
    private double leftPos;
    private double rightPos;
    private double rightOppPos;
    private double leftOppPos;
    private Text tempText;
    private Text temp2Text;
    private Text speech;
    private InputField plyrMoney;
    private InputField oppMoney;
    /// <summary>
    /// availPlyrs and oppPlyrs hold the seven name Texts for the user's and the opponent's rosters
    /// in slot order. injuries and oppInjuries run parallel to the filled slots, index for index.
    /// </summary>
    private List<Text> availPlyrs = new List<Text>();
    private List<string> injuries = new List<string>();
    private List<string> plyrsPlaying = new List<string>();
    private List<string> notPlaying = new List<string>();
    private List<Text> oppPlyrs = new List<Text>();
    private List<string> oppInjuries = new List<string>();
    private List<string> oppNotPlaying = new List<string>();
    /// <summary>
    /// Home Y positions for roster slots one to seven, 50 units apart. A name sent back to its
    /// roster uses the entry at its own slot index.
    /// </summary>
    private List<double> initialYs = new List<double>{250, 200, 150, 100, 50, 0, -50};
    /// <summary>
    /// Y positions inside the trade pool; the counteroffer places both of its picks at the first
    /// entry, 175.
    /// </summary>
    private List<double> tradeYs = new List<double>{175, 125, 75, 25};
    private string filePath;
    private string myTblPlayerInfo;
    private XElement xmlDoc;
    private string oppTeamNm;
    private int convoNum;
    private GameObject btnMore;
    private GameObject btnDone;
    private GameObject btnDone2;
    private GameObject btnAskTrade;
    private GameObject btnYesCntr;
    /// <summary>
    /// True while a counteroffer is shown and the user must answer it; read through CheckDrags.
    /// </summary>
    private bool noDrags;
    /// <summary>
    /// Filled from PlyrXMLAIInterface.allPlayers whenever a trade is scored or applied, so team
    /// changes are written to the clsPlayer objects that list returns.
    /// </summary>
    private List<clsPlayer> allPlayers1 = new List<clsPlayer>();
    private List<clsPlayer> allPlayers2 = new List<clsPlayer>();

    void Awake()
    {
        filePath = Application.persistentDataPath + "/Resources/Tables";
    }

    // Use this for initialization
    void Start () {
        // The buttons are cached here because GameObject.Find only returns active objects, and
        // later code deactivates them. StartTrade and Update use these references, so Start must
        // have run first. The opening state shows only Ask Trade and Done2.
        speech = GameObject.Find("txtSpeech").GetComponent<Text>();
        btnMore = GameObject.Find("btnMore");
        btnDone = GameObject.Find("btnDone");
        btnDone2 = GameObject.Find("btnDone2");
        btnAskTrade = GameObject.Find("btnAskTrade");
        btnYesCntr = GameObject.Find("btnYesCntr");
        btnMore.SetActive(false);
        btnDone.SetActive(false);
        btnAskTrade.SetActive(true);
        btnDone2.SetActive(true);
        btnYesCntr.SetActive(false);

    }

    /// <summary>
    /// Resets the screen for a trade talk with oppTeamName. It shows the ask-trade controls, clears
    /// the parallel lists, snaps every name back to its home slot, and refills names and injury
    /// marks from the player list. currConv is kept for DoneTrading. With tradeOnly set, the
    /// opposing manager opens with a counteroffer and the screen switches to the answer controls.
    /// It is also called after each applied trade to redraw the rosters with the new teams.
    /// </summary>
    public void StartTrade(string oppTeamName, int currConv, bool tradeOnly = false)
    {
        Debug.Log(oppTeamName);
        oppTeamNm = oppTeamName;
        convoNum = currConv;
        btnYesCntr.SetActive(false);
        btnMore.SetActive(false);
        btnDone.SetActive(false);
        btnAskTrade.SetActive(true);
        // Stays disabled until Update sees at least one name on each pool column.
        btnAskTrade.GetComponent<Button>().interactable = false;
        btnDone2.SetActive(false);
        btnDone2.SetActive(true);
        noDrags = false;

        availPlyrs.Clear();
        oppPlyrs.Clear();
        injuries.Clear();
        oppInjuries.Clear();

        //get start positions of respective spots and list of text
        leftPos = GameObject.Find("trdImage1").GetComponent<RectTransform>().anchoredPosition.x;
        rightPos = GameObject.Find("trdPoolImage1").GetComponent<RectTransform>().anchoredPosition.x;
        leftOppPos = GameObject.Find("trdPoolImage1 (1)").GetComponent<RectTransform>().anchoredPosition.x;
        rightOppPos = GameObject.Find("trdOppImg1").GetComponent<RectTransform>().anchoredPosition.x;
        // Slot object names are numbered 1 to 7, while initialYs and the lists are indexed from 0.
        for (int plyrTxt = 1; plyrTxt <= 7; plyrTxt++)
        {
            tempText = GameObject.Find("trdAvailPlyrText" + plyrTxt).GetComponent<Text>();
            tempText.GetComponent<RectTransform>().anchoredPosition = new Vector2((float)leftPos, (float)initialYs[plyrTxt - 1]);
            availPlyrs.Add(tempText);
            temp2Text = GameObject.Find("trdOppPlyrText" + plyrTxt).GetComponent<Text>();
            temp2Text.GetComponent<RectTransform>().anchoredPosition = new Vector2((float)rightOppPos, (float)initialYs[plyrTxt - 1]);
            oppPlyrs.Add(temp2Text);
        }

        //Get Available players
        allPlayers1 = GetComponent<PlyrXMLAIInterface>().allPlayers;
        // count is the next free slot. Players fill slots in the order they appear in allPlayers,
        // so the fourth "Dots" player goes to trdAvailPlyrText4 and injuries[3]. Only injuries
        // other than "none" are passed to the slot's DragDropTrade.
        int count = 0;
        foreach (clsPlayer p in allPlayers1)
        {
            if (p.plyrTeam == "Dots")
            {
                availPlyrs[count].text = p.plyrName;
                injuries.Add(p.plyrInjuryType);
                int spotNum = count + 1;
                if (injuries[count] != "none")
                    GameObject.Find("trdAvailPlyrText" + spotNum).GetComponent<DragDropTrade>().ChangeInjury(injuries[count]);
                count++;
            }
        }
        for (int buggy = 0; buggy < availPlyrs.Count; buggy++)
        {
            Debug.Log("availPlyrs[" + buggy + "] is " + availPlyrs[buggy].text);
        }

        //Get Opponent players
        count = 0;
        foreach (clsPlayer p in allPlayers1)
        {
            if (p.plyrTeam == oppTeamName)
            {
                oppPlyrs[count].text = p.plyrName;
                oppInjuries.Add(p.plyrInjuryType);
                int spotNum = count + 1;
                if (oppInjuries[count] != "none")
                    GameObject.Find("trdOppPlyrText" + spotNum).GetComponent<DragDropTrade>().ChangeInjury(oppInjuries[count]);
                count++;
            }
        }

        if (tradeOnly)
        {
            // The returned text is not shown, because the speech line is fixed. The pool
            // arrangement MakeCounteroffer leaves on screen is what YesToCounter will apply.
            string counter = MakeCounteroffer();
            speech.text = "How about this deal?";
            btnAskTrade.SetActive(false);
            btnDone2.SetActive(false);
            btnYesCntr.SetActive(true);
            btnMore.SetActive(true);
            btnDone.SetActive(true);
            // Locks the board until the user accepts the counteroffer or leaves.
            noDrags = true;
        }
        for (int buggy = 0; buggy < oppPlyrs.Count; buggy++)
        {
            Debug.Log("oppPlyrs[" + buggy + "] is " + oppPlyrs[buggy].text);
        }
    }

    /// <summary>
    /// Each frame while Ask Trade is active, the button is enabled only when at least one opponent
    /// name sits at leftOppPos and at least one user name sits at rightPos. A trade asked through
    /// the button therefore always has something on both sides.
    /// </summary>
    void Update()
    {
        if (btnAskTrade.GetComponent<Button>().IsActive())
        {
            bool atSpot = false;
            bool availAtSpot = false;
            foreach (Text availPl in oppPlyrs)
            {
                if (availPl.GetComponent<RectTransform>().anchoredPosition.x == leftOppPos)
                {
                    atSpot = true;
                    break;
                }
            }
            foreach (Text availPl in availPlyrs)
            {
                if (availPl.GetComponent<RectTransform>().anchoredPosition.x == rightPos)
                {
                    availAtSpot = true;
                    break;
                }
            }
            if (atSpot && availAtSpot)
                btnAskTrade.GetComponent<Button>().interactable = true;
            else
                btnAskTrade.GetComponent<Button>().interactable = false;

        }
    }

    /// <summary>
    /// Handler for Ask Trade. CheckTrade's reply is sorted by its first three characters: "Yes"
    /// applies the swap, "How" asks MakeCounteroffer for a new pool, and anything else is a refusal
    /// shown with an invitation to try again. Every reply CheckTrade builds has at least three
    /// characters, "No!" being the shortest, so Substring(0, 3) always has enough text.
    /// </summary>
    public void TryTrade()
    {
        string toTrade = CheckTrade();
        Debug.Log("toTrade: " + toTrade);
        if (toTrade.Substring(0, 3) == "Yes")
        {
            // Each player whose name is in the offered pool column moves to the opponent, and each
            // requested one moves to "Dots". Names are matched by text, so two players with the
            // same name would both move.
            allPlayers2 = GetComponent<PlyrXMLAIInterface>().allPlayers;
            foreach (clsPlayer p in allPlayers2)
            {
                foreach (Text availPl in availPlyrs)
                {
                    if (availPl.GetComponent<RectTransform>().anchoredPosition.x == rightPos && p.plyrName == availPl.text)
                        p.plyrTeam = oppTeamNm;
                }
                foreach (Text availPl in oppPlyrs)
                {
                    if (availPl.GetComponent<RectTransform>().anchoredPosition.x == leftOppPos && p.plyrName == availPl.text)
                        p.plyrTeam = "Dots";
                }
            }
            // StartTrade redraws the rosters from the updated teams and resets the buttons, so the
            // button states below must be set after this call.
            StartTrade(oppTeamNm, convoNum);
            speech.text = toTrade + " Any other trades on your mind?";
            btnAskTrade.SetActive(false);
            btnDone2.SetActive(false);
            btnYesCntr.SetActive(false);
            btnMore.SetActive(true);
            btnDone.SetActive(true);
        }
        else if (toTrade.Substring(0, 3) == "How")
        {
            string counter = MakeCounteroffer();
            speech.text = counter;
            // A reply starting "Yes" means MakeCounteroffer found its picks already in the pool
            // and applied the trade itself, including the StartTrade reset, so the controls are
            // left as that reset made them.
            if (counter.Substring(0, 3) != "Yes")
            {
                btnAskTrade.SetActive(false);
                btnDone2.SetActive(false);
                btnYesCntr.SetActive(true);
                btnMore.SetActive(true);
                btnDone.SetActive(true);
                noDrags = true;
            }
        }
        else
        {
            // A refusal leaves the pool in place and offers only More and Done.
            speech.text = toTrade + " Any other great trade ideas?";
            btnAskTrade.SetActive(false);
            btnDone2.SetActive(false);
            btnYesCntr.SetActive(false);
            btnMore.SetActive(true);
            btnDone.SetActive(true);
        }
    }

    /// <summary>
    /// Handler for accepting a counteroffer. It applies whatever sits in the two pool columns,
    /// which MakeCounteroffer arranged, then returns to the ask-trade state. StartTrade hides
    /// btnYesCntr, so it need not be hidden here.
    /// </summary>
    public void YesToCounter()
    {
        allPlayers2 = GetComponent<PlyrXMLAIInterface>().allPlayers;
        foreach (clsPlayer p in allPlayers2)
        {
            foreach (Text availPl in availPlyrs)
            {
                if (availPl.GetComponent<RectTransform>().anchoredPosition.x == rightPos && p.plyrName == availPl.text)
                    p.plyrTeam = oppTeamNm;
            }
            foreach (Text availPl in oppPlyrs)
            {
                if (availPl.GetComponent<RectTransform>().anchoredPosition.x == leftOppPos && p.plyrName == availPl.text)
                    p.plyrTeam = "Dots";
            }

        }
        noDrags = false;
        StartTrade(oppTeamNm, convoNum);
        speech.text = "Any other trades on your mind?";
        btnAskTrade.SetActive(true);
        btnDone2.SetActive(true);
        btnMore.SetActive(false);
        btnDone.SetActive(false);
    }


    /// <summary>
    /// Picks the one user player the opposing manager wants most and the one of his own players he
    /// values least. It moves those two into the pool and sends every other name home. If both
    /// picks were already in the pool, the offer matches the user's, so the trade is applied and
    /// "Yes! Anything else?" is returned; otherwise it returns "How about this instead?". Here the
    /// "my" lists hold the user's players and the "opp" lists hold the opponent's.
    /// </summary>
    private string MakeCounteroffer()
    {
        string answer = string.Empty;
        List<string> oppNames = new List<string>();
        List<int> oppManLikes = new List<int>();
        List<int> oppManValues = new List<int>();
        List<bool> oppManNix = new List<bool>();
        List<float> overallOppStats = new List<float>();
        List<float> overallOppStatsDifMax = new List<float>();
        List<bool> isOppTrading = new List<bool>();
        List<string> myNames = new List<string>();
        List<int> myManLikes = new List<int>();
        List<int> myManValues = new List<int>();
        List<bool> myManNix = new List<bool>();
        List<float> overallMyStats = new List<float>();
        List<float> overallMyStatsDifMax = new List<float>();
        List<bool> isMyTrading = new List<bool>();

        // manName is the opposing team's manager; every like and value below is from that
        // manager's view.
        string manName = GetComponent<ChangePersonalities>().GetTeamManager(oppTeamNm);
        allPlayers2 = GetComponent<PlyrXMLAIInterface>().allPlayers;
        // Every user roster player is scored in allPlayers order, and isMyTrading records whether
        // the name is currently offered. All of the "my" lists stay the same length and
        // index-aligned.
        foreach (clsPlayer p in allPlayers2)
        {
            foreach (Text availPl in availPlyrs)
            {
                if (p.plyrName == availPl.text)
                {
                    if (availPl.GetComponent<RectTransform>().anchoredPosition.x == rightPos)
                    {
                        isMyTrading.Add(true);
                    }
                    else
                    {
                        isMyTrading.Add(false);
                    }
                    myNames.Add(p.plyrName);
                    int likesHere = GetComponent<ChangePersonalities>().ResultMngrAttribute(manName, p.plyrName, "kind", false, true);
                    // The attribute is shifted down by 2, so a raw result of 0 becomes -2, which
                    // nixes the player below, and a raw 4 becomes 2.
                    likesHere -= 2;
                    myManLikes.Add(likesHere);
                    // The manager's preferred skill maps one stat to a tier: above 0.7 gives 2,
                    // above 0.6 gives 1, below 0.3 gives -2, below 0.45 gives -1, otherwise 0.
                    // Under "defense" either strength or passing defense counts, and the high
                    // tests come first. So strength 0.8 with passing defense 0.2 still scores 2.
                    // Any other preference scores 0.
                    switch(GetComponent<ChangePersonalities>().GetManagerValues(manName))
                    {
                        case "running":
                            if (p.plyrStrength > 0.7f)
                                myManValues.Add(2);
                            else if (p.plyrStrength > 0.6f)
                                myManValues.Add(1);
                            else if (p.plyrStrength < 0.3f)
                                myManValues.Add(-2);
                            else if (p.plyrStrength < 0.45f)
                                myManValues.Add(-1);
                            else
                                myManValues.Add(0);
                            break;
                        case "defense":
                            if (p.plyrStrength > 0.7f || p.plyrPassingD > 0.7f)
                                myManValues.Add(2);
                            else if (p.plyrStrength > 0.6f || p.plyrPassingD > 0.6f)
                                myManValues.Add(1);
                            else if (p.plyrStrength < 0.3f || p.plyrPassingD < 0.3f)
                                myManValues.Add(-2);
                            else if (p.plyrStrength < 0.45f || p.plyrPassingD < 0.45f)
                                myManValues.Add(-1);
                            else
                                myManValues.Add(0);
                            break;
                        case "catching":
                            if (p.plyrCatching > 0.7f)
                                myManValues.Add(2);
                            else if (p.plyrCatching > 0.6f)
                                myManValues.Add(1);
                            else if (p.plyrCatching < 0.3f)
                                myManValues.Add(-2);
                            else if (p.plyrCatching < 0.45f)
                                myManValues.Add(-1);
                            else
                                myManValues.Add(0);
                            break;
                        default:
                            myManValues.Add(0);
                            break;
                    }
                    // A user player is nixed, never chosen, when the manager's like or value sits
                    // at the bottom tier of -2.
                    if (myManLikes[myManLikes.Count - 1] == -2 || myManValues[myManValues.Count - 1] == -2)
                        myManNix.Add(true);
                    else
                        myManNix.Add(false);
                    float tempStr = p.plyrStrength;
                    float tempPass = p.plyrPassing;
                    float tempPassD = p.plyrPassingD;
                    float tempCatch = p.plyrCatching;
                    float tempKick = p.plyrKicking;
                    float tempIQ = p.plyrIntelligence;
                    float tempAllStats = tempStr + tempPass + tempPassD + tempCatch + tempKick + tempIQ;
                    overallMyStats.Add(tempAllStats);
                }
            }
        }
        // Desire is like + 2 × value + 1.5 × stat total; for example, like 1, value 2 and stats
        // 3.0 give 1 + 4 + 4.5 = 9.5. The best starts at 0, so a player must score above 0, or
        // exactly 0 if already offered. On ties, an offered player replaces the earlier pick.
        int takeThisOne = -1;
        float bestTotalNewDesire = 0;
        for (int i = 0; i < myNames.Count; i++)
        {
            if (!myManNix[i])
            {
                float totalNewDesire = myManLikes[i] + myManValues[i] * 2 + overallMyStats[i] * 1.5f;
                Debug.Log(myNames[i]);
                Debug.Log("likesOppPlayer[" + i + "]: " + myManLikes[i] + "; valuesOppPlayer[" + i + "]: " + myManValues[i] + "; overallOppStats[" + i + "]: " + overallMyStats[i]);
                Debug.Log("totalNewDesire: " + totalNewDesire);
                if (totalNewDesire > bestTotalNewDesire || (isMyTrading[i] &&totalNewDesire >= bestTotalNewDesire))
                {
                    takeThisOne = i;
                    bestTotalNewDesire = totalNewDesire;
                }
            }
            else
            {
                Debug.Log(myNames[i]);
                Debug.Log("likesOppPlayer[" + i + "]: " + myManLikes[i] + "; valuesOppPlayer[" + i + "]: " + myManValues[i] + "; overallOppStats[" + i + "]: " + overallMyStats[i]);
                Debug.Log(myManNix[i]);
            }
        }
        if (takeThisOne != -1)
        {
            if (isMyTrading[takeThisOne])
                Debug.Log("already trading:" + myNames[takeThisOne]);
            else
                Debug.Log("player for own:" + myNames[takeThisOne]);
        }
        // The manager's own roster is scored the same way. Here, though, nix marks players he will
        // not give up: those with a like or value of 2.
        foreach (clsPlayer p in allPlayers2)
        {
            foreach (Text availPl in oppPlyrs)
            {
                if (p.plyrName == availPl.text)
                {
                    if (availPl.GetComponent<RectTransform>().anchoredPosition.x == leftOppPos)
                    {
                        isOppTrading.Add(true);
                    }
                    else
                    {
                        isOppTrading.Add(false);
                    }
                    oppNames.Add(p.plyrName);
                    int likesHere = GetComponent<ChangePersonalities>().ResultMngrAttribute(manName, p.plyrName, "kind", false, true);
                    likesHere -= 2;
                    oppManLikes.Add(likesHere);
                    switch (GetComponent<ChangePersonalities>().GetManagerValues(manName))
                    {
                        case "running":
                            if (p.plyrStrength > 0.7f)
                                oppManValues.Add(2);
                            else if (p.plyrStrength > 0.6f)
                                oppManValues.Add(1);
                            else if (p.plyrStrength < 0.3f)
                                oppManValues.Add(-2);
                            else if (p.plyrStrength < 0.45f)
                                oppManValues.Add(-1);
                            else
                                oppManValues.Add(0);
                            break;
                        case "defense":
                            if (p.plyrStrength > 0.7f || p.plyrPassingD > 0.7f)
                                oppManValues.Add(2);
                            else if (p.plyrStrength > 0.6f || p.plyrPassingD > 0.6f)
                                oppManValues.Add(1);
                            else if (p.plyrStrength < 0.3f || p.plyrPassingD < 0.3f)
                                oppManValues.Add(-2);
                            else if (p.plyrStrength < 0.45f || p.plyrPassingD < 0.45f)
                                oppManValues.Add(-1);
                            else
                                oppManValues.Add(0);
                            break;
                        case "catching":
                            if (p.plyrCatching > 0.7f)
                                oppManValues.Add(2);
                            else if (p.plyrCatching > 0.6f)
                                oppManValues.Add(1);
                            else if (p.plyrCatching < 0.3f)
                                oppManValues.Add(-2);
                            else if (p.plyrCatching < 0.45f)
                                oppManValues.Add(-1);
                            else
                                oppManValues.Add(0);
                            break;
                        default:
                            oppManValues.Add(0);
                            break;
                    }
                    if (oppManLikes[oppManLikes.Count - 1] == 2 || oppManValues[oppManValues.Count - 1] == 2)
                        oppManNix.Add(true);
                    else
                        oppManNix.Add(false);
                    float tempStr = p.plyrStrength;
                    float tempPass = p.plyrPassing;
                    float tempPassD = p.plyrPassingD;
                    float tempCatch = p.plyrCatching;
                    float tempKick = p.plyrKicking;
                    float tempIQ = p.plyrIntelligence;
                    float tempAllStats = tempStr + tempPass + tempPassD + tempCatch + tempKick + tempIQ;
                    overallOppStats.Add(tempAllStats);
                    float maxStr = p.plyrMaxStrength - p.plyrStrength;
                    float maxPass = p.plyrMaxPassing - p.plyrPassing;
                    float maxPassD = p.plyrMaxPassingD - p.plyrPassingD;
                    float maxCatch = p.plyrMaxCatching - p.plyrCatching;
                    float maxKick = p.plyrMaxKicking - p.plyrKicking;
                    float maxIQ = p.plyrMaxIntelligence - p.plyrIntelligence;
                    float maxStatsDif = maxStr + maxPass + maxPassD + maxCatch + maxKick + maxIQ;
                    overallOppStatsDifMax.Add(maxStatsDif);
                }
            }
        }
        // The least desirable tradable player is the one with the lowest score below the starting
        // 100, with ties going to a player the user already requested. For example, scores 4.2 and
        // 6.0 pick the 4.2 player.
        int takeThisOneToo = -1;
        float bestTotalNewUnDesire = 100;
        for (int i = 0; i < oppNames.Count; i++)
        {
            Debug.Log("checking own players for trade");
            if (!oppManNix[i])
            {
                float totalNewUnDesire = oppManLikes[i] + oppManValues[i] * 2 + overallOppStats[i] * 1.5f;
                Debug.Log(oppNames[i]);
                Debug.Log("likesPlayer[" + i + "]: " + oppManLikes[i] + "; valuesPlayer[" + i + "]: " + oppManValues[i] + "; overallMyStats[" + i + "]: " + overallOppStats[i]);
                Debug.Log("totalNewUnDesire: " + totalNewUnDesire);
                if (totalNewUnDesire < bestTotalNewUnDesire || (isOppTrading[i] && totalNewUnDesire <= bestTotalNewUnDesire))
                {
                    takeThisOneToo = i;
                    bestTotalNewUnDesire = totalNewUnDesire;
                }
            }
        }
        Debug.Log("takeThisOne:  " + takeThisOneToo);
        if (takeThisOneToo != -1)
        {
            if (isOppTrading[takeThisOneToo])
                Debug.Log("already trading:" + oppNames[takeThisOneToo]);
            else
                Debug.Log("own player for trade:" + oppNames[takeThisOneToo]);
        }
        Debug.Log("wants: " + takeThisOne + "; take: " + takeThisOneToo);
        if (takeThisOne != -1 && takeThisOneToo != -1 && isMyTrading[takeThisOne] && isOppTrading[takeThisOneToo])
            Debug.Log("same players offered");
        // alreadyHereCount reaches 2 only when the wanted user player already sits at rightPos and
        // the chosen opponent player already sits at leftOppPos. If either pick is -1, nothing
        // moves and the count stays 0.
        int alreadyHereCount = 0;
        if (takeThisOne != -1 && takeThisOneToo != -1)
        {
            // Every other user name goes home to leftPos at its slot's Y, so the pool ends up
            // holding only the pick. A pick not yet offered is placed at tradeYs[0].
            for (int i = 0; i < availPlyrs.Count; i++)
            {
                Debug.Log("In routine, availPlyrs[" + i + "] is " + availPlyrs[i].text);
                if (availPlyrs[i].text == myNames[takeThisOne])
                {
                    if (availPlyrs[i].GetComponent<RectTransform>().anchoredPosition.x == rightPos)
                        alreadyHereCount++;
                    else
                        availPlyrs[i].GetComponent<RectTransform>().anchoredPosition = new Vector2((float)rightPos, (float)tradeYs[0]);
                }
                else
                {
                    availPlyrs[i].GetComponent<RectTransform>().anchoredPosition = new Vector2((float)leftPos, (float)initialYs[i]);
                }
            }
            // The opponent side mirrors this: the pick moves to leftOppPos and every other name
            // returns to rightOppPos.
            for (int i = 0; i < oppPlyrs.Count; i++)
            {
                if (oppPlyrs[i].text == oppNames[takeThisOneToo])
                {
                    if (oppPlyrs[i].GetComponent<RectTransform>().anchoredPosition.x == leftOppPos)
                        alreadyHereCount++;
                    else
                        oppPlyrs[i].GetComponent<RectTransform>().anchoredPosition = new Vector2((float)leftOppPos, (float)tradeYs[0]);
                }
                else
                {
                    oppPlyrs[i].GetComponent<RectTransform>().anchoredPosition = new Vector2((float)rightOppPos, (float)initialYs[i]);
                }
            }
        }
        // The other pool names were just sent home, so applying the pool here swaps exactly the
        // two picks.
        if (alreadyHereCount == 2)
        {
            Debug.Log("already offered!");
            allPlayers2 = GetComponent<PlyrXMLAIInterface>().allPlayers;
            foreach (clsPlayer p in allPlayers2)
            {
                foreach (Text availPl in availPlyrs)
                {
                    if (availPl.GetComponent<RectTransform>().anchoredPosition.x == rightPos && p.plyrName == availPl.text)
                        p.plyrTeam = oppTeamNm;
                }
                foreach (Text availPl in oppPlyrs)
                {
                    if (availPl.GetComponent<RectTransform>().anchoredPosition.x == leftOppPos && p.plyrName == availPl.text)
                        p.plyrTeam = "Dots";
                }
            }
            // StartTrade resets the buttons, and then Done2 is shown again.
            StartTrade(oppTeamNm, convoNum);
            btnDone2.SetActive(true);
            return "Yes! Anything else?";
        }

        // Also returned when no pick could be made on one side, with the pool left as it was.
        return ("How about this instead?");
    }

    /// <summary>
    /// Ends the trade talk. It clears the counteroffer lock, tells ManagerLoader which conversation
    /// finished, then notifies SeasonManager.
    /// </summary>
    public void DoneTrading()
    {
        noDrags = false;
        GetComponent<ManagerLoader>().DoneDialogue(convoNum);
        GetComponent<SeasonManager>().DoneTrading();
    }

    /// <summary>
    /// Judges the pool as the opposing manager and returns his reply. The "opp" lists cover the
    /// manager's own players the user requested, at leftOppPos; the "my" lists cover the user
    /// players offered, at rightPos. Refusals come first, from broad nix checks and then per-player
    /// ones. Otherwise a score built from the manager's feelings toward the human and the players
    /// chooses between "No way!", a counteroffer, and a random "Yes!".
    /// </summary>
    private string CheckTrade()
    {
        string badReasons = string.Empty;
        List<string> oppNames = new List<string>();
        List<int> oppManLikes = new List<int>();
        List<int> oppManValues = new List<int>();
        List<bool> oppManNix = new List<bool>();
        List<float> overallOppStats = new List<float>();
        List<float> overallOppStatsDifMax = new List<float>();
        List<string> myNames = new List<string>();
        List<int> myManLikes = new List<int>();
        List<int> myManValues = new List<int>();
        List<bool> myManNix = new List<bool>();
        List<float> overallMyStats = new List<float>();
        List<float> overallMyStatsDifMax = new List<float>();
        string manName = GetComponent<ChangePersonalities>().GetTeamManager(oppTeamNm);

        // How the manager feels about the human player, shifted by 2 like the other attributes
        // here.
        int managerHumanLikes = GetComponent<ChangePersonalities>().ResultMngrAttribute(manName, "Player", "kind", false, true);
        managerHumanLikes -= 2;
        Debug.Log("likesHuman: " + managerHumanLikes);

        allPlayers2 = GetComponent<PlyrXMLAIInterface>().allPlayers;
        // Only names currently in a pool column are scored, so players left on the rosters do not
        // affect the answer.
        foreach (clsPlayer p in allPlayers2)
        {
            foreach (Text oppPlayer in oppPlyrs)
            {
                if (oppPlayer.GetComponent<RectTransform>().anchoredPosition.x == leftOppPos && p.plyrName == oppPlayer.text)
                {
                    oppNames.Add(p.plyrName);
                    int likesHere = GetComponent<ChangePersonalities>().ResultMngrAttribute(manName, p.plyrName, "kind", false, true);
                    likesHere -= 2;
                    oppManLikes.Add(likesHere);
                    switch (GetComponent<ChangePersonalities>().GetManagerValues(manName))
                    {
                        case "running":
                            if (p.plyrStrength > 0.7f)
                                oppManValues.Add(2);
                            else if (p.plyrStrength > 0.6f)
                                oppManValues.Add(1);
                            else if (p.plyrStrength < 0.3f)
                                oppManValues.Add(-2);
                            else if (p.plyrStrength < 0.45f)
                                oppManValues.Add(-1);
                            else
                                oppManValues.Add(0);
                            break;
                        case "defense":
                            if (p.plyrStrength > 0.7f || p.plyrPassingD > 0.7f)
                                oppManValues.Add(2);
                            else if (p.plyrStrength > 0.6f || p.plyrPassingD > 0.6f)
                                oppManValues.Add(1);
                            else if (p.plyrStrength < 0.3f || p.plyrPassingD < 0.3f)
                                oppManValues.Add(-2);
                            else if (p.plyrStrength < 0.45f || p.plyrPassingD < 0.45f)
                                oppManValues.Add(-1);
                            else
                                oppManValues.Add(0);
                            break;
                        case "catching":
                            if (p.plyrCatching > 0.7f)
                                oppManValues.Add(2);
                            else if (p.plyrCatching > 0.6f)
                                oppManValues.Add(1);
                            else if (p.plyrCatching < 0.3f)
                                oppManValues.Add(-2);
                            else if (p.plyrCatching < 0.45f)
                                oppManValues.Add(-1);
                            else
                                oppManValues.Add(0);
                            break;
                        default:
                            oppManValues.Add(0);
                            break;
                    }
                    // For players requested from the manager, nix means he prizes them: a like or
                    // value of 2.
                    if (oppManLikes[oppManLikes.Count - 1] == 2 || oppManValues[oppManValues.Count - 1] == 2)
                        oppManNix.Add(true);
                    else
                        oppManNix.Add(false);
                    float tempStr = p.plyrStrength;
                    float tempPass = p.plyrPassing;
                    float tempPassD = p.plyrPassingD;
                    float tempCatch = p.plyrCatching;
                    float tempKick = p.plyrKicking;
                    float tempIQ = p.plyrIntelligence;
                    float tempAllStats = tempStr + tempPass + tempPassD + tempCatch + tempKick + tempIQ;
                    overallOppStats.Add(tempAllStats);
                    float maxStr = p.plyrMaxStrength - p.plyrStrength;
                    float maxPass = p.plyrMaxPassing - p.plyrPassing;
                    float maxPassD = p.plyrMaxPassingD - p.plyrPassingD;
                    float maxCatch = p.plyrMaxCatching - p.plyrCatching;
                    float maxKick = p.plyrMaxKicking - p.plyrKicking;
                    float maxIQ = p.plyrMaxIntelligence - p.plyrIntelligence;
                    float maxStatsDif = maxStr + maxPass + maxPassD + maxCatch + maxKick + maxIQ;
                    overallOppStatsDifMax.Add(maxStatsDif);
                }
            }
            foreach (Text myPlayer in availPlyrs)
            {
                if (myPlayer.GetComponent<RectTransform>().anchoredPosition.x == rightPos && p.plyrName == myPlayer.text)
                {
                    myNames.Add(p.plyrName);
                    int likesHere = GetComponent<ChangePersonalities>().ResultMngrAttribute(manName, p.plyrName, "kind", false, true);
                    likesHere -= 2;
                    myManLikes.Add(likesHere);
                    switch (GetComponent<ChangePersonalities>().GetManagerValues(manName))
                    {
                        case "running":
                            if (p.plyrStrength > 0.7f)
                                myManValues.Add(2);
                            else if (p.plyrStrength > 0.6f)
                                myManValues.Add(1);
                            else if (p.plyrStrength < 0.3f)
                                myManValues.Add(-2);
                            else if (p.plyrStrength < 0.45f)
                                myManValues.Add(-1);
                            else
                                myManValues.Add(0);
                            break;
                        case "defense":
                            if (p.plyrStrength > 0.7f || p.plyrPassingD > 0.7f)
                                myManValues.Add(2);
                            else if (p.plyrStrength > 0.6f || p.plyrPassingD > 0.6f)
                                myManValues.Add(1);
                            else if (p.plyrStrength < 0.3f || p.plyrPassingD < 0.3f)
                                myManValues.Add(-2);
                            else if (p.plyrStrength < 0.45f || p.plyrPassingD < 0.45f)
                                myManValues.Add(-1);
                            else
                                myManValues.Add(0);
                            break;
                        case "catching":
                            if (p.plyrCatching > 0.7f)
                                myManValues.Add(2);
                            else if (p.plyrCatching > 0.6f)
                                myManValues.Add(1);
                            else if (p.plyrCatching < 0.3f)
                                myManValues.Add(-2);
                            else if (p.plyrCatching < 0.45f)
                                myManValues.Add(-1);
                            else
                                myManValues.Add(0);
                            break;
                        default:
                            myManValues.Add(0);
                            break;
                    }
                    // For offered players, nix means he does not want them: a like or value of -2.
                    if (myManLikes[myManLikes.Count - 1] == -2 || myManValues[myManValues.Count - 1] == -2)
                        myManNix.Add(true);
                    else
                        myManNix.Add(false);
                    float tempStr = p.plyrStrength;
                    float tempPass = p.plyrPassing;
                    float tempPassD = p.plyrPassingD;
                    float tempCatch = p.plyrCatching;
                    float tempKick = p.plyrKicking;
                    float tempIQ = p.plyrIntelligence;
                    float tempAllStats = tempStr + tempPass + tempPassD + tempCatch + tempKick + tempIQ;
                    overallMyStats.Add(tempAllStats);
                }
            }
        }
        Debug.Log("Manager feels about own players:");
        for (int i = 0; i < oppNames.Count; i++)
        {
            Debug.Log("Player: " + oppNames[i] + ", likes " + oppManLikes[i] + ", values " + oppManValues[i] + ", nix " + oppManNix[i] + ", stats " + overallOppStats[i] + ", difMax " + overallOppStatsDifMax[i]);
        }
        Debug.Log("Manager feels about other players:");
        Debug.Log("Counts: " + myNames.Count + myManLikes.Count + myManValues.Count + myManNix.Count + overallMyStats.Count);
        for (int i = 0; i < myNames.Count; i++)
        {
            Debug.Log("OppPlayer: " + myNames[i] + ", likes " + myManLikes[i] + ", values " + myManValues[i] + ", nix " + myManNix[i] + ", stats " + overallMyStats[i]);
        }
        // First broad refusal. It fires when more than 60% of requested players are nixed, for
        // example 2 of 3 gives 0.67, and the summed likes for requested players exceed those for
        // offered ones. With no requested player the ratio is 0/0, which is NaN, and the test is
        // false.
        double howManyNix = 0;
        foreach (bool nix in oppManNix)
        {
            if (nix)
                howManyNix++;
        }
        Debug.Log("My players, howManyNix: " + howManyNix);
        if (howManyNix/Convert.ToDouble(oppManNix.Count) > 0.6)
        {
            int netLike = 0;
            foreach (int i in oppManLikes)
            {
                netLike += i;
            }
            foreach (int i in myManLikes)
            {
                netLike -= i;
            }
            if (netLike > 0)
            {
                badReasons = "No way am I trading those players!";
                return badReasons;
            }
        }
        // The second broad refusal mirrors the first for offered players, and fires when the likes
        // balance tips the other way, with netLike below 0.
        howManyNix = 0;
        foreach (bool nix in myManNix)
        {
            if (nix)
                howManyNix++;
        }
        if (howManyNix / Convert.ToDouble(myManNix.Count) > 0.6)
        {
            int netLike = 0;
            foreach (int i in oppManLikes)
            {
                netLike += i;
            }
            foreach (int i in myManLikes)
            {
                netLike -= i;
            }
            if (netLike < 0)
            {
                badReasons = "No way am I trading for those players!";
                return badReasons;
            }
        }
        // Each remaining nixed player adds one sentence, joined without spaces, and the trade is
        // refused; a single nix is enough.
        howManyNix = 0;
        for (int i = 0; i < oppManNix.Count; i++)
        {
            if (oppManNix[i])
            {
                badReasons = badReasons + "No, I won't trade " + oppNames[i] + ".";
                howManyNix++;
            }
        }
        for (int i = 0; i < myManNix.Count; i++)
        {
            if (myManNix[i])
            {
                badReasons = badReasons + "No, I won't trade for " + myNames[i] + ".";
                howManyNix++;
            }

        }
        if (howManyNix > 0)
            return badReasons;
        // Productivity is shifted by 4 and scaled by -25: raw 2 gives (2 - 4) × -25 = 50, raw 4
        // gives 0, and raw 6 gives -50. The starting chance is human-likes × 0.5 × productive /
        // 100, so likes 1 with raw productivity 2 give 0.25.
        int productive = GetComponent<ChangePersonalities>().ResultMngrAttribute(manName, "Player", "productive", false, true);
        productive -= 4;
        productive *= -25;
        Debug.Log("productive: " + productive);
        float tradeChance = managerHumanLikes * 0.5f * productive/100;
        Debug.Log("tradeChance initial: " + tradeChance);
        float tempManLikes = 0;
        float tempManValues = 0;
        float tempOppLikes = 0;
        float tempOppValues = 0;
        float tempStats = 0;
        // Requested players count against the trade and offered players count for it. Likes and
        // doubled values are averaged per side, while the 1.5 × stat totals are summed without
        // averaging.
        for (int i = 0; i < oppNames.Count; i++)
        {
            tempManLikes = tempManLikes - oppManLikes[i];
            tempManValues = tempManValues - oppManValues[i]*2;
            tempStats = tempStats - overallOppStats[i]*1.5f;
            Debug.Log("tempLikes: " + tempManLikes + "; tempValues: " + tempManValues + "; tempStats: " + tempStats);
        }
        for (int i = 0; i < myNames.Count; i++)
        {
            tempOppLikes = tempOppLikes + myManLikes[i];
            tempOppValues = tempOppValues + myManValues[i]*2;
            tempStats = tempStats + overallMyStats[i]*1.5f;
            Debug.Log("tempOppLikes: " + tempOppLikes + "; tempOppValues: " + tempOppValues + "; tempStats: " + tempStats);
        }
        // Example: one requested player with like 0, value 1, stats 3.0, and one offered player
        // with like 1, value 0, stats 2.0. This gives likes 0, values -2, opp likes 1, opp values
        // 0, and stats -4.5 + 3.0 = -1.5. Adding the 0.25 start, the chance is -2.25.
        tempManLikes = tempManLikes / oppNames.Count;
        tempManValues = tempManValues / oppNames.Count;
        // If either side is empty, its average is 0/0, which is NaN. A NaN score fails every
        // comparison below, including the die roll, and ends as a counteroffer.
        tempOppLikes = tempOppLikes / myNames.Count;
        tempOppValues = tempOppValues / myNames.Count;
        Debug.Log("tempLikes: " + tempManLikes + "; tempValues: " + tempManValues + "; tempStats: " + tempStats);
        Debug.Log("tempOppLikes: " + tempOppLikes + "; tempOppValues: " + tempOppValues);
        tradeChance = tradeChance + tempManLikes + tempManValues + tempOppLikes + tempOppValues + tempStats;
        Debug.Log("tradeChance: " + tradeChance);
        int isImpulsive = GetComponent<ChangePersonalities>().ResultMngrAttribute(manName, "Player", "impulsive", false, true);
        isImpulsive -= 2;
        Debug.Log("amImpulsive: " + isImpulsive);
        // isImpulsive / 2 is integer division truncating toward zero, so after the shift raw 4
        // adds 1, raw 0 adds -1, and raw 1 or 3 add 0.
        tradeChance = tradeChance + isImpulsive / 2;
        // A score below -2 is a flat refusal, so the -2.25 above gives "No way!"; a score from -2
        // up to 0 asks for a counteroffer.
        if (tradeChance < -2)
            badReasons = "No way!";
        else if (tradeChance <= 0)
            badReasons = "How about a counteroffer?";
        else
        {
            // A positive score becomes a percentage, 25 per point, against a roll from 0 to 100.
            // Score 2 gives 50, so about half of the rolls say "Yes!", and a score of 4 or more
            // always does.
            tradeChance *= 25;
            float dieRoll = UnityEngine.Random.Range(0f, 100f);
            Debug.Log("tradeChance: " + tradeChance + ", dieRoll: " + dieRoll);
            if (dieRoll <= tradeChance)
                badReasons = "Yes!";
            else
                badReasons = "How about a counteroffer?";
        }
        if (badReasons == string.Empty)
            badReasons = "No!";

        return badReasons;
    }
    public void TradeBtMngrs()
    {

    }

    /// <summary>
    /// Reports noDrags, which is true while a counteroffer waits for an answer. TryTrade and the
    /// tradeOnly path of StartTrade set it; StartTrade, YesToCounter and DoneTrading clear it.
    /// </summary>
    public bool CheckDrags()
    {
        return noDrags;
    }
}
