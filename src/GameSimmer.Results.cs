/*
 * Closes out a simulated game and writes its results. KeepStats runs as a coroutine over both
 * rosters: it counts goals, logs each player's game stats and, outside the Dots checks, grades six
 * stat categories with HowWasIt to push manager and coach attitude changes through
 * ChangePersonalities. It then calls WritePress and chains SavePlayers, which puts inactive
 * players back into the rosters and adds per-game counters to season totals. SavePlayers then
 * starts SaveTeamInfo, which records the result in the encrypted teams XML file and calls
 * ReturnToCentral to clear all per-game state. ForfeitGame skips the stat steps, sets a fixed 0–50
 * score and goes straight to SaveTeamInfo.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System;

public partial class GameSimmer : MonoBehaviour
{
    /// <summary>
    /// Coroutine that grades the game for each player of both rosters and then starts saving; the
    /// dots loop uses teamOne and the rabbits loop uses teamTwo for their checks.
    /// </summary>
    IEnumerator KeepStats()
    {
        foreach ( clsPlayer player in dotsPlayers )
        {
            // Yields once per player, so the grading is spread over one frame per roster entry.
            yield return null;
            // whoScored and scoreType are parallel lists read by the same index; only entries of
            // type 3 credited to this player's name add a goal.
            for ( int i = 0; i < whoScored.Count; i++ )
            {
                if ( whoScored[ i ] == player.plyrName )
                {
                    if ( scoreType[ i ] == 3 )
                    {
                        player.stGoalsMade += 1;
                    }
                }
            }

            Debug.Log( "<b><i>" + player.plyrName + ":</i></b>\n" );
            Debug.Log( "Correct choices made: " + player.stChoicesCorrect + " out of " + player.stChoicesTotal );
            Debug.Log( "Kicks successful: " + player.stKicksMade + " out of " + player.stKicksTotal );
            Debug.Log( "Passes caught: " + player.stPassesCaught + " out of " + player.stPassesTotal );
            Debug.Log( "Passes thrown complete: " + player.stPassesComplete + " out of " + player.stPassesToTotal );
            Debug.Log( "Passes defended: " + player.stPassesDefended + " out of " + player.stPassesVsTotal );
            Debug.Log( "Runs successful: " + player.stRunsComplete + " out of " + player.stRunsTotal );
            Debug.Log( "Runs defended: " + player.stRunsDefended + " out of " + player.stRunsDefTotal );
            Debug.Log( "Goals Made: " + player.stGoalsMade );
            Debug.Log( "Penalties against: " + player.stPenalties );
            Debug.Log( "Injury: " + player.plyrInjuryType + " out for " + player.plyrInjuredOut + " games" );
            // Manager grading is skipped when teamOne is "Dots"; the stats above are still logged
            // either way.
            if ( teamOne != "Dots" )
            {
                // Each chk value holds a HowWasIt grade from -2 to 2. mngrFeels nets the extreme
                // grades across categories, and usePractice records how the player did in the one
                // category this manager values.
                int chkRuns = 0;
                int chkPasses = 0;
                int chkRPasses = 0;
                int chkPassDefense = 0;
                int chkDefense = 0;
                int chkKicks = 0;
                int mngrFeels = 0;
                int usePractice = 0;
                // The manager is looked up by player name, and that manager's valued skill is
                // returned as a plain string compared against the category names below.
                string mngrName = GetComponent<ChangePersonalities>().GetPlayerManager( player.plyrName );
                string mngrBelieve = GetComponent<ChangePersonalities>().GetManagerValues( mngrName );

                // Categories with no attempts are skipped, so the ratio below never divides by
                // zero and a quiet category adds nothing to mngrFeels.
                if ( player.stRunsTotal != 0 )
                {
                    // Example: 12 runs with 10 completed gives 10/12 ≈ 0.83 with 12 ≥ 10, so
                    // HowWasIt returns 2 and mngrFeels rises by one.
                    chkRuns = HowWasIt( player.stRunsTotal, ( (float)player.stRunsComplete / (float)player.stRunsTotal ) );
                    // Only the extreme grades 2 and -2 move mngrFeels; grades of 1, -1 and 0 leave
                    // it unchanged.
                    if ( chkRuns == 2 )
                    {
                        mngrFeels++;
                        // usePractice is overwritten rather than summed, so when several
                        // categories match the manager's value, the last extreme category checked
                        // decides it.
                        if ( mngrBelieve == "running" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkRuns == -2 )
                    {
                        mngrFeels--;
                        if ( mngrBelieve == "running" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                if ( player.stRunsDefTotal != 0 )
                {
                    // Run defense and the pass defense check further down both match "defense", so
                    // for a defense-minded manager an extreme pass-defense grade replaces whatever
                    // run defense set.
                    chkDefense = HowWasIt( player.stRunsDefTotal, ( (float)player.stRunsDefended / (float)player.stRunsDefTotal ) );
                    if ( chkDefense == 2 )
                    {
                        mngrFeels++;
                        if ( mngrBelieve == "defense" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkDefense == -2 )
                    {
                        mngrFeels--;
                        if ( mngrBelieve == "defense" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                if ( player.stPassesToTotal != 0 )
                {
                    chkPasses = HowWasIt( player.stPassesToTotal, ( (float)player.stPassesComplete / (float)player.stPassesToTotal ) );
                    if ( chkPasses == 2 )
                    {
                        mngrFeels++;
                        if ( mngrBelieve == "throwing" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkPasses == -2 )
                    {
                        mngrFeels--;
                        if ( mngrBelieve == "throwing" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                if ( player.stPassesTotal != 0 )
                {
                    chkRPasses = HowWasIt( player.stPassesTotal, ( (float)player.stPassesCaught / (float)player.stPassesTotal ) );
                    if ( chkRPasses == 2 )
                    {
                        mngrFeels++;
                        if ( mngrBelieve == "catching" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkRPasses == -2 )
                    {
                        mngrFeels--;
                        if ( mngrBelieve == "catching" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                if ( player.stPassesVsTotal != 0 )
                {
                    // Being checked after run defense, this result wins for "defense" managers
                    // when both are extreme.
                    chkPassDefense = HowWasIt( player.stPassesVsTotal, ( (float)player.stPassesDefended / (float)player.stPassesVsTotal ) );
                    if ( chkPassDefense == 2 )
                    {
                        mngrFeels++;
                        if ( mngrBelieve == "defense" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkPassDefense == -2 )
                    {
                        mngrFeels--;
                        if ( mngrBelieve == "defense" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                if ( player.stKicksTotal != 0 )
                {
                    chkKicks = HowWasIt( player.stKicksTotal, ( (float)player.stKicksMade / (float)player.stKicksTotal ) );
                    if ( chkKicks == 2 )
                    {
                        mngrFeels++;
                        if ( mngrBelieve == "kicking" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkKicks == -2 )
                    {
                        mngrFeels--;
                        if ( mngrBelieve == "kicking" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                // Logs the net feeling and the value-category result before any attitude change is
                // applied.
                Debug.Log( "manager feels: " + mngrFeels + "and values " + usePractice );
                // At least two more strong categories than weak ones are needed; for example,
                // extreme runs and kicks give +2, while one extreme good and one extreme bad
                // cancel to 0.
                if ( mngrFeels >= 2 ) //manager is pleased with player
                {
                    // The integer returned by ManagerFeels is not used here.
                    ManagerFeels( mngrName, player.plyrName, 2 ); //change manager views, since feels strongly about it
                    //player responds to compliment
                    player.plyrAI.AINoResult( "Default", "happiness", true );
                }
                else if ( mngrFeels <= -2 ) //manager is disappointed in how player sucked
                {
                    ManagerFeels( mngrName, player.plyrName, -2 ); //change manager views, since feels strongly about it
                                                                   //player responds to criticisims
                    player.plyrAI.AINoResult( "Default", "sadness", true );
                }
                // This is separate from mngrFeels, so when both fire in the same direction the
                // manager's "kind" attribute is changed a second time for this player.
                if ( usePractice == 1 )
                {
                    GetComponent<ChangePersonalities>().NoResultMngrAttribute( mngrName, player.plyrName, "kind", true ); //Coach is kind
                }
                else if ( usePractice == -1 ) //same
                {
                    GetComponent<ChangePersonalities>().NoResultMngrAttribute( mngrName, player.plyrName, "kind", false ); //Coach is not kind
                }
            }
        }

        // Same grading for the second roster, gated on teamTwo; unlike the first loop, no
        // happiness or sadness reaction is sent to the player's AI.
        foreach ( clsPlayer player in rabbitsPlayers )
        {
            yield return null;
            for ( int i = 0; i < whoScored.Count; i++ )
            {
                if ( whoScored[ i ] == player.plyrName )
                {
                    if ( scoreType[ i ] == 3 )
                    {
                        player.stGoalsMade += 1;
                    }
                }
            }

            Debug.Log( "<b><i>" + player.plyrName + ":</i></b>\n" );
            Debug.Log( "Correct choices made: " + player.stChoicesCorrect + " out of " + player.stChoicesTotal );
            Debug.Log( "Kicks successful: " + player.stKicksMade + " out of " + player.stKicksTotal );
            Debug.Log( "Passes caught: " + player.stPassesCaught + " out of " + player.stPassesTotal );
            Debug.Log( "Passes thrown complete: " + player.stPassesComplete + " out of " + player.stPassesToTotal );
            Debug.Log( "Passes defended: " + player.stPassesDefended + " out of " + player.stPassesVsTotal );
            Debug.Log( "Runs successful: " + player.stRunsComplete + " out of " + player.stRunsTotal );
            Debug.Log( "Runs defended: " + player.stRunsDefended + " out of " + player.stRunsDefTotal );
            Debug.Log( "Goals Made: " + player.stGoalsMade );
            Debug.Log( "Penalties against: " + player.stPenalties );
            Debug.Log( "Injury: " + player.plyrInjuryType + " out for " + player.plyrInjuredOut + " games" );
            if ( teamTwo != "Dots" )
            {
                int chkRuns = 0;
                int chkPasses = 0;
                int chkRPasses = 0;
                int chkPassDefense = 0;
                int chkDefense = 0;
                int chkKicks = 0;
                int mngrFeels = 0;
                int usePractice = 0;
                string mngrName = GetComponent<ChangePersonalities>().GetPlayerManager( player.plyrName );
                string mngrBelieve = GetComponent<ChangePersonalities>().GetManagerValues( mngrName );

                if ( player.stRunsTotal != 0 )
                {
                    chkRuns = HowWasIt( player.stRunsTotal, ( (float)player.stRunsComplete / (float)player.stRunsTotal ) );
                    if ( chkRuns == 2 )
                    {
                        mngrFeels++;

                        if ( mngrBelieve == "running" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkRuns == -2 )
                    {
                        mngrFeels--;

                        if ( mngrBelieve == "running" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                if ( player.stRunsDefTotal != 0 )
                {
                    chkDefense = HowWasIt( player.stRunsDefTotal, ( (float)player.stRunsDefended / (float)player.stRunsDefTotal ) );
                    if ( chkDefense == 2 )
                    {
                        mngrFeels++;

                        if ( mngrBelieve == "defense" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkDefense == -2 )
                    {
                        mngrFeels--;

                        if ( mngrBelieve == "defense" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                if ( player.stPassesToTotal != 0 )
                {
                    chkPasses = HowWasIt( player.stPassesToTotal, ( (float)player.stPassesComplete / (float)player.stPassesToTotal ) );
                    if ( chkPasses == 2 )
                    {
                        mngrFeels++;

                        if ( mngrBelieve == "throwing" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkPasses == -2 )
                    {
                        mngrFeels--;

                        if ( mngrBelieve == "throwing" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                if ( player.stPassesTotal != 0 )
                {
                    chkRPasses = HowWasIt( player.stPassesTotal, ( (float)player.stPassesCaught / (float)player.stPassesTotal ) );
                    if ( chkRPasses == 2 )
                    {
                        mngrFeels++;

                        if ( mngrBelieve == "catching" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkRPasses == -2 )
                    {
                        mngrFeels--;

                        if ( mngrBelieve == "catching" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                if ( player.stPassesVsTotal != 0 )
                {
                    chkPassDefense = HowWasIt( player.stPassesVsTotal, ( (float)player.stPassesDefended / (float)player.stPassesVsTotal ) );
                    if ( chkPassDefense == 2 )
                    {
                        mngrFeels++;

                        if ( mngrBelieve == "defense" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkPassDefense == -2 )
                    {
                        mngrFeels--;

                        if ( mngrBelieve == "defense" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                if ( player.stKicksTotal != 0 )
                {
                    chkKicks = HowWasIt( player.stKicksTotal, ( (float)player.stKicksMade / (float)player.stKicksTotal ) );
                    if ( chkKicks == 2 )
                    {
                        mngrFeels++;

                        if ( mngrBelieve == "kicking" )
                        {
                            usePractice = 1;
                        }
                    }
                    else if ( chkKicks == -2 )
                    {
                        mngrFeels--;

                        if ( mngrBelieve == "kicking" )
                        {
                            usePractice = -1;
                        }
                    }
                }
                Debug.Log( "manager feels: " + mngrFeels + "and values " + usePractice );
                // Same thresholds as for the first roster, but only the manager's attribute
                // changes.
                if ( mngrFeels >= 2 ) //manager is pleased with player
                {
                    ManagerFeels( mngrName, player.plyrName, 2 ); //change manager views, since feels strongly about it
                }
                else if ( mngrFeels <= -2 ) //manager is disappointed in how player sucked
                {
                    ManagerFeels( mngrName, player.plyrName, -2 ); //change manager views, since feels strongly about it
                }
                if ( usePractice == 1 )
                {
                    GetComponent<ChangePersonalities>().NoResultMngrAttribute( mngrName, player.plyrName, "kind", true ); //Coach is kind
                }
                else if ( usePractice == -1 ) //same
                {
                    GetComponent<ChangePersonalities>().NoResultMngrAttribute( mngrName, player.plyrName, "kind", false ); //Coach is not kind

                }
            }
        }
        // WritePress runs before SavePlayers is started, and SavePlayers goes on to start
        // SaveTeamInfo and, through that, the final reset.
        WritePress();
        StartCoroutine( SavePlayers() );
    }

    /// <summary>
    /// Grades a success ratio, with larger samples needed for the top grade. Examples: 12 tries at
    /// 0.83 gives 2; 6 tries at 0.83 gives 1; 4 tries at 0.0 gives -2; 4 tries at 0.4 gives -1; 20
    /// tries at 0.1 gives 0.
    /// </summary>
    int HowWasIt(int totalThings, float compPerc)
    {
        // The branches are checked in order, so 10 or more tries above 0.75 stops at the top grade
        // before the looser "somewhat effective" test.
        if(totalThings >= 10 && compPerc > 0.75f )
        {
            return 2; //extremely effective
        }
        else if( (totalThings >= 10 && compPerc > 0.5f) || (totalThings >= 5 && compPerc > 0.75f) )
        {
            return 1; //somewhat effective
        }
        else if( totalThings <= 5 && compPerc < 0.25f )
        {
            return -2; //not effective at all
        }
        else if( totalThings <= 5 && compPerc < 0.5f )
        {
            return -1; //not that effective
        }
        else
        {
            // This covers middling ratios, and it also covers NaN, because every comparison with
            // NaN is false.
            return 0; //nothing stood out
        }
    }

    /// <summary>
    /// Maps an extreme grade to a change in the manager's "kind" attribute and returns 1, -1 or 0.
    /// Any howPracticed other than 2 or -2 changes nothing and returns 0.
    /// </summary>
    int ManagerFeels(string mngrName, string plyrName, int howPracticed)
    {
        int manCares = 0;

        switch( howPracticed )
        {
            case 2: //if player is extremely effective...
                GetComponent<ChangePersonalities>().NoResultMngrAttribute( mngrName, plyrName, "kind", true ); //defaulted on Coach/ Coach is kind
                manCares = 1; //say manager cares about this stat
                break;
            case -2: //if player isn't effective at all...
                GetComponent<ChangePersonalities>().NoResultMngrAttribute( mngrName, plyrName, "kind", false ); //defaulted on Coach/ Coach is not kind
                manCares = -1; //say manager doesn't like this
                break;
        }

        return manCares; //returns if manager cares or not
    }

    /// <summary>
    /// Puts inactive players back into the team lists and then adds every player's per-game
    /// counters to their season totals before starting SaveTeamInfo.
    /// </summary>
    IEnumerator SavePlayers()
    {
        foreach ( clsPlayer player in inactivePlayers )
        {
            // Cancels the +1 games-played that the totals loop below gives every roster member, so
            // a player who sat out gains no game.
            player.stTtlGamesPlayed -= 1;
            // Counts down one game from an injury layoff.
            if ( player.plyrInjuredOut > 0 )
            {
                player.plyrInjuredOut -= 1;
            }
            else
            {
                // Reached when the layoff count is already zero, so this inactive player holds it
                // against their manager.
                Debug.Log( "Injury; likes manager less" );
                player.plyrAI.AINoResult( GetComponent<ChangePersonalities>().GetPlayerManager( player.plyrName ), "kind", false );
            }

            // Also clears the injury type when the countdown has just dropped from 1 to 0 in this
            // game.
            if ( player.plyrInjuredOut == 0 )
            {
                player.plyrInjuryType = "none";
            }

            // Zeroing the per-game counters first means the totals loops below add nothing for
            // this player except the offset game.
            player.stChoicesCorrect = 0;
            player.stChoicesTotal = 0;
            player.stKicksMade = 0;
            player.stKicksTotal = 0;
            player.stPassesCaught = 0;
            player.stPassesTotal = 0;
            player.stPassesComplete = 0;
            player.stPassesToTotal = 0;
            player.stPassesDefended = 0;
            player.stPassesVsTotal = 0;
            player.stPenalties = 0;
            player.stRunsComplete = 0;
            player.stRunsTotal = 0;
            player.stRunsDefended = 0;
            player.stRunsDefTotal = 0;
            player.stGamesPlayed = 0;
            player.stGoalsMade = 0;
            Debug.Log( player.plyrName + " " + player.plyrTeam );

            // Anyone whose team is not teamOne is placed in rabbitsPlayers, so the roster lists
            // grow until ReturnToCentral clears them.
            if ( player.plyrTeam == teamOne )
            {
                dotsPlayers.Add( player );
            }
            else
            {
                rabbitsPlayers.Add( player );
            }
        }
        // Adds each per-game counter to its matching season total; the two loops are identical
        // apart from the roster they read.
        foreach ( clsPlayer player in dotsPlayers )
        {
            player.stTtlGamesPlayed += 1;
            player.stTtlPassesCaught += player.stPassesCaught;
            player.stTtlPassesTotal += player.stPassesTotal;
            player.stTtlPassesComplete += player.stPassesComplete;
            player.stTtlPassesToTotal += player.stPassesToTotal;
            player.stTtlRunsComplete += player.stRunsComplete;
            player.stTtlRunsTotal += player.stRunsTotal;
            player.stTtlRunsDefended += player.stRunsDefended;
            player.stTtlRunsDefTotal += player.stRunsDefTotal;
            player.stTtlPassesDefended += player.stPassesDefended;
            player.stTtlPassesVsTotal += player.stPassesVsTotal;
            player.stTtlChoicesCorrect += player.stChoicesCorrect;
            player.stTtlChoicesTotal += player.stChoicesTotal;
            player.stTtlKicksMade += player.stKicksMade;
            player.stTtlKicksTotal += player.stKicksTotal;
            player.stTtlPenalties += player.stPenalties;
            player.stTtlGoalsMade += player.stGoalsMade;
        }
        foreach ( clsPlayer player in rabbitsPlayers )
        {
            player.stTtlGamesPlayed += 1;
            player.stTtlPassesCaught += player.stPassesCaught;
            player.stTtlPassesTotal += player.stPassesTotal;
            player.stTtlPassesComplete += player.stPassesComplete;
            player.stTtlPassesToTotal += player.stPassesToTotal;
            player.stTtlRunsComplete += player.stRunsComplete;
            player.stTtlRunsTotal += player.stRunsTotal;
            player.stTtlRunsDefended += player.stRunsDefended;
            player.stTtlRunsDefTotal += player.stRunsDefTotal;
            player.stTtlPassesDefended += player.stPassesDefended;
            player.stTtlPassesVsTotal += player.stPassesVsTotal;
            player.stTtlChoicesCorrect += player.stChoicesCorrect;
            player.stTtlChoicesTotal += player.stChoicesTotal;
            player.stTtlKicksMade += player.stKicksMade;
            player.stTtlKicksTotal += player.stKicksTotal;
            player.stTtlPenalties += player.stPenalties;
            player.stTtlGoalsMade += player.stGoalsMade;
        }

        // Waits one frame before the team file is written.
        yield return null;
        Debug.Log( "Here at Save in Game Sim" );
        StartCoroutine( SaveTeamInfo() );
    }

    /// <summary>
    /// Updates the teams XML for both sides of the game: the win, loss or tie count, this game's
    /// scores and the forfeit or penalty flags, then saves and resets.
    /// </summary>
    IEnumerator SaveTeamInfo()
    {
        yield return null; //this is so that no game sheet is printed until everything else is done
        // The file is read whole, decrypted, changed in memory and encrypted again on write, so
        // decryptData and encryptData must stay a matching pair.
        string myTblTeamInfo = File.ReadAllText( filePath  + "/xmltblTeams.xml" );
        myTblTeamInfo = decryptData( myTblTeamInfo );
        XElement xmlDoc;
        using ( StringReader reader = new StringReader( myTblTeamInfo ) )
        {
            xmlDoc = XElement.Load( reader );
        }
        // The query runs only when enumerated in the loop; every Team element whose teamName
        // equals teamOne is updated, and a missing teamName attribute makes .Value throw.
        IEnumerable<XElement> tempIDString =

            from Team in xmlDoc.Descendants( "Team" )
            where Team.Attribute( "teamName" ).Value == teamOne
            select Team;
        // teamOne is treated as the home side, so a higher home score counts as its win.
        foreach ( XElement d in tempIDString )
        {
            //teamWins, teamLosses, teamTies
            if ( finalScoreHome > finalScoreAway )
            {
                // Convert.ToInt32 throws on a non-numeric count, which would stop the save before
                // the file is written.
                int tempNumWins = Convert.ToInt32( d.Element( "teamWins" ).Value ) + 1;
                d.Element( "teamWins" ).Value = tempNumWins.ToString();
            }
            else if ( finalScoreAway > finalScoreHome )
            {
                int tempNumLoss = Convert.ToInt32( d.Element( "teamLosses" ).Value ) + 1;
                d.Element( "teamLosses" ).Value = tempNumLoss.ToString();
            }
            else
            {
                int tempNumTies = Convert.ToInt32( d.Element( "teamTies" ).Value ) + 1;
                d.Element( "teamTies" ).Value = tempNumTies.ToString();
            }
            // Game entries are matched by comparing the gameID attribute with gameNum rendered as
            // a string.
            IEnumerable<XElement> tempIDString2 =

                from Game in d.Descendants( "teamGames" )
                where Game.Attribute( "gameID" ).Value == gameNum.ToString()
                select Game;
            foreach ( XElement d2 in tempIDString2 )
            {
                // Both teams' game entries store the same home and away scores, not scores from
                // each team's own point of view.
                d2.Element( "scoreHomeTeam" ).Value = finalScoreHome.ToString();
                d2.Element( "scoreAwayTeam" ).Value = finalScoreAway.ToString();
                // Flags are only ever set to "true" here; a false flag leaves the stored value as
                // it was.
                if ( disapptHomePenalty )
                {
                    d2.Element( "disapptPenalty" ).Value = "true";
                }
                if ( forfeitHome )
                {
                    d2.Element( "forfeit" ).Value = "true";
                }
            }
        }

        //second team
        tempIDString =

            from Team in xmlDoc.Descendants( "Team" )
            where Team.Attribute( "teamName" ).Value == teamTwo
            select Team;
        // teamTwo is the away side, so the comparisons are reversed and its flags come from the
        // away penalty and forfeit fields.
        foreach ( XElement d in tempIDString )
        {
            //teamWins, teamLosses, teamTies
            if ( finalScoreHome < finalScoreAway )
            {
                int tempNumWins = Convert.ToInt32( d.Element( "teamWins" ).Value ) + 1;
                d.Element( "teamWins" ).Value = tempNumWins.ToString();
            }
            else if ( finalScoreAway < finalScoreHome )
            {
                int tempNumLoss = Convert.ToInt32( d.Element( "teamLosses" ).Value ) + 1;
                d.Element( "teamLosses" ).Value = tempNumLoss.ToString();
            }
            else
            {
                int tempNumTies = Convert.ToInt32( d.Element( "teamTies" ).Value ) + 1;
                d.Element( "teamTies" ).Value = tempNumTies.ToString();
            }
            IEnumerable<XElement> tempIDString2 =

                from Game in d.Descendants( "teamGames" )
                where Game.Attribute( "gameID" ).Value == gameNum.ToString()
                select Game;
            foreach ( XElement d2 in tempIDString2 )
            {
                d2.Element( "scoreHomeTeam" ).Value = finalScoreHome.ToString();
                d2.Element( "scoreAwayTeam" ).Value = finalScoreAway.ToString();
                if ( disapptAwayPenalty )
                {
                    d2.Element( "disapptPenalty" ).Value = "true";
                }
                if ( forfeitAway )
                {
                    d2.Element( "forfeit" ).Value = "true";
                }
            }
        }
        // The whole document is serialized and overwrites the file in one write after both teams
        // are updated.
        myTblTeamInfo = xmlDoc.ToString();
        myTblTeamInfo = encryptData( myTblTeamInfo );
        File.WriteAllText( filePath  + "/xmltblTeams.xml", myTblTeamInfo );
        // Reset runs only after the file has been written.
        ReturnToCentral();
    }

    /// <summary>
    /// Records a forfeited game without simulating it: it sets the matchup fields, sets a 0–50 loss
    /// for the forfeiting side and saves through SaveTeamInfo.
    /// </summary>
    public void ForfeitGame(int gNumber, string team1, string team2, string whichStadium, string teamName)
    {
        // Personality penalties apply only when the Dots forfeit, affecting the team's players,
        // the named coach and all managers.
        if ( teamName == "Dots" )
        {
            pressReleaseDots = "The Dots forfeited today's game. It's a day that will live in infamy.";
            //player personalities
            GetComponent<PlayerLoader>().ChangeTeamPersonality( "Dots", "minuRespect" );

            //coach personality
            GetComponent<CoachXMLAIInterface>().ChangeCoachAI( "Coach Christine Uno", "kind", false );
            GetComponent<CoachXMLAIInterface>().ChangeCoachAI( "Coach Christine Uno", "distrustful", true );
            GetComponent<CoachXMLAIInterface>().ChangeCoachAI( "Coach Christine Uno", "helpfulness", false );

            //manager personality
            GetComponent<ManagerLoader>().MinuRespectAll();
        }

        // These fields are what SaveTeamInfo reads, so they must be set before it is started.
        teamOne = team1;
        teamTwo = team2;
        stadiumName = whichStadium;
        gameNum = gNumber;
        Debug.Log( "gameNumber: " + gameNum );
        // Only game numbers 1 to 4 change the splash image; any other number leaves the current
        // sprite in place.
        switch ( gameNum )
        {
            case 1:
                imgGameSplash.GetComponent<Image>().sprite = Resources.Load<Sprite>( "12_day_long_traffic_jam_china_t" );
                break;
            case 2:
                imgGameSplash.GetComponent<Image>().sprite = Resources.Load<Sprite>( "airplane" );
                break;
            case 3:
                imgGameSplash.GetComponent<Image>().sprite = Resources.Load<Sprite>( "car_accident" );
                break;
            case 4:
                imgGameSplash.GetComponent<Image>().sprite = Resources.Load<Sprite>( "hospital_pov" );
                break;
        }

        // Any teamName that does not equal teamOne is treated as the away side forfeiting.
        if ( teamOne == teamName )
        {
            finalScoreHome = 0.0f;
            finalScoreAway = 50.0f;
            forfeitHome = true;
        }
        else
        {
            finalScoreAway = 0.0f;
            finalScoreHome = 50.0f;
            forfeitAway = true;
        }
        Debug.Log( "Here at forfeit game" );
        // Skips KeepStats and SavePlayers, so no player stats or season totals change for a
        // forfeit.
        StartCoroutine( SaveTeamInfo() );
    }

    /// <summary>
    /// Saves and re-initialises personality data for the rabbitsPlayers entries at indexes 3 and 4,
    /// so that list must hold at least five players.
    /// </summary>
    void SavePersonalities()
    {
        rabbitsPlayers[ 3 ].plyrAI.SavePersonalityAndInit();
        rabbitsPlayers[ 4 ].plyrAI.SavePersonalityAndInit();
    }

    /// <summary>
    /// Logs each player's catching attribute for both rosters.
    /// </summary>
    void PrintPlayerAtts()
    {
        foreach ( clsPlayer player in dotsPlayers )
        {
            Debug.Log( "<b><i>" + player.plyrName + ":</i></b>\n" );
            Debug.Log( "plyrCatching: " + player.plyrCatching + "\n" );
        }

        foreach ( clsPlayer player in rabbitsPlayers )
        {
            Debug.Log( "<b><i>" + player.plyrName + ":</i></b>\n" );
            Debug.Log( "plyrCatching: " + player.plyrCatching + "\n" );
        }
    }

    /// <summary>
    /// Adds both names to notInTeam with no duplicate check; the list is emptied again in
    /// ReturnToCentral.
    /// </summary>
    public void NotPlayingStorage(string npteam1, string npteam2)
    {
        notInTeam.Add( npteam1 );
        notInTeam.Add( npteam2 );
    }

    /// <summary>
    /// Clears every per-game list, counter and flag so the next simulation starts from empty state,
    /// then hands the Dots press release to StartGameSim.
    /// </summary>
    private void ReturnToCentral()
    {
        dotsPlayers.Clear();
        rabbitsPlayers.Clear();
        importPlayers.Clear();
        notInTeam.Clear();
        inactivePlayers.Clear();
        loadScene = false;
        contHomeScore.Clear();
        contAwayScore.Clear();
        timeOfScore.Clear();
        whoScored.Clear();
        scoreType.Clear();
        highNum = 0;
        attemptFKick.Clear();
        timeFKickAttmpt.Clear();
        justKick = false;
        justKick2 = false;
        // The info text color is set back to black for the next game.
        infoText.color = Color.black;
        disapptHomePenalty = false;
        disapptAwayPenalty = false;
        forfeitHome = false;
        forfeitAway = false;
        scoresByFoul = 0;
        // pressReleaseDots is not cleared above, so its current text is what EndGame receives.
        GetComponent<StartGameSim>().EndGame( pressReleaseDots );
    }
}
