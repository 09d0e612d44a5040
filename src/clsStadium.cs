/*
 * Gives each stadium its own newly created AI info and sensory memory.
 */
using UnityEngine;

public class clsStadium
{
    //New Memory and Learning
    public AICharInfo stadiumAI = new AICharInfo();
    public RealMemory_Lib_SA.AIMemSensory stadiumMem = new RealMemory_Lib_SA.AIMemSensory();
}
