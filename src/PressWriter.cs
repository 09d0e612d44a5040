/*
 * Fills in the weekly press snippets for two outlets, "YoPress" and "Stuffy Press", inside a
 * stored XML table. WritePress reads the table from the persistent data folder, Base64-decodes and
 * AES-decrypts it, and parses it into an XDocument. It then finds the Press elements for the
 * requested week and replaces bracketed placeholders in each pressText with phrases. The phrases
 * are chosen from match results and point totals from Standings, player rankings from
 * PlyrXMLAIInterface and manager relations from MngrXMLAIInterface. Finally it encrypts the whole
 * document and overwrites the file. Awake and Start must have run first, and the strangeness
 * counter carries from week 3 calls into week 4 calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Linq;
using System.Security.Cryptography;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

/// <summary>
/// Unity component that must sit on the same GameObject as Standings, PlyrXMLAIInterface and
/// MngrXMLAIInterface, because every lookup goes through gameObject.GetComponent; if one is absent,
/// GetComponent returns null and WritePress throws at that call.
/// </summary>
public class PressWriter : MonoBehaviour
{

    /// <summary>
    /// Folder that holds the encrypted tables, without a trailing slash; the file name is appended
    /// with a leading "/" when reading and writing.
    /// </summary>
    string filePath;
    /// <summary>
    /// League-oddness counter that starts at 0 and is never reset here; a week 3 Stuffy pass adds
    /// 0, 1 or 2 to it, and a week 4 Stuffy pass picks its closing sentence from it (above 1,
    /// exactly 1, or 0), so its value depends on every earlier call on this instance.
    /// </summary>
    int strangeness;

    /// <summary>
    /// Scroll view showing the press text; WritePress scrolls it to the top, so Start must have
    /// assigned it before the first call.
    /// </summary>
    ScrollRect pressScroll;

    // Use this for initialization
    void Awake ()
    {
        // Set in Awake because Unity runs Awake before Start and before other scripts' Start
        // methods, so the path is ready for any WritePress call made from there.
        filePath = Application.persistentDataPath + "/Resources/Tables";
    }

    void Start()
    {
        // GameObject.Find only sees active objects with exactly this name; if none exists it
        // returns null and GetComponent throws here.
        pressScroll = GameObject.Find("Scroll View Press").GetComponent<ScrollRect>();
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    //Writes the tblPressSnip.xml file
    public void WritePress(int weekNum)
    {
        //set position to top
        pressScroll.verticalNormalizedPosition = 1f;
        //Creates blank PressSnip List
        List<clsPressSnip> tempPressSnip = new List<clsPressSnip>();
        // The YoPress pass selects Press elements whose pressName attribute equals this value; the
        // Stuffy pass further down uses its own literal name instead.
        string pressName = "YoPress";
        string pressText = string.Empty;
        string baseText = string.Empty;

        pressText = "Testing based on the Dots losing to the Terrapins. Yo!";
        baseText = pressText;

        //Reads file and decrypts it

        string xmlString = File.ReadAllText(filePath + "/xmltblPressSnip.xml");

        // The file holds Base64 text of AES ciphertext written by encryptData, so it must be
        // decrypted before parsing; text that is not Base64 makes FromBase64String throw, and a
        // file encrypted with other key bytes normally fails the padding check and throws
        // CryptographicException.
        xmlString = decryptData(xmlString);
        
        //Parses the decrypted text into a document

        XDocument doc;
        // XDocument.Load reads the whole string before the reader is disposed, so doc stays usable
        // after the using block ends.
        using (StringReader reader = new StringReader(xmlString))
        {
            doc = XDocument.Load(reader);
        }

        // The week is compared as text, so a stored weekNum of "2" matches weekNum 2, but "02" or
        // " 2" would not; a Press element without a pressName attribute or weekNum child makes
        // .Value throw a NullReferenceException while the query is enumerated.
        var press = from p in doc.Descendants("Press")
                    where p.Attribute("pressName").Value == pressName && p.Element("weekNum").Value == weekNum.ToString()
                          select p;

        // Each match is edited in place inside doc, which is what gets saved at the end; if
        // several elements match, each is filled from its own template.
        foreach (XElement axpress in press)
        {
            // pressText is reloaded from the element, so every chain of replacements starts from
            // the template stored for this element.
            pressText = axpress.Element("pressText").Value;

            // Logs the raw template and the week number at error level.
            Debug.LogError(pressText);
            Debug.LogError(weekNum);

            // Each week compares the Dots with a fixed opponent: week 2 the Terrapins, week 3 the
            // Squares, week 4 the Circles; any other week leaves both outlets' texts unchanged,
            // though the file is still rewritten.
            if (weekNum == 2)
            {
                float wLvsDiff2 = 0f;

                // GetWLVs returns a bool for the pair and writes the margin into wLvsDiff2 through
                // the ref argument; the phrases below are chosen from both values.
                bool wLvsWin2 = gameObject.GetComponent<Standings>().GetWLVs("Dots", "Terrapins", ref wLvsDiff2);

                // The ! binds before ==, so this test is simply !wLvsWin2. Margin tiers: exactly
                // 50 gets the forfeit text, above 10 "beat down", above 0 "barely won against",
                // otherwise the tie phrase; for example, a margin of 12 gives "beat down" and a
                // margin of 0 gives "only managed a tie against".
                if (!wLvsWin2 == true)
                {
                    if (wLvsDiff2 == 50)
                    {
                        // The whole pressText is overwritten rather than one placeholder replaced,
                        // so [DotsShoutout] no longer exists; that is why the shoutout step below
                        // excludes a margin of 50.
                        axpress.Element("pressText").Value = "The Dots forfeited their game ... in their very first week under their new manager! That's gotta spell troublesville for the whole team. Bigger news is that Samantha Calderon was seen arguing with manager Alastair at the stadium, even though they didn't have to play. We’ll keep you posted, yo!";
                    }
                    else if (wLvsDiff2 > 10)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[how won]", "beat down");
                    }
                    else if (wLvsDiff2 > 0)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[how won]", "barely won against");
                    }
                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[how won]", "only managed a tie against");
                    }                   
                }
                
                else if (wLvsWin2 == true)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[how won]", "somehow lost to");
                }

                // Every Replace reads pressText, so it must be refreshed after each step; without
                // this line the next Replace would start from the older text and drop the
                // substitution just made.
                pressText = axpress.Element("pressText").Value;

                // Ranks

                List<string> rankList2 = new List<string>();
                // Only the first entry is used; an empty list from ReturnMostPoints makes
                // rankList2[0] throw ArgumentOutOfRangeException.
                rankList2 = gameObject.GetComponent<PlyrXMLAIInterface>().ReturnMostPoints("Dots");       

                // A false result with a positive margin other than 50 gets the "regardless"
                // wording; a true result or a margin of 0 or less gets the plain wording; a margin
                // of 50 falls through both, since its text has no placeholder left.
                if (!wLvsWin2 && wLvsDiff2 > 0 && wLvsDiff2 != 50)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[DotsShoutout]", "regardless to " + rankList2[0] + ", who had as good a game as possible given the circumstances.");
                }
                else if (wLvsDiff2 != 50)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[DotsShoutout]", "to " + rankList2[0] + ", who had a good game.");
                }

                pressText = axpress.Element("pressText").Value;
               
            }

            if (weekNum == 3)
            {
                float wLvsDiff3 = 0f;

                // Week 3 fills [howLook] first; margins above 10 and above 0 yield the same
                // phrase, so only forfeit, tie and the true result read differently.
                bool wLvsWin3 = gameObject.GetComponent<Standings>().GetWLVs("Dots", "Squares", ref wLvsDiff3);

                if (!wLvsWin3 == true)
                {
                    if (wLvsDiff3 == 50)
                    {
                        // As in week 2, a forfeit replaces the whole text, so the block guarded by
                        // wLvsDiff3 != 50 below is skipped because its placeholders are gone.
                        axpress.Element("pressText").Value = "The Dots forfeited their game ... what's going on with that team?? Maybe it's time for some trades, if it's not too late.";
                    }
                    else if (wLvsDiff3 > 10)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howLook]", "still look a bit lost");
                    }
                    else if (wLvsDiff3 > 0)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howLook]", "still look a bit lost");
                    }
                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howLook]", "worked their way to a tie");
                    }
                }

                else if (wLvsWin3 == true)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[howLook]", "managed a win");
                }

                pressText = axpress.Element("pressText").Value;

                // Fills [loseWin] and then the two player names, only for games that were not
                // forfeits.
                if (wLvsDiff3 != 50)
                {
                    if (!wLvsWin3 == true)
                    {
                        if (wLvsDiff3 > 10)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[loseWin]", "losing cause");
                        }
                        else if (wLvsDiff3 > 0)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[loseWin]", "losing cause");
                        }
                        else
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[loseWin]", "tie");
                        }
                    }

                    else if (wLvsWin3 == true)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[loseWin]", "winning cause");
                    }

                    pressText = axpress.Element("pressText").Value;

                    // Ranks

                    List<string> rankShout3 = new List<string>();
                    // The first name from ReturnMostPoints goes into [DotsShoutout]; both branches
                    // below insert the same text.
                    rankShout3 = gameObject.GetComponent<PlyrXMLAIInterface>().ReturnMostPoints("Dots");

                    if (!wLvsWin3 && wLvsDiff3 > 0)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[DotsShoutout]", rankShout3[0]);
                    }
                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[DotsShoutout]", rankShout3[0]);
                    }

                    pressText = axpress.Element("pressText").Value;

                    List<string> rankNoShout3 = new List<string>();
                    // The first name from ReturnLeastPoints goes into [DotsNoShout]; an empty list
                    // throws here just as for the shoutout.
                    rankNoShout3 = gameObject.GetComponent<PlyrXMLAIInterface>().ReturnLeastPoints("Dots");

                    if (!wLvsWin3 && wLvsDiff3 > 0)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[DotsNoShout]", rankNoShout3[0]);
                    }
                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[DotsNoShout]", rankNoShout3[0]);
                    }

                    pressText = axpress.Element("pressText").Value;

                }
            }

            if (weekNum == 4)
            {
                float wLvsDiff4 = 0f;

                // In week 4 the forfeit case uses Replace on [howDid] instead of overwriting the
                // text, so the [relations] step below still finds its placeholder.
                bool wLvsWin4 = gameObject.GetComponent<Standings>().GetWLVs("Dots", "Circles", ref wLvsDiff4);

                if (!wLvsWin4 == true)
                {
                    if (wLvsDiff4 == 50)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howDid]", "forfeited (!)");
                    }
                    else if (wLvsDiff4 > 10)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howDid]", "lost big");
                    }
                    else if (wLvsDiff4 > 0)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howDid]", "lost");
                    }
                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howDid]", "tied");
                    }
                }

                else if (wLvsWin4 == true)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[howDid]", "won");
                }

                pressText = axpress.Element("pressText").Value;

                //RELATIONS

                List<string> vsWarm = new List<string>();
                List<string> vsTrst = new List<string>();
                List<string> vsAngr = new List<string>();

                // For each manager name, three CheckRelations scores are read; a score above 0
                // puts the manager in that list, so one manager can land in several lists, and a
                // score of exactly 0 counts as none.
                List<string> mNames = gameObject.GetComponent<MngrXMLAIInterface>().ManagerNames();

                foreach (string m in mNames)
                {
                    float vsWarmth = 0;
                    float vsTrust = 0;
                    float vsAnger = 0;

                    vsWarmth = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations(m, "Warmth");
                    vsTrust = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations(m, "Trust");
                    vsAnger = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations(m, "Angry Hostility");

                    Debug.Log("vsWarmth: " + vsWarmth);
                    Debug.Log("vsTrust: " + vsTrust);
                    Debug.Log("vsAnger: " + vsAnger);

                    if (vsWarmth > 0)
                    {
                        vsWarm.Add(m);
                    }

                    if (vsTrust > 0)
                    {
                        vsTrst.Add(m);
                    }

                    if (vsAnger > 0)
                    {
                        vsAngr.Add(m);
                    }
                }

                // The phrase is built from which lists are non-empty. Warmth only gives "creating
                // some good relationships with other managers."; warmth and trust add " (and even
                // some trust)"; anger with any warmth or trust adds the "anger on the other"
                // clause; anger alone gives the "jailsville" sentence; no lists at all gives the
                // "hasn't really managed" fallback.
                string relates = string.Empty;

                if (vsWarm.Count() > 0)
                {
                    relates += "creating some good relationships with other managers";
                }

                if (vsTrst.Count() > 0)
                {
                    if (vsWarm.Count() > 0)
                    {
                        relates += " (and even some trust)";
                    }
                    else
                    {
                        relates += "creating some trust with the other managers";
                    }
                }
 
                if (vsAngr.Count() > 0)
                {
                    if (vsTrst.Count() > 0 || vsWarm.Count() > 0)
                    {
                        relates += ", although where there's good on the one hand, there's anger on the other";
                    }
                    else
                    {
                        relates += "in jailsville when it comes to the other managers. Better improve those relations";
                    }
                }

                // A period is appended only to a built phrase, because the fallback sentence
                // already ends with one.
                if (relates != string.Empty)
                {
                    relates += ".";
                }
                else
                {
                    relates += "hasn't really managed to make an impression on other managers, even this far into the season.";
                }

                // The phrase is inserted where the template has [relations]; a template without
                // that placeholder is left unchanged.
                axpress.Element("pressText").Value = pressText.Replace("[relations]", relates);

                pressText = axpress.Element("pressText").Value;
            }
        }

        //Stuffy snip
        press = from p in doc.Descendants("Press")
                where p.Attribute("pressName").Value == "Stuffy Press" && p.Element("weekNum").Value == weekNum.ToString()
                select p;

        // Second pass over the same doc for the other outlet, so both outlets' edits are saved by
        // the single write at the end.
        foreach (XElement axpress in press)
        {
            // Reloads the template so no text from the YoPress pass carries over into this
            // element.
            pressText = axpress.Element("pressText").Value;

            if (weekNum == 2)
            {
                float wLvsDiff2 = 0f;

                bool wLvsWin2 = gameObject.GetComponent<Standings>().GetWLVs("Dots", "Terrapins", ref wLvsDiff2);

                // Unlike YoPress, a forfeit here only replaces [how won], so the later
                // placeholders in this template are still filled; margins above 10 and above 0
                // share one phrase.
                if (!wLvsWin2 == true)
                {
                    if (wLvsDiff2 == 50)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[how won]", "an actual forfeit against");
                    }

                    else if (wLvsDiff2 > 10)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[how won]", "a rather predictable loss to");
                    }

                    else if (wLvsDiff2 > 0)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[how won]", "a rather predictable loss to");
                    }

                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[how won]", "a tie--somehow--against");
                    }
                }
                else if (wLvsWin2 == true)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[how won]", "the strangest game ever won against");
                }

                pressText = axpress.Element("pressText").Value;

                List<string> nonDotsBigWins = new List<string>();

                bool tempWon;
                // wLvsDiff2 is reused as the ref target, so after this call it holds the margin of
                // the Rabbits–Squares game, not the Dots game; from here on the Dots result is
                // read only through wLvsWin2.
                tempWon = gameObject.GetComponent<Standings>().GetWLVs("Rabbits", "Squares", ref wLvsDiff2);

                // A margin above 10 adds the possessive name of the side picked by the returned
                // bool, with its apostrophe, ready for the sentence built below.
                if (wLvsDiff2 > 10)
                {
                    if (tempWon == true)
                    {
                        nonDotsBigWins.Add("Rabbits'");
                    }
                    else
                    {
                        nonDotsBigWins.Add("Squares'");
                    }
                }

                // Same check for the Tigers–Circles game, again overwriting wLvsDiff2.
                bool tigersWon = gameObject.GetComponent<Standings>().GetWLVs("Tigers", "Circles", ref wLvsDiff2);

                if (wLvsDiff2 > 10)
                {
                    if (tigersWon == true)
                    {
                        nonDotsBigWins.Add("Tigers'");
                    }
                    else
                    {
                        nonDotsBigWins.Add("Circles'");
                    }
                }

                // Same check for the Dogs–Dashes game.
                bool dogsWon = gameObject.GetComponent<Standings>().GetWLVs("Dogs", "Dashes", ref wLvsDiff2);

                if (wLvsDiff2 > 10)
                {
                    if (dogsWon == true)
                    {
                        nonDotsBigWins.Add("Dogs'");
                    }
                    else
                    {
                        nonDotsBigWins.Add("Dashes'");
                    }
                }

                // Three games add at most one name each, so the count is 0 to 3 and the default
                // case leaves [strangeness] unfilled. For example, with only a 15-point Tigers win
                // the text reads "only the Tigers' large margin of victory was mildly
                // interesting". This placeholder does not touch the strangeness field.
                switch (nonDotsBigWins.Count)
                {
                    case 0:
                        axpress.Element("pressText").Value = pressText.Replace("[strangeness]", "nothing especially exciting occurred");
                        break;
                    case 1:
                        axpress.Element("pressText").Value = pressText.Replace("[strangeness]", "only the " + nonDotsBigWins[0] + " large margin of victory was mildly interesting");
                        break;
                    case 2:
                        axpress.Element("pressText").Value = pressText.Replace("[strangeness]", "only the " + nonDotsBigWins[0] + " and " + nonDotsBigWins[1] + " large margins of victory were mildly interesting");
                        break;
                    case 3:
                        axpress.Element("pressText").Value = pressText.Replace("[strangeness]", "only the " + nonDotsBigWins[0] + ", " + nonDotsBigWins[1] + ", and " + nonDotsBigWins[2] + " large margins of victory were mildly interesting");
                        break;

                    default:
                        break;
                }

                pressText = axpress.Element("pressText").Value;

                // Prefixes the [class] sentence according to the Dots result from the first
                // GetWLVs call.
                if (wLvsWin2 == true)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[class]", "Despite the Dots' win, the");
                }
                else
                {
                    axpress.Element("pressText").Value = pressText.Replace("[class]", "The");
                }

                pressText = axpress.Element("pressText").Value;

                // [strong] is chosen only from the Rabbits–Squares bool, whatever that game's
                // margin was; pressText is not refreshed after this step because nothing else
                // follows in week 2.
                if (tempWon == true)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[strong]", "Peoria’s Rabbits");
                }
                else
                {
                    axpress.Element("pressText").Value = pressText.Replace("[strong]", "Chester Cats' Squares");
                }
            }

            if (weekNum == 3)
            {
                float wLvsDiff3 = 0f;

                // Week 3 for this outlet compares the Dots with the Squares.
                bool wLvsWin3 = gameObject.GetComponent<Standings>().GetWLVs("Dots", "Squares", ref wLvsDiff3);

                if (!wLvsWin3 == true)
                {
                    if (wLvsDiff3 == 50)
                    {
                        // The forfeit phrase replaces "[how won] the Dots" as one string, so the
                        // template must contain exactly that sequence; otherwise the placeholder
                        // stays in the text.
                        axpress.Element("pressText").Value = pressText.Replace("[how won] the Dots", "frightened the Dots into a forfeit");
                    }
                    else if (wLvsDiff3 > 10)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[how won]", "mauled");
                    }
                    else if (wLvsDiff3 > 0)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[how won]", "beat");
                    }
                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[how won]", "fell into a tie against");
                    }
                }

                else if (wLvsWin3 == true)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[how won]", "somehow lost to");
                }

                pressText = axpress.Element("pressText").Value;

                // A forfeit margin of 50 is not excluded here, so it takes the above-10 branch,
                // "looked lost from the start"; margins of 0 or less and true results both get
                // "That team deserves better."
                if (!wLvsWin3 == true)
                {
                    if (wLvsDiff3 > 10)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[as goes]", "As goes the owner, so the team, which looked lost from the start.");
                    }
                    else if (wLvsDiff3 > 0)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[as goes]", "As goes the owner, so the team, which looked lost.");
                    }
                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[as goes]", "That team deserves better.");
                    }
                }

                else if (wLvsWin3 == true)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[as goes]", "That team deserves better.");
                }

                pressText = axpress.Element("pressText").Value;

                // Season points for three teams, each compared with a threshold of 5 below.
                float rabbitPoints = gameObject.GetComponent<Standings>().ReturnTotalPoints("Rabbits");
                float terrapinPoints = gameObject.GetComponent<Standings>().ReturnTotalPoints("Terrapins");
                float squarePoints = gameObject.GetComponent<Standings>().ReturnTotalPoints("Squares");

                Debug.Log("RabbitsPoints: " + rabbitPoints);
                Debug.Log("TerrapinsPoints: " + terrapinPoints);
                Debug.Log("SquaresPoints: " + squarePoints);

                // The Terrapins at 5 or more pick the "top teams" wording; below 5 adds 1 to
                // strangeness. Rabbits and Squares both below 5 add another 1. For example,
                // Terrapins 4, Rabbits 3 and Squares 2 add 2 and give "none of the top teams",
                // while Terrapins 6 with the other two under 5 add 1.
                if (terrapinPoints >= 5)
                {
                    // Each branch fills [upper], refreshes pressText, then fills [gossip]; the
                    // four conditions cover every combination of the two teams against the
                    // threshold, so exactly one branch runs.
                    if (rabbitPoints >= 5 && squarePoints < 5)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[upper]", "Thank goodness we have the Terrapins and Rabbits");
                        pressText = axpress.Element("pressText").Value;
                        axpress.Element("pressText").Value = pressText.Replace("[gossip]", "The only problem for any of those top teams we see");
                    }
                    else if (rabbitPoints < 5 && squarePoints >= 5 )
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[upper]", "Thank goodness we have the Terrapins and Squares");
                        pressText = axpress.Element("pressText").Value;
                        axpress.Element("pressText").Value = pressText.Replace("[gossip]", "The only problem for any of those top teams we see");
                    }
                    else if (rabbitPoints >= 5 && squarePoints >= 5)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[upper]", "Thank goodness we have the Terrapins and Rabbits (and Squares)");
                        pressText = axpress.Element("pressText").Value;
                        axpress.Element("pressText").Value = pressText.Replace("[gossip]", "The only problem for any of those top teams we see");
                    }
                    else if (rabbitPoints < 5 && squarePoints < 5)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[upper]", "Thank goodness we have the Terrapins");
                        strangeness += 1;
                        pressText = axpress.Element("pressText").Value;
                        axpress.Element("pressText").Value = pressText.Replace("[gossip]", "The only problem we see for that top team");
                    }

                }
                else
                {
                    strangeness += 1;

                    if (rabbitPoints >= 5 && squarePoints < 5)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[upper]", "Thank goodness we have the Rabbits");
                        pressText = axpress.Element("pressText").Value;
                        axpress.Element("pressText").Value = pressText.Replace("[gossip]", "An additional problem for the Terrapins");
                    }
                    else if (rabbitPoints < 5 && squarePoints >= 5)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[upper]", "Thank goodness we have the Squares");
                        pressText = axpress.Element("pressText").Value;
                        axpress.Element("pressText").Value = pressText.Replace("[gossip]", "An additional problem for the Terrapins");
                    }
                    else if (rabbitPoints >= 5 && squarePoints >= 5)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[upper]", "Thank goodness we have the Rabbits and Squares");
                        pressText = axpress.Element("pressText").Value;
                        axpress.Element("pressText").Value = pressText.Replace("[gossip]", "An additional problem for the Terrapins");
                    }
                    else if (rabbitPoints < 5 && squarePoints < 5)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[upper]", "And this season we have none of the top teams");
                        strangeness += 1;
                        pressText = axpress.Element("pressText").Value;
                        axpress.Element("pressText").Value = pressText.Replace("[gossip]", "In addition to this calamity, a potential problem for the Terrapins");
                    }

                }

                pressText = axpress.Element("pressText").Value;

                // This overload takes no margin; it checks Dots against Terrapins, the week 2
                // pairing, and reuses wLvsWin3 for the result.
                wLvsWin3 = gameObject.GetComponent<Standings>().GetWLVs("Dots", "Terrapins");

                if (!wLvsWin3 == true)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[trade]", "(Heh heh, Dots, maybe this means you!)");
                }
                else
                {
                    // The other case removes [trade] by replacing it with an empty string.
                    axpress.Element("pressText").Value = pressText.Replace("[trade]", string.Empty);
                }
            }

            if (weekNum == 4)
            {
                float wLvsDiff4 = 0f;
                
                // Week 4 for this outlet compares the Dots with the Circles.
                bool wLvsWin4 = gameObject.GetComponent<Standings>().GetWLVs("Dots", "Circles", ref wLvsDiff4);

                // Holds the Dots' value from ReturnTotalPoints, the same call used for team points
                // in week 3; it is compared with 3 on the false branch and 7 on the true branch.
                float dotsPlayerCount = gameObject.GetComponent<Standings>().ReturnTotalPoints("Dots");

                if (!wLvsWin4 == true)
                {
                    // Without a forfeit, a false result is split at 3 points and a true result at
                    // 7, each split choosing a [howDid] phrase before the [strange] sentence is
                    // filled.
                    if (wLvsDiff4 == 50)
                    {
                        // The search string includes the leading space, so the comma of the
                        // replacement attaches directly to the previous word.
                        axpress.Element("pressText").Value = pressText.Replace(" [howDid]", ", not even playing the game (maybe they were wherever their manager was)");

                        pressText = axpress.Element("pressText").Value;

                        // strangeness above 1 gives "the strange state of the league", exactly 1
                        // gives "some strange events", and 0 gives the "where it ought to"
                        // sentence. If no week 3 Stuffy pass ran on this instance, the counter is
                        // still 0.
                        if (strangeness > 1)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But then, given the strange state of the league, maybe even they can come back.");
                        }
                        else if (strangeness > 0)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But then, given some strange events in the league, maybe even they can come back.");
                        }
                        else
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But that just means the league stands about where it ought to.");
                        }
                    }
                    else if (dotsPlayerCount < 3)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howDid]", "by their own ineptitude and that of their manager");
                        pressText = axpress.Element("pressText").Value;

                        if (strangeness > 1)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But then, given the strange state of the league, maybe even they can come back.");
                        }
                        else if (strangeness > 0)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But then, given some strange events in the league, maybe even they can come back.");
                        }
                        else
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But that just means the league stands about where it ought to.");
                        }
                    }
                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howDid]", "by the ineptitude of their manager");
                        pressText = axpress.Element("pressText").Value;

                        // From here the hopeful endings say "could win it all" rather than "can
                        // come back", and the calm ending starts with "But otherwise".
                        if (strangeness > 1)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But then, given the strange state of the league, maybe even they could win it all.");
                        }
                        else if (strangeness > 0)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But then, given some strange events in the league, maybe even they could win it all.");
                        }
                        else
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But otherwise the league stands about where it ought to.");
                        }
                    }                    
                }

                else if (wLvsWin4 == true)
                {
                    if (dotsPlayerCount < 7)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howDid]", "by the ineptitude of their manager, although they managed a win against the Circles");

                        pressText = axpress.Element("pressText").Value;

                        if (strangeness > 1)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But then, given the strange state of the league, maybe even they could win it all.");
                        }
                        else if (strangeness > 0)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But then, given some strange events in the league, maybe even they could win it all.");
                        }
                        else
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But otherwise the league stands about where it ought to.");
                        }
                    }
                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[howDid]", "by the ineptitude of their manager, whom they don't appear to need");

                        pressText = axpress.Element("pressText").Value;

                        if (strangeness > 1)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But then, given the strange state of the league, maybe even they could win it all.");
                        }
                        else if (strangeness > 0)
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But then, given some strange events in the league, maybe even they could win it all.");
                        }
                        else
                        {
                            axpress.Element("pressText").Value = pressText.Replace("[strange]", "But otherwise the league stands about where it ought to.");
                        }
                    }
                    
                }

                pressText = axpress.Element("pressText").Value;


                // wLvsDiff4 is overwritten with the Rabbits–Tigers margin. True above 10 gives
                // "demolished", true otherwise "beat", false with a positive margin "lost to", and
                // false with a margin of 0 or less the tie phrase.
                bool wLvsWin5 = gameObject.GetComponent<Standings>().GetWLVs("Rabbits", "Tigers", ref wLvsDiff4);

                if (wLvsWin5 == true)
                {
                    if (wLvsDiff4 > 10)
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[point]", "And then to prove our point, she demolished the Tigers. We");
                    }
                    else
                    {
                        axpress.Element("pressText").Value = pressText.Replace("[point]", "And then to prove our point, she beat the Tigers. We");
                    }
                }
                else if (wLvsDiff4 > 0)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[point]", "And as if to prove her point, she lost to the Tigers. But we");
                }
                else
                {
                    axpress.Element("pressText").Value = pressText.Replace("[point]", "And as if to prove her point, she struggled into a tie with the Tigers. But we");
                }

                pressText = axpress.Element("pressText").Value;

                float terrapinPoints = gameObject.GetComponent<Standings>().ReturnTotalPoints("Terrapins");

                // Terrapin points above 6 give "are"; exactly 6 or less gives "should be".
                if (terrapinPoints > 6)
                {
                    axpress.Element("pressText").Value = pressText.Replace("[should]", "are");
                }
                else
                {
                    axpress.Element("pressText").Value = pressText.Replace("[should]", "should be");
                }

                pressText = axpress.Element("pressText").Value;

            }
        }

        //Writes back file, encrypted

        xmlString = doc.ToString();

        // The whole document, including every element this call did not touch, is re-encrypted in
        // the same format decryptData expects.
        xmlString = encryptData(xmlString);

        // Overwrites the table, so filled placeholders are gone from the stored templates; a later
        // call for the same week reads the filled text and its Replace calls find nothing to
        // change, apart from the YoPress forfeit branches that overwrite the whole text.
        File.WriteAllText(filePath + "/xmltblPressSnip.xml", xmlString);

    }

    //This is the function that encrypts the data for the XML files. The encryption / decryption is based on a standard AES cypher method.

    #region // Encryption/Decription Methods
    public string encryptData(string toEncrypt)
    {
        // Key bytes are the UTF-8 encoding of this literal; decryptData must produce the identical
        // bytes, and the Key setter only accepts 16, 24 or 32 bytes, throwing otherwise.
        byte[] keyArray2 = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
        byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray2;
        // ECB uses no IV, so the key, mode and padding are all that decryptData needs to match.
        rDel.Mode = CipherMode.ECB;
        // PKCS7 pads the input up to a multiple of the 16-byte block: 20 bytes become 32, and an
        // exact 16 bytes also become 32 because a full padding block is added.
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateEncryptor();
        // The whole string is encrypted in one call, so the entire ciphertext is held in memory.
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        // Base64 turns the binary ciphertext into text for File.WriteAllText; 32 bytes of
        // ciphertext become 44 characters.
        return Convert.ToBase64String(resultArray, 0, resultArray.Length);
    }

    //This is the function that decrypts the data
    public string decryptData(string toDecrypt)
    {
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
        // Reverses encryptData step by step: Base64 decode, then decrypt, then UTF-8 decode.
        byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateDecryptor();
        // TransformFinalBlock checks and strips the PKCS7 padding; a different key or damaged data
        // normally fails that check and throws CryptographicException.
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        // The result is the UTF-8 XML text that WritePress parses.
        return Encoding.UTF8.GetString(resultArray);
    }
    #endregion
}
