/*
 * Simulates one practice week for a team's chosen players and turns the results into ability
 * changes, AI entries and written notes. A caller passes the team, player names and practice types
 * to ChangeStartClicked, which only stores them and raises a flag; Update sees the flag, starts
 * the StartPractice coroutine and pulses the speech text while it runs. StartPractice calls
 * PracticeSim once per matching name/type pair; PracticeSim rolls drill counts, rates them with
 * HowWasIt, scales abilities in AdjustAbilities, then either appends notes through PracticeNotes
 * and HowDidNotes for the "Dots" team or records manager reactions through ManagerFeels.
 * SavePlayers then calls ReturnToCentral, which clears the run state and hands the accumulated
 * notes to StartPracticeSim.EndPractice.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class PracticeSimmer : MonoBehaviour
{
    /// <summary>
    /// Players of the current team, collected from allPlayers1 at the start of StartPractice by
    /// comparing plyrTeam with teamName. It is only appended to there and only emptied in
    /// ReturnToCentral, so a run that never reaches ReturnToCentral leaves its players in place for
    /// the next run.
    /// </summary>
    List<clsPlayer> teamPlayers = new List<clsPlayer>();
    /// <summary>
    /// Set once in Awake to a "Resources/Tables" folder under Application.persistentDataPath.
    /// </summary>
    string filePath;

    /// <summary>
    /// The manager whose mngrTeam equals teamName, picked in StartPractice. Its mngrName keys the
    /// player AI lookups, its mngrValues decides which drills it cares about, and its managerAI
    /// receives the "kind" entries. If no manager matches, the field keeps the instance it already
    /// held, either the initial empty clsManager or the manager from an earlier run.
    /// </summary>
    clsManager thisMngr = new clsManager();

    /// <summary>
    /// Sub-type for "general" practice. Only "basic" produces drills; any other value, including
    /// the "none" it is reset to, leaves a general practice with no drills and no ability change.
    /// </summary>
    string genPracticeType = "none";
    /// <summary>
    /// Parallel to practiceForEach: the name at index i is practiced with the type at index i. The
    /// reference is the list the caller passed to ChangeStartClicked, not a copy.
    /// </summary>
    List<string> playerName = new List<string>();
    /// <summary>
    /// Practice type per entry of playerName, one of "general", "running", "run defense",
    /// "throwing", "catching", "pass defense" or "kicking"; any other string matches no case and
    /// only triggers the AI checks that need ratings, which stay empty.
    /// </summary>
    List<string> practiceForEach = new List<string>();

    /// <summary>
    /// Speech text of the message box. Its alpha pulses in Update while loadScene is true, and
    /// ReturnToCentral sets it back to opaque black.
    /// </summary>
    private Text infoTextPr;

    private Text whoSpeaks;

    /// <summary>
    /// Notes built up by PracticeNotes for every "Dots" player. ReturnToCentral hands the text to
    /// EndPractice but does not clear it; only ResetPracticeNotes empties it, so without that call
    /// a second run appends after the first.
    /// </summary>
    string practiceNotes = string.Empty;

    /// <summary>
    /// Player and manager lists fetched in ChangeStartClicked from the PlyrXMLAIInterface and
    /// MngrXMLAIInterface components on the same GameObject; StartPractice searches them by team
    /// name.
    /// </summary>
    List<clsPlayer> allPlayers1 = new List<clsPlayer>();
    List<clsManager> allManagers1 = new List<clsManager>();

    private string teamName;

    private GameObject imgTinySpeaks;

    /// <summary>
    /// Counts general-practice notes written in the current run, reset to 0 in StartPractice;
    /// PracticeNotes uses it to vary the header line for the first few players.
    /// </summary>
    private int genCount = 0;

    /// <summary>
    /// Set by AdjustAbilities when a clamped stat hit its maximum, read by HowDidNotes to say the
    /// player has reached the maximum, and cleared at the end of PracticeNotes. It is not cleared
    /// for teams other than "Dots", because they never call PracticeNotes.
    /// </summary>
    private bool exceedMax = false;

    /// <summary>
    /// Use counts of the four opening patterns in HowDidNotes, indexed 0..3. A pattern whose count
    /// is exactly 2 is left out of the draw, so each pattern is picked at most twice until
    /// ChangeStartClicked zeroes the counts.
    /// </summary>
    private List<int> usedPattern = new List<int>();
    /// <summary>
    /// Use counts of the three follow-up sentences in HowDidNotes, indexed 0..2; a count of exactly
    /// 3 takes that value out of the list the draw is sized from.
    /// </summary>
    private List<int> usedPattern2 = new List<int>();
    /// <summary>
    /// Marks which follow-up sentence HowDidNotes used last; each branch sets its own flag and
    /// clears the other two, so at most one is true and the next pick can step past it.
    /// </summary>
    private List<bool> justUsed2 = new List<bool>();
    System.Diagnostics.Stopwatch swPractice = new System.Diagnostics.Stopwatch();

    /// <summary>
    /// Handoff between ChangeStartClicked and Update: setting it from the caller defers the start
    /// of the coroutine to the next frame, and Update clears it before starting so the run begins
    /// only once.
    /// </summary>
    bool btnStartClicked = false;


    void Awake()
    {
        // Runs before Start, so filePath is set before any other method of this component runs.
        filePath = Application.persistentDataPath + "/Resources/Tables";
    }

    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns only active objects with exactly these names; if txtWhoSpeaks or
        // txtSpeech is missing, the GetComponent call on the null result throws here.
        imgTinySpeaks = GameObject.Find("imgTinySpeaks");

        whoSpeaks = GameObject.Find("txtWhoSpeaks").GetComponent<Text>();

        infoTextPr = GameObject.Find("txtSpeech").GetComponent<Text>();

        // Seeds four pattern counters and three follow-up counters and flags, so HowDidNotes can
        // index usedPattern[0..3], usedPattern2[0..2] and justUsed2[0..2] without going out of
        // range. ChangeStartClicked repeats this for each run.
        usedPattern.Add(0); usedPattern.Add(0); usedPattern.Add(0); usedPattern.Add(0);
        usedPattern2.Add(0); usedPattern2.Add(0); usedPattern2.Add(0);
        justUsed2.Add(false); justUsed2.Add(false); justUsed2.Add(false);
    }

    /// <summary>
    /// Entry point for a caller that starts a practice. It only stores the parameters and raises
    /// btnStartClicked; the work starts on the next Update. playerNamei and practiceForEachi must
    /// have matching order, and practiceForEachi must be at least as long as playerNamei, because
    /// StartPractice reads practiceForEach[i] for each i of playerName. Start must have run first,
    /// so the counters and UI references exist.
    /// </summary>
    public void ChangeStartClicked(string teamNamei, List<string> playerNamei, string genPractice, List<string> practiceForEachi)
    {
        genPracticeType = genPractice;
        teamName = teamNamei;
        playerName = playerNamei;
        practiceForEach = practiceForEachi;
        btnStartClicked = true;

        // Zeroes the pattern counters and follow-up flags so phrasing rotation starts fresh for
        // each run; clearing before re-adding keeps the lists at exactly four, three and three
        // entries.
        usedPattern.Clear();
        Debug.Log("usedPattern count" + usedPattern.Count);
        usedPattern.Add(0); usedPattern.Add(0); usedPattern.Add(0); usedPattern.Add(0);
        usedPattern2.Clear();
        Debug.Log("usedPattern2 count" + usedPattern2.Count);
        usedPattern2.Add(0); usedPattern2.Add(0); usedPattern2.Add(0);
        justUsed2.Clear();
        justUsed2.Add(false); justUsed2.Add(false); justUsed2.Add(false);

        // Both components must sit on this same GameObject; the lists are read here, not in
        // StartPractice, so they are the ones present when the run was requested.
        allPlayers1 = GetComponent<PlyrXMLAIInterface>().allPlayers;
        allManagers1 = GetComponent<MngrXMLAIInterface>().allManagers;
    }

    /// <summary>
    /// Coroutine that builds the team roster, finds the manager, simulates every requested player
    /// and then starts saving. It yields a frame before starting and between players, so the UI
    /// keeps updating during long runs.
    /// </summary>
    IEnumerator StartPractice()
    {
        // Lets the frame that started the coroutine finish, so the "Simming practice" text set in
        // Update shows before the simulation work begins.
        yield return null;

        // Appends rather than replaces; teamPlayers is emptied only in ReturnToCentral.
        foreach (clsPlayer thisPlayerN in allPlayers1)
        {
            if (thisPlayerN.plyrTeam == teamName)
            {
                teamPlayers.Add(thisPlayerN);
            }
        }

        // The first manager whose mngrTeam equals teamName wins; later matches are ignored because
        // of the break.
        foreach (clsManager thisManager in allManagers1)
        {
            if (thisManager.mngrTeam == teamName)
            {
                thisMngr = thisManager;
                break;
            }
        }

        Debug.Log("Manager: " + thisMngr.mngrName);

        // Restarts the general-practice header rotation in PracticeNotes for this run.
        genCount = 0;

        // A frame is yielded before each player, so a team of 12 takes at least 12 frames to
        // simulate.
        foreach (clsPlayer thisPlayer in teamPlayers)
        {
            yield return null;

            // Compares against every requested name, so a name listed twice is simulated twice,
            // once with each paired type, and a requested name with no player on the team is
            // skipped.
            for (int i = 0; i < playerName.Count; i++)
            {
                if (thisPlayer.plyrName == playerName[i])
                {
                    PracticeSim(thisPlayer, practiceForEach[i]);
                }
            }

        }

        Debug.Log("almost save coroutine");
        yield return null;

        // Saving runs as a separate coroutine, which waits one more frame before ReturnToCentral
        // tears down the run state.
        StartCoroutine(SavePlayers());
    }

    /// <summary>
    /// True from the frame the run starts until ReturnToCentral; while set, Update pulses the
    /// speech text.
    /// </summary>
    bool loadScene = false;

    // Update is called once per frame
    void Update()
    {
        // Consumes the start flag once: it is cleared before StartCoroutine, so the next frame
        // does not start a second StartPractice.
        if (btnStartClicked)
        {
            btnStartClicked = false;
            loadScene = true;

            // Resources.Load looks for a sprite named "ball art" in a Resources folder; the
            // message box then shows the run text until ReturnToCentral.
            imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("ball art");
            whoSpeaks.text = "Ongoing message";
            infoTextPr.text = "Simming practice for " + teamName;

            Debug.Log("in update");
            StartCoroutine(StartPractice());
        }

        // Mathf.PingPong(Time.time, 1) rises from 0 to 1 and back over two seconds, so the text
        // fades in and out; e.g. at Time.time 1.25 the alpha is 0.75. Only alpha changes; the RGB
        // channels are kept.
        if (loadScene)
        {
            infoTextPr.color = new Color(infoTextPr.color.r, infoTextPr.color.g,
                infoTextPr.color.b, Mathf.PingPong(Time.time, 1));
        }
    }

    /// <summary>
    /// Simulates one player's week. It reads seven AI values for the manager to build persAdj,
    /// rolls drill totals and completion fractions for the chosen type, rates each drill with
    /// HowWasIt into howPractice, and scales abilities through AdjustAbilities. It then records
    /// happy or sad AI entries from the ratings and either writes notes for "Dots" players or
    /// records the manager's reaction. howPractice always has either 0 or 7 entries, in the fixed
    /// order runs, run defense, passes thrown, passes defended, passes caught, kicks, choices.
    /// </summary>
    void PracticeSim(clsPlayer thisPlayer, string typePractice)
    {
        float causeEffect = 0;
        List<int> howPractice = new List<int>();

        // Each value returned for this manager is shifted down by 2 before use, so a returned 2
        // contributes nothing, values above 2 are positive and values below 2 are negative.
        int lessImpul = thisPlayer.plyrAI.AIReturnResult(thisMngr.mngrName, "impulsive", false, true) - 2;
        int lessSadness = thisPlayer.plyrAI.AIReturnResult(thisMngr.mngrName, "sadness", false, true) - 2;
        int lessAnger = thisPlayer.plyrAI.AIReturnResult(thisMngr.mngrName, "anger", false, true) - 2;
        int moreHappy = thisPlayer.plyrAI.AIReturnResult(thisMngr.mngrName, "happiness", false, true) - 2;
        int moreProd = thisPlayer.plyrAI.AIReturnResult(thisMngr.mngrName, "productive", false, true) - 2;
        int moreImagine = thisPlayer.plyrAI.AIReturnResult(thisMngr.mngrName, "imaginative", false, true) - 2;
        int moreEffic = thisPlayer.plyrAI.AIReturnResult(thisMngr.mngrName, "efficiency", false, true) - 2;

        int moreKind = 0;

        // Practicing the player's favourite ability adds 1 to persAdj's numerator and records a
        // "kind" entry against the manager's name in the player's AI.
        if (typePractice == thisPlayer.plyrFaveAbility)
        {
            moreKind++;
            Debug.Log(thisPlayer.plyrName + " kindness bonus! " + thisMngr.mngrName);
            thisPlayer.plyrAI.AINoResult(thisMngr.mngrName, "kind", true);
        }

        // The integer sum is turned into a fraction by dividing by 100.0f; with integer division
        // it would almost always be 0. Example: impulsive 1, sadness 0, anger -1, happiness 2,
        // productive 1, imaginative 2, no favourite: -1 - 0 + 1 + 2 + (1 * 2) + 2 + 0 = 6, so
        // persAdj = 0.06. Productive and imaginative are multiplied, so two negative values still
        // raise the result.
        float persAdj = ((-lessImpul - lessSadness - lessAnger + moreHappy + (moreProd * moreImagine) +
            moreImagine + moreKind) / 100.0f);

        Debug.Log("persAdj = " + persAdj);

        // Every case fills the same seven stat pairs in the same order, so index k of howPractice
        // always refers to the same drill whatever the type. The focused drill gets a total of
        // 10..12, a secondary drill 5..12, and the others 0 or 1.
        switch (typePractice)
        {
            case "general":
                // Only the "basic" sub-type is simulated; all seven drills get 5..12 attempts and
                // no drill is favoured.
                switch (genPracticeType)
                {
                    case "basic":

                        // UnityEngine.Random.Range with int arguments excludes the upper bound, so
                        // (5, 13) gives 5..12. The float overload used for causeEffect includes
                        // both ends, so causeEffect can be exactly 0 or 1.
                        thisPlayer.stRunsTotal = UnityEngine.Random.Range(5, 13);
                        causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                        Debug.Log("basic runs total: " + thisPlayer.stRunsTotal + " " + causeEffect);
                        // The completed count truncates toward zero: 12 attempts with causeEffect
                        // 0.8 gives 9.6, stored as 9.
                        thisPlayer.stRunsComplete = (int)(thisPlayer.stRunsTotal * causeEffect);
                        Debug.Log("complete: " + thisPlayer.stRunsComplete);
                        // HowWasIt is given the random fraction itself, not the truncated count,
                        // so the rating and the stored completed count can disagree slightly.
                        howPractice.Add(HowWasIt(thisPlayer.stRunsTotal, causeEffect));

                        thisPlayer.stRunsDefTotal = UnityEngine.Random.Range(5, 13);
                        causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                        Debug.Log("basic runD total: " + thisPlayer.stRunsDefTotal + " " + causeEffect);
                        thisPlayer.stRunsDefended = (int)(thisPlayer.stRunsDefTotal * causeEffect);
                        Debug.Log("complete: " + thisPlayer.stRunsDefended);
                        howPractice.Add(HowWasIt(thisPlayer.stRunsDefTotal, causeEffect));

                        thisPlayer.stPassesToTotal = UnityEngine.Random.Range(5, 13);
                        causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                        Debug.Log("basic throws total: " + thisPlayer.stPassesToTotal + " " + causeEffect);
                        thisPlayer.stPassesComplete = (int)(thisPlayer.stPassesToTotal * causeEffect);
                        Debug.Log("complete: " + thisPlayer.stPassesComplete);
                        howPractice.Add(HowWasIt(thisPlayer.stPassesToTotal, causeEffect));

                        thisPlayer.stPassesVsTotal = UnityEngine.Random.Range(5, 13);
                        causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                        Debug.Log("basic passD total: " + thisPlayer.stPassesVsTotal + " " + causeEffect);
                        thisPlayer.stPassesDefended = (int)(thisPlayer.stPassesVsTotal * causeEffect);
                        Debug.Log("complete: " + thisPlayer.stPassesDefended);
                        howPractice.Add(HowWasIt(thisPlayer.stPassesVsTotal, causeEffect));

                        thisPlayer.stPassesTotal = UnityEngine.Random.Range(5, 13);
                        causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                        Debug.Log("basic thrown to total: " + thisPlayer.stPassesTotal + " " + causeEffect);
                        thisPlayer.stPassesCaught = (int)(thisPlayer.stPassesTotal * causeEffect);
                        Debug.Log("complete: " + thisPlayer.stPassesCaught);
                        howPractice.Add(HowWasIt(thisPlayer.stPassesTotal, causeEffect));

                        thisPlayer.stKicksTotal = UnityEngine.Random.Range(5, 13);
                        causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                        Debug.Log("basic kicks total: " + thisPlayer.stKicksTotal + " " + causeEffect);
                        thisPlayer.stKicksMade = (int)(thisPlayer.stKicksTotal * causeEffect);
                        Debug.Log("complete: " + thisPlayer.stKicksMade);
                        howPractice.Add(HowWasIt(thisPlayer.stKicksTotal, causeEffect));

                        thisPlayer.stChoicesTotal = UnityEngine.Random.Range(5, 13);
                        causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                        Debug.Log("basic choices total: " + thisPlayer.stChoicesTotal + " " + causeEffect);
                        thisPlayer.stChoicesCorrect = (int)(thisPlayer.stChoicesTotal * causeEffect);
                        Debug.Log("complete: " + thisPlayer.stChoicesCorrect);
                        howPractice.Add(HowWasIt(thisPlayer.stChoicesTotal, causeEffect));

                        // General practice uses a smaller base multiplier (0.5) than focused
                        // practice (0.75), since it spreads the effort over more drills.
                        AdjustAbilities(thisPlayer, 0.5f + persAdj);

                        break;
                    // For any other sub-type no drills are set, howPractice stays empty and the
                    // player's stored drill stats and abilities are left as they were.
                    default:

                        break;
                }
                break;
            // Running focus: runs get 10..12 attempts, run defense is secondary with 5..12, and
            // every other drill gets 0 or 1.
            case "running":
                thisPlayer.stRunsTotal = UnityEngine.Random.Range(10, 13);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsComplete = (int)(thisPlayer.stRunsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsTotal, causeEffect));

                thisPlayer.stRunsDefTotal = UnityEngine.Random.Range(5, 13);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsDefended = (int)(thisPlayer.stRunsDefTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsDefTotal, causeEffect));

                // Range(0, 2) returns 0 or 1, so these off-focus drills either are skipped (total
                // 0) or have a single attempt that is made only when causeEffect is exactly 1.
                thisPlayer.stPassesToTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesComplete = (int)(thisPlayer.stPassesToTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesToTotal, causeEffect));

                thisPlayer.stPassesVsTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesDefended = (int)(thisPlayer.stPassesVsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesVsTotal, causeEffect));

                thisPlayer.stPassesTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesCaught = (int)(thisPlayer.stPassesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesTotal, causeEffect));

                thisPlayer.stKicksTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stKicksMade = (int)(thisPlayer.stKicksTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stKicksTotal, causeEffect));

                // Choices use the focus drill's attempt count instead of a separate roll, with
                // their own completion fraction.
                thisPlayer.stChoicesTotal = thisPlayer.stRunsTotal;
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stChoicesCorrect = (int)(thisPlayer.stChoicesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stChoicesTotal, causeEffect));

                // Every focused type uses the same 0.75 + persAdj multiplier, so with persAdj 0.06
                // the multiplier is 0.81.
                AdjustAbilities(thisPlayer, 0.75f + persAdj);

                break;
            // Run-defense focus: run defense gets 10..12, runs are secondary with 5..12, and
            // choices copy the run-defense total.
            case "run defense":
                thisPlayer.stRunsTotal = UnityEngine.Random.Range(5, 13);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsComplete = (int)(thisPlayer.stRunsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsTotal, causeEffect));

                thisPlayer.stRunsDefTotal = UnityEngine.Random.Range(10, 13);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsDefended = (int)(thisPlayer.stRunsDefTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsDefTotal, causeEffect));

                thisPlayer.stPassesToTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesComplete = (int)(thisPlayer.stPassesToTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesToTotal, causeEffect));

                thisPlayer.stPassesVsTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesDefended = (int)(thisPlayer.stPassesVsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesVsTotal, causeEffect));

                thisPlayer.stPassesTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesCaught = (int)(thisPlayer.stPassesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesTotal, causeEffect));

                thisPlayer.stKicksTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stKicksMade = (int)(thisPlayer.stKicksTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stKicksTotal, causeEffect));

                thisPlayer.stChoicesTotal = thisPlayer.stRunsDefTotal;
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stChoicesCorrect = (int)(thisPlayer.stChoicesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stChoicesTotal, causeEffect));

                AdjustAbilities(thisPlayer, 0.75f + persAdj);

                break;
            // Throwing focus: only passes thrown get a real count (10..12); all other drills are 0
            // or 1 and choices copy the throwing total.
            case "throwing":
                thisPlayer.stRunsTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsComplete = (int)(thisPlayer.stRunsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsTotal, causeEffect));

                thisPlayer.stRunsDefTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsDefended = (int)(thisPlayer.stRunsDefTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsDefTotal, causeEffect));

                thisPlayer.stPassesToTotal = UnityEngine.Random.Range(10, 13);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesComplete = (int)(thisPlayer.stPassesToTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesToTotal, causeEffect));

                thisPlayer.stPassesVsTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesDefended = (int)(thisPlayer.stPassesVsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesVsTotal, causeEffect));

                thisPlayer.stPassesTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesCaught = (int)(thisPlayer.stPassesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesTotal, causeEffect));

                thisPlayer.stKicksTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stKicksMade = (int)(thisPlayer.stKicksTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stKicksTotal, causeEffect));

                thisPlayer.stChoicesTotal = thisPlayer.stPassesToTotal;
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stChoicesCorrect = (int)(thisPlayer.stChoicesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stChoicesTotal, causeEffect));

                AdjustAbilities(thisPlayer, 0.75f + persAdj);

                break;
            // Catching focus: passes caught get 10..12, passes defended are secondary with 5..12,
            // and choices copy the catching total.
            case "catching":
                thisPlayer.stRunsTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsComplete = (int)(thisPlayer.stRunsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsTotal, causeEffect));

                thisPlayer.stRunsDefTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsDefended = (int)(thisPlayer.stRunsDefTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsDefTotal, causeEffect));

                thisPlayer.stPassesToTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesComplete = (int)(thisPlayer.stPassesToTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesToTotal, causeEffect));

                thisPlayer.stPassesVsTotal = UnityEngine.Random.Range(5, 13);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesDefended = (int)(thisPlayer.stPassesVsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesVsTotal, causeEffect));

                thisPlayer.stPassesTotal = UnityEngine.Random.Range(10, 13);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesCaught = (int)(thisPlayer.stPassesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesTotal, causeEffect));

                thisPlayer.stKicksTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stKicksMade = (int)(thisPlayer.stKicksTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stKicksTotal, causeEffect));

                thisPlayer.stChoicesTotal = thisPlayer.stPassesTotal;
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stChoicesCorrect = (int)(thisPlayer.stChoicesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stChoicesTotal, causeEffect));

                AdjustAbilities(thisPlayer, 0.75f + persAdj);

                break;
            // Pass-defense focus: passes defended get 10..12, passes caught are secondary with
            // 5..12, and choices copy the pass-defense total.
            case "pass defense":
                thisPlayer.stRunsTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsComplete = (int)(thisPlayer.stRunsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsTotal, causeEffect));

                thisPlayer.stRunsDefTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsDefended = (int)(thisPlayer.stRunsDefTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsDefTotal, causeEffect));

                thisPlayer.stPassesToTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesComplete = (int)(thisPlayer.stPassesToTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesToTotal, causeEffect));

                thisPlayer.stPassesVsTotal = UnityEngine.Random.Range(10, 13);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesDefended = (int)(thisPlayer.stPassesVsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesVsTotal, causeEffect));

                thisPlayer.stPassesTotal = UnityEngine.Random.Range(5, 13);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesCaught = (int)(thisPlayer.stPassesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesTotal, causeEffect));

                thisPlayer.stKicksTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stKicksMade = (int)(thisPlayer.stKicksTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stKicksTotal, causeEffect));

                thisPlayer.stChoicesTotal = thisPlayer.stPassesVsTotal;
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stChoicesCorrect = (int)(thisPlayer.stChoicesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stChoicesTotal, causeEffect));

                AdjustAbilities(thisPlayer, 0.75f + persAdj);

                break;
            // Kicking focus: kicks get 10..12, everything else 0 or 1, and choices copy the kick
            // total.
            case "kicking":
                thisPlayer.stRunsTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsComplete = (int)(thisPlayer.stRunsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsTotal, causeEffect));

                thisPlayer.stRunsDefTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stRunsDefended = (int)(thisPlayer.stRunsDefTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stRunsDefTotal, causeEffect));

                thisPlayer.stPassesToTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesComplete = (int)(thisPlayer.stPassesToTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesToTotal, causeEffect));

                thisPlayer.stPassesVsTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesDefended = (int)(thisPlayer.stPassesVsTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesVsTotal, causeEffect));

                thisPlayer.stPassesTotal = UnityEngine.Random.Range(0, 2);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stPassesCaught = (int)(thisPlayer.stPassesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stPassesTotal, causeEffect));

                thisPlayer.stKicksTotal = UnityEngine.Random.Range(10, 13);
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stKicksMade = (int)(thisPlayer.stKicksTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stKicksTotal, causeEffect));

                thisPlayer.stChoicesTotal = thisPlayer.stKicksTotal;
                causeEffect = UnityEngine.Random.Range(0.0f, 1.0f);
                thisPlayer.stChoicesCorrect = (int)(thisPlayer.stChoicesTotal * causeEffect);
                howPractice.Add(HowWasIt(thisPlayer.stChoicesTotal, causeEffect));

                AdjustAbilities(thisPlayer, 0.75f + persAdj);

                break;
            // An unknown type rolls nothing and adds no ratings, so both rating loops below find
            // nothing.
            default:

                break;
        }

        // At most one pair of positive entries per player: the break stops after the first drill
        // rated 2, however many drills were great.
        foreach (int tryThis in howPractice)
        {
            if (tryThis == 2)
            {
                thisPlayer.plyrAI.AINoResult("Default", "efficiency", true);
                thisPlayer.plyrAI.AINoResult("Default", "happiness", true);
                break;
            }
        }

        // Likewise at most one negative pair. Off-focus drills with a total of 0 or 1 are rated -2
        // whenever their fraction is below 0.25, so most focused weeks can trigger this branch
        // even when the focus went well, and both branches can run for the same player.
        foreach (int tryThis in howPractice)
        {
            if (tryThis == -2)
            {
                thisPlayer.plyrAI.AINoResult("Default", "efficiency", false);
                thisPlayer.plyrAI.AINoResult("Default", "sadness", true);
                break;
            }
        }
        // Players of the "Dots" team get written notes and no manager reaction; players of any
        // other team get a manager reaction and no notes.
        if (thisPlayer.plyrTeam == "Dots")
        {
            PracticeNotes(thisPlayer.plyrName, howPractice, typePractice, thisPlayer.plyrFaveAbility);
        }
        else
        {
            // Holds 1, -1 or 0 for the final check below: 1 when a drill the manager values was
            // rated 2, -1 when it was rated -2.
            int mngrLikesValue = 0;

            switch (typePractice)
            {
                // General practice rates the manager's reaction over all drills: mngrLike sums +1
                // per great drill and -1 per terrible drill, and mngrLikesValue notes whether a
                // great or terrible drill matches the manager's values.
                case "general":
                    int mngrLike = 0;

                    // Drill index meaning: 0 runs, 1 run defense, 2 throwing, 3 pass defense, 4
                    // catching, 5 kicking, 6 choices. Index 6 is never tied to a manager value, so
                    // choices only affect mngrLike.
                    for (int i = 0; i < howPractice.Count; i++)
                    {
                        if (howPractice[i] == 2)
                        {
                            mngrLike++;
                            // A "defense" manager cares about both defensive drills, indexes 1 and
                            // 3; the continue skips the checks for the other values, which cannot
                            // match for this manager anyway.
                            if (thisMngr.mngrValues == "defense")
                            {
                                if (i == 1 || i == 3)
                                {
                                    mngrLikesValue = 1;
                                    continue;
                                }
                            }
                            if (thisMngr.mngrValues == "running" && i == 0)
                            {
                                mngrLikesValue = 1;
                            }
                            else if (thisMngr.mngrValues == "throwing" && i == 2)
                            {
                                mngrLikesValue = 1;

                            }
                            else if (thisMngr.mngrValues == "catching" && i == 4)
                            {
                                mngrLikesValue = 1;
                            }
                            else if (thisMngr.mngrValues == "kicking" && i == 5)
                            {
                                mngrLikesValue = 1;
                            }
                        }
                        else if (howPractice[i] == -2)
                        {
                            // Mirror of the great branch: each terrible drill lowers mngrLike and,
                            // when the drill matches the manager's values, sets mngrLikesValue to
                            // -1. A later drill in the loop overwrites an earlier one, so the last
                            // matching drill decides.
                            mngrLike--;
                            if (thisMngr.mngrValues == "defense")
                            {
                                if (i == 1 || i == 3)
                                {
                                    mngrLikesValue = -1;
                                    continue;
                                }
                            }
                            if (thisMngr.mngrValues == "running" && i == 0)
                            {
                                mngrLikesValue = -1;
                            }
                            else if (thisMngr.mngrValues == "throwing" && i == 2)
                            {
                                mngrLikesValue = -1;
                            }
                            else if (thisMngr.mngrValues == "catching" && i == 4)
                            {
                                mngrLikesValue = -1;
                            }
                            else if (thisMngr.mngrValues == "kicking" && i == 5)
                            {
                                mngrLikesValue = -1;
                            }
                        }
                    }
                    Debug.Log("mngrLike (general practice) " + mngrLike);
                    // The manager reacts only to a net of two or more: ratings [2, 2, 0, -2, 0, 0,
                    // 0] sum to 1 and do nothing, while [2, 2, 0, 0, 0, 0, 0] reach 2 and record a
                    // "kind" entry. The value ManagerFeels returns is not used here.
                    if (mngrLike >= 2)
                    {
                        ManagerFeels(thisPlayer.plyrName, 2);
                    }
                    else if (mngrLike <= -2)
                    {
                        ManagerFeels(thisPlayer.plyrName, -2);
                    }

                    break;
                // Focused types look only at their own drill's rating. ManagerFeels records the
                // "kind" entry for ratings of 2 or -2 and returns 1 or -1, which the check below
                // may follow with a second entry.
                case "running":
                    mngrLikesValue = ManagerFeels(thisPlayer.plyrName, howPractice[0]);
                    break;
                case "run defense":
                    mngrLikesValue = ManagerFeels(thisPlayer.plyrName, howPractice[1]);
                    break;
                case "throwing":
                    mngrLikesValue = ManagerFeels(thisPlayer.plyrName, howPractice[2]);
                    break;
                case "pass defense":
                    mngrLikesValue = ManagerFeels(thisPlayer.plyrName, howPractice[3]);
                    break;
                case "catching":
                    mngrLikesValue = ManagerFeels(thisPlayer.plyrName, howPractice[4]);
                    break;
                case "kicking":
                    mngrLikesValue = ManagerFeels(thisPlayer.plyrName, howPractice[5]);
                    break;
                default:

                    break;
            }

            Debug.Log("goodmngrval: " + mngrLikesValue + "; " + typePractice + " " + thisMngr.mngrValues);

            // Records an extra "kind" entry only when the practice type matches the manager's
            // values, with either defensive type counting for a "defense" manager. For a running
            // practice rated 2 under a "running" manager, this makes two positive entries in
            // total.
            if (mngrLikesValue == 1)
            {
                if (typePractice == thisMngr.mngrValues || ((typePractice == "run defense" || typePractice == "pass defense")
            && thisMngr.mngrValues == "defense"))
                {
                    Debug.Log(thisPlayer.plyrName + " did well!");
                    thisMngr.managerAI.AINoResult(thisPlayer.plyrName, "kind", true);
                }
            }
            else if (mngrLikesValue == -1)
            {
                if (typePractice == thisMngr.mngrValues || ((typePractice == "run defense" || typePractice == "pass defense")
            && thisMngr.mngrValues == "defense"))
                {
                    Debug.Log(thisPlayer.plyrName + "did badly!");
                    thisMngr.managerAI.AINoResult(thisPlayer.plyrName, "kind", false);
                }
            }
        }
    }

    /// <summary>
    /// Rates one drill from its attempt count and completion fraction: 2 great, 1 good, 0 average,
    /// -1 bad, -2 terrible. The checks run in order and the first true one wins. Examples: (12,
    /// 0.8) gives 2; (12, 0.6) gives 1; (8, 0.9) gives 1; (8, 0.3) gives 0, because totals 6..9 can
    /// never rate negative; (1, 0.1) gives -2; (0, 0.4) gives -1; (5, 0.3) gives -1.
    /// </summary>
    int HowWasIt(int totalThings, float compPerc)
    {
        if (totalThings >= 10 && compPerc > 0.75)
        {
            return 2;
        }
        else if ((totalThings >= 10 && compPerc > 0.5) || (totalThings >= 5 && compPerc > 0.75))
        {
            return 1;
        }
        else if (totalThings <= 5 && compPerc < 0.25)
        {
            return -2;
        }
        else if (totalThings <= 5 && compPerc < 0.5)
        {
            return -1;
        }

        return 0;
    }

    /// <summary>
    /// Turns one drill rating into a manager reaction: 2 records a positive "kind" entry for the
    /// named player and returns 1, -2 records a negative one and returns -1, and any other rating
    /// records nothing and returns 0.
    /// </summary>
    int ManagerFeels(string name, int howPracticed)
    {
        int returnValue = 0;
        switch (howPracticed)
        {
            case 2:
                thisMngr.managerAI.AINoResult(name, "kind", true);
                returnValue = 1;
                break;

            case -2:
                thisMngr.managerAI.AINoResult(name, "kind", false);
                returnValue = -1;
                break;

            default:
                break;
        }

        return returnValue;
    }

    /// <summary>
    /// Appends one player's paragraph to practiceNotes. General practice lists the drills by rating
    /// in a single sentence; a focused type picks an overall word from the focus drill's rating,
    /// adds a HowDidNotes sentence and an enjoyment line when the type is the favourite ability.
    /// Every paragraph ends with a blank line, and exceedMax is cleared afterwards, so it covers
    /// one player only.
    /// </summary>
    void PracticeNotes(string playerName, List<int> howPractice, string whatPractice, string faveAbility = "")
    {
        switch (whatPractice)
        {
            case "general":
                List<string> great = new List<string>();
                List<string> good = new List<string>();
                List<string> bad = new List<string>();
                List<string> terrible = new List<string>();
                bad.Clear();

                // Counts the general paragraphs in this run, so the first few players get a varied
                // header line.
                genCount++;

                switch (genCount)
                {
                    case 1:
                        practiceNotes += playerName + ": \nPracticed everything. ";
                        break;
                    case 2:
                        practiceNotes += playerName + ": \nAlso practiced everything. ";
                        break;
                    case 3:
                        practiceNotes += playerName + ": \nAgain, practiced everything. ";
                        break;
                    case 4:
                        practiceNotes += playerName + ": \nHad a go at everything. ";
                        break;
                    case 5:
                        practiceNotes += playerName + ": \nPracticed everything. ";
                        break;
                    case 6:
                        practiceNotes += playerName + ": \nPracticed everything. ";
                        break;
                    case 7:
                        practiceNotes += playerName + ": \nPracticed everything. ";
                        break;
                    // From the eighth general paragraph on, no header is written, so that
                    // paragraph starts without the player's name.
                    default:
                        break;
                }
                // Sorts each drill into a rating list using the fixed index order; average drills
                // (0) go nowhere. Example: [2, 0, 1, 0, -1, 0, -2] gives great [running], good
                // [throwing], bad [catching] and terrible [making the right choices].
                for (int i = 0; i < howPractice.Count; i++)
                {
                    if (howPractice[i] == 2)
                    {
                        if (i == 0)
                        {
                            great.Add("running");
                        }
                        if (i == 1)
                        {
                            great.Add("run defense");
                        }
                        if (i == 2)
                        {
                            great.Add("throwing");
                        }
                        if (i == 3)
                        {
                            great.Add("pass defense");
                        }
                        if (i == 4)
                        {
                            great.Add("catching");
                        }
                        if (i == 5)
                        {
                            great.Add("kicking");
                        }
                        if (i == 6)
                        {
                            great.Add("making the right choices");
                        }
                    }
                    else if (howPractice[i] == 1)
                    {
                        if (i == 0)
                        {
                            good.Add("running");
                        }
                        if (i == 1)
                        {
                            good.Add("run defense");
                        }
                        if (i == 2)
                        {
                            good.Add("throwing");
                        }
                        if (i == 3)
                        {
                            good.Add("pass defense");
                        }
                        if (i == 4)
                        {
                            good.Add("catching");
                        }
                        if (i == 5)
                        {
                            good.Add("kicking");
                        }
                        if (i == 6)
                        {
                            good.Add("making the right choices");
                        }
                    }
                    else if (howPractice[i] == -2)
                    {
                        if (i == 0)
                        {
                            terrible.Add("running");
                        }
                        if (i == 1)
                        {
                            terrible.Add("run defense");
                        }
                        if (i == 2)
                        {
                            terrible.Add("throwing");
                        }
                        if (i == 3)
                        {
                            terrible.Add("pass defense");
                        }
                        if (i == 4)
                        {
                            terrible.Add("catching");
                        }
                        if (i == 5)
                        {
                            terrible.Add("kicking");
                        }
                        if (i == 6)
                        {
                            terrible.Add("making the right choices");
                        }
                    }
                    else if (howPractice[i] == -1)
                    {
                        if (i == 0)
                        {
                            bad.Add("running");
                        }
                        if (i == 1)
                        {
                            bad.Add("run defense");
                        }
                        if (i == 2)
                        {
                            bad.Add("throwing");
                        }
                        if (i == 3)
                        {
                            bad.Add("pass defense");
                        }
                        if (i == 4)
                        {
                            bad.Add("catching");
                        }
                        if (i == 5)
                        {
                            bad.Add("kicking");
                        }
                        if (i == 6)
                        {
                            bad.Add("making the right choices");
                        }
                    }
                    else
                    {
                        //average, do nothing.
                    }
                }

                // Each list is joined with commas and a final ", and": one item stands alone, two
                // use " and ", three or more use the serial comma. With seven drills a list never
                // has more than seven items, so the default is not reached.
                if (great.Count > 0)
                {
                    practiceNotes += "Did really well practicing ";
                    switch (great.Count)
                    {
                        case 1:
                            practiceNotes += great[0];
                            break;
                        case 2:
                            practiceNotes += great[0] + " and " + great[1];
                            break;
                        case 3:
                            practiceNotes += great[0] + ", " + great[1] + ", and " + great[2];
                            break;
                        case 4:
                            practiceNotes += great[0] + ", " + great[1] + ", " + great[2] + ", and " + great[3];
                            break;
                        case 5:
                            practiceNotes += great[0] + ", " + great[1] + ", " + great[2] + ", " + great[3] + ", and " + great[4];
                            break;
                        case 6:
                            practiceNotes += great[0] + ", " + great[1] + ", " + great[2] + ", " + great[3] + ", " + great[4] + ", and " + great[5];
                            break;
                        case 7:
                            practiceNotes += great[0] + ", " + great[1] + ", " + great[2] + ", " + great[3] + ", " + great[4] + ", " + great[5] + ", and " + great[6];
                            break;
                        default:
                            break;
                    }
                }
                // The connector depends on whether a great clause already started the sentence, so
                // the text reads either "Did really well practicing X, and had a good week doing
                // Y" or "Had a good week practicing Y".
                if (good.Count > 0)
                {
                    if (great.Count > 0)
                    {
                        practiceNotes += ", and had a good week doing ";
                    }
                    else
                    {
                        practiceNotes += "Had a good week practicing ";
                    }

                    switch (good.Count)
                    {
                        case 1:
                            practiceNotes += good[0];
                            break;
                        case 2:
                            practiceNotes += good[0] + " and " + good[1];
                            break;
                        case 3:
                            practiceNotes += good[0] + ", " + good[1] + ", and " + good[2];
                            break;
                        case 4:
                            practiceNotes += good[0] + ", " + good[1] + ", " + good[2] + ", and " + good[3];
                            break;
                        case 5:
                            practiceNotes += good[0] + ", " + good[1] + ", " + good[2] + ", " + good[3] + ", and " + good[4];
                            break;
                        case 6:
                            practiceNotes += good[0] + ", " + good[1] + ", " + good[2] + ", " + good[3] + ", " + good[4] + ", and " + good[5];
                            break;
                        case 7:
                            practiceNotes += good[0] + ", " + good[1] + ", " + good[2] + ", " + good[3] + ", " + good[4] + ", " + good[5] + ", and " + good[6];
                            break;
                        default:
                            break;
                    }
                }
                // Opens a new sentence only when no positive clause exists; otherwise it joins
                // with ", but did badly at ".
                if (bad.Count > 0)
                {
                    if (good.Count > 0 || great.Count > 0)
                    {
                        practiceNotes += ", but did badly at ";
                    }
                    else
                    {
                        practiceNotes += "Did badly practicing ";
                    }
                    Debug.LogError("badPR count: " + bad.Count);
                    Debug.LogError("badPR[0]: " + bad[0]);
                    switch (bad.Count)
                    {
                        case 1:
                            practiceNotes += bad[0];
                            break;
                        case 2:
                            practiceNotes += bad[0] + " and " + bad[1];
                            break;
                        case 3:
                            practiceNotes += bad[0] + ", " + bad[1] + ", and " + bad[2];
                            break;
                        case 4:
                            practiceNotes += bad[0] + ", " + bad[1] + ", " + bad[2] + ", and " + bad[3];
                            break;
                        case 5:
                            practiceNotes += bad[0] + ", " + bad[1] + ", " + bad[2] + ", " + bad[3] + ", and " + bad[4];
                            break;
                        case 6:
                            practiceNotes += bad[0] + ", " + bad[1] + ", " + bad[2] + ", " + bad[3] + ", " + bad[4] + ", and " + bad[5];
                            break;
                        case 7:
                            practiceNotes += bad[0] + ", " + bad[1] + ", " + bad[2] + ", " + bad[3] + ", " + bad[4] + ", " + bad[5] + ", and " + bad[6];
                            break;
                        default:
                            break;
                    }
                }
                // Four possible connectors: ", but did terribly at " after positive clauses only,
                // " and terribly at " after a bad clause (with or without positive ones), and a
                // fresh "Did terribly practicing " when nothing came before.
                if (terrible.Count > 0)
                {
                    if (((great.Count > 0 || good.Count > 0) && bad.Count == 0))
                    {
                        practiceNotes += ", but did terribly at ";
                    }
                    else if ((great.Count > 0 || good.Count > 0) && bad.Count > 0)
                    {
                        practiceNotes += " and terribly at ";
                    }
                    else if (great.Count == 0 && good.Count == 0 && bad.Count == 0)
                    {
                        practiceNotes += "Did terribly practicing ";
                    }
                    else
                    {
                        practiceNotes += " and terribly at ";
                    }

                    switch (terrible.Count)
                    {
                        case 1:
                            practiceNotes += terrible[0];
                            break;
                        case 2:
                            practiceNotes += terrible[0] + " and " + terrible[1];
                            break;
                        case 3:
                            practiceNotes += terrible[0] + ", " + terrible[1] + ", and " + terrible[2];
                            break;
                        case 4:
                            practiceNotes += terrible[0] + ", " + terrible[1] + (", " + terrible[2]) + ", and " + terrible[3];
                            break;
                        case 5:
                            practiceNotes += terrible[0] + ", " + terrible[1] + ", " + terrible[2] + ", " + terrible[3] + ", and " + terrible[4];
                            break;
                        case 6:
                            practiceNotes += terrible[0] + ", " + terrible[1] + ", " + terrible[2] + ", " + terrible[3] + ", " + terrible[4] + ", and " + terrible[5];
                            break;
                        case 7:
                            practiceNotes += terrible[0] + ", " + terrible[1] + ", " + terrible[2] + ", " + terrible[3] + ", " + terrible[4] + ", " + terrible[5] + ", and " + terrible[6];
                            break;
                        default:
                            break;
                    }

                }
                // Closes the sentence: with 1..6 rated drills the rest were average, so ".
                // Otherwise average." is added; with none at all the whole line is replaced by
                // "Was very average at everything."; with all seven rated a full stop ends it. For
                // the example above the paragraph reads "Did really well practicing running, and
                // had a good week doing throwing, but did badly at catching and terribly at making
                // the right choices. Otherwise average."
                if ((great.Count + good.Count + bad.Count + terrible.Count) < 7 && (great.Count + good.Count + bad.Count + terrible.Count) > 0)
                {
                    practiceNotes += ". Otherwise average.";
                }
                else if ((great.Count + good.Count + bad.Count + terrible.Count) == 0)
                {
                    practiceNotes += "Was very average at everything.";
                }
                else
                {
                    practiceNotes += ".";
                }

                practiceNotes += "\n\n";

                break;
            case "running":
                // Declared in the running section but visible to all later sections, since a
                // switch block is one scope; each later section assigns it on every path before
                // reading it.
                string howDidPractice = string.Empty;

                practiceNotes += playerName + ": \n";

                // Running counts as great or good only when run defense was not rated below
                // average; with ratings [2, -1, ...] none of the checks match and the week is
                // called average.
                if (howPractice[0] == 2 && howPractice[1] >= 0)
                {
                    howDidPractice = "great";
                }
                else if (howPractice[0] == 1 && howPractice[1] >= 0)
                {
                    howDidPractice = "good";
                }
                else if (howPractice[0] == -2)
                {
                    howDidPractice = "terrible";
                }
                else if (howPractice[0] == -1)
                {
                    howDidPractice = "bad";
                }
                else
                {
                    howDidPractice = "average";
                }

                // HowDidNotes returns one or more sentences, ending with a space, built from the
                // rotation counters.
                practiceNotes += HowDidNotes(playerName, "running", howDidPractice);

                // The enjoyment line is added only when the favourite ability equals this practice
                // type; the pronoun comes from GetGender, and any other value gives the sentence
                // with no pronoun.
                if (faveAbility == "running")
                {
                    switch (GetComponent<PlyrXMLAIInterface>().GetGender(playerName))
                    {
                        case "she":
                            practiceNotes += "And she seemed to really enjoy this kind of practice.";
                            break;
                        case "he":
                            practiceNotes += "And he seemed to really enjoy this kind of practice.";
                            break;
                        case "they":
                            practiceNotes += "And they seemed to really enjoy this kind of practice.";
                            break;
                        default:
                            practiceNotes += "And seemed to really enjoy this kind of practice.";
                            break;
                    }
                }
                practiceNotes += "\n\n";
                break;
            case "run defense":
                practiceNotes += playerName + ": \n";
                // Mirror of the running check: run defense is great or good only if runs were not
                // rated below average.
                if (howPractice[1] == 2 && howPractice[0] >= 0)
                {
                    howDidPractice = "great";
                }
                else if (howPractice[1] == 1 && howPractice[0] >= 0)
                {
                    howDidPractice = "good";
                }
                else if (howPractice[1] == -2)
                {
                    howDidPractice = "terrible";
                }
                else if (howPractice[1] == -1)
                {
                    howDidPractice = "bad";
                }
                else
                {
                    howDidPractice = "average";
                }

                practiceNotes += HowDidNotes(playerName, "run defense", howDidPractice);

                if (faveAbility == "run defense")
                {
                    switch (GetComponent<PlyrXMLAIInterface>().GetGender(playerName))
                    {
                        case "she":
                            practiceNotes += "And she seemed to really enjoy this kind of practice.";
                            break;
                        case "he":
                            practiceNotes += "And he seemed to really enjoy this kind of practice.";
                            break;
                        case "they":
                            practiceNotes += "And they seemed to really enjoy this kind of practice.";
                            break;
                        default:
                            practiceNotes += "And seemed to really enjoy this kind of practice.";
                            break;
                    }
                }
                practiceNotes += "\n\n";
                break;
            case "throwing":
                practiceNotes += playerName + ": \n";
                // Throwing, pass defense, catching and kicking rate only their own drill; the
                // secondary drill does not affect the word.
                if (howPractice[2] == 2)
                {
                    howDidPractice = "great";
                }
                else if (howPractice[2] == 1)
                {
                    howDidPractice = "good";
                }
                else if (howPractice[2] == -2)
                {
                    howDidPractice = "terrible";
                }
                else if (howPractice[2] == -1)
                {
                    howDidPractice = "bad";
                }
                else
                {
                    howDidPractice = "average";
                }

                practiceNotes += HowDidNotes(playerName, "throwing", howDidPractice);

                if (faveAbility == "throwing")
                {
                    switch (GetComponent<PlyrXMLAIInterface>().GetGender(playerName))
                    {
                        case "she":
                            practiceNotes += "And she seemed to really enjoy this kind of practice.";
                            break;
                        case "he":
                            practiceNotes += "And he seemed to really enjoy this kind of practice.";
                            break;
                        case "they":
                            practiceNotes += "And they seemed to really enjoy this kind of practice.";
                            break;
                        default:
                            practiceNotes += "And seemed to really enjoy this kind of practice.";
                            break;
                    }
                }
                practiceNotes += "\n\n";
                break;
            case "pass defense":
                practiceNotes += playerName + ": \n";
                // Index 3 is passes defended, the drill this practice type focuses on.
                if (howPractice[3] == 2)
                {
                    howDidPractice = "great";
                }
                else if (howPractice[3] == 1)
                {
                    howDidPractice = "good";
                }
                else if (howPractice[3] == -2)
                {
                    howDidPractice = "terrible";
                }
                else if (howPractice[3] == -1)
                {
                    howDidPractice = "bad";
                }
                else
                {
                    howDidPractice = "average";
                }

                practiceNotes += HowDidNotes(playerName, "pass defense", howDidPractice);

                if (faveAbility == "pass defense")
                {
                    switch (GetComponent<PlyrXMLAIInterface>().GetGender(playerName))
                    {
                        case "she":
                            practiceNotes += "And she seemed to really enjoy this kind of practice.";
                            break;
                        case "he":
                            practiceNotes += "And he seemed to really enjoy this kind of practice.";
                            break;
                        case "they":
                            practiceNotes += "And they seemed to really enjoy this kind of practice.";
                            break;
                        default:
                            practiceNotes += "And seemed to really enjoy this kind of practice.";
                            break;
                    }
                }
                practiceNotes += "\n\n";
                break;
            case "catching":
                practiceNotes += playerName + ": \n";
                // Index 4 is passes caught.
                if (howPractice[4] == 2)
                {
                    howDidPractice = "great";
                }
                else if (howPractice[4] == 1)
                {
                    howDidPractice = "good";
                }
                else if (howPractice[4] == -2)
                {
                    howDidPractice = "terrible";
                }
                else if (howPractice[4] == -1)
                {
                    howDidPractice = "bad";
                }
                else
                {
                    howDidPractice = "average";
                }

                practiceNotes += HowDidNotes(playerName, "catching", howDidPractice);

                if (faveAbility == "catching")
                {
                    switch (GetComponent<PlyrXMLAIInterface>().GetGender(playerName))
                    {
                        case "she":
                            practiceNotes += "And she seemed to really enjoy this kind of practice.";
                            break;
                        case "he":
                            practiceNotes += "And he seemed to really enjoy this kind of practice.";
                            break;
                        case "they":
                            practiceNotes += "And they seemed to really enjoy this kind of practice.";
                            break;
                        default:
                            practiceNotes += "And seemed to really enjoy this kind of practice.";
                            break;
                    }
                }
                practiceNotes += "\n\n";
                break;
            case "kicking":
                practiceNotes += playerName + ": \n";
                // Index 5 is kicks.
                if (howPractice[5] == 2)
                {
                    howDidPractice = "great";
                }
                else if (howPractice[5] == 1)
                {
                    howDidPractice = "good";
                }
                else if (howPractice[5] == -2)
                {
                    howDidPractice = "terrible";
                }
                else if (howPractice[5] == -1)
                {
                    howDidPractice = "bad";
                }
                else
                {
                    howDidPractice = "average";
                }

                practiceNotes += HowDidNotes(playerName, "kicking", howDidPractice);

                if (faveAbility == "kicking")
                {
                    switch (GetComponent<PlyrXMLAIInterface>().GetGender(playerName))
                    {
                        case "she":
                            practiceNotes += "And she seemed to really enjoy this kind of practice.";
                            break;
                        case "he":
                            practiceNotes += "And he seemed to really enjoy this kind of practice.";
                            break;
                        case "they":
                            practiceNotes += "And they seemed to really enjoy this kind of practice.";
                            break;
                        default:
                            practiceNotes += "And seemed to really enjoy this kind of practice.";
                            break;
                    }
                }
                practiceNotes += "\n\n";
                break;
            default:

                break;
        }

        // Clears the flag set during this player's AdjustAbilities, so the next player's notes do
        // not say the maximum was reached unless they reached it too.
        exceedMax = false;
    }

    /// <summary>
    /// Builds a short report for a focused practice. It picks one of four opening patterns,
    /// avoiding any already used twice this run; each states the week type and then either says the
    /// player is at maximum skill (if exceedMax) or adds one of three follow-up sentences. The
    /// follow-up pick avoids repeating the last one. Pronouns come from GetGender and only "she",
    /// "he" and "they" are handled; any other value drops the pronoun sentences.
    /// </summary>
    string HowDidNotes(string playerName, string skill, string weekType)
    {
        string thisString = string.Empty;
        // Fetched once per call and reused by every pronoun switch below.
        string Genderr = GetComponent<PlyrXMLAIInterface>().GetGender(playerName);
        Debug.LogError("weekType " + weekType);

        //0 : general info
        //1 : excellence intro
        //2 : excellence issues
        //3 : ending info


        List<int> sayNext = new List<int>() { 0, 1, 2, 3 };
        // Remove takes out the value i; because the list starts as 0..3 in order, value and
        // pattern number are the same.
        for (int i = 0; i < 4; i++)
        {
            if (usedPattern[i] == 2)
            {
                sayNext.Remove(i);
            }
        }

        // Random.Range(0, Count) picks a position in the remaining patterns, so after pattern 1
        // has been used twice the draw is among 0, 2 and 3.
        switch (sayNext[UnityEngine.Random.Range(0, sayNext.Count)])
        {
            case 0://general info
                // Pattern 0 uses no pronoun in its week clause, so it reads the same for every
                // gender value.
                thisString += "This week was all about " + skill + " for " + playerName + ", who ";

                switch (weekType)
                {
                    case "great":
                        thisString += "had a great week! ";
                        break;
                    case "good":
                        thisString += "had a good week. ";
                        break;
                    case "terrible":
                        thisString += "had a terrible week. ";
                        break;
                    case "bad":
                        thisString += "had a bad week. ";
                        break;
                    case "average":
                        thisString += "had an average week. ";
                        break;
                    default:

                        break;
                }

                // The maximum-skill sentence replaces the follow-up rather than adding to it, and
                // adds nothing for an unrecognised gender.
                if (exceedMax)
                {
                    switch (Genderr)
                    {
                        case "she":
                            thisString += "I'd say she's reached her maximum skill level in this. She just needs to maintain it. ";
                            break;
                        case "he":
                            thisString += "I'd say he's reached his maximum skill level in this. He just needs to maintain it. ";
                            break;
                        case "they":
                            thisString += "I'd say they've reached their maximum skill level in this. They just need to maintain it. ";
                            break;
                        default:

                            break;
                    }
                }
                else
                {
                    // Candidate follow-ups; any one used three times this run is removed before
                    // the draw.
                    List<int> sayNext2 = new List<int>() { 0, 1, 2 };

                    for (int i = 0; i < usedPattern2.Count; i++)
                    {
                        Debug.Log("usedPattern2[" + i + "]: " + usedPattern2[i]);
                        if (usedPattern2[i] == 3)
                        {
                            sayNext2.Remove(i);
                        }
                    }

                    // The random number is a position below sayNext2.Count and is used directly as
                    // the follow-up number.
                    int sayNext2Case = UnityEngine.Random.Range(0, sayNext2.Count);

                    // Steps past the follow-up used last time, wrapping from 2 back to 0: a roll
                    // of 1 after follow-up 1 becomes 2, and a roll of 2 after follow-up 2 becomes
                    // 0.
                    if (justUsed2[sayNext2Case])
                    {
                        sayNext2Case++;
                        if (sayNext2Case > 2)
                        {
                            sayNext2Case = 0;
                        }
                    }

                    // Follow-up 0 needs a pronoun and adds nothing for an unrecognised gender,
                    // although its counter and flags are still updated.
                    if (sayNext2Case == 0)
                    {
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "I think there's still more she can do, though. ";
                                break;
                            case "he":
                                thisString += "I think there's still more he can do, though. ";
                                break;
                            case "they":
                                thisString += "I think there's still more they can do, though. ";
                                break;
                            default:
                                break;
                        }

                        usedPattern2[0]++;
                        justUsed2[0] = true;
                        justUsed2[1] = false;
                        justUsed2[2] = false;
                    }
                    else if (sayNext2Case == 1)
                    {
                        // Follow-up 1 has no pronoun, so it is added for every gender value.
                        thisString += "There's room to improve, I think. ";

                        usedPattern2[1]++;
                        justUsed2[0] = false;
                        justUsed2[1] = true;
                        justUsed2[2] = false;
                    }
                    else if (sayNext2Case == 2)
                    {
                        thisString += "And didn't practice anything else, obviously. ";

                        usedPattern2[2]++;
                        justUsed2[0] = false;
                        justUsed2[1] = false;
                        justUsed2[2] = true;
                    }
                    else
                    {
                        Debug.Log("sayNext somehow = " + sayNext2Case);
                    }
                }
                // Counts this opening pattern; at 2 it stops being offered for the rest of the
                // run.
                usedPattern[0]++;
                break;
            case 1://excellence intro
                // Pattern 1 leads with the player's name; its week clause uses "and" or "but" and
                // needs no pronoun.
                thisString += playerName + " focused on " + skill + ", ";

                switch (weekType)
                {
                    case "great":
                        thisString += "and had a great week! ";
                        break;
                    case "good":
                        thisString += "and had a good week. ";
                        break;
                    case "terrible":
                        thisString += "but had a terrible week. ";
                        break;
                    case "bad":
                        thisString += "but had a bad week. ";
                        break;
                    case "average":
                        thisString += "and only had an average week. ";
                        break;
                    default:

                        break;
                }

                if (exceedMax)
                {
                    switch (Genderr)
                    {
                        case "she":
                            thisString += "I'd say she's reached her maximum skill level in this. She just needs to maintain it. ";
                            break;
                        case "he":
                            thisString += "I'd say he's reached his maximum skill level in this. He just needs to maintain it. ";
                            break;
                        case "they":
                            thisString += "I'd say they've reached their maximum skill level in this. They just need to maintain it. ";
                            break;
                        default:

                            break;
                    }
                }
                else
                {
                    // Same follow-up selection as in pattern 0, sharing the same counters and
                    // flags, so the rotation spans all patterns.
                    List<int> sayNext2 = new List<int>() { 0, 1, 2 };

                    for (int i = 0; i < usedPattern2.Count; i++)
                    {
                        Debug.Log("usedPattern2[" + i + "]: " + usedPattern2[i]);
                        if (usedPattern2[i] == 3)
                        {
                            sayNext2.Remove(i);
                        }
                    }

                    int sayNext2Case = UnityEngine.Random.Range(0, sayNext2.Count);

                    if (justUsed2[sayNext2Case])
                    {
                        sayNext2Case++;
                        if (sayNext2Case > 2)
                        {
                            sayNext2Case = 0;
                        }
                    }

                    if (sayNext2Case == 0)
                    {
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "I think there's still more she can do, though. ";
                                break;
                            case "he":
                                thisString += "I think there's still more he can do, though. ";
                                break;
                            case "they":
                                thisString += "I think there's still more they can do, though. ";
                                break;
                            default:
                                break;
                        }

                        usedPattern2[0]++;
                        justUsed2[0] = true;
                        justUsed2[1] = false;
                        justUsed2[2] = false;
                    }
                    else if (sayNext2Case == 1)
                    {
                        thisString += "There's room to improve, I think. ";

                        usedPattern2[1]++;
                        justUsed2[0] = false;
                        justUsed2[1] = true;
                        justUsed2[2] = false;
                    }
                    else if (sayNext2Case == 2)
                    {
                        thisString += "And didn't practice anything else, obviously. ";

                        usedPattern2[2]++;
                        justUsed2[0] = false;
                        justUsed2[1] = false;
                        justUsed2[2] = true;
                    }
                    else
                    {
                        Debug.Log("sayNext somehow = " + sayNext2Case);
                    }
                }
                // Counts pattern 1 for the exclusion rule at the top of the method.
                usedPattern[1]++;
                break;
            case 2://excellence issues
                // Capitalises the skill because it starts the sentence here; the callers always
                // pass a non-empty literal such as "run defense", which becomes "Run defense".
                char[] skillChars = skill.ToCharArray();
                skillChars[0] = char.ToUpper(skillChars[0]);
                skill = new string(skillChars);

                thisString += skill + " was " + playerName + "'s focus, ";

                // This pattern's week clause needs a pronoun, so with an unrecognised gender it is
                // omitted and the sentence runs straight into the follow-up.
                switch (weekType)
                {
                    case "great":
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "and she had a great week! ";
                                break;
                            case "he":
                                thisString += "and he had a great week! ";
                                break;
                            case "they":
                                thisString += "and they had a great week! ";
                                break;
                            default:
                                break;
                        }

                        break;
                    case "good":
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "and she had a good week. ";
                                break;
                            case "he":
                                thisString += "and he had a good week. ";
                                break;
                            case "they":
                                thisString += "and they had a good week. ";
                                break;
                            default:
                                break;
                        }

                        break;
                    case "terrible":
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "but she had a terrible week. ";
                                break;
                            case "he":
                                thisString += "but he had a terrible week. ";
                                break;
                            case "they":
                                thisString += "but they had a terrible week. ";
                                break;
                            default:
                                break;
                        }

                        break;
                    case "bad":
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "but she had a bad week. ";
                                break;
                            case "he":
                                thisString += "but he had a bad week. ";
                                break;
                            case "they":
                                thisString += "but they had a bad week. ";
                                break;
                            default:
                                break;
                        }

                        break;
                    case "average":
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "and she only had an average week. ";
                                break;
                            case "he":
                                thisString += "and he only had an average week. ";
                                break;
                            case "they":
                                thisString += "and they only had an average week. ";
                                break;
                            default:
                                break;
                        }

                        break;
                    // The callers in this class always pass one of the five week words above, so
                    // this branch is not reached from them.
                    default:

                        switch (Genderr)
                        {
                            case "she":
                                thisString += "and she only had an i week. ";
                                break;
                            case "he":
                                thisString += "and he only had an i week. ";
                                break;
                            case "they":
                                thisString += "and they only had an i week. ";
                                break;
                            default:
                                break;
                        }

                        break;
                }

                // Reaching maximum skill replaces the follow-up here as in the other patterns.
                if (exceedMax)
                {
                    switch (Genderr)
                    {
                        case "she":
                            thisString += "I'd say she's reached her maximum skill level in this. She just needs to maintain it. ";
                            break;
                        case "he":
                            thisString += "I'd say he's reached his maximum skill level in this. He just needs to maintain it. ";
                            break;
                        case "they":
                            thisString += "I'd say they've reached their maximum skill level in this. They just need to maintain it. ";
                            break;
                        default:

                            break;
                    }
                }
                else
                {
                    List<int> sayNext2 = new List<int>() { 0, 1, 2 };

                    for (int i = 0; i < usedPattern2.Count; i++)
                    {
                        Debug.Log("usedPattern2[" + i + "]: " + usedPattern2[i]);
                        if (usedPattern2[i] == 3)
                        {
                            sayNext2.Remove(i);
                        }
                    }

                    int sayNext2Case = UnityEngine.Random.Range(0, sayNext2.Count);

                    if (justUsed2[sayNext2Case])
                    {
                        sayNext2Case++;
                        if (sayNext2Case > 2)
                        {
                            sayNext2Case = 0;
                        }
                    }

                    if (sayNext2Case == 0)
                    {
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "I think there's still more she can do, though. ";
                                break;
                            case "he":
                                thisString += "I think there's still more he can do, though. ";
                                break;
                            case "they":
                                thisString += "I think there's still more they can do, though. ";
                                break;
                            default:
                                break;
                        }

                        usedPattern2[0]++;
                        justUsed2[0] = true;
                        justUsed2[1] = false;
                        justUsed2[2] = false;
                    }
                    else if (sayNext2Case == 1)
                    {
                        thisString += "There's room to improve, I think. ";

                        usedPattern2[1]++;
                        justUsed2[0] = false;
                        justUsed2[1] = true;
                        justUsed2[2] = false;
                    }
                    else if (sayNext2Case == 2)
                    {
                        thisString += "And didn't practice anything else, obviously. ";

                        usedPattern2[2]++;
                        justUsed2[0] = false;
                        justUsed2[1] = false;
                        justUsed2[2] = true;
                    }
                    else
                    {
                        Debug.Log("sayNext somehow = " + sayNext2Case);
                    }
                }
                // Counts pattern 2 for the exclusion rule.
                usedPattern[2]++;
                break;
            case 3://ending info
                // Pattern 3 opens with "We had ... practice ... all week"; like pattern 2, its
                // week clause depends on the pronoun.
                thisString += "We had " + playerName + " practice " + skill + " all week, ";

                switch (weekType)
                {
                    case "great":
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "and she had a great week! ";
                                break;
                            case "he":
                                thisString += "and he had a great week! ";
                                break;
                            case "they":
                                thisString += "and they had a great week! ";
                                break;
                            default:
                                break;
                        }

                        break;
                    case "good":
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "and she had a good week. ";
                                break;
                            case "he":
                                thisString += "and he had a good week. ";
                                break;
                            case "they":
                                thisString += "and they had a good week. ";
                                break;
                            default:
                                break;
                        }

                        break;
                    case "terrible":
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "but she had a terrible week. ";
                                break;
                            case "he":
                                thisString += "but he had a terrible week. ";
                                break;
                            case "they":
                                thisString += "but they had a terrible week. ";
                                break;
                            default:
                                break;
                        }

                        break;
                    case "bad":
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "but she had a bad week. ";
                                break;
                            case "he":
                                thisString += "but he had a bad week. ";
                                break;
                            case "they":
                                thisString += "but they had a bad week. ";
                                break;
                            default:
                                break;
                        }

                        break;
                    case "average":
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "and she only had an average week. ";
                                break;
                            case "he":
                                thisString += "and he only had an average week. ";
                                break;
                            case "they":
                                thisString += "and they only had an average week. ";
                                break;
                            default:
                                break;
                        }

                        break;
                    default:

                        break;
                }
                if (exceedMax)
                {
                    switch (Genderr)
                    {
                        case "she":
                            thisString += "I'd say she's reached her maximum skill level in this. She just needs to maintain it. ";
                            break;
                        case "he":
                            thisString += "I'd say he's reached his maximum skill level in this. He just needs to maintain it. ";
                            break;
                        case "they":
                            thisString += "I'd say they've reached their maximum skill level in this. They just need to maintain it. ";
                            break;
                        default:

                            break;
                    }
                }
                else
                {
                    List<int> sayNext2 = new List<int>() { 0, 1, 2 };

                    for (int i = 0; i < usedPattern2.Count; i++)
                    {
                        Debug.Log("usedPattern2[" + i + "]: " + usedPattern2[i]);
                        if (usedPattern2[i] == 3)
                        {
                            sayNext2.Remove(i);
                        }
                    }

                    int sayNext2Case = UnityEngine.Random.Range(0, sayNext2.Count);

                    if (justUsed2[sayNext2Case])
                    {
                        sayNext2Case++;
                        if (sayNext2Case > 2)
                        {
                            sayNext2Case = 0;
                        }
                    }

                    if (sayNext2Case == 0)
                    {
                        switch (Genderr)
                        {
                            case "she":
                                thisString += "I think there's still more she can do, though. ";
                                break;
                            case "he":
                                thisString += "I think there's still more he can do, though. ";
                                break;
                            case "they":
                                thisString += "I think there's still more they can do, though. ";
                                break;
                            default:
                                break;
                        }

                        usedPattern2[0]++;
                        justUsed2[0] = true;
                        justUsed2[1] = false;
                        justUsed2[2] = false;
                    }
                    else if (sayNext2Case == 1)
                    {
                        thisString += "There's room to improve, I think. ";

                        usedPattern2[1]++;
                        justUsed2[0] = false;
                        justUsed2[1] = true;
                        justUsed2[2] = false;
                    }
                    else if (sayNext2Case == 2)
                    {
                        thisString += "And didn't practice anything else, obviously. ";

                        usedPattern2[2]++;
                        justUsed2[0] = false;
                        justUsed2[1] = false;
                        justUsed2[2] = true;
                    }
                    else
                    {
                        Debug.Log("sayNext somehow = " + sayNext2Case);
                    }
                }
                // Counts pattern 3 for the exclusion rule.
                usedPattern[3]++;
                break;
            default:
                break;
        }

        // Returns only the new sentences; PracticeNotes appends them to practiceNotes.
        return thisString;
    }


    /// <summary>
    /// Applies one week of drill results to six abilities. For each drill with attempts it adds
    /// multiplier times (completed/total / 10 - 0.05), a change of -0.05 to +0.05 before scaling,
    /// plus a volume bonus; a drill with no attempts takes a flat 0.025 off. After each drill the
    /// ability is clamped to its maximum (which sets exceedMax, except for intelligence) and to a
    /// floor of 0.1. Runs and run defense both feed strength, so strength is changed and clamped
    /// twice.
    /// </summary>
    private void AdjustAbilities(clsPlayer player, float multiplier)
    {
        if (player.stRunsTotal != 0)
        {
            // The cast to float avoids integer division: 9 of 12 runs gives 0.75, not 0. With
            // multiplier 0.81, (0.075 - 0.05) * 0.81 = 0.02025.
            player.plyrStrength += multiplier *
                (((float)player.stRunsComplete / player.stRunsTotal) / 10f - 0.05f);

            // Bonus for volume: 10 or more runs adds multiplier * 0.05 (0.0405 at 0.81), giving
            // +0.06075 for 9 of 12; 5..9 runs adds multiplier * 0.03; fewer adds nothing. One
            // attempt with none made gives only -0.0405.
            if (player.stRunsTotal >= 10)
            {
                player.plyrStrength += multiplier * 0.05f;
            }
            else if (player.stRunsTotal >= 5)
            {
                player.plyrStrength += multiplier * 0.03f;
            }
        }
        else
        {
            // A skipped drill costs 0.025 regardless of the multiplier, so a focused week with
            // three skipped off-focus drills loses 0.075 across those abilities.
            player.plyrStrength -= 0.025f;
        }

        // Clamping right after each drill means the run-defense change below starts from a
        // strength that is already capped; exceedMax stays true for the rest of the player.
        if (player.plyrStrength > player.plyrMaxStrength)
        {
            exceedMax = true;
            player.plyrStrength = player.plyrMaxStrength;
        }
        if (player.plyrStrength < 0.1f)
        {
            player.plyrStrength = 0.1f;
        }

        // Run defense also adjusts plyrStrength, using the same formula and thresholds as runs.
        if (player.stRunsDefTotal != 0)
        {
            player.plyrStrength += multiplier *
                (((float)player.stRunsDefended / player.stRunsDefTotal) / 10f - 0.05f);

            if (player.stRunsDefTotal >= 10)
            {
                player.plyrStrength += multiplier * 0.05f;
            }
            else if (player.stRunsDefTotal >= 5)
            {
                player.plyrStrength += multiplier * 0.03f;
            }
        }
        else
        {
            player.plyrStrength -= 0.025f;
        }

        if (player.plyrStrength > player.plyrMaxStrength)
        {
            exceedMax = true;
            player.plyrStrength = player.plyrMaxStrength;
        }
        if (player.plyrStrength < 0.1f)
        {
            player.plyrStrength = 0.1f;
        }

        // Passes thrown adjust plyrPassing, clamped to plyrMaxPassing and a floor of 0.1.
        if (player.stPassesToTotal != 0)
        {
            player.plyrPassing += multiplier *
                (((float)player.stPassesComplete / player.stPassesToTotal) / 10f - 0.05f);

            if (player.stPassesToTotal >= 10)
            {
                player.plyrPassing += multiplier * 0.05f;
            }
            else if (player.stPassesToTotal >= 5)
            {
                player.plyrPassing += multiplier * 0.03f;
            }
        }
        else
        {
            player.plyrPassing -= 0.025f;
        }

        if (player.plyrPassing > player.plyrMaxPassing)
        {
            exceedMax = true;
            player.plyrPassing = player.plyrMaxPassing;
        }
        if (player.plyrPassing < 0.1f)
        {
            player.plyrPassing = 0.1f;
        }

        // Passes defended adjust plyrPassingD, with the same 10 and 5 thresholds for the bonus.
        if (player.stPassesVsTotal != 0)
        {
            player.plyrPassingD += multiplier *
                (((float)player.stPassesDefended / player.stPassesVsTotal) / 10f - 0.05f);

            if (player.stPassesVsTotal >= 10)
            {
                player.plyrPassingD += multiplier * 0.05f;
            }
            else if (player.stPassesVsTotal >= 5)
            {
                player.plyrPassingD += multiplier * 0.03f;
            }
        }
        else
        {
            player.plyrPassingD -= 0.025f;
        }

        if (player.plyrPassingD > player.plyrMaxPassingD)
        {
            exceedMax = true;
            player.plyrPassingD = player.plyrMaxPassingD;
        }
        if (player.plyrPassingD < 0.1f)
        {
            player.plyrPassingD = 0.1f;
        }

        // Passes caught adjust plyrCatching.
        if (player.stPassesTotal != 0)
        {
            player.plyrCatching += multiplier *
                (((float)player.stPassesCaught / player.stPassesTotal) / 10f - 0.05f);

            if (player.stPassesTotal >= 10)
            {
                player.plyrCatching += multiplier * 0.05f;
            }
            else if (player.stPassesTotal >= 5)
            {
                player.plyrCatching += multiplier * 0.03f;
            }
        }
        else
        {
            player.plyrCatching -= 0.025f;
        }

        if (player.plyrCatching > player.plyrMaxCatching)
        {
            exceedMax = true;
            player.plyrCatching = player.plyrMaxCatching;
        }
        if (player.plyrCatching < 0.1f)
        {
            player.plyrCatching = 0.1f;
        }

        // Kicks use lower bonus thresholds than the other drills: 5 or more earns the full 0.05
        // and 3..4 earns 0.03, so every kicking-focus total of 10..12 earns the full bonus.
        if (player.stKicksTotal != 0)
        {
            player.plyrKicking += multiplier *
                (((float)player.stKicksMade / player.stKicksTotal) / 10f - 0.05f);

            if (player.stKicksTotal >= 5)
            {
                player.plyrKicking += multiplier * 0.05f;
            }
            else if (player.stKicksTotal >= 3)
            {
                player.plyrKicking += multiplier * 0.03f;
            }
        }
        else
        {
            player.plyrKicking -= 0.025f;
        }

        if (player.plyrKicking > player.plyrMaxKicking)
        {
            exceedMax = true;
            player.plyrKicking = player.plyrMaxKicking;
        }
        if (player.plyrKicking < 0.1f)
        {
            player.plyrKicking = 0.1f;
        }

        // Choices adjust plyrIntelligence with the same lower thresholds as kicks.
        if (player.stChoicesTotal != 0)
        {
            player.plyrIntelligence += multiplier *
                (((float)player.stChoicesCorrect / player.stChoicesTotal) / 10f - 0.05f);

            if (player.stChoicesTotal >= 5)
            {
                player.plyrIntelligence += multiplier * 0.05f;
                // Three or more choices also records a positive "efficiency" entry on "Default",
                // separate from the rating checks in PracticeSim.
                player.plyrAI.AINoResult("Default", "efficiency", true);
            }
            else if (player.stChoicesTotal >= 3)
            {
                player.plyrIntelligence += multiplier * 0.03f;
                player.plyrAI.AINoResult("Default", "efficiency", true);
            }
        }
        else
        {
            player.plyrIntelligence -= 0.025f;
        }

        // Intelligence is clamped to its maximum without setting exceedMax, so hitting the
        // intelligence cap never triggers the maximum-skill sentence.
        if (player.plyrIntelligence > player.plyrMaxIntelligence)
        {
            player.plyrIntelligence = player.plyrMaxIntelligence;
        }
        if (player.plyrIntelligence < 0.1f)
        {
            player.plyrIntelligence = 0.1f;
        }
    }

    /// <summary>
    /// Waits one frame after the last player, logs, then calls ReturnToCentral, which finishes the
    /// run.
    /// </summary>
    IEnumerator SavePlayers()
    {
        yield return null;
        Debug.Log("Here at Save");

        ReturnToCentral();
    }

    /// <summary>
    /// Ends the run: clears the roster and run parameters, stops the pulse and hands the notes to
    /// EndPractice on the StartPracticeSim component, which must be on the same GameObject.
    /// usedPattern, thisMngr and practiceNotes are not reset here.
    /// </summary>
    void ReturnToCentral()
    {
        teamPlayers.Clear();
        loadScene = false;
        genPracticeType = "none";
        teamName = string.Empty;
        // playerName and practiceForEach are the lists the caller passed to ChangeStartClicked, so
        // clearing them here also empties the caller's lists.
        playerName.Clear();
        practiceForEach.Clear();
        btnStartClicked = false;
        // Color.black has alpha 1, so the text is fully visible again after the pulse, whatever
        // alpha it had in the last frame.
        infoTextPr.color = Color.black;
        // Passes the whole accumulated text, including paragraphs from earlier runs if
        // ResetPracticeNotes was not called in between.
        GetComponent<StartPracticeSim>().EndPractice(practiceNotes);
    }

    /// <summary>
    /// The only place practiceNotes is emptied; a caller must call it before a new run to keep that
    /// run's notes separate.
    /// </summary>
    public void ResetPracticeNotes()
    {
        practiceNotes = string.Empty;
    }
}
