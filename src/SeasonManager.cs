/*
 * Declares the state of a Unity MonoBehaviour that drives a season: references to UI panels,
 * buttons, texts and scroll views, flags and counters for weekly progress, initial and final
 * rating values for a set of characters, and audio sources. Its only method, Awake, runs when
 * Unity loads the component, before Start on the same object. Awake fills nine folder path
 * strings, so any code reading them from Start onward gets built paths and not null.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public partial class SeasonManager : MonoBehaviour {

    // Coroutine and other variables
    private IEnumerator musicTransition;
    
    // UI Elements
    private GameObject btnHideSched, btnNoGames, btnNoPractice, btnDoneMngr, btnPressQuit, btnStatRestart, UILoadNew;
    private GameObject btnNewGame, btnLoadGame, btnOptions;
    private Text txtNewGame, txtLoadGame;

    private GameObject UI_Side, UI_Bottom, pnlBottomOnly, bgPanel, cracksPanel;
    private ScrollRect btmScroll;
    private GameObject imgTinySpeaks;

    private GameObject UINotebook;
    private GameObject btnNBExit, btnNBPrevious, btnNBNext;
    private int NBpgLeft, NBpgRight;
    private GameObject imgNBRight, imgNBLeft;
    private GameObject UIOpening, UIOpeningB, UIOpeningC, UIOpeningC2, UIOpeningC3, UIOpeningC2N, UIOpeningC3M, UIOpeningC3N;
    private ScrollRect openingScroll;
    private GameObject imgOpChurch;
    private GameObject UIOffice;
    private ScrollRect officeScroll;
    private Text txtOfficeTitle, txtOfficeText, txtOffYes, txtOffNo, txtOffLeft;
    private GameObject btnOfficeYes, btnOfficeNo, btnOfficeLeft;
    private GameObject UIClosing;
    private Text txtClosingTitle, txtClosing;
    private ScrollRect closeScroll;
    private GameObject btnClFinish, btnClCredits, btnClFeelings, btnClStats, btnClRestart;
    private GameObject btnStatFinish, btnStatCredits, btnStatFeelings, btnStatStats;
    private GameObject UI1, UIWarnPlayer;
    private GameObject UIManagers, UIPlayers, UITrades;
    private GameObject UIPress;
    private ScrollRect pressScroll;
    private GameObject imgPress;
    private GameObject UI3, UISchedule, UIStandings;
    private GameObject UICoach;
    private ScrollRect coachScroll;
    private GameObject UICoachTalk;
    private ScrollRect coachTalkScroll;
    private GameObject imgCoach;
    private GameObject btnCoachCont;
    private GameObject ConvoBar, btnConvo1, btnConvo2, btnConvo3;
    private GameObject btnMngrChoice1, btnMngrChoice2, btnMngrChoice3, btnMngrChoice4, btnMngrChoice5, btnMngrChoice6, btnMngrChoice7,
                       btnPlyrChoice1, btnPlyrChoice2, btnPlyrChoice3, btnPlyrChoice4, btnPlyrChoice5, btnPlyrChoice6, btnPlyrChoice7,
                       btnDonePlyr;
    private GameObject btnSchdWk1, btnSchdWk2, btnSchdWk3, btnSchdWk4, btnSchdWk5, btnSchdWk6, btnSchdWk7, btnSchdWk8;
    private GameObject btnPressWeekOne, btnPressWeekTwo, btnPressWeekThree, btnPressWeekFour, btnWarnCont, btnWarnGoBack, btnWarnMiddle;
    private ScrollRect gameScroll;

    private GameObject btnViewNotebook;
    private GameObject imgOfficeVisitor;

    // texts
    private Text txtBtnViewNotebook, txtNotebookTitle, whoSpeaks, speech, hdngSide, txtRecord, 
        txtSchedWk, txtPChoice1, txtPChoice2, txtPChoice3, txtPChoice4, txtPChoice5, txtPChoice6, txtPChoice7;
    // docs
    private Text txtPressSnippets;
    private Text txtOpening, txtOpeningTitle, txtOpeningB, txtOpeningBTitle, txtOpeningC, txtOpeningCTitle,
        txtOpeningC2, txtOpeningC2Title, txtOpeningC3, txtOpeningC3Title, txtOpeningC2N, txtOpeningC2NTitle,
        txtOpeningC3M, txtOpeningC3MTitle, txtOpeningC3N, txtOpeningC3NTitle;
    private Text txtCoachName, txtCoach, txtCoachTalkName, txtCoachTalk;
    private Text txtWarning;
    private Text txtLoadNew;

    bool loadBtnClicked;

    // Internal variables
    int typeGame;  // 0 = normal; 1 = "forfeit"
    bool drinkAfterTrade;

    GameObject OpImageChurch;
    AudioSource audioOpening, audio1, audio2;

    bool btnPractOn, btnPlyrOn, btnPressOn, btnMngrOn, btnGameOn, btnViewNBOn;
    string coachContReason = string.Empty;
    /// <summary>
    /// weekNumber starts at 1, while the win, loss and tie counters start at the int default of 0.
    /// </summary>
    int weekNumber = 1, teamWins, teamLosses, teamTies;
    /// <summary>
    /// Of these flags only week2Groove starts true; the rest start false.
    /// </summary>
    bool cabinetOpen, drawerOpen, nbookOpen, week2Groove=true, coachResigned;
    int drinksTaken = 0;
    int nbookLost = 0;
    bool nChangeEntries;
    bool mumsPapers;
    bool mumNote;
    bool greyAnthony3;
    bool talkAnthonyOffice;
    bool afterAnthOff;
    bool atHospital;

    /// <summary>
    /// Eight groups of three initial values, for the coach and seven named characters. They are
    /// floats, so each reads 0 until assigned.
    /// </summary>
    private float coachInitKind, coachInitDist, coachInitHelp,
                  AlastairInitKind, AlastairInitDist, AlastairInitHelp,
                  PeoriaInitKind, PeoriaInitDist, PeoriaInitHelp,
                  AnthonyInitKind, AnthonyInitDist, AnthonyInitHelp, 
                  JasmineInitKind, JasmineInitDist, JasmineInitHelp,
                  CatsInitKind, CatsInitDist, CatsInitHelp, 
                  MagdaInitKind, MagdaInitDist, MagdaInitHelp,
                  UrsulaInitKind, UrsulaInitDist, UrsulaInitHelp;

    private float jealAvgInitCa, jealAvgInitJa;
    /// <summary>
    /// Eight initial facet arrays, matching the eight groups above. They are null until assigned,
    /// so indexing them earlier throws a NullReferenceException.
    /// </summary>
    private float[] AlastairInitFacets, PeoriaInitFacets, AnthonyInitFacets, JasmineInitFacets, CatsInitFacets, 
                           MagdaInitFacets, UrsulaInitFacets, coachInitFacets;
    /// <summary>
    /// Each final array holds eight slots, one per character group above, and every slot starts at
    /// -1. The length is fixed here, so any index past 7 throws.
    /// </summary>
    private float[] kindAvgFinal = { -1, -1, -1, -1, -1, -1, -1, -1 };
    private float[] distAvgFinal = { -1, -1, -1, -1, -1, -1, -1, -1 };
    private float[] helpAvgFinal = { -1, -1, -1, -1, -1, -1, -1, -1 };
    /// <summary>
    /// The two final jealousy values also start at -1, just like the final arrays.
    /// </summary>
    private float jealAvgFinalCa = -1, jealAvgFinalJa = -1;
    bool runFeelings;

    private clsPlyrTalkInfo plyrTalking;    // assigns next player to talk

    /// <summary>
    /// Seven full names in alphabetical order. The list is writable, so its contents can change
    /// after construction.
    /// </summary>
    private List<String> initDotsPlayers = new List<string>() {"Adrian Robins", "Elena Osian",
        "Elva McGee", "Ford Richards", "Leyton Ball", "Savanna Sanchez", "Zephyr Zaim" };

    /// <summary>
    /// Music starts enabled; musicError starts false.
    /// </summary>
    private bool musicOn = true, musicError;
    bool audioBlendInprogress;

    /// <summary>
    /// All nine paths stay null until Awake assigns them.
    /// </summary>
    String filePathISMG, filePathIExAI, filePathIRM, filePath, filePathAI, filePathRM,
    filePathSSMG, filePathSExAI, filePathSRM;

    /// <summary>
    /// Keys run from 1 to 30, not from 0, with six names per row over five rows. Looking up 0 or 31
    /// through the indexer throws KeyNotFoundException; TryGetValue returns false instead.
    /// </summary>
    Dictionary<int, String> facetList = new Dictionary<int, string>()
    {
        {1, "Fantasy"}, {2, "Aesthetics"}, {3, "Feelings"}, {4, "Actions"}, {5, "Ideas"}, {6, "Values"},
        {7, "Competence"}, {8, "Order"}, {9, "Dutifulness"}, {10, "Achievement Striving"}, {11, "Self-Discipline"}, {12, "Deliberation"},
        {13, "Warmth"}, {14, "Gregariousness"}, {15, "Assertiveness"}, {16, "Activity"}, {17, "Excitement Seeking"}, {18, "Positive Emotions"},
        {19, "Trust"}, {20, "Straightforwardness"}, {21, "Altruism"}, {22, "Compliance"}, {23, "Modesty"}, {24, "Tender-Mindedness"},
        {25, "Anxiety"}, {26, "Angry Hostility"}, {27, "Depression"}, {28, "Self-Consciousness"}, {29, "Impulsiveness"}, {30, "Vulnerability"}
    };

    GameObject UIClosingStats;
    private ScrollRect statsScroll;
    private Text txtCol1, txtCol2, txtCol3, txtCol4, txtCol5;

    /// <summary>
    /// Awake only concatenates strings. It does not create, check or read any folder, so a missing
    /// directory surfaces only when something later opens these paths.
    /// </summary>
    void Awake() {
        // Application.dataPath points at the game's own data folder. The three Initial paths sit
        // under Manager/Initial and use the subfolder names Tables, AITables and RMTables.
        filePathISMG = Application.dataPath + "/Manager/Initial/Tables";
        filePathIExAI = Application.dataPath + "/Manager/Initial/AITables";
        filePathIRM = Application.dataPath + "/Manager/Initial/RMTables";
        // Application.persistentDataPath is the per-user writable folder. Resources and Saves each
        // get the same three subfolder names as the Initial set, giving three parallel sets of
        // table folders.
        filePath = Application.persistentDataPath + "/Resources/Tables";
        filePathAI = Application.persistentDataPath + "/Resources/AITables";
        filePathRM = Application.persistentDataPath + "/Resources/RMTables";
        filePathSSMG = Application.persistentDataPath + "/Saves/Tables";
        filePathSExAI = Application.persistentDataPath + "/Saves/AITables";
        filePathSRM = Application.persistentDataPath + "/Saves/RMTables";
    }
}
