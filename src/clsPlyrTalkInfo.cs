/*
 * Holds two string lists, empty at first; nothing keeps their lengths equal.
 */
using System.Collections.Generic;
using UnityEngine;

public class clsPlyrTalkInfo
{
    public List<string> whoWantsTalk = new List<string>();
    public List<string> whyWantsTalk = new List<string>();
}
