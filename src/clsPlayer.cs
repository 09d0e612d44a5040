/*
 * Describes one player: identity, skill ratings each with a maximum, injury state, short-term and
 * lifetime stat counters, feelings toward others, and the player's AI and dialogue objects. Every
 * member is a public field or auto-property with no logic, so any limit or link between values is
 * kept only by the code that sets them.
 */
using System.Collections.Generic;

public class clsPlayer
{
    public string plyrName { get; set; }

    public string plyrTeam { get; set; }

    public string plyrPosition { get; set; }

    public string plyrGender { get; set; }

    /// <summary>
    /// Each skill here has a plyrMax twin further down, such as plyrStrength with plyrMaxStrength;
    /// this class does not keep a current value at or below its maximum.
    /// </summary>
    public float plyrStrength { get; set; }

    public float plyrPassing { get; set; }

    public float plyrPassingD { get; set; }

    public float plyrCatching { get; set; }

    public float plyrKicking { get; set; }

    public float plyrSpeed { get; set; }

    public float plyrAdapt { get; set; }

    public float plyrCharm { get; set; }

    public float plyrTiming { get; set; }

    public float plyrFouling { get; set; }

    public float plyrIntelligence { get; set; }

    public float plyrToughness { get; set; }
    public float plyrMaxStrength { get; set; }

    public float plyrMaxPassing { get; set; }

    public float plyrMaxPassingD { get; set; }

    public float plyrMaxCatching { get; set; }

    public float plyrMaxKicking { get; set; }

    public float plyrMaxSpeed { get; set; }

    public float plyrMaxAdapt { get; set; }

    public float plyrMaxCharm { get; set; }

    public float plyrMaxTiming { get; set; }

    public float plyrMaxFouling { get; set; }

    public float plyrMaxIntelligence { get; set; }

    public float plyrMaxToughness { get; set; }

    //Special Ability
    public string plyrFaveAbility { get; set; }

    /// <summary>
    /// Starts at 0 for a new player; the class gives it no unit or lower bound.
    /// </summary>
    public int plyrInjuredOut { get; set; }

    public string plyrInjuryType { get; set; }

    public string whoDefending { get; set; }

    //For My Stats
    public int stGamesPlayed { get; set; }
    /// <summary>
    /// Most counters come as made/total pairs, for example stPassesComplete over stPassesTotal;
    /// both start at 0, so a rate taken from a fresh pair would divide 0 by 0 and needs a zero
    /// check.
    /// </summary>
    public int stPassesComplete { get; set; }
    public int stPassesTotal { get; set; }
    public int stPassesCaught { get; set; }
    public int stPassesToTotal { get; set; }
    public int stRunsComplete { get; set; }
    public int stRunsTotal { get; set; }
    public int stRunsDefended { get; set; }
    public int stRunsDefTotal { get; set; }
    public int stPassesDefended { get; set; }
    public int stPassesVsTotal { get; set; }
    public int stChoicesCorrect { get; set; }
    public int stChoicesTotal { get; set; }
    public int stKicksMade { get; set; }
    public int stKicksTotal { get; set; }
    public int stPenalties { get; set; }
    public int stGoalsMade { get; set; }

    /// <summary>
    /// The stTtl counters repeat each st counter one for one; nothing in this class adds the st
    /// values into them.
    /// </summary>
    public int stTtlGamesPlayed { get; set; }
    public int stTtlPassesComplete { get; set; }
    public int stTtlPassesTotal { get; set; }
    public int stTtlPassesCaught { get; set; }
    public int stTtlPassesToTotal { get; set; }
    public int stTtlRunsComplete { get; set; }
    public int stTtlRunsTotal { get; set; }
    public int stTtlRunsDefended { get; set; }
    public int stTtlRunsDefTotal { get; set; }
    public int stTtlPassesDefended { get; set; }
    public int stTtlPassesVsTotal { get; set; }
    public int stTtlChoicesCorrect { get; set; }
    public int stTtlChoicesTotal { get; set; }
    public int stTtlKicksMade { get; set; }
    public int stTtlKicksTotal { get; set; }
    public int stTtlPenalties { get; set; }
    public int stTtlGoalsMade { get; set; }

    //List to know who things liked and disliked
    public List< string > othersDesired = new List< string >();
    /// <summary>
    /// Both lists start empty; numDesired and numDisliked are separate ints, not derived from these
    /// lists' Count.
    /// </summary>
    public List< string > othersDisliked = new List< string >();
    public bool wantsTraded { get; set; }
    public int timeSinceAsked { get; set; }
    public bool askedToldNo { get; set; }
    public bool triedAsk { get; set; }
    public int numDesired { get; set; }
    public int numDisliked { get; set; }

    //New Stuff for AI
    public AICharInfo plyrAI = new AICharInfo();
    /// <summary>
    /// Both objects are created with each player, so no two players share AI state or dialogue.
    /// </summary>
    public DialogueP plyrDialogue = new DialogueP();

}
