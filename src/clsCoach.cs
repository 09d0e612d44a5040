using UnityEngine;

/// <summary>
/// Holds one coach's name, team and the AI memory and dialogue objects created with each instance.
/// </summary>
public class clsCoach
{
    public string coachName { get; set; }

    public string coachTeam { get; set; }

    //Stuff to load in and save for checking when asked to trade
    public string coachValues { get; set; }

    //New Memory
    public AICharInfo coachAI = new AICharInfo();
    /// <summary>
    /// Each coach gets its own memory instance, so memories are never shared between coaches.
    /// </summary>
    public RealMemory_Lib_SA.AIMemSensory coachMem = new RealMemory_Lib_SA.AIMemSensory();
    public DialogueC coachDialogue = new DialogueC();

}
