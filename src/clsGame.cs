/*
 * Records one match: team and stadium names, each side's score as a float, and two outcome flags.
 */
using UnityEngine;

public class clsGame
{
    public string homeTeam { get; set; }

    public string awayTeam { get; set; }

    public string stadium { get; set; }

    public float scoreHomeTeam { get; set; }

    public float scoreAwayTeam { get; set; }

    public bool disapptPenalty { get; set; }
    public bool forfeit { get; set; }
}
