/*
 * Simulates one match between the Dots and the Rabbits as a Unity coroutine with two balls in play
 * at once. Each team starts on offence with one ball, and each ball is moved by three role fields:
 * the carrier, the first receiver and the second receiver. These fields are re-pointed after every
 * play. Each loop pass waits one frame, settles one play on ball one, then one on ball two, then
 * takes 100 off the clock. A play is a kick, a run or a pass, chosen from ratings, personality
 * values and the DoTheRightThing and WhatDoIDo override, then settled by the check methods and
 * CheckFoul. Scoring flags let one ball's result change points on the other, and every score
 * change is appended to the parallel score lists.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using Random = System.Random;

public partial class GameSimmer : MonoBehaviour
{
    /// <summary>
    /// Drives the whole match and only runs when stepped as a coroutine. It needs dotsPlayers and
    /// rabbitsPlayers to hold at least six players each, since ball one is staffed from indices 0
    /// to 2 and ball two from indices 3 to 5. The score totals are locals, so the rest of the class
    /// sees them only through the score lists during play and through finalScoreHome and
    /// finalScoreAway at the end.
    /// </summary>
    IEnumerator GameSimulation()
    {
        // Field position of ball one, counted for whichever side holds it. Each successful run or
        // pass lowers it by 10, and 0 or below is a goal, so from the starting 30 three straight
        // successes score.
        int ballAt = 30;
        // Result of the latest play on ball one. The kick, run and pass paths each assign it
        // before the outcome block reads it, so a value left from the previous pass never decides
        // a play.
        bool success = false;
        // Set only by the kick path. It routes the outcome block to the 1-point kick scoring or
        // the missed-kick record instead of field movement, and both of those branches set it back
        // to false.
        bool isKick = false;
        // Tested against the exact literal "Dots". Any other value, not just "Rabbits", sends ball
        // one down the Rabbits branch.
        String teamWithBall = "Dots";

        // Ball two keeps its own copies of the same four pieces of state. It starts with the
        // Rabbits in possession, so each team opens on offence with one ball.
        int ballAt2 = 30;
        bool success2 = false;
        bool isKick2 = false;
        String teamWithBall2 = "Rabbits";

        // Ball one opens with the Dots' first trio. These three fields are the only link between
        // ball one and its players, and every play rotates or replaces them in place.
        plyrWBall = dotsPlayers[0];
        plyrRBall = dotsPlayers[1];
        plyrR2Ball = dotsPlayers[2];

        // Ball two opens with the Rabbits' second trio. Every later reset of ball two also uses
        // indices 3 to 5 of a roster, while ball one's resets use 0 to 2.
        plyrWBall2 = rabbitsPlayers[3];
        plyrRBall2 = rabbitsPlayers[4];
        plyrR2Ball2 = rabbitsPlayers[5];

        // Scores are floats because the cross-ball rules below subtract halves of a score (0.5 for
        // a kick and 1.5 for a goal), so running totals can be fractional.
        float scoreDots = 0;
        float scoreRabbits = 0;
        // The clock counts down from 1800 in steps of 100. The step is taken once per loop pass,
        // after both balls have played.
        timeLeft = 1800;

        Debug.LogError("Score: " + teamOne + " " + scoreDots + ", " + teamTwo + " " + scoreRabbits);

        // contHomeScore, contAwayScore, whoScored, scoreType and timeOfScore are appended together
        // and read as rows of one event each. The opening row holds 0 to 0, the marker "begin
        // game", type -1 and the full clock. Goals later add type 3, made kicks type 1, and the
        // end of the method adds a type 0 row.
        contHomeScore.Add(scoreDots);
        contAwayScore.Add(scoreRabbits);
        whoScored.Add("begin game");
        scoreType.Add(-1);
        timeOfScore.Add(timeLeft);

        // The test is strictly greater than zero, so with 1800 and steps of 100 the loop runs
        // exactly 18 times and leaves timeLeft at 0 for the closing row.
        while (timeLeft > 0)
        {

            // The yield comes before any play, so the match is spread over frames, with one pass
            // per frame, instead of finishing inside a single call.
            yield return null;

            //ball 1
            Debug.LogWarning("***** Ball One *****");

            // Ball one's own score flags are cleared only here, just before ball one plays. For
            // the rest of this pass, including ball two's play, they describe what ball one did
            // this pass. The ball-two flags are still holding ball two's result from the previous
            // pass when ball one reads them below.
            justScoredDG = false;
            justScoredDK = false;
            justScoredRG = false;
            justScoredRK = false;

            // The Dots hold ball one. This branch and the Rabbits branch that follows run the same
            // steps with the two teams' roles, scores, flags and rosters swapped.
            if (teamWithBall == "Dots")
            {
                Debug.Log(plyrWBall.plyrName + " has the ball at the " + ballAt);

                //(plyrIntelligence - 0.5) + (efficiency/4 - 0.5)/5 = adjust right move score
                float intAdj = plyrWBall.plyrIntelligence - 0.5f;
                // Worked example: intelligence 0.6 and an efficiency result of 4 give intAdj 0.1
                // and effAdj (1 - 0.5) / 5 = 0.1, so rightMove is 0.95. An efficiency result of 2
                // makes effAdj exactly 0.
                float effAdj = ((plyrWBall.plyrAI.AIReturnResult("Default", "efficiency", false, true) * 0.25f) - 0.5f) / 5;
                float rightMove = 0.75f + intAdj + effAdj;
                Debug.LogWarning("rightMove: " + rightMove + ": 0.75f + " + intAdj + " + " + effAdj);
                // Only the upper end is capped, at 1. No lower bound is applied before the value
                // reaches DoTheRightThing.
                if (rightMove > 1)
                {
                    rightMove = 1;
                }
                // When DoTheRightThing returns false, WhatDoIDo supplies an override. 0 forces a
                // kick, 1 forces a run and 2 pushes a pass to the first receiver. The starting -1
                // means no override and lets the usual rules decide.
                bool rightThing = DoTheRightThing(rightMove);
                int whichThing = -1;
                if (rightThing == false)
                {
                    whichThing = WhatDoIDo();
                    // Every decision adds to the carrier's stChoicesTotal. Only decisions where
                    // DoTheRightThing returned true also add to stChoicesCorrect, so their ratio
                    // is the carrier's rate of right choices.
                    plyrWBall.stChoicesTotal += 1;
                }
                else
                {
                    plyrWBall.stChoicesCorrect += 1;
                    plyrWBall.stChoicesTotal += 1;
                }
                Debug.Log("whichThing: " + whichThing);

                // The kicking rating loses 0.2 for each 10 beyond the first. At the 10 nothing is
                // taken off, at the starting 30 it loses 0.4, and at the 50, the farthest point
                // reached after a turnover at the 10, it loses 0.8. Float division means the 25
                // would cost 0.3.
                float kickChance = plyrWBall.plyrKicking - (((ballAt / 10f) - 1) * 0.2f);

                // justKick is raised when any ball-two flag shows a score on the previous pass. It
                // stays raised only while this ball's decision and roll are made and is lowered
                // again right after the play is settled.
                if((justScoredDG2 == true) || (justScoredDK2 == true) || (justScoredRG2 == true) || (justScoredRK2 == true))
                {
                    justKick = true;
                }

                // ShouldIKick receives the holding team's score first and the opponent's second;
                // the Rabbits branch passes them the other way round. It is always called first,
                // and whichThing 0 still forces the kick when it says no.
                if ((ShouldIKick(scoreDots, scoreRabbits, timeLeft, kickChance, ballAt)) || (whichThing == 0))
                {
                    // The kick path never calls CheckFoul, so aFoul stays at the 0 it was reset to
                    // after the previous play. That keeps the later code-3 tests from firing on a
                    // kick.
                    success = CheckKickSuccess(kickChance);
                    isKick = true;
                }
                else
                {

                    // Distrust and kindness toward each receiver, plus a general selfishness
                    // value, are read once here. They are reused by both the run test and the
                    // receiver choice; the CharAttSingleValueTool calls in between only feed the
                    // log.
                    int myDistrust = plyrWBall.plyrAI.AIReturnResult(plyrRBall.plyrName, "distrustful", false, true);
                    Debug.Log("value of " + plyrWBall.plyrName + " myDistrust: " + myDistrust);
                    int myDistrust2 = plyrWBall.plyrAI.AIReturnResult(plyrR2Ball.plyrName, "distrustful", false, true);
                    Debug.Log("value of " + plyrWBall.plyrName + " myDistrust2: " + myDistrust2);
                    Debug.Log("value of " + plyrWBall.plyrName + " distrustful: " + plyrWBall.plyrAI.CharAttSingleValueTool("distrustful"));
                    int mySelfishness = plyrWBall.plyrAI.AIReturnResult("Default", "selfishness", false, true);
                    Debug.Log("value of " + plyrWBall.plyrName + " mySelfishness: " + mySelfishness);
                    Debug.Log("value of " + plyrWBall.plyrName + " selfishness: " + plyrWBall.plyrAI.CharAttSingleValueTool("selfishness"));
                    int myKindness = plyrWBall.plyrAI.AIReturnResult(plyrRBall.plyrName, "kind", false, true);
                    Debug.Log("value of " + plyrWBall.plyrName + " myKindness1: " + myKindness);
                    int myKindness2 = plyrWBall.plyrAI.AIReturnResult(plyrR2Ball.plyrName, "kind", false, true);
                    Debug.Log("value of " + plyrWBall.plyrName + " myKindness2: " + myKindness2);
                    Debug.Log("value of " + plyrWBall.plyrName + " overall kindness: " + plyrWBall.plyrAI.CharAttSingleValueTool("kind"));

                    // Because && binds tighter than ||, this reads as one of four cases: the run
                    // score beats both pass chances, distrust of both receivers is above 2,
                    // selfishness is above 2, or a run is forced. The run score is strength plus
                    // 0.5 minus the carrier's defender's strength. Example: strength 0.7 against
                    // 0.4 gives 0.8, which beats a pass chance of 0.55 from passing 0.6, catching
                    // 0.5 and defence 0.5.
                    if (((plyrWBall.plyrStrength + (0.5f - FindDefender(plyrWBall.plyrName).plyrStrength)) > (((plyrWBall.plyrPassing + plyrRBall.plyrCatching) / 2) + (0.5f - FindDefender(plyrRBall.plyrName).plyrPassingD))
                        && (plyrWBall.plyrStrength + (0.5f - FindDefender(plyrWBall.plyrName).plyrStrength)) > (((plyrWBall.plyrPassing + plyrR2Ball.plyrCatching) / 2) + (0.5f - FindDefender(plyrR2Ball.plyrName).plyrPassingD)))
                        || ((myDistrust > 2)) && ((myDistrust2 > 2)) || (mySelfishness > 2) || (whichThing == 1))
                    {
                        // The run's odds come only from the carrier's strength and his defender's
                        // strength. The foul roll that follows can override the result either way.
                        success = CheckRunSuccess(plyrWBall.plyrStrength, FindDefender(plyrWBall.plyrName).plyrStrength);
                        // CheckFoul's code overrides the roll. Code 1 makes the play fail with an
                        // offensive penalty, and code 2 makes it succeed with a defensive penalty.
                        // Code 3 makes it fail with penalties on both sides and no change of
                        // possession. Any other value leaves the roll as it was.
                        aFoul = CheckFoul(plyrWBall);
                        if (aFoul == 1)
                        {
                            success = false;
                        }
                        if (aFoul == 2)
                        {
                            success = true;
                        }
                        if (aFoul == 3)
                        {
                            success = false;
                        }

                        if(success == true)
                        {
                            // Under code 2 the gain is still awarded, but no run is counted. The
                            // defender takes the penalty, and potentialScore becomes the literal
                            // "foul", which is what gets recorded as the scorer if this gain
                            // reaches the goal.
                            if (aFoul != 2)
                            {
                                plyrWBall.stRunsComplete += 1;
                                plyrWBall.stRunsTotal += 1;
                                FindDefender(plyrWBall.plyrName).stRunsDefTotal += 1;

                                // potentialScore holds the name to credit if the next gain is a
                                // goal. It is a single field that plays on both balls write, and
                                // it is cleared only when a goal row is recorded.
                                potentialScore = plyrWBall.plyrName;
                            } else
                            {
                                FindDefender(plyrWBall.plyrName).stPenalties += 1;
                                potentialScore = "foul";
                                Debug.Log("penalty on defense, " + FindDefender(plyrWBall.plyrName).plyrName);
                            }
                        }
                        else
                        {
                            // A failed run with no foul counts as an attempt for the carrier and
                            // as a defended run for his defender. Codes 1 and 3 charge penalties
                            // instead and leave the run totals untouched.
                            if ((aFoul != 1) && (aFoul != 3))
                            {
                                plyrWBall.stRunsTotal += 1;
                                FindDefender(plyrWBall.plyrName).stRunsDefended += 1;
                                FindDefender(plyrWBall.plyrName).stRunsDefTotal += 1;
                            } else
                            {
                                if(aFoul == 1)
                                {
                                    // Code 1 charges only the carrier. Code 3 charges the carrier
                                    // and his defender.
                                    plyrWBall.stPenalties += 1;
                                    Debug.Log("penalty on offense, " + plyrWBall.plyrName);
                                } else if (aFoul == 3)
                                {
                                    plyrWBall.stPenalties += 1;
                                    FindDefender(plyrWBall.plyrName).stPenalties += 1;
                                }
                            }

                            // Except under code 3, each role field is handed to the player
                            // FindDefender matches to its current holder, so the same pairing that
                            // supplied the ratings takes over. Under code 3 the roles stay as they
                            // were.
                            if (aFoul != 3)
                            {
                                plyrWBall = FindDefender(plyrWBall.plyrName);
                                plyrRBall = FindDefender(plyrRBall.plyrName);
                                plyrR2Ball = FindDefender(plyrR2Ball.plyrName);
                            }
                        }

                    }
                    else
                    {

                        // These are the same pass-chance formulas used in the run test, computed
                        // again for the receiver choice. A higher value means a better lane: the
                        // passer and receiver average, plus 0.5, minus that receiver's defender's
                        // passing defence.
                        float chance1 = ((plyrWBall.plyrPassing + plyrRBall.plyrCatching) / 2) + (0.5f - FindDefender(plyrRBall.plyrName).plyrPassingD);
                        float chance2 = ((plyrWBall.plyrPassing + plyrR2Ball.plyrCatching) / 2) + (0.5f - FindDefender(plyrR2Ball.plyrName).plyrPassingD);
                        Debug.Log("1st Receiver (" + plyrRBall.plyrName + ") chance: " + chance1 + "; 2nd Receiver (" + plyrR2Ball.plyrName + ") chance: " + chance2);

                        // This groups as four cases: chance1 within 0.2 of chance2 with less
                        // distrust of receiver one, chance1 strictly higher, equal distrust with
                        // more kindness to receiver one, or a forced pass. Otherwise receiver two
                        // gets the ball. Example: chances 0.6 and 0.7 with distrust 1 and 3 pick
                        // receiver one, because 0.6 > 0.5 and 1 < 3. With distrust 3 and 1,
                        // receiver two is picked.
                        if ((((chance1 > (chance2 - 0.2f))) && (myDistrust < myDistrust2)) || (chance1 > chance2) || (myDistrust == myDistrust2) && (myKindness > myKindness2) || (whichThing == 2))
                        {
                            // The catch depends on the passer's passing, the receiver's catching
                            // and the receiver's defender's passing defence. The foul roll is then
                            // made for the receiver, not the passer.
                            success = CheckPassSuccess(plyrWBall.plyrPassing, plyrRBall.plyrCatching, FindDefender(plyrRBall.plyrName).plyrPassingD);
                            aFoul = CheckFoul(plyrRBall);
                            if (aFoul == 1)
                            {
                                success = false;
                            }
                            if (aFoul == 2)
                            {
                                success = true;
                            }
                            if (aFoul == 3)
                            {
                                success = false;
                            }

                            if (success == true)
                            {
                                if (aFoul != 2)
                                {
                                    // A clean completion calls AINoResult on the passer's AI for
                                    // this receiver with false, and a clean miss calls it with
                                    // true. Fouled plays make no such call.
                                    plyrWBall.plyrAI.AINoResult(plyrRBall.plyrName, "distrustful", false);
                                    Debug.Log(plyrWBall.plyrName + " distrust levels (generally): " + plyrWBall.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall.plyrName + " trust facet (adjustment with receiver1): " + plyrWBall.plyrAI.CharVsOnePlayerValTool(plyrRBall.plyrName, "Trust"));
                                    // The passer is credited with a completion and an attempt, the
                                    // receiver with a catch and a target, and the receiver's
                                    // defender with a pass faced but not defended.
                                    plyrWBall.stPassesComplete += 1;
                                    plyrWBall.stPassesToTotal += 1;
                                    plyrRBall.stPassesCaught += 1;
                                    plyrRBall.stPassesTotal += 1;
                                    FindDefender(plyrRBall.plyrName).stPassesVsTotal += 1;

                                    potentialScore = plyrRBall.plyrName;
                                }
                                else
                                {
                                    FindDefender(plyrRBall.plyrName).stPenalties += 1;
                                    potentialScore = "foul";
                                    Debug.Log("penalty on defense, " + FindDefender(plyrRBall.plyrName).plyrName);
                                }
                                // The receiver now carries the ball and the passer drops into the
                                // first-receiver slot, while the second receiver stays put. This
                                // also runs under code 2, so a defensive foul still hands the ball
                                // on.
                                tempPlyr = plyrWBall;
                                plyrWBall = plyrRBall;
                                plyrRBall = tempPlyr;
                            }
                            else
                            {
                                // Only a foul-free incompletion counts as defended. Codes 1 and 3
                                // charge penalties instead and leave all pass totals alone.
                                if ((aFoul != 1) && (aFoul != 3))
                                {
                                    plyrWBall.plyrAI.AINoResult(plyrRBall.plyrName, "distrustful", true);
                                    Debug.Log(plyrWBall.plyrName + " distrust levels (generally): " + plyrWBall.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall.plyrName + " trust facet (adjustment with receiver1): " + plyrWBall.plyrAI.CharVsOnePlayerValTool(plyrRBall.plyrName, "Trust"));
                                    plyrWBall.stPassesToTotal += 1;
                                    plyrRBall.stPassesTotal += 1;
                                    FindDefender(plyrRBall.plyrName).stPassesDefended += 1;
                                    FindDefender(plyrRBall.plyrName).stPassesVsTotal += 1;
                                }
                                else
                                {
                                    if(aFoul == 1)
                                    {
                                        plyrRBall.stPenalties += 1;
                                        Debug.Log("penalty on offense, " + plyrRBall.plyrName);
                                    } else if (aFoul == 3)
                                    {
                                        plyrRBall.stPenalties += 1;
                                        FindDefender(plyrRBall.plyrName).stPenalties += 1;
                                    }
                                }

                                // On a turnover the intended receiver's defender takes the ball,
                                // the passer's defender becomes first receiver and the other
                                // receiver's defender becomes second. Under code 3, passer and
                                // receiver swap as on a completion, so the same team keeps the
                                // ball without it moving.
                                if (aFoul != 3)
                                {
                                    tempPlyr = plyrWBall;
                                    plyrWBall = FindDefender(plyrRBall.plyrName);
                                    plyrRBall = FindDefender(tempPlyr.plyrName);
                                    plyrR2Ball = FindDefender(plyrR2Ball.plyrName);
                                } else
                                {
                                    tempPlyr = plyrWBall;
                                    plyrWBall = plyrRBall;
                                    plyrRBall = tempPlyr;
                                }
                            }
                        }
                        else
                        {
                            // This is the second-receiver path. It repeats the first-receiver
                            // steps with plyrR2Ball in place of plyrRBall, and plyrRBall is left
                            // untouched on a completion.
                            success = CheckPassSuccess(plyrWBall.plyrPassing, plyrR2Ball.plyrCatching, FindDefender(plyrR2Ball.plyrName).plyrPassingD);
                            aFoul = CheckFoul(plyrR2Ball);
                            if (aFoul == 1)
                            {
                                success = false;
                            }
                            if (aFoul == 2)
                            {
                                success = true;
                            }
                            if (aFoul == 3)
                            {
                                success = false;
                            }

                            if (success == true)
                            {
                                // A clean catch by the second receiver makes him the player whose
                                // name a goal would record. Under code 2 the defender is charged
                                // and "foul" is recorded instead.
                                if (aFoul != 2)
                                {
                                    plyrWBall.plyrAI.AINoResult(plyrR2Ball.plyrName, "distrustful", false);
                                    Debug.Log(plyrWBall.plyrName + " distrust levels (generally): " + plyrWBall.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall.plyrName + " trust facet (adjustment with receiver2): " + plyrWBall.plyrAI.CharVsOnePlayerValTool(plyrR2Ball.plyrName, "Trust"));
                                    plyrWBall.stPassesComplete += 1;
                                    plyrWBall.stPassesToTotal += 1;
                                    plyrR2Ball.stPassesCaught += 1;
                                    plyrR2Ball.stPassesTotal += 1;
                                    FindDefender(plyrR2Ball.plyrName).stPassesVsTotal += 1;

                                    potentialScore = plyrR2Ball.plyrName;
                                }
                                else
                                {
                                    FindDefender(plyrR2Ball.plyrName).stPenalties += 1;
                                    potentialScore = "foul";
                                    Debug.Log("penalty on defense, " + FindDefender(plyrR2Ball.plyrName).plyrName);
                                }
                                // The second receiver takes the ball and the passer moves into the
                                // second-receiver slot, so the first receiver keeps his place for
                                // the next play.
                                tempPlyr = plyrWBall;
                                plyrWBall = plyrR2Ball;
                                plyrR2Ball = tempPlyr;
                            }
                            else
                            {
                                // A foul-free incompletion to the second receiver counts as
                                // defended by that receiver's defender and lowers trust through
                                // AINoResult with true.
                                if ((aFoul != 1) && (aFoul != 3))
                                {
                                    plyrWBall.plyrAI.AINoResult(plyrR2Ball.plyrName, "distrustful", true);
                                    Debug.Log(plyrWBall.plyrName + " distrust levels (generally): " + plyrWBall.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall.plyrName + " trust facet (adjustment with receiver2): " + plyrWBall.plyrAI.CharVsOnePlayerValTool(plyrR2Ball.plyrName, "Trust"));
                                    plyrWBall.stPassesToTotal += 1;
                                    plyrR2Ball.stPassesTotal += 1;
                                    FindDefender(plyrR2Ball.plyrName).stPassesDefended += 1;
                                    FindDefender(plyrR2Ball.plyrName).stPassesVsTotal += 1;
                                }
                                else
                                {
                                    // These are two separate tests rather than the else-if used on
                                    // the first-receiver path. Since aFoul holds a single value,
                                    // they behave the same.
                                    if(aFoul == 1)
                                    {
                                        plyrR2Ball.stPenalties += 1;
                                        Debug.Log("penalty on offense, " + plyrR2Ball.plyrName);
                                    }
                                    if(aFoul == 3)
                                    {
                                        plyrR2Ball.stPenalties += 1;
                                        FindDefender(plyrR2Ball.plyrName).stPenalties += 1;
                                    }
                                }

                                // On a turnover the second receiver's defender takes the ball, the
                                // passer's defender fills the second slot and the first receiver's
                                // defender fills the first. Code 3 keeps the ball with the same
                                // team by swapping passer and second receiver.
                                if (aFoul != 3)
                                {
                                    tempPlyr = plyrWBall;
                                    plyrWBall = FindDefender(plyrR2Ball.plyrName);
                                    plyrR2Ball = FindDefender(tempPlyr.plyrName);
                                    plyrRBall = FindDefender(plyrRBall.plyrName);
                                } else
                                {
                                    tempPlyr = plyrWBall;
                                    plyrWBall = plyrR2Ball;
                                    plyrR2Ball = tempPlyr;
                                }
                            }
                        }
                    }

                }

                // Lowered as soon as the play is settled, so the flag covers only this ball's
                // decision and roll.
                justKick = false;

                // The outcome is applied from the success and isKick values left by whichever path
                // ran.
                if (success == true)
                {
                    if (isKick == false)
                    {
                        // Only runs and passes move the ball, by 10 per success, and a code 2
                        // success counts as one.
                        ballAt -= 10;
                        if (ballAt <= 0)
                        {
                            // A goal is worth 3. It raises justScoredDG, which ball two reads
                            // later in this same pass.
                            scoreDots += 3;
                            justScoredDG = true;
                            // At most one bonus applies, checked in this order, and the flag used
                            // is cleared so it cannot feed a second bonus. A recent Dots score on
                            // ball two adds 6 after a goal or 4 after a kick. A recent Rabbits
                            // score instead takes half of each side's latest score off both.
                            // Example: Dots at 3 from a ball-two goal, then this goal, gives 3 + 3
                            // + 6 = 12.
                            if (justScoredDG2 == true)
                            {
                                Debug.Log("double score 6!");
                                scoreDots += 6;
                                justScoredDG2 = false;
                            }
                            else if (justScoredDK2 == true)
                            {
                                Debug.Log("double score 4!");
                                scoreDots += 4;
                                justScoredDK2 = false;
                            }
                            else if (justScoredRG2 == true)
                            {
                                Debug.Log("subtract half!");
                                // Half of this 3-point goal comes off the Dots, and half of the
                                // Rabbits' 3-point goal on ball two comes off the Rabbits.
                                scoreDots -= 1.5f;
                                scoreRabbits -= 1.5f;
                                justScoredRG2 = false;
                            }
                            else if (justScoredRK2 == true)
                            {
                                Debug.Log("subtract half!");
                                scoreDots -= 1.5f;
                                // Half of this goal comes off the Dots, and half of the Rabbits'
                                // 1-point kick comes off the Rabbits.
                                scoreRabbits -= 0.5f;
                                justScoredRK2 = false;
                            }

                            Debug.LogError("Score: " + teamOne + " " + scoreDots + ", " + teamTwo + " " + scoreRabbits);

                            // One row is written per goal, after the bonus, so the stored totals
                            // include it. The scorer is taken from potentialScore and the type is
                            // 3.
                            contHomeScore.Add(scoreDots);
                            contAwayScore.Add(scoreRabbits);
                            timeOfScore.Add(timeLeft);

                            whoScored.Add(potentialScore);
                            scoreType.Add(3);
                            // Cleared after the goal row is written so the name is not credited to
                            // a later goal.
                            potentialScore = string.Empty;
                            // After a Dots goal, the Rabbits restart ball one at the 30 with their
                            // first trio.
                            teamWithBall = "Rabbits";
                            ballAt = 30;
                            plyrWBall = rabbitsPlayers[0];
                            plyrRBall = rabbitsPlayers[1];
                            plyrR2Ball = rabbitsPlayers[2];
                        }
                    }
                    else
                    {
                        // A made kick is worth 1 and records the kicker directly rather than
                        // potentialScore. whoScored and scoreType are appended before the bonus
                        // and the score lists after it, which still gives one row per made kick.
                        plyrWBall.stKicksMade += 1;
                        plyrWBall.stKicksTotal += 1;
                        scoreDots += 1;
                        justScoredDK = true;
                        whoScored.Add(plyrWBall.plyrName);
                        scoreType.Add(1);

                        // This is the same bonus chain as for a goal with smaller amounts: 4 after
                        // a Dots goal and 2 after a Dots kick. After a recent Rabbits score, the
                        // Dots lose 0.5 (half this kick) and the Rabbits lose 1.5 or 0.5 (half of
                        // their goal or kick).
                        if (justScoredDG2 == true)
                        {
                            Debug.Log("double score 4!");
                            scoreDots += 4;
                            justScoredDG2 = false;
                        }
                        else if (justScoredDK2 == true)
                        {
                            Debug.Log("double score 2!");
                            scoreDots += 2;
                            justScoredDK2 = false;
                        }
                        else if (justScoredRG2 == true)
                        {
                            Debug.Log("subtract half!");
                            scoreDots -= 0.5f;
                            scoreRabbits -= 1.5f;
                            justScoredRG2 = false;
                        }
                        else if (justScoredRK2 == true)
                        {
                            Debug.Log("subtract half!");
                            scoreDots -= 0.5f;
                            scoreRabbits -= 0.5f;
                            justScoredRK2 = false;
                        }

                        Debug.LogError("Score: " + teamOne + " " + scoreDots + ", " + teamTwo + " " + scoreRabbits);

                        contHomeScore.Add(scoreDots);
                        contAwayScore.Add(scoreRabbits);
                        timeOfScore.Add(timeLeft);

                        // isKick is lowered here so the next play on ball one starts as a non-kick
                        // unless the kick path is taken again.
                        isKick = false;
                        // After a made kick, possession passes to the Rabbits at the 30, just as
                        // after a goal.
                        teamWithBall = "Rabbits";
                        ballAt = 30;
                        plyrWBall = rabbitsPlayers[0];
                        plyrRBall = rabbitsPlayers[1];
                        plyrR2Ball = rabbitsPlayers[2];
                    }
                }
                else
                {
                    // A failed run or pass under code 3 leaves everything as the foul left it. Any
                    // other miss mirrors the position as 60 minus ballAt, so the Rabbits take over
                    // at the 30 from the 30, the 40 from the 20 and the 50 from the 10.
                    if (isKick == false)
                    {
                        if (aFoul != 3)
                        {
                            plyrWBall = rabbitsPlayers[0];
                            plyrRBall = rabbitsPlayers[1];
                            plyrR2Ball = rabbitsPlayers[2];
                            teamWithBall = "Rabbits";
                            ballAt = 30 + (30 - ballAt);
                        }

                    } else
                    {
                        // A missed kick is logged with the kicker's name and the clock, counted as
                        // an attempt, and then turns the ball over with the same mirrored
                        // position.
                        attemptFKick.Add(plyrWBall.plyrName);
                        timeFKickAttmpt.Add(timeLeft);
                        plyrWBall.stKicksTotal += 1;
                        isKick = false;
                        plyrWBall = rabbitsPlayers[0];
                        plyrRBall = rabbitsPlayers[1];
                        plyrR2Ball = rabbitsPlayers[2];
                        teamWithBall = "Rabbits";
                        ballAt = 30 + (30 - ballAt);
                    }
                    
                    // Both kinds of miss pass through here. Except under code 3, the Rabbits end
                    // up holding ball one with their first trio. Under code 3 the Dots keep ball
                    // one at the same spot, with roles as the foul left them.
                    if (aFoul != 3)
                    {
                        Debug.Log("Ball goes over to Rabbits at the " + ballAt);
                        isKick = false;
                        plyrWBall = rabbitsPlayers[0];
                        plyrRBall = rabbitsPlayers[1];
                        plyrR2Ball = rabbitsPlayers[2];
                        teamWithBall = "Rabbits";
                    } else
                    {
                        Debug.Log("Multiple penalties! Still Dots' ball at the " + ballAt);
                    }
                }

                // aFoul is one field used by both balls, so it is zeroed after each play before
                // the other ball or a later kick reads it.
                aFoul = 0;
            }
            else
            {
                // The Rabbits hold ball one. Every step mirrors the Dots branch, with the Rabbits'
                // score passed first to ShouldIKick and the Rabbits' flags and the Dots' roster
                // used when the ball changes hands.
                Debug.Log(plyrWBall.plyrName + " has the ball at the " + ballAt);

                //(plyrIntelligence - 0.5) + (efficiency/4 - 0.5)/5 = adjust right move score
                float intAdj = plyrWBall.plyrIntelligence - 0.5f;
                // An efficiency result e enters as (e / 4 - 0.5) / 5, so e = 0 costs 0.1 and e = 4
                // adds 0.1 to the 0.75 base, on top of intelligence minus 0.5.
                float effAdj = ((plyrWBall.plyrAI.AIReturnResult("Default", "efficiency", false, true) * 0.25f) - 0.5f) / 5;
                float rightMove = 0.75f + intAdj + effAdj;
                Debug.LogWarning("rightMove: " + rightMove + ": 0.75f + " + intAdj + " + " + effAdj);
                // Capped at 1 only at the top, as in the Dots branch.
                if (rightMove > 1)
                {
                    rightMove = 1;
                }
                // A false result lets WhatDoIDo override the usual choice. 0 forces a kick, 1 a
                // run and 2 a pass to the first receiver, and -1 means no override.
                bool rightThing = DoTheRightThing(rightMove);
                int whichThing = -1;
                if (rightThing == false)
                {
                    whichThing = WhatDoIDo();
                    // Counted as a choice either way, but as a correct one only when
                    // DoTheRightThing returned true.
                    plyrWBall.stChoicesTotal += 1;
                }
                else
                {
                    plyrWBall.stChoicesCorrect += 1;
                    plyrWBall.stChoicesTotal += 1;
                }
                Debug.Log("whichThing: " + whichThing);

                // Example: a Rabbits carrier at the 20 loses (2 - 1) * 0.2 = 0.2 from his kicking
                // rating.
                float kickChance = plyrWBall.plyrKicking - (((ballAt / 10f) - 1) * 0.2f);

                // Raised when ball two scored on the previous pass, whichever team scored. The
                // order of the four tests does not change the result.
                if ((justScoredRG2 == true) || (justScoredRK2 == true) || (justScoredDG2 == true) || (justScoredDK2 == true))
                {
                    justKick = true;
                }

                // The Rabbits' own score is passed first and the Dots' second, matching how the
                // Dots branch passes its own score first.
                if ((ShouldIKick(scoreRabbits, scoreDots, timeLeft, kickChance, ballAt)) || (whichThing == 0))
                {
                    success = CheckKickSuccess(kickChance);
                    isKick = true;
                }
                else
                {

                    // These values are fixed for this play. The run test and the receiver choice
                    // below both read these same locals.
                    int myDistrust = plyrWBall.plyrAI.AIReturnResult(plyrRBall.plyrName, "distrustful", false, true);
                    Debug.Log("value of " + plyrWBall.plyrName + " myDistrust: " + myDistrust);
                    int myDistrust2 = plyrWBall.plyrAI.AIReturnResult(plyrR2Ball.plyrName, "distrustful", false, true);
                    Debug.Log("value of " + plyrWBall.plyrName + " myDistrust2: " + myDistrust2);
                    Debug.Log("value of " + plyrWBall.plyrName + " distrustful: " + plyrWBall.plyrAI.CharAttSingleValueTool("distrustful"));
                    int mySelfishness = plyrWBall.plyrAI.AIReturnResult("Default", "selfishness", false, true);
                    Debug.Log("value of " + plyrWBall.plyrName + " mySelfishness: " + mySelfishness);
                    Debug.Log("value of " + plyrWBall.plyrName + " selfishness: " + plyrWBall.plyrAI.CharAttSingleValueTool("selfishness"));
                    int myKindness = plyrWBall.plyrAI.AIReturnResult(plyrRBall.plyrName, "kind", false, true);
                    Debug.Log("value of " + plyrWBall.plyrName + " myKindness1: " + myKindness);
                    int myKindness2 = plyrWBall.plyrAI.AIReturnResult(plyrR2Ball.plyrName, "kind", false, true);
                    Debug.Log("value of " + plyrWBall.plyrName + " myKindness2: " + myKindness2);
                    Debug.Log("value of " + plyrWBall.plyrName + " overall kindness: " + plyrWBall.plyrAI.CharAttSingleValueTool("kind"));

                    // The run test is the same four-way grouping as in the Dots branch. With run
                    // score 0.5 (strength 0.5 against 0.5) and pass chances 0.6 and 0.4, the first
                    // comparison fails, so a run happens only on high distrust, high selfishness
                    // or a forced run.
                    if (((plyrWBall.plyrStrength + (0.5f - FindDefender(plyrWBall.plyrName).plyrStrength)) > (((plyrWBall.plyrPassing + plyrRBall.plyrCatching) / 2) + (0.5f - FindDefender(plyrRBall.plyrName).plyrPassingD))
                        && (plyrWBall.plyrStrength + (0.5f - FindDefender(plyrWBall.plyrName).plyrStrength)) > (((plyrWBall.plyrPassing + plyrR2Ball.plyrCatching) / 2) + (0.5f - FindDefender(plyrR2Ball.plyrName).plyrPassingD)))
                        || ((myDistrust > 2)) && ((myDistrust2 > 2)) || (mySelfishness > 2) || (whichThing == 1))
                    {
                        success = CheckRunSuccess(plyrWBall.plyrStrength, FindDefender(plyrWBall.plyrName).plyrStrength);
                        // The foul codes are read the same way as in the Dots branch: 1 fails with
                        // an offensive penalty, 2 succeeds with a defensive one, and 3 fails with
                        // both and keeps possession.
                        aFoul = CheckFoul(plyrWBall);
                        if (aFoul == 1)
                        {
                            success = false;
                        }
                        if (aFoul == 2)
                        {
                            success = true;
                        }
                        if (aFoul == 3)
                        {
                            success = false;
                        }

                        if (success == true)
                        {
                            // Under code 2 the Rabbits gain the yard line while the defender, not
                            // the carrier, is written into the stats.
                            if (aFoul != 2)
                            {
                                plyrWBall.stRunsComplete += 1;
                                plyrWBall.stRunsTotal += 1;
                                FindDefender(plyrWBall.plyrName).stRunsDefTotal += 1;

                                potentialScore = plyrWBall.plyrName;
                            }
                            else
                            {
                                FindDefender(plyrWBall.plyrName).stPenalties += 1;
                                potentialScore = "foul";
                                Debug.Log("penalty on defense, " + FindDefender(plyrWBall.plyrName).plyrName);
                            }
                        }
                        else
                        {
                            // Penalty plays skip the run and defended-run counts, so those totals
                            // reflect only foul-free runs.
                            if ((aFoul != 1) && (aFoul != 3))
                            {
                                plyrWBall.stRunsTotal += 1;
                                FindDefender(plyrWBall.plyrName).stRunsDefended += 1;
                                FindDefender(plyrWBall.plyrName).stRunsDefTotal += 1;
                            }
                            else
                            {
                                if (aFoul == 1)
                                {
                                    plyrWBall.stPenalties += 1;
                                    Debug.Log("penalty on offense, " + plyrWBall.plyrName);
                                }
                                else if (aFoul == 3)
                                {
                                    plyrWBall.stPenalties += 1;
                                    FindDefender(plyrWBall.plyrName).stPenalties += 1;
                                }
                            }

                            // Except under code 3, the matched defenders take over all three
                            // roles.
                            if (aFoul != 3)
                            {
                                plyrWBall = FindDefender(plyrWBall.plyrName);
                                plyrRBall = FindDefender(plyrRBall.plyrName);
                                plyrR2Ball = FindDefender(plyrR2Ball.plyrName);
                            }
                        }

                    }
                    else
                    {

                        // Example: passing 0.7 with catching 0.5 against passing defence 0.3 gives
                        // 0.6 + 0.2 = 0.8 for that receiver.
                        float chance1 = ((plyrWBall.plyrPassing + plyrRBall.plyrCatching) / 2) + (0.5f - FindDefender(plyrRBall.plyrName).plyrPassingD);
                        float chance2 = ((plyrWBall.plyrPassing + plyrR2Ball.plyrCatching) / 2) + (0.5f - FindDefender(plyrR2Ball.plyrName).plyrPassingD);
                        Debug.Log("1st Receiver (" + plyrRBall.plyrName + ") chance: " + chance1 + "; 2nd Receiver (" + plyrR2Ball.plyrName + ") chance: " + chance2);

                        // When both chances, both distrust values and both kindness values are
                        // equal, every case fails and the second receiver is chosen.
                        if ((((chance1 > (chance2 - 0.2f))) && (myDistrust < myDistrust2)) || (chance1 > chance2) || (myDistrust == myDistrust2) && (myKindness > myKindness2) || (whichThing == 2))
                        {
                            // The first receiver was picked. The catch roll is followed by a foul
                            // roll made for that receiver.
                            success = CheckPassSuccess(plyrWBall.plyrPassing, plyrRBall.plyrCatching, FindDefender(plyrRBall.plyrName).plyrPassingD);
                            aFoul = CheckFoul(plyrRBall);
                            if (aFoul == 1)
                            {
                                success = false;
                            }
                            if (aFoul == 2)
                            {
                                success = true;
                            }
                            if (aFoul == 3)
                            {
                                success = false;
                            }

                            if (success == true)
                            {
                                if (aFoul != 2)
                                {
                                    // A clean completion feeds AINoResult with false for this
                                    // passer and receiver pair before the stats are updated.
                                    plyrWBall.plyrAI.AINoResult(plyrRBall.plyrName, "distrustful", false);
                                    Debug.Log(plyrWBall.plyrName + " distrust levels (generally): " + plyrWBall.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall.plyrName + " trust facet (adjustment with receiver1): " + plyrWBall.plyrAI.CharVsOnePlayerValTool(plyrRBall.plyrName, "Trust"));
                                    plyrWBall.stPassesComplete += 1;
                                    plyrWBall.stPassesToTotal += 1;
                                    plyrRBall.stPassesCaught += 1;
                                    plyrRBall.stPassesTotal += 1;
                                    FindDefender(plyrRBall.plyrName).stPassesVsTotal += 1;

                                    potentialScore = plyrRBall.plyrName;
                                }
                                else
                                {
                                    FindDefender(plyrRBall.plyrName).stPenalties += 1;
                                    potentialScore = "foul";
                                    Debug.Log("penalty on defense, " + FindDefender(plyrRBall.plyrName).plyrName);
                                }
                                // After a completion or a defensive foul, the receiver carries and
                                // the passer becomes first receiver, so the next play's decision
                                // is made by the new carrier's ratings and AI.
                                tempPlyr = plyrWBall;
                                plyrWBall = plyrRBall;
                                plyrRBall = tempPlyr;
                            }
                            else
                            {
                                // A clean miss feeds AINoResult with true and charges the
                                // receiver's defender with a defended pass.
                                if ((aFoul != 1) && (aFoul != 3))
                                {
                                    plyrWBall.plyrAI.AINoResult(plyrRBall.plyrName, "distrustful", true);
                                    Debug.Log(plyrWBall.plyrName + " distrust levels (generally): " + plyrWBall.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall.plyrName + " trust facet (adjustment with receiver1): " + plyrWBall.plyrAI.CharVsOnePlayerValTool(plyrRBall.plyrName, "Trust"));
                                    plyrWBall.stPassesToTotal += 1;
                                    plyrRBall.stPassesTotal += 1;
                                    FindDefender(plyrRBall.plyrName).stPassesDefended += 1;
                                    FindDefender(plyrRBall.plyrName).stPassesVsTotal += 1;
                                }
                                else
                                {
                                    if (aFoul == 1)
                                    {
                                        plyrRBall.stPenalties += 1;
                                        Debug.Log("penalty on offense, " + plyrRBall.plyrName);
                                    }
                                    else if (aFoul == 3)
                                    {
                                        plyrRBall.stPenalties += 1;
                                        FindDefender(plyrRBall.plyrName).stPenalties += 1;
                                    }
                                }

                                // A turnover hands all three roles to defenders matched through
                                // FindDefender. Code 3 keeps the Rabbits in possession by swapping
                                // passer and receiver.
                                if (aFoul != 3)
                                {
                                    tempPlyr = plyrWBall;
                                    plyrWBall = FindDefender(plyrRBall.plyrName);
                                    plyrRBall = FindDefender(tempPlyr.plyrName);
                                    plyrR2Ball = FindDefender(plyrR2Ball.plyrName);
                                }
                                else
                                {
                                    tempPlyr = plyrWBall;
                                    plyrWBall = plyrRBall;
                                    plyrRBall = tempPlyr;
                                }
                            }
                        }
                        else
                        {
                            // The second receiver was picked. His catching and his defender's
                            // passing defence decide the roll.
                            success = CheckPassSuccess(plyrWBall.plyrPassing, plyrR2Ball.plyrCatching, FindDefender(plyrR2Ball.plyrName).plyrPassingD);
                            aFoul = CheckFoul(plyrR2Ball);
                            if (aFoul == 1)
                            {
                                success = false;
                            }
                            if (aFoul == 2)
                            {
                                success = true;
                            }
                            if (aFoul == 3)
                            {
                                success = false;
                            }

                            // On a completion the second receiver becomes the carrier and the
                            // passer takes the second slot. Under code 2 the defender is penalised
                            // and "foul" becomes the name a goal would record.
                            if (success == true)
                            {
                                if (aFoul != 2)
                                {
                                    plyrWBall.plyrAI.AINoResult(plyrR2Ball.plyrName, "distrustful", false);
                                    Debug.Log(plyrWBall.plyrName + " distrust levels (generally): " + plyrWBall.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall.plyrName + " trust facet (adjustment with receiver2): " + plyrWBall.plyrAI.CharVsOnePlayerValTool(plyrR2Ball.plyrName, "Trust"));
                                    plyrWBall.stPassesComplete += 1;
                                    plyrWBall.stPassesToTotal += 1;
                                    plyrR2Ball.stPassesCaught += 1;
                                    plyrR2Ball.stPassesTotal += 1;
                                    FindDefender(plyrR2Ball.plyrName).stPassesVsTotal += 1;

                                    potentialScore = plyrR2Ball.plyrName;
                                }
                                else
                                {
                                    FindDefender(plyrR2Ball.plyrName).stPenalties += 1;
                                    potentialScore = "foul";
                                    Debug.Log("penalty on defense, " + FindDefender(plyrR2Ball.plyrName).plyrName);
                                }
                                tempPlyr = plyrWBall;
                                plyrWBall = plyrR2Ball;
                                plyrR2Ball = tempPlyr;
                            }
                            else
                            {
                                // Only a foul-free miss counts toward the defender's defended
                                // passes. Offensive and double fouls go to the penalty counts.
                                if ((aFoul != 1) && (aFoul != 3))
                                {
                                    plyrWBall.plyrAI.AINoResult(plyrR2Ball.plyrName, "distrustful", true);
                                    Debug.Log(plyrWBall.plyrName + " distrust levels (generally): " + plyrWBall.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall.plyrName + " trust facet (adjustment with receiver2): " + plyrWBall.plyrAI.CharVsOnePlayerValTool(plyrR2Ball.plyrName, "Trust"));
                                    plyrWBall.stPassesToTotal += 1;
                                    plyrR2Ball.stPassesTotal += 1;
                                    FindDefender(plyrR2Ball.plyrName).stPassesDefended += 1;
                                    FindDefender(plyrR2Ball.plyrName).stPassesVsTotal += 1;
                                }
                                else
                                {
                                    if (aFoul == 1)
                                    {
                                        plyrR2Ball.stPenalties += 1;
                                        Debug.Log("penalty on offense, " + plyrR2Ball.plyrName);
                                    }
                                    if (aFoul == 3)
                                    {
                                        plyrR2Ball.stPenalties += 1;
                                        FindDefender(plyrR2Ball.plyrName).stPenalties += 1;
                                    }
                                }

                                // A turnover gives the ball to the second receiver's defender.
                                // Code 3 keeps the Rabbits on the ball by swapping the passer and
                                // the second receiver.
                                if (aFoul != 3)
                                {
                                    tempPlyr = plyrWBall;
                                    plyrWBall = FindDefender(plyrR2Ball.plyrName);
                                    plyrR2Ball = FindDefender(tempPlyr.plyrName);
                                    plyrRBall = FindDefender(plyrRBall.plyrName);
                                } else
                                {
                                    tempPlyr = plyrWBall;
                                    plyrWBall = plyrR2Ball;
                                    plyrR2Ball = tempPlyr;
                                }
                            }
                        }
                    }
                }

                // Lowered here so only the decision and roll just made saw the raised flag.
                justKick = false;

                if (success == true)
                {
                    if (isKick == false)
                    {
                        // Each Rabbits success moves ball one 10 closer to their goal line at 0.
                        ballAt -= 10;
                        if (ballAt <= 0)
                        {
                            // A Rabbits goal is worth 3 and raises justScoredRG for ball two to
                            // read this pass.
                            scoreRabbits += 3;
                            justScoredRG = true;
                            // A recent Rabbits score on ball two adds 6 after a goal or 4 after a
                            // kick. A recent Dots score takes half of each side's latest score off
                            // both. Example: the Dots kicked on ball two, so the Dots lose 0.5 and
                            // the Rabbits lose 1.5, leaving the Rabbits 1.5 up from this goal.
                            if (justScoredRG2 == true)
                            {
                                Debug.Log("double score 6!");
                                scoreRabbits += 6;
                                justScoredRG2 = false;
                            }
                            else if (justScoredRK2 == true)
                            {
                                Debug.Log("double score 4!");
                                scoreRabbits += 4;
                                justScoredRK2 = false;
                            }
                            else if (justScoredDG2 == true)
                            {
                                Debug.Log("subtract half!");
                                scoreDots -= 1.5f;
                                scoreRabbits -= 1.5f;
                                justScoredDG2 = false;
                            }
                            else if (justScoredDK2 == true)
                            {
                                Debug.Log("subtract half!");
                                scoreDots -= 0.5f;
                                scoreRabbits -= 1.5f;
                                justScoredDK2 = false;
                            }

                            Debug.LogError("Score: " + teamOne + " " + scoreDots + ", " + teamTwo + " " + scoreRabbits);

                            // The goal row is written after the bonus, with potentialScore as the
                            // scorer and type 3.
                            contHomeScore.Add(scoreDots);
                            contAwayScore.Add(scoreRabbits);
                            timeOfScore.Add(timeLeft);

                            whoScored.Add(potentialScore);
                            scoreType.Add(3);
                            potentialScore = string.Empty;
                            // After a Rabbits goal, the Dots restart ball one at the 30 with
                            // dotsPlayers 0 to 2.
                            teamWithBall = "Dots";
                            ballAt = 30;
                            plyrWBall = dotsPlayers[0];
                            plyrRBall = dotsPlayers[1];
                            plyrR2Ball = dotsPlayers[2];
                        }
                    }
                    else
                    {
                        // A made Rabbits kick is worth 1. whoScored records the kicker and
                        // scoreType records 1.
                        plyrWBall.stKicksMade += 1;
                        plyrWBall.stKicksTotal += 1;
                        scoreRabbits += 1;
                        justScoredRK = true;
                        whoScored.Add(plyrWBall.plyrName);
                        scoreType.Add(1);

                        // A recent Rabbits score on ball two adds 4 after a goal or 2 after a
                        // kick. After a recent Dots score, the Rabbits lose 0.5 (half this kick)
                        // and the Dots lose half of their own goal or kick.
                        if (justScoredRG2 == true)
                        {
                            Debug.Log("double score 4!");
                            scoreRabbits += 4;
                            justScoredRG2 = false;
                        }
                        else if (justScoredRK2 == true)
                        {
                            Debug.Log("double score 2!");
                            scoreRabbits += 2;
                            justScoredRK2 = false;
                        }
                        else if (justScoredDG2 == true)
                        {
                            Debug.Log("subtract half!");
                            scoreDots -= 1.5f;
                            scoreRabbits -= 0.5f;
                            justScoredDG2 = false;
                        }
                        else if (justScoredDK2 == true)
                        {
                            Debug.Log("subtract half!");
                            scoreDots -= 0.5f;
                            scoreRabbits -= 0.5f;
                            justScoredDK2 = false;
                        }

                        Debug.LogError("Score: " + teamOne + " " + scoreDots + ", " + teamTwo + " " + scoreRabbits);

                        contHomeScore.Add(scoreDots);
                        contAwayScore.Add(scoreRabbits);
                        timeOfScore.Add(timeLeft);

                        isKick = false;
                        // After a made kick the Dots take ball one at the 30 with their first
                        // trio.
                        teamWithBall = "Dots";
                        ballAt = 30;
                        plyrWBall = dotsPlayers[0];
                        plyrRBall = dotsPlayers[1];
                        plyrR2Ball = dotsPlayers[2];
                    }
                }
                else
                {
                    // Under code 3 a failed run or pass keeps the Rabbits on ball one at the same
                    // spot. Otherwise the Dots take over at 60 minus ballAt.
                    if (isKick == false)
                    {
                        if (aFoul != 3)
                        {
                            plyrWBall = dotsPlayers[0];
                            plyrRBall = dotsPlayers[1];
                            plyrR2Ball = dotsPlayers[2];
                            teamWithBall = "Dots";
                            ballAt = 30 + (30 - ballAt);
                        }

                    } else
                    {
                        // The missed kick is recorded with the kicker and the clock before
                        // possession passes to the Dots at the mirrored spot.
                        attemptFKick.Add(plyrWBall.plyrName);
                        timeFKickAttmpt.Add(timeLeft);
                        plyrWBall.stKicksTotal += 1;
                        isKick = false;
                        plyrWBall = dotsPlayers[0];
                        plyrRBall = dotsPlayers[1];
                        plyrR2Ball = dotsPlayers[2];
                        teamWithBall = "Dots";
                        ballAt = 30 + (30 - ballAt);
                    }

                    // Except under code 3, ball one ends with the Dots' first trio in possession.
                    // This holds for both missed kicks and missed runs or passes.
                    if (aFoul != 3)
                    {
                        isKick = false;
                        plyrWBall = dotsPlayers[0];
                        plyrRBall = dotsPlayers[1];
                        plyrR2Ball = dotsPlayers[2];
                        teamWithBall = "Dots";
                        Debug.Log("Ball goes over to Dots at the " + ballAt);
                    }
                    else
                    {
                        Debug.Log("Multiple penalties! Still Rabbits' ball at the " + ballAt);
                    }
                }

                // Zeroed so ball two's play starts with no foul carried over from ball one.
                aFoul = 0;
            }

            //ball 2
            Debug.LogWarning("***** Ball Two *****");

            // Ball two's flags are cleared only now, after ball one has read them. Ball one
            // therefore always sees ball two's result from the previous pass, while ball two sees
            // ball one's result from this same pass.
            justScoredDG2 = false;
            justScoredDK2 = false;
            justScoredRG2 = false;
            justScoredRK2 = false;

            // The Dots hold ball two. This branch uses the same rules as ball one but reads ball
            // two's fields, ShouldIKick2 and the second trio of each roster.
            if (teamWithBall2 == "Dots")
            {
                Debug.LogWarning(plyrWBall2.plyrName + " has the ball2 at the " + ballAt2);

                //(plyrIntelligence - 0.5) + (efficiency/4 - 0.5)/5 = adjust right move score
                float intAdj = plyrWBall2.plyrIntelligence - 0.5f;
                // The same right-move formula as ball one, computed for ball two's carrier: an
                // efficiency result of 0 gives -0.1 and 4 gives +0.1.
                float effAdj = ((plyrWBall2.plyrAI.AIReturnResult("Default", "efficiency", false, true) * 0.25f) - 0.5f) / 5;
                float rightMove = 0.75f + intAdj + effAdj;
                Debug.LogWarning("rightMove: " + rightMove + ": 0.75f + " + intAdj + " + " + effAdj);
                if (rightMove > 1)
                {
                    rightMove = 1;
                }
                // Ball two's override comes from the same DoTheRightThing and WhatDoIDo calls as
                // ball one, so the meaning of whichThing is unchanged.
                bool rightThing = DoTheRightThing(rightMove);
                int whichThing = -1;
                if (rightThing == false)
                {
                    whichThing = WhatDoIDo();
                    plyrWBall2.stChoicesTotal += 1;
                }
                else
                {
                    plyrWBall2.stChoicesCorrect += 1;
                    plyrWBall2.stChoicesTotal += 1;
                }
                Debug.Log("whichThing: " + whichThing);

                // This uses ball two's own position. Example: at the 40 the carrier loses 0.6.
                float kickChance = plyrWBall2.plyrKicking - (((ballAt2 / 10f) - 1) * 0.2f);

                // justKick2 is raised when any ball-one flag is set. Those flags were set during
                // this same pass, so a ball-one score moments earlier raises it.
                if ((justScoredDG == true) || (justScoredDK == true) || (justScoredRG == true) || (justScoredRK == true))
                {
                    justKick2 = true;
                }

                // Ball two consults ShouldIKick2 with the same argument order as ball one: the
                // holding team's score first, then the opponent's, then the clock, the kick chance
                // and ball two's position.
                if ((ShouldIKick2(scoreDots, scoreRabbits, timeLeft, kickChance, ballAt2)) || (whichThing == 0))
                {
                    success2 = CheckKickSuccess(kickChance);
                    isKick2 = true;
                }
                else
                {

                    // Ball two's carrier reads distrust, selfishness and kindness toward his own
                    // two receivers, not ball one's players.
                    int myDistrust = plyrWBall2.plyrAI.AIReturnResult(plyrRBall2.plyrName, "distrustful", false, true);
                    Debug.Log("value of " + plyrWBall2.plyrName + " myDistrust: " + myDistrust);
                    int myDistrust2 = plyrWBall2.plyrAI.AIReturnResult(plyrR2Ball2.plyrName, "distrustful", false, true);
                    Debug.Log("value of " + plyrWBall2.plyrName + " myDistrust2: " + myDistrust2);
                    Debug.Log("value of " + plyrWBall2.plyrName + " distrustful: " + plyrWBall2.plyrAI.CharAttSingleValueTool("distrustful"));
                    int mySelfishness = plyrWBall2.plyrAI.AIReturnResult("Default", "selfishness", false, true);
                    Debug.Log("value of " + plyrWBall2.plyrName + " mySelfishness: " + mySelfishness);
                    Debug.Log("value of " + plyrWBall2.plyrName + " selfishness: " + plyrWBall2.plyrAI.CharAttSingleValueTool("selfishness"));
                    int myKindness = plyrWBall2.plyrAI.AIReturnResult(plyrRBall2.plyrName, "kind", false, true);
                    Debug.Log("value of " + plyrWBall2.plyrName + " myKindness1: " + myKindness);
                    int myKindness2 = plyrWBall2.plyrAI.AIReturnResult(plyrR2Ball2.plyrName, "kind", false, true);
                    Debug.Log("value of " + plyrWBall2.plyrName + " myKindness2: " + myKindness2);
                    Debug.Log("value of " + plyrWBall2.plyrName + " overall kindness: " + plyrWBall2.plyrAI.CharAttSingleValueTool("kind"));

                    // The run test is the same as for ball one, using ball two's three role fields
                    // and their matched defenders.
                    if (((plyrWBall2.plyrStrength + (0.5f - FindDefender(plyrWBall2.plyrName).plyrStrength)) > (((plyrWBall2.plyrPassing + plyrRBall2.plyrCatching) / 2) + (0.5f - FindDefender(plyrRBall2.plyrName).plyrPassingD))
                        && (plyrWBall2.plyrStrength + (0.5f - FindDefender(plyrWBall2.plyrName).plyrStrength)) > (((plyrWBall2.plyrPassing + plyrR2Ball2.plyrCatching) / 2) + (0.5f - FindDefender(plyrR2Ball2.plyrName).plyrPassingD)))
                        || ((myDistrust > 2)) && ((myDistrust2 > 2)) || (mySelfishness > 2) || (whichThing == 1))
                    {
                        success2 = CheckRunSuccess(plyrWBall2.plyrStrength, FindDefender(plyrWBall2.plyrName).plyrStrength);
                        // The same aFoul field as ball one is used here. That is why ball one
                        // zeroes it before this play.
                        aFoul = CheckFoul(plyrWBall2);
                        if (aFoul == 1)
                        {
                            success2 = false;
                        }
                        if (aFoul == 2)
                        {
                            success2 = true;
                        }
                        if (aFoul == 3)
                        {
                            success2 = false;
                        }

                        if (success2 == true)
                        {
                            if (aFoul != 2)
                            {
                                // A clean run on ball two credits the carrier and counts a run
                                // faced by his defender. The carrier's name becomes
                                // potentialScore, which both balls write.
                                plyrWBall2.stRunsComplete += 1;
                                plyrWBall2.stRunsTotal += 1;
                                FindDefender(plyrWBall2.plyrName).stRunsDefTotal += 1;

                                potentialScore = plyrWBall2.plyrName;
                            }
                            else
                            {
                                FindDefender(plyrWBall2.plyrName).stPenalties += 1;
                                potentialScore = "foul";
                                Debug.Log("penalty on defense, " + FindDefender(plyrWBall2.plyrName).plyrName);
                            }
                        }
                        else
                        {
                            // A foul-free failure counts as a defended run, while fouls only add
                            // penalties.
                            if ((aFoul != 1) && (aFoul != 3))
                            {
                                plyrWBall2.stRunsTotal += 1;
                                FindDefender(plyrWBall2.plyrName).stRunsDefended += 1;
                                FindDefender(plyrWBall2.plyrName).stRunsDefTotal += 1;
                            }
                            else
                            {
                                if (aFoul == 1)
                                {
                                    plyrWBall2.stPenalties += 1;
                                    Debug.Log("penalty on offense, " + plyrWBall2.plyrName);
                                }
                                else if (aFoul == 3)
                                {
                                    plyrWBall2.stPenalties += 1;
                                    FindDefender(plyrWBall2.plyrName).stPenalties += 1;
                                }
                            }

                            // Except under code 3, the matched defenders take over ball two's
                            // three roles.
                            if (aFoul != 3)
                            {
                                plyrWBall2 = FindDefender(plyrWBall2.plyrName);
                                plyrRBall2 = FindDefender(plyrRBall2.plyrName);
                                plyrR2Ball2 = FindDefender(plyrR2Ball2.plyrName);
                            }
                        }

                    }
                    else
                    {

                        float chance1 = ((plyrWBall2.plyrPassing + plyrRBall2.plyrCatching) / 2) + (0.5f - FindDefender(plyrRBall2.plyrName).plyrPassingD);
                        float chance2 = ((plyrWBall2.plyrPassing + plyrR2Ball2.plyrCatching) / 2) + (0.5f - FindDefender(plyrR2Ball2.plyrName).plyrPassingD);
                        Debug.Log("1st Receiver (" + plyrRBall2.plyrName + ") chance: " + chance1 + "; 2nd Receiver (" + plyrR2Ball2.plyrName + ") chance: " + chance2);

                        // The receiver choice uses the same grouping and 0.2 margin as ball one,
                        // applied to ball two's receivers.
                        if ((((chance1 > (chance2 - 0.2f))) && (myDistrust < myDistrust2)) || (chance1 > chance2) || (myDistrust == myDistrust2) && (myKindness > myKindness2) || (whichThing == 2))
                        {
                            success2 = CheckPassSuccess(plyrWBall2.plyrPassing, plyrRBall2.plyrCatching, FindDefender(plyrRBall2.plyrName).plyrPassingD);
                            aFoul = CheckFoul(plyrRBall2);
                            if (aFoul == 1)
                            {
                                success2 = false;
                            }
                            if (aFoul == 2)
                            {
                                success2 = true;
                            }
                            if (aFoul == 3)
                            {
                                success2 = false;
                            }

                            if (success2 == true)
                            {
                                if (aFoul != 2)
                                {
                                    // A clean completion feeds AINoResult with false for ball
                                    // two's passer and first receiver.
                                    plyrWBall2.plyrAI.AINoResult(plyrRBall2.plyrName, "distrustful", false);
                                    Debug.Log(plyrWBall2.plyrName + " distrust levels (generally): " + plyrWBall2.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall2.plyrName + " trust facet (adjustment with receiver1): " + plyrWBall2.plyrAI.CharVsOnePlayerValTool(plyrRBall2.plyrName, "Trust"));
                                    plyrWBall2.stPassesComplete += 1;
                                    plyrWBall2.stPassesToTotal += 1;
                                    plyrRBall2.stPassesCaught += 1;
                                    plyrRBall2.stPassesTotal += 1;
                                    FindDefender(plyrRBall2.plyrName).stPassesVsTotal += 1;

                                    potentialScore = plyrRBall2.plyrName;
                                }
                                else
                                {
                                    FindDefender(plyrRBall2.plyrName).stPenalties += 1;
                                    potentialScore = "foul";
                                    Debug.Log("penalty on defense, " + FindDefender(plyrRBall2.plyrName).plyrName);
                                }
                                // tempPlyr2 is ball two's own swap slot, so the swaps on the two
                                // balls never share a temporary.
                                tempPlyr2 = plyrWBall2;
                                plyrWBall2 = plyrRBall2;
                                plyrRBall2 = tempPlyr2;
                            }
                            else
                            {
                                if ((aFoul != 1) && (aFoul != 3))
                                {
                                    plyrWBall2.plyrAI.AINoResult(plyrRBall2.plyrName, "distrustful", true);
                                    Debug.Log(plyrWBall2.plyrName + " distrust levels (generally): " + plyrWBall2.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall2.plyrName + " trust facet (adjustment with receiver1): " + plyrWBall2.plyrAI.CharVsOnePlayerValTool(plyrRBall2.plyrName, "Trust"));
                                    plyrWBall2.stPassesToTotal += 1;
                                    plyrRBall2.stPassesTotal += 1;
                                    FindDefender(plyrRBall2.plyrName).stPassesDefended += 1;
                                    FindDefender(plyrRBall2.plyrName).stPassesVsTotal += 1;
                                }
                                else
                                {
                                    if (aFoul == 1)
                                    {
                                        plyrRBall2.stPenalties += 1;
                                        Debug.Log("penalty on offense, " + plyrRBall2.plyrName);
                                    }
                                    else if (aFoul == 3)
                                    {
                                        plyrRBall2.stPenalties += 1;
                                        FindDefender(plyrRBall2.plyrName).stPenalties += 1;
                                    }
                                }

                                // A turnover hands ball two's three roles to the matched
                                // defenders. Code 3 keeps the Dots on ball two by swapping passer
                                // and receiver.
                                if (aFoul != 3)
                                {
                                    tempPlyr2 = plyrWBall2;
                                    plyrWBall2 = FindDefender(plyrRBall2.plyrName);
                                    plyrRBall2 = FindDefender(tempPlyr2.plyrName);
                                    plyrR2Ball2 = FindDefender(plyrR2Ball2.plyrName);
                                } else
                                {
                                    tempPlyr2 = plyrWBall2;
                                    plyrWBall2 = plyrRBall2;
                                    plyrRBall2 = tempPlyr2;
                                }
                            }
                        }
                        else
                        {
                            // Second-receiver pass on ball two, with the same roll, foul codes and
                            // stat updates as the first-receiver path.
                            success2 = CheckPassSuccess(plyrWBall2.plyrPassing, plyrR2Ball2.plyrCatching, FindDefender(plyrR2Ball2.plyrName).plyrPassingD);
                            aFoul = CheckFoul(plyrR2Ball2);
                            if (aFoul == 1)
                            {
                                success2 = false;
                            }
                            if (aFoul == 2)
                            {
                                success2 = true;
                            }
                            if (aFoul == 3)
                            {
                                success2 = false;
                            }

                            if (success2 == true)
                            {
                                if (aFoul != 2)
                                {
                                    plyrWBall2.plyrAI.AINoResult(plyrR2Ball2.plyrName, "distrustful", false);
                                    Debug.Log(plyrWBall2.plyrName + " distrust levels (generally): " + plyrWBall2.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall2.plyrName + " trust facet (adjustment with receiver2): " + plyrWBall2.plyrAI.CharVsOnePlayerValTool(plyrR2Ball2.plyrName, "Trust"));
                                    plyrWBall2.stPassesComplete += 1;
                                    plyrWBall2.stPassesToTotal += 1;
                                    plyrR2Ball2.stPassesCaught += 1;
                                    plyrR2Ball2.stPassesTotal += 1;
                                    FindDefender(plyrR2Ball2.plyrName).stPassesVsTotal += 1;

                                    potentialScore = plyrR2Ball2.plyrName;
                                }
                                else
                                {
                                    FindDefender(plyrR2Ball2.plyrName).stPenalties += 1;
                                    potentialScore = "foul";
                                    Debug.Log("penalty on defense, " + FindDefender(plyrR2Ball2.plyrName).plyrName);
                                }
                                // The second receiver carries on, and the passer fills his slot.
                                tempPlyr2 = plyrWBall2;
                                plyrWBall2 = plyrR2Ball2;
                                plyrR2Ball2 = tempPlyr2;
                            }
                            else
                            {
                                if ((aFoul != 1) && (aFoul != 3))
                                {
                                    plyrWBall2.plyrAI.AINoResult(plyrR2Ball2.plyrName, "distrustful", true);
                                    Debug.Log(plyrWBall2.plyrName + " distrust levels (generally): " + plyrWBall2.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall2.plyrName + " trust facet (adjustment with receiver2): " + plyrWBall2.plyrAI.CharVsOnePlayerValTool(plyrR2Ball2.plyrName, "Trust"));
                                    plyrWBall2.stPassesToTotal += 1;
                                    plyrR2Ball2.stPassesTotal += 1;
                                    FindDefender(plyrR2Ball2.plyrName).stPassesDefended += 1;
                                    FindDefender(plyrR2Ball2.plyrName).stPassesVsTotal += 1;
                                }
                                else
                                {
                                    if (aFoul == 1)
                                    {
                                        plyrR2Ball2.stPenalties += 1;
                                        Debug.Log("penalty on offense, " + plyrR2Ball2.plyrName);
                                    }
                                    if (aFoul == 3)
                                    {
                                        plyrR2Ball2.stPenalties += 1;
                                        FindDefender(plyrR2Ball2.plyrName).stPenalties += 1;
                                    }
                                }

                                // A turnover gives ball two to the second receiver's defender.
                                // Code 3 swaps passer and second receiver within the Dots.
                                if (aFoul != 3)
                                {
                                    tempPlyr2 = plyrWBall2;
                                    plyrWBall2 = FindDefender(plyrR2Ball2.plyrName);
                                    plyrR2Ball2 = FindDefender(tempPlyr2.plyrName);
                                    plyrRBall2 = FindDefender(plyrRBall2.plyrName);
                                } else
                                {
                                    tempPlyr2 = plyrWBall2;
                                    plyrWBall2 = plyrR2Ball2;
                                    plyrR2Ball2 = tempPlyr2;
                                }
                            }
                        }
                    }

                }

                // Lowered right after ball two's play is settled.
                justKick2 = false;

                if (success2 == true)
                {
                    if (isKick2 == false)
                    {
                        // A success moves ball two 10 closer to the goal line, independently of
                        // where ball one stands.
                        ballAt2 -= 10;
                        if (ballAt2 <= 0)
                        {
                            // A Dots goal on ball two raises justScoredDG2, which ball one reads
                            // on the next pass before the flag is cleared.
                            scoreDots += 3;
                            justScoredDG2 = true;
                            // Ball two's bonus looks at ball one's flags from this same pass.
                            // Example: the Dots kicked on ball one to reach 1, so this goal gives
                            // 1 + 3 + 4 = 8. The used flag is cleared.
                            if (justScoredDG == true)
                            {
                                Debug.Log("double score 6!");
                                scoreDots += 6;
                                justScoredDG = false;
                            }
                            else if (justScoredDK == true)
                            {
                                Debug.Log("double score 4!");
                                scoreDots += 4;
                                justScoredDK = false;
                            }
                            else if (justScoredRG == true)
                            {
                                Debug.Log("subtract half!");
                                // After a Rabbits goal on ball one, each side loses half of its
                                // latest 3-point score.
                                scoreDots -= 1.5f;
                                scoreRabbits -= 1.5f;
                                justScoredRG = false;
                            }
                            else if (justScoredRK == true)
                            {
                                Debug.Log("subtract half!");
                                scoreDots -= 1.5f;
                                scoreRabbits -= 0.5f;
                                justScoredRK = false;
                            }

                            Debug.LogError("Score: " + teamOne + " " + scoreDots + ", " + teamTwo + " " + scoreRabbits);

                            // The goal row for ball two goes into the same lists as ball one's
                            // rows, so the rows of both balls interleave in time order.
                            contHomeScore.Add(scoreDots);
                            contAwayScore.Add(scoreRabbits);
                            timeOfScore.Add(timeLeft);

                            whoScored.Add(potentialScore);
                            scoreType.Add(3);
                            potentialScore = string.Empty;
                            // After the goal the Rabbits restart ball two at the 30 with
                            // rabbitsPlayers 3 to 5.
                            teamWithBall2 = "Rabbits";
                            ballAt2 = 30;
                            plyrWBall2 = rabbitsPlayers[3];
                            plyrRBall2 = rabbitsPlayers[4];
                            plyrR2Ball2 = rabbitsPlayers[5];
                        }
                    }
                    else
                    {
                        // A made kick on ball two adds 1 for the Dots and raises justScoredDK2 for
                        // ball one's next pass.
                        plyrWBall2.stKicksMade += 1;
                        plyrWBall2.stKicksTotal += 1;
                        scoreDots += 1;
                        justScoredDK2 = true;
                        whoScored.Add(plyrWBall2.plyrName);
                        scoreType.Add(1);

                        // The bonus is 4 after a Dots goal on ball one and 2 after a Dots kick.
                        // After a Rabbits score, the Dots lose 0.5 and the Rabbits lose half of
                        // their goal or kick.
                        if (justScoredDG == true)
                        {
                            Debug.Log("double score 4!");
                            scoreDots += 4;
                            justScoredDG = false;
                        }
                        else if (justScoredDK == true)
                        {
                            Debug.Log("double score 2!");
                            scoreDots += 2;
                            justScoredDK = false;
                        }
                        else if (justScoredRG == true)
                        {
                            Debug.Log("subtract half!");
                            scoreDots -= 0.5f;
                            scoreRabbits -= 1.5f;
                            justScoredRG = false;
                        }
                        else if (justScoredRK == true)
                        {
                            Debug.Log("subtract half!");
                            scoreDots -= 0.5f;
                            scoreRabbits -= 0.5f;
                            justScoredRK = false;
                        }

                        Debug.LogError("Score: " + teamOne + " " + scoreDots + ", " + teamTwo + " " + scoreRabbits);

                        contHomeScore.Add(scoreDots);
                        contAwayScore.Add(scoreRabbits);
                        timeOfScore.Add(timeLeft);

                        isKick2 = false;
                        // After the kick, ball two goes to the Rabbits' second trio at the 30.
                        teamWithBall2 = "Rabbits";
                        ballAt2 = 30;
                        plyrWBall2 = rabbitsPlayers[3];
                        plyrRBall2 = rabbitsPlayers[4];
                        plyrR2Ball2 = rabbitsPlayers[5];
                    }
                }
                else
                {
                    // Under code 3 a failed run or pass keeps the Dots on ball two at the same
                    // spot. Otherwise the Rabbits take over at 60 minus ballAt2, for example at
                    // the 40 from the 20.
                    if (isKick2 == false)
                    {
                        if (aFoul != 3)
                        {
                            teamWithBall2 = "Rabbits";
                            ballAt2 = 30 + (30 - ballAt2);
                            plyrWBall2 = rabbitsPlayers[3];
                            plyrRBall2 = rabbitsPlayers[4];
                            plyrR2Ball2 = rabbitsPlayers[5];
                        }
                    }
                    else
                    {
                        // A missed kick on ball two goes into the same attempt lists as ball one's
                        // misses, with the kicker's name and the clock.
                        attemptFKick.Add(plyrWBall2.plyrName);
                        timeFKickAttmpt.Add(timeLeft);
                        plyrWBall2.stKicksTotal += 1;
                        isKick2 = false;
                        plyrWBall2 = rabbitsPlayers[3];
                        plyrRBall2 = rabbitsPlayers[4];
                        plyrR2Ball2 = rabbitsPlayers[5];
                        teamWithBall2 = "Rabbits";
                        ballAt2 = 30 + (30 - ballAt2);
                    }

                    // Except under code 3, ball two ends with the Rabbits' second trio in
                    // possession.
                    if (aFoul != 3)
                    {
                        Debug.Log("Ball goes over to Rabbits at the " + ballAt2);
                        isKick2 = false;
                        plyrWBall2 = rabbitsPlayers[3];
                        plyrRBall2 = rabbitsPlayers[4];
                        plyrR2Ball2 = rabbitsPlayers[5];
                        teamWithBall2 = "Rabbits";
                    }
                    else
                    {
                        // Under code 3 ball two stays with the Dots at the same spot, with roles
                        // as the foul left them.
                        Debug.Log("Multiple penalties! Still Dots' ball at the " + ballAt2);
                    }
                }

                // Cleared so ball one's next play and any kick start from 0.
                aFoul = 0;
            }
            else
            {
                // The Rabbits hold ball two. This mirrors the Dots branch of ball two, with the
                // Rabbits' score passed first and their flags set on a score.
                Debug.LogWarning(plyrWBall2.plyrName + " has the ball2 at the " + ballAt2);

                //(plyrIntelligence - 0.5) + (efficiency/4 - 0.5)/5 = adjust right move score
                float intAdj = plyrWBall2.plyrIntelligence - 0.5f;
                // The right-move value for the Rabbits carrier on ball two is built the same way.
                // Example: intelligence 0.4 with an efficiency result of 2 gives 0.75 - 0.1 + 0 =
                // 0.65.
                float effAdj = ((plyrWBall2.plyrAI.AIReturnResult("Default", "efficiency", false, true) * 0.25f) - 0.5f) / 5;
                float rightMove = 0.75f + intAdj + effAdj;
                Debug.LogWarning("rightMove: " + rightMove + ": 0.75f + " + intAdj + " + " + effAdj);
                if (rightMove > 1)
                {
                    rightMove = 1;
                }
                // A false result draws an override from WhatDoIDo. Otherwise whichThing stays -1.
                bool rightThing = DoTheRightThing(rightMove);
                int whichThing = -1;
                if (rightThing == false)
                {
                    whichThing = WhatDoIDo();
                    plyrWBall2.stChoicesTotal += 1;
                }
                else
                {
                    plyrWBall2.stChoicesCorrect += 1;
                    plyrWBall2.stChoicesTotal += 1;
                }
                Debug.Log("whichThing: " + whichThing);

                // Example: at the 10, ball two's kicker keeps his full kicking rating, since ((10
                // / 10) - 1) * 0.2 is 0.
                float kickChance = plyrWBall2.plyrKicking - (((ballAt2 / 10f) - 1) * 0.2f);

                // Raised when ball one scored earlier in this pass, for either team.
                if ((justScoredRG == true) || (justScoredRK == true) || (justScoredDG == true) || (justScoredDK == true))
                {
                    justKick2 = true;
                }

                // The Rabbits' own score goes first and the Dots' second, mirroring the Dots
                // branch of ball two.
                if ((ShouldIKick2(scoreRabbits, scoreDots, timeLeft, kickChance, ballAt2)) || (whichThing == 0))
                {
                    success2 = CheckKickSuccess(kickChance);
                    isKick2 = true;
                }
                else
                {

                    // These personality readings come from the Rabbits carrier's AI, toward his
                    // two receivers on ball two.
                    int myDistrust = plyrWBall2.plyrAI.AIReturnResult(plyrRBall2.plyrName, "distrustful", false, true);
                    Debug.Log("value of " + plyrWBall2.plyrName + " myDistrust: " + myDistrust);
                    int myDistrust2 = plyrWBall2.plyrAI.AIReturnResult(plyrR2Ball2.plyrName, "distrustful", false, true);
                    Debug.Log("value of " + plyrWBall2.plyrName + " myDistrust2: " + myDistrust2);
                    Debug.Log("value of " + plyrWBall2.plyrName + " distrustful: " + plyrWBall2.plyrAI.CharAttSingleValueTool("distrustful"));
                    int mySelfishness = plyrWBall2.plyrAI.AIReturnResult("Default", "selfishness", false, true);
                    Debug.Log("value of " + plyrWBall2.plyrName + " mySelfishness: " + mySelfishness);
                    Debug.Log("value of " + plyrWBall2.plyrName + " selfishness: " + plyrWBall2.plyrAI.CharAttSingleValueTool("selfishness"));
                    int myKindness = plyrWBall2.plyrAI.AIReturnResult(plyrRBall2.plyrName, "kind", false, true);
                    Debug.Log("value of " + plyrWBall2.plyrName + " myKindness1: " + myKindness);
                    int myKindness2 = plyrWBall2.plyrAI.AIReturnResult(plyrR2Ball2.plyrName, "kind", false, true);
                    Debug.Log("value of " + plyrWBall2.plyrName + " myKindness2: " + myKindness2);
                    Debug.Log("value of " + plyrWBall2.plyrName + " overall kindness: " + plyrWBall2.plyrAI.CharAttSingleValueTool("kind"));

                    // Same run test as everywhere else. With both receivers distrusted above 2,
                    // the carrier runs regardless of the ratings.
                    if (((plyrWBall2.plyrStrength + (0.5f - FindDefender(plyrWBall2.plyrName).plyrStrength)) > (((plyrWBall2.plyrPassing + plyrRBall2.plyrCatching) / 2) + (0.5f - FindDefender(plyrRBall2.plyrName).plyrPassingD))
                        && (plyrWBall2.plyrStrength + (0.5f - FindDefender(plyrWBall2.plyrName).plyrStrength)) > (((plyrWBall2.plyrPassing + plyrR2Ball2.plyrCatching) / 2) + (0.5f - FindDefender(plyrR2Ball2.plyrName).plyrPassingD)))
                        || ((myDistrust > 2)) && ((myDistrust2 > 2)) || (mySelfishness > 2) || (whichThing == 1))
                    {
                        success2 = CheckRunSuccess(plyrWBall2.plyrStrength, FindDefender(plyrWBall2.plyrName).plyrStrength);
                        // The foul roll for the carrier on a run uses the same codes: 1 offensive,
                        // 2 defensive, 3 both.
                        aFoul = CheckFoul(plyrWBall2);
                        if (aFoul == 1)
                        {
                            success2 = false;
                        }
                        if (aFoul == 2)
                        {
                            success2 = true;
                        }
                        if (aFoul == 3)
                        {
                            success2 = false;
                        }

                        if (success2 == true)
                        {
                            if (aFoul != 2)
                            {
                                plyrWBall2.stRunsComplete += 1;
                                plyrWBall2.stRunsTotal += 1;
                                FindDefender(plyrWBall2.plyrName).stRunsDefTotal += 1;

                                // A clean run makes this carrier the name a goal would record.
                                potentialScore = plyrWBall2.plyrName;
                            }
                            else
                            {
                                FindDefender(plyrWBall2.plyrName).stPenalties += 1;
                                potentialScore = "foul";
                                Debug.Log("penalty on defense, " + FindDefender(plyrWBall2.plyrName).plyrName);
                            }
                        }
                        else
                        {
                            if ((aFoul != 1) && (aFoul != 3))
                            {
                                plyrWBall2.stRunsTotal += 1;
                                FindDefender(plyrWBall2.plyrName).stRunsDefended += 1;
                                FindDefender(plyrWBall2.plyrName).stRunsDefTotal += 1;
                            }
                            else
                            {
                                if (aFoul == 1)
                                {
                                    plyrWBall2.stPenalties += 1;
                                    Debug.Log("penalty on offense, " + plyrWBall2.plyrName);
                                }
                                else if (aFoul == 3)
                                {
                                    plyrWBall2.stPenalties += 1;
                                    FindDefender(plyrWBall2.plyrName).stPenalties += 1;
                                }
                            }

                            // Except under code 3, the matched defenders take over.
                            if (aFoul != 3)
                            {
                                plyrWBall2 = FindDefender(plyrWBall2.plyrName);
                                plyrRBall2 = FindDefender(plyrRBall2.plyrName);
                                plyrR2Ball2 = FindDefender(plyrR2Ball2.plyrName);
                            }
                        }

                    }
                    else
                    {

                        float chance1 = ((plyrWBall2.plyrPassing + plyrRBall2.plyrCatching) / 2) + (0.5f - FindDefender(plyrRBall2.plyrName).plyrPassingD);
                        float chance2 = ((plyrWBall2.plyrPassing + plyrR2Ball2.plyrCatching) / 2) + (0.5f - FindDefender(plyrR2Ball2.plyrName).plyrPassingD);
                        Debug.Log("1st Receiver (" + plyrRBall2.plyrName + ") chance: " + chance1 + "; 2nd Receiver (" + plyrR2Ball2.plyrName + ") chance: " + chance2);

                        // Example: chances 0.55 and 0.6 with equal distrust and kindness 3 and 2
                        // pick the first receiver through the equal-distrust case, even though his
                        // chance is lower.
                        if ((((chance1 > (chance2 - 0.2f))) && (myDistrust < myDistrust2)) || (chance1 > chance2) || (myDistrust == myDistrust2) && (myKindness > myKindness2) || (whichThing == 2))
                        {
                            success2 = CheckPassSuccess(plyrWBall2.plyrPassing, plyrRBall2.plyrCatching, FindDefender(plyrRBall2.plyrName).plyrPassingD);
                            aFoul = CheckFoul(plyrRBall2);
                            if (aFoul == 1)
                            {
                                success2 = false;
                            }
                            if (aFoul == 2)
                            {
                                success2 = true;
                            }
                            if (aFoul == 3)
                            {
                                success2 = false;
                            }

                            if (success2 == true)
                            {
                                if (aFoul != 2)
                                {
                                    plyrWBall2.plyrAI.AINoResult(plyrRBall2.plyrName, "distrustful", false);
                                    Debug.Log(plyrWBall2.plyrName + " distrust levels (generally): " + plyrWBall2.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall2.plyrName + " trust facet (adjustment with receiver1): " + plyrWBall2.plyrAI.CharVsOnePlayerValTool(plyrRBall2.plyrName, "Trust"));
                                    plyrWBall2.stPassesComplete += 1;
                                    plyrWBall2.stPassesToTotal += 1;
                                    plyrRBall2.stPassesCaught += 1;
                                    plyrRBall2.stPassesTotal += 1;
                                    FindDefender(plyrRBall2.plyrName).stPassesVsTotal += 1;

                                    potentialScore = plyrRBall2.plyrName;
                                }
                                else
                                {
                                    FindDefender(plyrRBall2.plyrName).stPenalties += 1;
                                    potentialScore = "foul";
                                    Debug.Log("penalty on defense, " + FindDefender(plyrRBall2.plyrName).plyrName);
                                }
                                // After a completion to the first receiver, he and the passer swap
                                // places.
                                tempPlyr2 = plyrWBall2;
                                plyrWBall2 = plyrRBall2;
                                plyrRBall2 = tempPlyr2;
                            }
                            else
                            {
                                if ((aFoul != 1) && (aFoul != 3))
                                {
                                    plyrWBall2.plyrAI.AINoResult(plyrRBall2.plyrName, "distrustful", true);
                                    Debug.Log(plyrWBall2.plyrName + " distrust levels (generally): " + plyrWBall2.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall2.plyrName + " trust facet (adjustment with receiver1): " + plyrWBall2.plyrAI.CharVsOnePlayerValTool(plyrRBall2.plyrName, "Trust"));
                                    plyrWBall2.stPassesToTotal += 1;
                                    plyrRBall2.stPassesTotal += 1;
                                    FindDefender(plyrRBall2.plyrName).stPassesDefended += 1;
                                    FindDefender(plyrRBall2.plyrName).stPassesVsTotal += 1;
                                }
                                else
                                {
                                    if (aFoul == 1)
                                    {
                                        plyrRBall2.stPenalties += 1;
                                        Debug.Log("penalty on offense, " + plyrRBall2.plyrName);
                                    }
                                    else if (aFoul == 3)
                                    {
                                        plyrRBall2.stPenalties += 1;
                                        FindDefender(plyrRBall2.plyrName).stPenalties += 1;
                                    }
                                }

                                // A turnover hands the roles to defenders, while code 3 keeps
                                // possession with a passer and receiver swap.
                                if (aFoul != 3)
                                {
                                    tempPlyr2 = plyrWBall2;
                                    plyrWBall2 = FindDefender(plyrRBall2.plyrName);
                                    plyrRBall2 = FindDefender(tempPlyr2.plyrName);
                                    plyrR2Ball2 = FindDefender(plyrR2Ball2.plyrName);
                                } else
                                {
                                    tempPlyr2 = plyrWBall2;
                                    plyrWBall2 = plyrRBall2;
                                    plyrRBall2 = tempPlyr2;
                                }
                            }
                        }
                        else
                        {
                            // Second-receiver pass for the Rabbits on ball two.
                            success2 = CheckPassSuccess(plyrWBall2.plyrPassing, plyrR2Ball2.plyrCatching, FindDefender(plyrR2Ball2.plyrName).plyrPassingD);
                            aFoul = CheckFoul(plyrR2Ball2);
                            if (aFoul == 1)
                            {
                                success2 = false;
                            }
                            if (aFoul == 2)
                            {
                                success2 = true;
                            }
                            if (aFoul == 3)
                            {
                                success2 = false;
                            }

                            if (success2 == true)
                            {
                                if (aFoul != 2)
                                {
                                    plyrWBall2.plyrAI.AINoResult(plyrR2Ball2.plyrName, "distrustful", false);
                                    Debug.Log(plyrWBall2.plyrName + " distrust levels (generally): " + plyrWBall2.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall2.plyrName + " trust facet (adjustment with receiver2): " + plyrWBall2.plyrAI.CharVsOnePlayerValTool(plyrR2Ball2.plyrName, "Trust"));
                                    plyrWBall2.stPassesComplete += 1;
                                    plyrWBall2.stPassesToTotal += 1;
                                    plyrR2Ball2.stPassesCaught += 1;
                                    plyrR2Ball2.stPassesTotal += 1;
                                    FindDefender(plyrR2Ball2.plyrName).stPassesVsTotal += 1;

                                    potentialScore = plyrR2Ball2.plyrName;
                                }
                                else
                                {
                                    FindDefender(plyrR2Ball2.plyrName).stPenalties += 1;
                                    potentialScore = "foul";
                                    Debug.Log("penalty on defense, " + FindDefender(plyrR2Ball2.plyrName).plyrName);
                                }
                                // After a completion to the second receiver, he and the passer
                                // swap places.
                                tempPlyr2 = plyrWBall2;
                                plyrWBall2 = plyrR2Ball2;
                                plyrR2Ball2 = tempPlyr2;
                            }
                            else
                            {
                                if ((aFoul != 1) && (aFoul != 3))
                                {
                                    plyrWBall2.plyrAI.AINoResult(plyrR2Ball2.plyrName, "distrustful", true);
                                    Debug.Log(plyrWBall2.plyrName + " distrust levels (generally): " + plyrWBall2.plyrAI.CharAttSingleValueTool("distrustful"));
                                    Debug.Log(plyrWBall2.plyrName + " trust facet (adjustment with receiver2): " + plyrWBall2.plyrAI.CharVsOnePlayerValTool(plyrR2Ball2.plyrName, "Trust"));
                                    plyrWBall2.stPassesToTotal += 1;
                                    plyrR2Ball2.stPassesTotal += 1;
                                    FindDefender(plyrR2Ball2.plyrName).stPassesDefended += 1;
                                    FindDefender(plyrR2Ball2.plyrName).stPassesVsTotal += 1;
                                }
                                else
                                {
                                    if (aFoul == 1)
                                    {
                                        plyrR2Ball2.stPenalties += 1;
                                        Debug.Log("penalty on offense, " + plyrR2Ball2.plyrName);
                                    }
                                    else if (aFoul == 3)
                                    {
                                        plyrR2Ball2.stPenalties += 1;
                                        FindDefender(plyrR2Ball2.plyrName).stPenalties += 1;
                                    }
                                }

                                // A turnover gives ball two to the second receiver's defender.
                                // Code 3 keeps it with the Rabbits.
                                if (aFoul != 3)
                                {
                                    tempPlyr2 = plyrWBall2;
                                    plyrWBall2 = FindDefender(plyrR2Ball2.plyrName);
                                    plyrR2Ball2 = FindDefender(tempPlyr2.plyrName);
                                    plyrRBall2 = FindDefender(plyrRBall2.plyrName);
                                } else
                                {
                                    tempPlyr2 = plyrWBall2;
                                    plyrWBall2 = plyrR2Ball2;
                                    plyrR2Ball2 = tempPlyr2;
                                }
                            }
                        }
                    }
                }

                // Lowered once ball two's decision and roll are done.
                justKick2 = false;

                if (success2 == true)
                {
                    if (isKick2 == false)
                    {
                        // Each success moves ball two 10 closer to the Rabbits' goal line.
                        ballAt2 -= 10;
                        if (ballAt2 <= 0)
                        {
                            // A Rabbits goal on ball two raises justScoredRG2 for ball one to read
                            // next pass.
                            scoreRabbits += 3;
                            justScoredRG2 = true;
                            // Example: the Rabbits scored a goal on ball one this pass, so this
                            // goal adds 3 + 6. After a Dots kick on ball one, the Dots lose 0.5
                            // and the Rabbits 1.5.
                            if (justScoredRG == true)
                            {
                                Debug.Log("double score 6!");
                                scoreRabbits += 6;
                                justScoredRG = false;
                            }
                            else if (justScoredRK == true)
                            {
                                Debug.Log("double score 4!");
                                scoreRabbits += 4;
                                justScoredRK = false;
                            }
                            else if (justScoredDG == true)
                            {
                                Debug.Log("subtract half!");
                                scoreDots -= 1.5f;
                                scoreRabbits -= 1.5f;
                                justScoredDG = false;
                            }
                            else if (justScoredDK == true)
                            {
                                Debug.Log("subtract half!");
                                scoreDots -= 0.5f;
                                scoreRabbits -= 1.5f;
                                justScoredDK = false;
                            }

                            Debug.LogError("Score: " + teamOne + " " + scoreDots + ", " + teamTwo + " " + scoreRabbits);

                            contHomeScore.Add(scoreDots);
                            contAwayScore.Add(scoreRabbits);
                            timeOfScore.Add(timeLeft);

                            whoScored.Add(potentialScore);
                            scoreType.Add(3);
                            potentialScore = string.Empty;
                            // After the goal the Dots restart ball two at the 30 with dotsPlayers
                            // 3 to 5.
                            teamWithBall2 = "Dots";
                            ballAt2 = 30;
                            plyrWBall2 = dotsPlayers[3];
                            plyrRBall2 = dotsPlayers[4];
                            plyrR2Ball2 = dotsPlayers[5];
                        }
                    }
                    else
                    {
                        // A made Rabbits kick on ball two is worth 1 and raises justScoredRK2.
                        plyrWBall2.stKicksMade += 1;
                        plyrWBall2.stKicksTotal += 1;
                        scoreRabbits += 1;
                        justScoredRK2 = true;
                        whoScored.Add(plyrWBall2.plyrName);
                        scoreType.Add(1);

                        // The bonus is 4 after a Rabbits goal on ball one and 2 after a Rabbits
                        // kick. After a Dots score, the Rabbits lose 0.5 and the Dots lose half of
                        // their goal or kick.
                        if (justScoredRG == true)
                        {
                            Debug.Log("double score 4!");
                            scoreRabbits += 4;
                            justScoredRG = false;
                        }
                        else if (justScoredRK == true)
                        {
                            Debug.Log("double score 2!");
                            scoreRabbits += 2;
                            justScoredRK = false;
                        }
                        else if (justScoredDG == true)
                        {
                            Debug.Log("subtract half!");
                            scoreDots -= 1.5f;
                            scoreRabbits -= 0.5f;
                            justScoredDG = false;
                        }
                        else if (justScoredDK == true)
                        {
                            Debug.Log("subtract half!");
                            scoreDots -= 0.5f;
                            scoreRabbits -= 0.5f;
                            justScoredDK = false;
                        }

                        Debug.LogError("Score: " + teamOne + " " + scoreDots + ", " + teamTwo + " " + scoreRabbits);

                        contHomeScore.Add(scoreDots);
                        contAwayScore.Add(scoreRabbits);
                        timeOfScore.Add(timeLeft);

                        isKick2 = false;
                        // After the kick, ball two goes to the Dots' second trio at the 30.
                        teamWithBall2 = "Dots";
                        ballAt2 = 30;
                        plyrWBall2 = dotsPlayers[3];
                        plyrRBall2 = dotsPlayers[4];
                        plyrR2Ball2 = dotsPlayers[5];
                    }
                }
                else
                {
                    // Under code 3 a failed play keeps the Rabbits on ball two. Otherwise the Dots
                    // take over at 60 minus ballAt2.
                    if (isKick2 == false)
                    {
                        if (aFoul != 3)
                        {
                            plyrWBall2 = dotsPlayers[3];
                            plyrRBall2 = dotsPlayers[4];
                            plyrR2Ball2 = dotsPlayers[5];
                            teamWithBall2 = "Dots";
                            ballAt2 = 30 + (30 - ballAt2);
                        }

                    } else
                    {
                        // The missed kick is recorded, then the Dots take ball two at the mirrored
                        // spot.
                        attemptFKick.Add(plyrWBall2.plyrName);
                        timeFKickAttmpt.Add(timeLeft);
                        plyrWBall2.stKicksTotal += 1;
                        isKick2 = false;
                        plyrWBall2 = dotsPlayers[3];
                        plyrRBall2 = dotsPlayers[4];
                        plyrR2Ball2 = dotsPlayers[5];
                        teamWithBall2 = "Dots";
                        ballAt2 = 30 + (30 - ballAt2);
                    }

                    // Except under code 3, ball two ends with the Dots' second trio in possession.
                    if (aFoul != 3)
                    {
                        isKick2 = false;
                        plyrWBall2 = dotsPlayers[3];
                        plyrRBall2 = dotsPlayers[4];
                        plyrR2Ball2 = dotsPlayers[5];
                        teamWithBall2 = "Dots";
                        Debug.Log("Ball goes over to Dots at the " + ballAt2);
                    }
                    else
                    {
                        Debug.Log("Multiple penalties! Still Rabbits' ball at the " + ballAt2);
                    }
                }

                // Cleared so the next pass's ball-one play starts with no foul code.
                aFoul = 0;
            }

            // The clock moves only here, once per pass, so the two balls always get the same
            // number of plays: 18 each from the 1800 start.
            timeLeft -= 100;
        }

        // These fields are the only place the final totals leave the method other than the score
        // lists.
        finalScoreHome = scoreDots;
        finalScoreAway = scoreRabbits;

        // The closing row has the marker "end game", type 0 and timeLeft 0, matching the type -1
        // row written at kick-off.
        contHomeScore.Add(scoreDots);
        contAwayScore.Add(scoreRabbits);
        whoScored.Add("end game");
        scoreType.Add(0);
        timeOfScore.Add(timeLeft);

        Debug.LogError("Final score: " + teamOne + " " + scoreDots + ", " + teamTwo + " " + scoreRabbits);

        Debug.Log("Thanks for playing!");

        //game over, check for injuries
        StartCoroutine(DoInjuries());
    }
}
