/*
 * One team's record with its home stadium and division; teamGames starts empty, so a new team has
 * no games.
 */
using System.Collections.Generic;
using UnityEngine;

public class clsTeam
{
    public string teamName { get; set; }

    public string homeStadium { get; set; }

    public string teamDivision { get; set; }

    public int teamWins { get; set; }

    public int teamLosses { get; set; }

    public int teamTies { get; set; }

    public List<clsGame> teamGames = new List<clsGame>();
}
