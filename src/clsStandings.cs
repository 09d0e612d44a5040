/*
 * One standings row: team, division, win, loss and tie counts, a bonus, and points kept as a
 * float.
 */
using UnityEngine;

public class clsStandings
{
    public string teamName { get; set; }

    public string teamDivision { get; set; }

    public int teamWins { get; set; }

    public int teamLosses { get; set; }

    public int teamTies { get; set; }

    public int teamBonus { get; set; }

    public float teamPoints { get; set; }
}
