using UnityEngine;

/// <summary>
/// Holds one manager's trade memory, story flags, AI state and dialogue.
/// </summary>
public class clsManager
{
    public string mngrName { get; set; }

    public string mngrTeam { get; set; }

    //Values to remember if ask to trade
    public string mngrValues { get; set; }
    //Also, if tried trade.
    public bool mngrTriedTrade { get; set; }
    /// <summary>
    /// These flags default to false until set.
    /// </summary>
    public bool mngrDrinks { get; set; }

    public bool mngrNoHints { get; set; }

    //New Memory and Learning
    public AICharInfo managerAI = new AICharInfo();
    /// <summary>
    /// Every manager gets its own memory instance when created.
    /// </summary>
    public RealMemory_Lib_SA.AIMemSensory managerMem = new RealMemory_Lib_SA.AIMemSensory();

    //New Dialogue
    public Dialogue mngrDialogue = new Dialogue();
}
