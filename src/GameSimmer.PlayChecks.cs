/*
 * Resolves plays of a simulated match with dice rolls against player ratings, chooses when a side
 * should try a kick, rolls fouls and injuries, and moves player ratings from their counters. The
 * run, pass and kick checks each build a chance from ratings and succeed when that chance is at
 * least a Random.Range(0f,1f) roll. DoInjuries walks both teams one player per frame and then
 * starts AdjustAbilities, which nudges and clamps every rating and then starts KeepStats, so the
 * three coroutines run in that order. The kick decisions and the foul roll read shared fields such
 * as justKick and the players holding or receiving the ball, and find each player's opponent
 * through FindDefender.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class GameSimmer : MonoBehaviour {
	#region Run Plays Section
	/// <summary>
	/// Returns true when a run succeeds; the chance is the runner's strength shifted by how far the
	/// defender's strength is from 0.5.
	/// </summary>
	bool CheckRunSuccess(float offStrength, float defStrength){
		//method to see if the play is succeeding
		//check against a dice roll, according to offStrength and defStrength
		//defSrength can be negative to represent bonus for the offense
		float offChance = offStrength + (0.5f - defStrength);
		Debug.Log("Run attempt: " + offChance + " chance of success");
		//now see if it works
		float rndChance = Random.Range(0f,1f);
		if(offChance >= rndChance){
			//yes this works, get points and the next line of play
			Debug.Log("Succeeds!");
			return true;
		}else{
			//no this didn't work, turn over on downs
			Debug.Log("Fails!");
			return false;
		}
	}
	#endregion // Run Plays Section

	#region Pass Plays Section
	/// <summary>
	/// Returns true when a pass completes, using the average of passer and receiver against the
	/// defender's pass defence.
	/// </summary>
	bool CheckPassSuccess(float offPass, float offCatch, float defPassD){
		//are you executing a good pass?
		//check against a dice roll, according to offStrength and defStrength
		//defPassD can be negative to represent bonus for the offense
		float passChance = (offPass + offCatch)/2 + (0.5f - defPassD);
		Debug.Log("Pass attempt: " + passChance + " chance of success");
		//now see if it works
		float rndChance = Random.Range(0f,1f);
		if(passChance >= rndChance){
			//yes this works, get points and the next line of play
			Debug.Log("Succeeds!");
			return true;
		}else{
			//no this didn't work, incomplete
			Debug.Log("Fails!");
			return false;
		}
	}
	#endregion // Pass Plays Section

	#region Kick Plays Section
	/// <summary>
	/// Takes an already combined kick chance and rolls against it once, with no rating math of its
	/// own.
	/// </summary>
	bool CheckKickSuccess(float kickChance){
		//are you executing a good kick?
		//method to check against a dice roll, you've already built the chance factors
		Debug.Log("Kick attempt: " + kickChance + " chance of success");
		//now see if it works
		float rndChance = Random.Range(0f,1f);
		if(kickChance >= rndChance){
			//yes this works, get points
			Debug.Log("Succeeds!");
			return true;
		}else{
			//no this didn't work
			Debug.Log("Fails!");
			return false;
		}
	}

	/// <summary>
	/// Decides for the side using justKick, plyrWBall, plyrRBall and plyrR2Ball whether to kick;
	/// the branches are tried in order and the first one that matches wins.
	/// </summary>
	bool ShouldIKick(float scoreMe, float scoreThem, int timeLeft, float chanceForKick, int ballAtLine){
		//decide whether a field goal attempt is worth it
		Debug.LogError("Kick conditions: Me " + scoreMe + ", Them " + scoreThem + ", Time " + timeLeft + ", Chance " + chanceForKick + ", justKick " + justKick + ", ballAt" + ballAtLine);
		// Stays false when no branch matches, so the caller then runs another play.
		bool kickTime = false;
		// Tied or one point behind with 300 or less on the clock, and the kick is at least a coin
		// flip. Scores are floats compared with ==, so only exact differences match.
		if((scoreMe == scoreThem - 1 || scoreMe == scoreThem) && timeLeft <= 300 && chanceForKick >= 0.5f){ // tied or behind by one
			Debug.LogError("Reason: go ahead/tie game");
			kickTime = true;
		}else if((scoreMe == scoreThem - 1 || scoreMe == scoreThem) && timeLeft == 100){ // tied or behind by one
			Debug.LogError("Reason: go ahead/tie game (no time remaining)");
			kickTime = true;
		}else if(scoreMe == scoreThem + 3 && timeLeft <= 600
			&& chanceForKick > (plyrWBall.plyrStrength) + (0.5f - FindDefender(plyrWBall.plyrName).plyrStrength) // run option
			&& chanceForKick > (plyrWBall.plyrPassing + plyrRBall.plyrCatching) / 2 + (0.5f - FindDefender(plyrRBall.plyrName).plyrPassingD) // half pass option
			&& chanceForKick > (plyrWBall.plyrPassing + plyrR2Ball.plyrCatching) / 2 + (0.5f - FindDefender(plyrR2Ball.plyrName).plyrPassingD)){ // full pass option
			//bonus - if ahead by 3 and there's time
			Debug.LogError("Reason: increase lead");
			kickTime = true;
		}else if(chanceForKick - 0.3f > (plyrWBall.plyrStrength) + (0.5f - FindDefender(plyrWBall.plyrName).plyrStrength) // run option
			&& chanceForKick - 0.3f > (plyrWBall.plyrPassing + plyrRBall.plyrCatching) / 2 + (0.5f - FindDefender(plyrRBall.plyrName).plyrPassingD) // half pass option
			&& chanceForKick > (plyrWBall.plyrPassing + plyrR2Ball.plyrCatching) / 2 + (0.5f - FindDefender(plyrR2Ball.plyrName).plyrPassingD)){ // full pass option
			//second bonus - high chance to make vs expected success - this way, you won't miss a great shot (even if you were behind or something)
			Debug.LogError("Best chance to score by far");
			kickTime = true;
		}else if(justKick == true && chanceForKick >= 0.3f && ballAtLine > 10){ // set a very low bar; ball can't already be in the end zone
			//last bonus - justKick!
			Debug.LogError("Chance for double");
			kickTime = true;
		}
		return kickTime;
	}
	
	/// <summary>
	/// Same rules as ShouldIKick for the other side, reading justKick2 and the plyrWBall2,
	/// plyrRBall2 and plyrR2Ball2 fields; a change to one decision needs the same change here.
	/// </summary>
	bool ShouldIKick2(float scoreMe, float scoreThem, int timeLeft, float chanceForKick, int ballAtLine){
		//decide whether a field goal attempt is worth it
		Debug.LogError("Kick conditions: Me " + scoreMe + ", Them " + scoreThem + ", Time " + timeLeft + ", Chance " + chanceForKick + ", justKick " + justKick2 + ", ballAt" + ballAtLine);
		bool kickTime = false;
		if((scoreMe == scoreThem - 1 || scoreMe == scoreThem) && timeLeft <= 300 && chanceForKick >= 0.5f){ // tied or behind by one
			Debug.LogError("Reason: go ahead/tie game");
			kickTime = true;
		}else if((scoreMe == scoreThem - 1 || scoreMe == scoreThem) && timeLeft == 100){ // tied or behind by one
			Debug.LogError("Reason: go ahead/tie game (no time remaining)");
			kickTime = true;
		}else if(scoreMe == scoreThem + 3 && timeLeft <= 600
			&& chanceForKick > (plyrWBall2.plyrStrength) + (0.5f - FindDefender(plyrWBall2.plyrName).plyrStrength) // run option
			&& chanceForKick > (plyrWBall2.plyrPassing + plyrRBall2.plyrCatching) / 2 + (0.5f - FindDefender(plyrRBall2.plyrName).plyrPassingD) // half pass option
			&& chanceForKick > (plyrWBall2.plyrPassing + plyrR2Ball2.plyrCatching) / 2 + (0.5f - FindDefender(plyrR2Ball2.plyrName).plyrPassingD)){ // full pass option
			//bonus - if ahead by 3 and there's time
			Debug.LogError("Reason: increase lead");
			kickTime = true;
		}else if(chanceForKick - 0.3f > (plyrWBall2.plyrStrength) + (0.5f - FindDefender(plyrWBall2.plyrName).plyrStrength) // run option
			&& chanceForKick - 0.3f > (plyrWBall2.plyrPassing + plyrRBall2.plyrCatching) / 2 + (0.5f - FindDefender(plyrRBall2.plyrName).plyrPassingD) // half pass option
			&& chanceForKick > (plyrWBall2.plyrPassing + plyrR2Ball2.plyrCatching) / 2 + (0.5f - FindDefender(plyrR2Ball2.plyrName).plyrPassingD)){ // full pass option
			//second bonus - high chance to make vs expected success - this way, you won't miss a great shot (even if you were behind or something)
			Debug.LogError("Best chance to score by far");
			kickTime = true;
		}else if(justKick2 == true && chanceForKick >= 0.3f && ballAtLine > 10){ // set a very low bar; ball can't already be in the end zone
			//last bonus - justKick2!
			Debug.LogError("Chance for double");
			kickTime = true;
		}
		return kickTime;
	}
	#endregion // Kick Plays Section

	#region Referee Section
	/// <summary>
	/// True with probability about rMove: rMove 0.7 succeeds when the roll is 0.7 or less, so
	/// roughly seven times in ten.
	/// </summary>
	bool DoTheRightThing(float rMove){
		//this is an intelligence roll to see if you analyze your options correctly
		//return a simplistic yes/no, I'll pass the numbers from PlayBall()
		float rndChance = Random.Range(0f,1f);
		Debug.Log("DoTheRightThing rnd: " + rndChance);
		if(rMove >= rndChance){
			return true;
		}else{
			return false;
		}
	}

	/// <summary>
	/// Picks a play type at random; 0 is run, 1 pass, 2 B pass and 3 kick.
	/// </summary>
	int WhatDoIDo(){
		//int to randomly select which play to run [0 = run | 1 = pass | 2 = B pass | 3 = kick]
		float rndChance = Random.Range(0,11);
		
		Debug.Log("WhatDoIDo rnd: " + rndChance);
		//2:3:3:3
		if(rndChance < 2){
			return 0;
		}else if(rndChance < 5){
			return 1;
		}else if(rndChance < 8){
			return 2;
		}else{
			return 3;
		}
	}
	#endregion // Referee Section

	#region Foul Section
	/// <summary>
	/// Rolls fouls for the offensive player and the defender found for them; returns 0 for none, 1
	/// offensive, 2 defensive and 3 both.
	/// </summary>
	int CheckFoul(clsPlayer offPlayer){
		int foulType = 0;
		// Both chances start at 5 out of a 0–100 roll, about 6 in 101 before temper changes.
		int offChance = 5;
		int defChance = 5;
		// off chance
		int AIResult = offPlayer.plyrAI.AIReturnResult("Default", "anger", false, true) + offPlayer.plyrAI.AIReturnResult("Default", "impulsive", false, true);

		// The sum of the two AIReturnResult calls sets the offensive chance: 0 gives 2, up to 2
		// gives 4, 3–5 stays 5, 6–7 gives 6, exactly 8 gives 8. A sum above 8 matches no branch
		// and leaves 5.
		if(AIResult == 0){
			offChance -= 3; // -3
		}else if(AIResult <= 2){
			offChance--; // -1
		}else if(AIResult <= 5){
			offChance = offChance; // average
		}else if(AIResult <= 7){
			offChance++; // +1
		}else if(AIResult == 8){
			offChance += 3; // +3
		}
		// def chance, if there is one
		string defName = FindDefender(offPlayer.plyrName).plyrName;
		Debug.Log("GameSim 3289: " + defName);
		if(defName != string.Empty && defName != null){
			AIResult = FindDefender(offPlayer.plyrName).plyrAI.AIReturnResult("Default", "anger", false, true) + FindDefender(offPlayer.plyrName).plyrAI.AIReturnResult("Default", "impulsive", false, true);
			if(AIResult == 0){
				defChance -= 3; // -3
			}else if(AIResult <= 2){
				defChance--; // -1
			}else if(AIResult <= 5){
				defChance = defChance; // average
			}else if(AIResult <= 7){
				defChance++; // +1
			}else if(AIResult == 8){
				defChance += 3; // +3
			}
		}
		// now counting and rolling the dice
		int offRoll = Random.Range(0, 101);
		int defRoll = Random.Range(0, 101);
		
		Debug.Log("offensive foul chance: " + offChance + ", off roll " + offRoll + "; defensive foul chance: " + defChance + ", def roll " + defRoll);
		// Both rolls are checked first, so a double foul is never reported as a single side's
		// foul.
		if(offChance >= offRoll && defChance >= defRoll){
			foulType = 3; // foul on both sides, call it a double
		}else if(offChance >= offRoll){
			foulType = 1; // off foul
		}else if(defChance >= defRoll){
			foulType = 2; // def foul
		}
		return foulType;
	}
	#endregion // Foul Section

	#region Injured Section
	/// <summary>
	/// Coroutine that rolls an injury for every player on both teams, matching each against the
	/// toughness of their FindDefender opponent.
	/// </summary>
	IEnumerator DoInjuries(){
		// is injured? compare each player's toughness with the defender's
		foreach(clsPlayer player in dotsPlayers){
			// Waiting one frame per player spreads the work across frames.
			yield return null;
			// Reset for each player and filled by AmIInjured through ref, so plyrInjuredOut is
			// overwritten even when there is no injury.
			int outFor = 0;
			Debug.Log(player.plyrName + " toughness: " + player.plyrToughness);
			Debug.Log(FindDefender(player.plyrName).plyrName + " toughness: " + FindDefender(player.plyrName).plyrToughness);
			player.plyrInjuryType = AmIInjured(player.plyrToughness, FindDefender(player.plyrName).plyrToughness, ref outFor);
			player.plyrInjuredOut = outFor;
		}
		foreach(clsPlayer player in rabbitsPlayers){
			yield return null;
			int outFor = 0;
			Debug.Log(player.plyrName + " toughness: " + player.plyrToughness);
			Debug.Log(FindDefender(player.plyrName).plyrName + " toughness: " + FindDefender(player.plyrName).plyrToughness);
			player.plyrInjuryType = AmIInjured(player.plyrToughness, FindDefender(player.plyrName).plyrToughness, ref outFor);
			player.plyrInjuredOut = outFor;
		}
		
		// Ratings are adjusted only after every injury has been rolled, and AdjustAbilities runs
		// as its own coroutine.
		StartCoroutine(AdjustAbilities());
	}

	/// <summary>
	/// Returns the injury name and sets outGames through ref on every path, 0 when uninjured.
	/// </summary>
	string AmIInjured(float myToughness, float defToughness, ref int outGames){
		// 1.25% base chance of injury. How tough are you?
		float injuryMod = 0;
		// tougher offense than defense
		if(myToughness > defToughness){
			// A tougher player gets a small negative shift. Example: toughness 0.8 against 0.4
			// gives (−0.4 × 0.05) / 5 = −0.004, so the chance is 0.0085.
			injuryMod = ((defToughness - myToughness) * 0.05f) / 5.00f;
		}else if(myToughness < defToughness){
			// A weaker player gets the full gap over 5. Example: 0.4 against 0.8 gives 0.4 / 5 =
			// 0.08, so the chance is 0.0925. Equal toughness leaves the mod at 0 and the chance at
			// 0.0125.
			injuryMod = (defToughness - myToughness) / 5.00f;
		}
		
		float injuryChance = 0.0125f + injuryMod;
		Debug.Log("injuryChance: 0.0125 + " + injuryMod + " = " + injuryChance);
		float rndChance = Random.Range(0f,1f);
		Debug.Log("rndChance: " + rndChance);
		if(injuryChance >= rndChance){
			// The int roll is 0–99, so the bands below are 20, 40, 20, 15 and 5 of the 100 values.
			int injuryLen = Random.Range(0, 100);
			if(injuryLen < 20){ // 20%
				// Int ranges exclude the upper bound: (0,2) gives 0 or 1, (1,3) gives 1 or 2,
				// (3,7) gives 3–6 and (3,9) gives 3–8.
				outGames = Random.Range(0, 2);
				return "superficial"; // 0 to 1 games out
			}else if(injuryLen < 60){ // 40%
				outGames = Random.Range(1, 3);
				return "light injury"; // 1 to 2 games out
			}else if(injuryLen < 80){ // 20%
				outGames = Random.Range(3, 7);
				return "broken bone"; // 3 to 6 games out
			}else if(injuryLen < 95){ // 15%
				outGames = Random.Range(3, 9);
				return "concussion"; // 3 to 8 games out
			}else{ // 5%
				outGames = 15;
				return "severe injury"; // 15 games out
			}
		}else{
			outGames = 0;
			return "none";
		}
	}
	#endregion // Injured Section

	#region Abilities Section
	/// <summary>
	/// Coroutine that changes each rating of both teams from the player's success counters, clamps
	/// it between 0.1 and its max, and then starts KeepStats.
	/// </summary>
	IEnumerator AdjustAbilities(){
		//time to adjust the player attributes, if warranted
		float multiplier = 0.25f;
		
		foreach(clsPlayer player in dotsPlayers){
			yield return null;

			#region Strength
			float tempStrength = 0;
			
			if(player.stRunsTotal != 0){
				// The casts avoid integer division. The ratio 0..1 maps to −0.05..+0.05, so after
				// the multiplier a rating moves by −0.0125..+0.0125. Example: 7 of 10 runs gives
				// 0.07 − 0.05 = 0.02, times 0.25 is 0.005, plus the 10-attempt bonus of 0.0125,
				// for 0.0175.
				tempStrength = (float)player.stRunsComplete / (float)player.stRunsTotal / 10f - 0.05f;
				player.plyrStrength += (multiplier * (tempStrength));
				// The bonus depends on attempts, not success, so 10 or more add 0.0125 and 5–9 add
				// 0.0075 even when none succeeded.
				if(player.stRunsTotal >= 10){
					player.plyrStrength += (multiplier * 0.05f);
				}else if(player.stRunsTotal >= 5){
					player.plyrStrength += (multiplier * 0.03f);
				}
			}else{
				// Zero attempts also stops the division by zero; the rating then drops by 0.025.
				player.plyrStrength -= 0.025f;
			}
			// Clamping after each change keeps the next step starting from a valid value.
			if(player.plyrStrength > player.plyrMaxStrength){
				player.plyrStrength = player.plyrMaxStrength;
			}
			if(player.plyrStrength < 0.1f){
				player.plyrStrength = 0.1f;
			}
			
			// defend strength
			if(player.stRunsDefTotal != 0){
				// Defensive runs feed the same plyrStrength, so strength is changed twice per
				// pass; a player with no runs on either side loses 0.05.
				tempStrength = (float)player.stRunsDefended / (float)player.stRunsDefTotal / 10f - 0.05f;
				player.plyrStrength += (multiplier * tempStrength);
				if(player.stRunsDefTotal >= 10){
					player.plyrStrength += (multiplier * 0.05f);
				}else if(player.stRunsDefTotal >= 5){
					player.plyrStrength += (multiplier * 0.03f);
				}
			}else{
				player.plyrStrength -= 0.025f;
			}
			if(player.plyrStrength > player.plyrMaxStrength){
				player.plyrStrength = player.plyrMaxStrength;
			}
			if(player.plyrStrength < 0.1f){
				player.plyrStrength = 0.1f;
			}
			#endregion // Strength
			#region Passing
			float tempPass = 0;
			
			if(player.stPassesToTotal != 0){
				// Passes thrown use stPassesToTotal, passes defended use stPassesVsTotal and
				// catches use stPassesTotal, each with its own counter pair.
				tempPass = (float)player.stPassesComplete / (float)player.stPassesToTotal / 10f - 0.05f;
				player.plyrPassing += multiplier * tempPass;
				if(player.stPassesToTotal >= 10){
					player.plyrPassing += (multiplier * 0.05f);
				}else if(player.stPassesToTotal >= 5){
					player.plyrPassing += (multiplier * 0.03f);
				}
			}else{
				player.plyrPassing -= 0.025f;
			}
			if(player.plyrPassing > player.plyrMaxPassing){
				player.plyrPassing = player.plyrMaxPassing;
			}
			if(player.plyrPassing < 0.1f){
				player.plyrPassing = 0.1f;
			}

			// defend passing
			if(player.stPassesVsTotal != 0){
				tempPass = (float)player.stPassesDefended / (float)player.stPassesVsTotal / 10f - 0.05f;
				player.plyrPassingD += multiplier * tempPass;
				if(player.stPassesVsTotal >= 10){
					player.plyrPassingD += (multiplier * 0.05f);
				}else if(player.stPassesVsTotal >= 5){
					player.plyrPassingD += (multiplier * 0.03f);
				}
			}else{
				player.plyrPassingD -= 0.025f;
			}
			if(player.plyrPassingD > player.plyrMaxPassingD){
				player.plyrPassingD = player.plyrMaxPassingD;
			}
			if(player.plyrPassingD < 0.1f){
				player.plyrPassingD = 0.1f;
			}

			// catching
			if(player.stPassesTotal != 0){
				tempPass = (float)player.stPassesCaught / (float)player.stPassesTotal / 10f - 0.05f;
				player.plyrCatching += multiplier * tempPass;
				if(player.stPassesTotal >= 10){
					player.plyrCatching += (multiplier * 0.05f);
				}else if(player.stPassesTotal >= 5){
					player.plyrCatching += (multiplier * 0.03f);
				}
			}else{
				player.plyrCatching -= 0.025f;
			}
			if(player.plyrCatching > player.plyrMaxCatching){
				player.plyrCatching = player.plyrMaxCatching;
			}
			if(player.plyrCatching < 0.1f){
				player.plyrCatching = 0.1f;
			}
			#endregion // Passing
			#region Kicking
			float tempKick = 0;

			if(player.stKicksTotal != 0){
				// Kicking uses lower thresholds than the others: 5 kicks for the larger bonus and
				// 3 for the smaller.
				tempKick = (float)player.stKicksMade / (float)player.stKicksTotal / 10f - 0.05f;
				player.plyrKicking += multiplier * tempKick;
				if(player.stKicksTotal >= 5){
					player.plyrKicking += (multiplier * 0.05f);
				}else if(player.stKicksTotal >= 3){
					player.plyrKicking += (multiplier * 0.03f);
				}
			}else{
				player.plyrKicking -= 0.025f;
			}
			if(player.plyrKicking > player.plyrMaxKicking){
				player.plyrKicking = player.plyrMaxKicking;
			}
			if(player.plyrKicking < 0.1f){
				player.plyrKicking = 0.1f;
			}
			#endregion // Kicking

			#region Intelligence
			// intelligence
			float tempInt = 0;
			if(player.stChoicesTotal != 0){
				// Correct choices over total choices follow the same formula, with thresholds of 5
				// and 3.
				tempInt = (float)player.stChoicesCorrect / (float)player.stChoicesTotal / 10f - 0.05f;
				player.plyrIntelligence += multiplier * tempInt;
				if (player.stChoicesTotal >= 5)
				{
					player.plyrIntelligence += (multiplier * 0.05f);
					// The efficiency call happens only when at least 3 choices were made, together
					// with the bonus.
					player.plyrAI.AINoResult("Default", "efficiency", true);
				}
				else if (player.stChoicesTotal >= 3)
				{
					player.plyrIntelligence += (multiplier * 0.03f);
					player.plyrAI.AINoResult("Default", "efficiency", true);
				}
			}else{
				player.plyrIntelligence -= 0.025f;
			}
			if(player.plyrIntelligence > player.plyrMaxIntelligence){
				player.plyrIntelligence = player.plyrMaxIntelligence;
			}
			if(player.plyrIntelligence < 0.1f){
				player.plyrIntelligence = 0.1f;
			}
			#endregion // Intelligence
		}

		// The second team goes through the same steps and constants, so a change to the first loop
		// needs the same change here.
		foreach(clsPlayer player in rabbitsPlayers){
			yield return null;
			// strength
			float tempStrength = 0;
			
			if(player.stRunsTotal != 0){
				tempStrength = (float)player.stRunsComplete / (float)player.stRunsTotal / 10f - 0.05f;
				player.plyrStrength += multiplier * tempStrength;
				if(player.stRunsTotal >= 10){
					player.plyrStrength += (multiplier * 0.05f);
				}else if(player.stRunsTotal >= 5){
					player.plyrStrength += (multiplier * 0.03f);
				}
			}else{
				player.plyrStrength -= 0.025f;
			}
			if(player.plyrStrength > player.plyrMaxStrength){
				player.plyrStrength = player.plyrMaxStrength;
			}
			if(player.plyrStrength < 0.1f){
				player.plyrStrength = 0.1f;
			}
			// defend strength
			if(player.stRunsDefTotal != 0){
				tempStrength = (float)player.stRunsDefended / (float)player.stRunsDefTotal / 10f - 0.05f;
				player.plyrStrength += multiplier * tempStrength;
				if(player.stRunsDefTotal >= 10){
					player.plyrStrength += (multiplier * 0.05f);
				}else if(player.stRunsDefTotal >= 5){
					player.plyrStrength += (multiplier * 0.03f);
				}
			}else{
				player.plyrStrength -= 0.025f;
			}
			
			if(player.plyrStrength > player.plyrMaxStrength){
				player.plyrStrength = player.plyrMaxStrength;
			}
			if(player.plyrStrength < 0.1f){
				player.plyrStrength = 0.1f;
			}
			// passing
			float tempPass = 0;
			
			if(player.stPassesToTotal != 0){
				tempPass = (float)player.stPassesComplete / (float)player.stPassesToTotal / 10f - 0.05f;
				player.plyrPassing += multiplier * tempPass;
				if(player.stPassesToTotal >= 10){
					player.plyrPassing += (multiplier * 0.05f);
				}else if(player.stPassesToTotal >= 5){
					player.plyrPassing += (multiplier * 0.03f);
				}
			}else{
				player.plyrPassing -= 0.025f;
			}
			if(player.plyrPassing > player.plyrMaxPassing){
				player.plyrPassing = player.plyrMaxPassing;
			}
			if(player.plyrPassing < 0.1f){
				player.plyrPassing = 0.1f;
			}
			// defend passing
			if(player.stPassesVsTotal != 0){
				tempPass = (float)player.stPassesDefended / (float)player.stPassesVsTotal / 10f - 0.05f;
				player.plyrPassingD += multiplier * tempPass;
				if(player.stPassesVsTotal >= 10){
					player.plyrPassingD += (multiplier * 0.05f);
				}else if(player.stPassesVsTotal >= 5){
					player.plyrPassingD += (multiplier * 0.03f);
				}
			}else{
				player.plyrPassingD -= 0.025f;
			}
			if(player.plyrPassingD > player.plyrMaxPassingD){
				player.plyrPassingD = player.plyrMaxPassingD;
			}
			if(player.plyrPassingD < 0.1f){
				player.plyrPassingD = 0.1f;
			}
			// catching
			if(player.stPassesTotal != 0){
				tempPass = (float)player.stPassesCaught / (float)player.stPassesTotal / 10f - 0.05f;
				player.plyrCatching += multiplier * tempPass;
				if(player.stPassesTotal >= 10){
					player.plyrCatching += (multiplier * 0.05f);
				}else if(player.stPassesTotal >= 5){
					player.plyrCatching += (multiplier * 0.03f);
				}
			}else{
				player.plyrCatching -= 0.025f;
			}
			if(player.plyrCatching > player.plyrMaxCatching){
				player.plyrCatching = player.plyrMaxCatching;
			}
			if(player.plyrCatching < 0.1f){
				player.plyrCatching = 0.1f;
			}
			// kicking
			float tempKick = 0;
			if(player.stKicksTotal != 0){
				tempKick = (float)player.stKicksMade / (float)player.stKicksTotal / 10f - 0.05f;
				player.plyrKicking += multiplier * tempKick;
				if(player.stKicksTotal >= 5){
					player.plyrKicking += (multiplier * 0.05f);
				}else if(player.stKicksTotal >= 3){
					player.plyrKicking += (multiplier * 0.03f);
				}
			}else{
				player.plyrKicking -= 0.025f;
			}
			if(player.plyrKicking > player.plyrMaxKicking){
				player.plyrKicking = player.plyrMaxKicking;
			}
			if(player.plyrKicking < 0.1f){
				player.plyrKicking = 0.1f;
			}
			// intelligence
			float tempInt = 0;
			if(player.stChoicesTotal != 0){
				tempInt = (float)player.stChoicesCorrect / (float)player.stChoicesTotal / 10f - 0.05f;
				player.plyrIntelligence += multiplier * tempInt;
				if (player.stChoicesTotal >= 5)
				{
					player.plyrIntelligence += (multiplier * 0.05f);
					player.plyrAI.AINoResult("Default", "efficiency", true);
				}
				else if (player.stChoicesTotal >= 3)
				{
					player.plyrIntelligence += (multiplier * 0.03f);
					player.plyrAI.AINoResult("Default", "efficiency", true);
				}
			}else{
				player.plyrIntelligence -= 0.025f;
			}
			if(player.plyrIntelligence > player.plyrMaxIntelligence){
				player.plyrIntelligence = player.plyrMaxIntelligence;
			}
			if(player.plyrIntelligence < 0.1f){
				player.plyrIntelligence = 0.1f;
			}
		}
		
		// Started only after both teams' ratings are final.
		StartCoroutine(KeepStats());
	}
	#endregion // Abilities Section
	
	#region Persist Stadium

	/// <summary>
	/// Removes the characters of both teams from the stadium's AI by name; only indexes 0–5 are
	/// used, so each list needs at least six players or the indexing throws.
	/// </summary>
	void DeleteCharacters()
	{
		// <characters>
		thisStadium.stadiumAI.DeleteCharacter(dotsPlayers[0].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(dotsPlayers[1].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(dotsPlayers[2].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(dotsPlayers[3].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(dotsPlayers[4].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(dotsPlayers[5].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(rabbitsPlayers[0].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(rabbitsPlayers[1].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(rabbitsPlayers[2].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(rabbitsPlayers[3].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(rabbitsPlayers[4].plyrName);
		thisStadium.stadiumAI.DeleteCharacter(rabbitsPlayers[5].plyrName);
		// </characters>
	}
	#endregion // Persist Stadium

	#region Character Info
	/// <summary>
	/// Logs each player's facets, attributes and player adjustments to the console, using Unity
	/// rich-text tags for the headings.
	/// </summary>
	void ShowCharInfo()
	{
		// Buffers are shared by every player and passed by ref, so the called tools may fill or
		// replace them; each loop then reads the array length afterwards.
		string[] charFacetsTool = new string[10 * 3 + 1];
		float[] charFacetValueTool = new float[10 * 3 + 1];
		string[] charAttValueTool = new string[10 * 4];
		int[] charAttValueIntTool = new int[10 * 4]; // actual attribute values
		// Starts empty; its contents come only from CharVsPlayerValuesTool.
		string[] charVsPlayerValuesTool = new string[0];
		string[] charPlayerValuesTool = new string[0];
		float[] charPlayerValueTool = new float[0];
		foreach(clsPlayer player in dotsPlayers)
		{
			Debug.Log("<b><i>" + player.plyrName + ":</i></b>\n");
			Debug.Log("<b>Facets:</b>\n");
			player.plyrAI.CharFacetsTool(ref charFacetsTool, ref charFacetValueTool);
			// Index 0 is skipped in every loop, so output starts at entry 1; the name array is
			// indexed by the value array's length, which is the same when both are first sized.
			for(int i = 1; i < charFacetValueTool.Length; i++){
				Debug.Log(charFacetsTool[i] + ": " + charFacetValueTool[i] + "\n");
			}
			Debug.Log("<b>Attributes:</b>\n");
			player.plyrAI.CharAttValueTool(ref charAttValueIntTool, ref charAttValueTool);
			for(int i = 1; i < charAttValueTool.Length; i++){
				Debug.Log(charAttValueTool[i] + ": " + charAttValueIntTool[i] + "\n");
			}

			Debug.Log("<b>Player Adjustments:</b>\n");
			player.plyrAI.CharVsPlayerValuesTool(ref charVsPlayerValuesTool, ref charPlayerValuesTool, ref charPlayerValueTool);
			// The count from this call decides whether "None" is logged before the list.
			int success = player.plyrAI.CharVsPlayerValuesTool(ref charVsPlayerValuesTool, ref charPlayerValuesTool, ref charPlayerValueTool);
			if(success == 0){
				Debug.Log("None\n");
			}
			for(int i = 1; i < charVsPlayerValuesTool.Length; i++){
				Debug.Log(charVsPlayerValuesTool[i] + ": " + charPlayerValuesTool[i] + ", " + charPlayerValueTool[i] + "\n");
			}
		}
		// Same output for the second team, with one call to CharVsPlayerValuesTool per player.
		foreach(clsPlayer player in rabbitsPlayers)
		{
			Debug.Log("<b><i>" + player.plyrName + ":</i></b>\n");
			Debug.Log("<b>Facets:</b>\n");
			player.plyrAI.CharFacetsTool(ref charFacetsTool, ref charFacetValueTool);
			for(int i = 1; i < charFacetValueTool.Length; i++){
				Debug.Log(charFacetsTool[i] + ": " + charFacetValueTool[i] + "\n");
			}
			Debug.Log("<b>Attributes:</b>\n");
			player.plyrAI.CharAttValueTool(ref charAttValueIntTool, ref charAttValueTool);
			for(int i = 1; i < charAttValueTool.Length; i++){
				Debug.Log(charAttValueTool[i] + ": " + charAttValueIntTool[i] + "\n");
			}

			Debug.Log("<b>Player Adjustments:</b>\n");
			int success = player.plyrAI.CharVsPlayerValuesTool(ref charVsPlayerValuesTool, ref charPlayerValuesTool, ref charPlayerValueTool);
			if(success == 0){
				Debug.Log("None\n");
			}
			for(int i = 1; i < charVsPlayerValuesTool.Length; i++){
				Debug.Log(charVsPlayerValuesTool[i] + ": " + charPlayerValuesTool[i] + ", " + charPlayerValueTool[i] + "\n");
			}
		}
	}
	#endregion // Character Info
}
