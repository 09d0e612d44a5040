using UnityEngine;

/// <summary>
/// A stadium carries its own AI state and memory, which are created with each instance.
/// </summary>
public class clsStadium
{
    //New Memory and Learning
    public AICharInfo stadiumAI = new AICharInfo();
    /// <summary>
    /// The field is named managerMem even though it belongs to the stadium.
    /// </summary>
    public RealMemory_Lib_SA.AIMemSensory managerMem = new RealMemory_Lib_SA.AIMemSensory();
}
