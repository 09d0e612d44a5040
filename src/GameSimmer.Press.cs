/*
 * Builds a plain-text recap of a finished game from score lists that the class indexes in step:
 * the running home and away totals, time remaining, scorer and score type for each entry. It also
 * draws on the stat counters of each roster. WritePress first sorts the final margin, how close
 * the game stayed and how the last score changed the result into codes. Those codes pick a
 * headline paragraph. Play-by-play notes on quick swings and failed kicks follow, then a
 * top-scorer note and the best players per team. Along the way it may set the two disappointment
 * flags and raise scoresByFoul. The finished text is logged and, when either team is named "Dots",
 * stored in pressReleaseDots.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;


public partial class GameSimmer : MonoBehaviour 
{
	/// <summary>
	/// Only reads end-of-game fields, so it must run after the score lists, rosters and final
	/// scores are filled. The text is rebuilt from scratch on each call, but scoresByFoul is only
	/// ever increased in this method, so repeated calls add to it.
	/// </summary>
	void WritePress()
	{
		// Sorts the final margin from the home side: 1 to 4 are home wins by at least 20, at least
		// 10, at least 5 or by any amount; 5 to 8 are the same bands for an away win; 9 is a tie.
		// It stays 0 only if none of the comparisons holds, and then no headline paragraph is
		// written.
		int wlType = 0;
		// Only the value 1 changes the headline wording; it is set from the share of close entries
		// further down.
		int closeNot = 0; //0 = game close, 1 = game not close
		// Says how the deciding score changed the result, seen from the home side: 1 trailing then
		// won, 2 trailing then tied, 3 leading then lost, 4 leading then tied, 5 level then won, 6
		// level then lost. The value -5 means none applied, or the game had too few entries to
		// check.
		int aheadBehind = -5;

		// Tallies for the lone top scorer's score types; they get a real count only in that branch
		// and are unused otherwise.
		int fiveOrLess = -1, betweenSixAndNine = -1;

		// The bands are tested from the widest margin down and the first match wins. For example,
		// 30 to 12 is an 18-point home win: it fails the 20 test, passes the 10 test and gives
		// wlType 2.
		if (finalScoreHome >= (finalScoreAway + 20)) wlType = 1;
		else if(finalScoreHome >= (finalScoreAway + 10)) wlType = 2;
		else if(finalScoreHome >= (finalScoreAway + 5)) wlType = 3;
		else if(finalScoreHome > finalScoreAway) wlType = 4;

		else if(finalScoreAway >= (finalScoreHome + 20)) wlType = 5;
		else if(finalScoreAway >= (finalScoreHome + 10)) wlType = 6;
		else if(finalScoreAway >= (finalScoreHome + 5)) wlType = 7;
		else if(finalScoreAway > finalScoreHome) wlType = 8;
		else if(finalScoreAway == finalScoreHome) wlType = 9;

		// Entries with 600 or less remaining. Because 600 is under 900, every entry counted here
		// is also counted on the next line, so lateScoreCount can never exceed
		// secondHalfScoreCount.
		int lateScoreCount = timeOfScore.Count (cg => cg <= 600);
		int secondHalfScoreCount = timeOfScore.Count (cg => cg <= 900);
		// With an empty timeOfScore both shares are a float 0/0, which is NaN. Then neither ">
		// 0.5f" test below passes and no sentence about when the scoring happened is added.
		float lateScorePrcnt = (float)lateScoreCount / (float)timeOfScore.Count;
		float secondHalfScorePrcnt = (float)secondHalfScoreCount / (float)timeOfScore.Count;

		// Three classifications filled one element per entry of contHomeScore. Index i in each of
		// them lines up with index i of timeOfScore, whoScored and scoreType as long as those
		// lists have the same length, which the code below relies on.
		List<bool> closeList = new List<bool>();
		List<int> aheadBehindCount = new List<int>();
		List<int> bigLeadList = new List<int>();

		for (int i=0; i< contHomeScore.Count; i++)
		{
			// A gap of 5 points or less either way counts as close: 14 to 10 is close, 16 to 10 is
			// not.
			if(System.Math.Abs(contHomeScore[i]-contAwayScore[i])<=5f)
			{
				closeList.Add(true);
			}

			else
			{
				closeList.Add(false);
			}

			// Sign of the home margin: -1 when home is behind, 1 when ahead, 0 when level. It is
			// used below to read who stood where just before the deciding score.
			if(contHomeScore[i] - contAwayScore[i] < 0f)
			{
				aheadBehindCount.Add(-1);
			}

			else if (contHomeScore[i] - contAwayScore[i] > 0f) 
			{
				aheadBehindCount.Add(1);
			}

			else
			{
				aheadBehindCount.Add(0);
			}

			// A lead of 10 or more is a big lead: 1 for home, -1 for away, 0 otherwise. For
			// example, 20 to 10 gives 1, while 10 to 19 gives 0 because the away margin is only 9.
			if(contHomeScore[i] - contAwayScore[i] - 10f >= 0f)
			{
				bigLeadList.Add(1);
			}

			else if(contAwayScore[i] - contHomeScore[i] - 10f >= 0f)
			{
				bigLeadList.Add(-1);
			}

			else
			{
				bigLeadList.Add(0);
			}
		}

		// Debug output only; both counts equal contHomeScore.Count.
		Debug.Log ("closeGame count: " + closeList.Count);
		Debug.Log ("aheadBehind count: " + aheadBehindCount.Count);

		// closeNot becomes 1 only when fewer than a quarter of the entries are close. Above three
		// quarters, and the middle band, both give 0. With 8 entries and 1 close, 1 < 2 gives 1;
		// with 3 close it stays 0.
		int closeCount = closeList.Count (cg => cg == true);

		if(closeCount > (contHomeScore.Count * .75)) closeNot = 0;
		else if(closeCount < (contHomeScore.Count * .25)) closeNot = 1;
		else closeNot = 0;

		// Needs at least four entries and the second-to-last entry at 400 or less remaining. The
		// count test comes first, so the timeOfScore read happens only once contHomeScore has four
		// entries, and it assumes timeOfScore is at least that long.
		if (aheadBehindCount.Count - 3 > 0 && timeOfScore [timeOfScore.Count -2] <= 400) 
		{
			// Index Count-3 is the standing just before entry Count-2, which the headline branches
			// cite as the deciding score. Each pairing of that standing with the final result is
			// distinct, so at most one code is set. For example, home behind at Count-3 and home
			// winning gives 1.
			if(aheadBehindCount[aheadBehindCount.Count - 3] == -1 && finalScoreHome > finalScoreAway) aheadBehind = 1;
			if(aheadBehindCount[aheadBehindCount.Count - 3] == -1 && finalScoreHome == finalScoreAway) aheadBehind = 2;
			if(aheadBehindCount[aheadBehindCount.Count - 3] == 1 && finalScoreHome < finalScoreAway) aheadBehind = 3;
			if(aheadBehindCount[aheadBehindCount.Count - 3] == 1 && finalScoreHome == finalScoreAway) aheadBehind = 4;
			if(aheadBehindCount[aheadBehindCount.Count - 3] == 0 && finalScoreHome > finalScoreAway) aheadBehind = 5;
			if(aheadBehindCount[aheadBehindCount.Count - 3] == 0 && finalScoreHome < finalScoreAway) aheadBehind = 6;
		}

		// The recap grows by string concatenation; later sections are separated by blank lines.
		string press = "";

		// Debug output of the two codes that choose the headline.
		Debug.Log ("wlType: " + wlType + "; closeNot: " + closeNot);

		// Home blowout by 20 or more. When closeNot is 0 the text says the game was close for much
		// of the time; the opponent's name is added only in the else case, when teamTwo is "Dots".
		if (wlType == 1) 
		{
			if(closeNot == 0)
			{
				if(teamTwo != "Dots") press += "Although the score was close for much of the game, the " + teamOne + " made it a blow-out win in the end, winning " + finalScoreHome + " to " + finalScoreAway + ". ";
				else press += "Although the score was close for much of the game, the " + teamOne + " made it a blow-out win in the end, winning " + finalScoreHome + " to " + finalScoreAway + " against the " + teamTwo + ". ";

				// Every entry where the away side led by 10 or more adds its own sentence. A big
				// away lead that lasted over several entries is therefore reported once per entry.
				for(int i=0; i<bigLeadList.Count; i++)
				{
					if(bigLeadList[i] == -1)
					{
						press += "In fact, the " + teamOne + " was way behind at one point, trailing " + contHomeScore[i] + " to " + contAwayScore[i] + "with " + timeOfScore[i] + "remaining. ";
					}
				}

				// The late check comes first because every late entry also counts as second-half;
				// the second-half sentence is used only when late scoring is not over half. For
				// example, 10 entries with 6 at 600 or less gives 0.6 > 0.5, so the flurry
				// sentence is used.
				if(lateScorePrcnt > 0.5f) press += "Most of the scoring took place in a flurry near the end. ";
				else if(secondHalfScorePrcnt > 0.5f) press += "Most of the scoring took place in the second half of the game. ";
			}
			else
			{
				// Records whether any big away lead was reported. Each reported entry carries its
				// own final-score sentence; with none, the single fallback sentence below is used
				// instead.
				bool wasBehind = false;
				for(int i=0; i<bigLeadList.Count; i++)
				{
					if(bigLeadList[i] == -1)
					{
						press += "The " + teamOne + " was way behind at one point, trailing " + contHomeScore[i] + " to " + contAwayScore[i] + "with " + timeOfScore[i] + "remaining. ";
						press += "But ultimately, the game wasn't even close; the " + teamOne + " made it a blow-out win in the end, winning " + finalScoreHome + " to " + finalScoreAway + ". ";
						wasBehind = true;
					}
				}

				if(!wasBehind) press += "Ultimately, the game wasn't even close; the " + teamOne + " made it a blow-out win in the end, winning " + finalScoreHome + " to " + finalScoreAway + ". ";
			}
		}

		else if (wlType == 2) 
		{
			// Solid home win by 10 to 19. Both closeness branches add the same sentence per
			// big-away-lead entry; only the opening sentence differs.
			if(closeNot == 0)
			{
				if(teamTwo != "Dots") press += "Although the score was close for much of the game, the " + teamOne + " ended up with a solid win, " + finalScoreHome + " to " + finalScoreAway + ". ";
				else press += "Although the score was close for much of the game, the " + teamOne + " ended up with a solid win, " + finalScoreHome + " to " + finalScoreAway + " against the " + teamTwo + ". ";

				for(int i=0; i<bigLeadList.Count; i++)
				{
					if(bigLeadList[i] == -1)
					{
						press += "This despite being way behind at one point, trailing " + contHomeScore[i] + " to " + contAwayScore[i] + "with " + timeOfScore[i] + "remaining. ";
					}
				}
			}
			else
			{
				// An opening that is not close names no opponent, whatever teamTwo is.
				press += "In a game that wasn't even close, the " + teamOne + " won solidly, " + finalScoreHome + " to " + finalScoreAway + ". ";
				for(int i=0; i<bigLeadList.Count; i++)
				{
					if(bigLeadList[i] == -1)
					{
						press += "This despite being way behind at one point, trailing " + contHomeScore[i] + " to " + contAwayScore[i] + "with " + timeOfScore[i] + "remaining. ";
					}
				}
			}
		}

		else if(wlType == 3)
		{
			// Home win by 5 to 9. In a close game only code 1 (came from behind) and code 5 (broke
			// a tie) add a sentence, naming the scorer and score type of entry Count-2.
			if(closeNot == 0)
			{
				// Unlike the two wider bands, this opening always names teamTwo.
				press += "Although the score was close for much of the game, the " + teamOne + " managed a win against the " + teamTwo + ", " + finalScoreHome + " to " + finalScoreAway + ". ";
				if(aheadBehind == 1)
				{
					press += "Though behind, in the end, they pulled out a win, ";
					press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + ".";
				}

				if(aheadBehind == 5)
				{
					press += "Though tied near the end, they pulled out a win, ";
					press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + ".";
				}
			}

			else 
			{
				// MaxDifInScore supplies an index into the score lists, used as the entry with the
				// widest gap. Text is added here only if either side led by 10 or more at that
				// entry.
				int maxDif = MaxDifInScore();

				// Home held the big lead. The times count down, so the earlier entry's time minus
				// this one is the time between the two scores. A gap of 100 or less treats this
				// score as a quick follow-up and asks WhichDoubleHalf for a label.
				if(contHomeScore[maxDif] >= contAwayScore[maxDif] + 10f)
				{
					if(timeOfScore[maxDif - 1] - timeOfScore[maxDif] <= 100)
					{
						string doubleHalf = WhichDoubleHalf(maxDif);
						// Only the four labels ending in "home" produce text in this branch; any
						// other label returned adds nothing.
						if(doubleHalf == "doublegoalhome") press += "At one point " + whoScored[maxDif] + " created a double goal to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickhome") press += "At one point " + whoScored[maxDif] + " created a double kick to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublegoalkickhome") press += "At one point " + whoScored[maxDif] + " created a double goal-kick to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickgoalhome") press += "At one point " + whoScored[maxDif] + " created a double kick-goal to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
					}

					// Added whether or not a label matched above.
					press += "In a game that wasn't even close at one point, the " + teamOne + " hung on to win in the end, " + finalScoreHome + " to " + finalScoreAway + ".";
				}

				else if(contAwayScore[maxDif] >= contHomeScore[maxDif] + 10f)
				{
					// Away held the big lead: same quick-follow-up test, but only the labels
					// ending in "away" are matched.
					if(timeOfScore[maxDif - 1] - timeOfScore[maxDif] <= 100)
					{
						string doubleHalf = WhichDoubleHalf(maxDif);
						if(doubleHalf == "doublegoalaway") press += "At one point " + whoScored[maxDif] + " created a double goal to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickaway") press += "At one point " + whoScored[maxDif] + " created a double kick to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublegoalkickaway") press += "At one point " + whoScored[maxDif] + " created a double goal-kick to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickgoalaway") press += "At one point " + whoScored[maxDif] + " created a double kick-goal to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
					}

					press += "In a game that wasn't even close at one point, the " + teamOne + " came back to win in the end, " + finalScoreHome + " to " + finalScoreAway + ".";
					// The home side won after trailing by 10 or more, so the away disappointment
					// flag is set. In this method, only the comeback-win branches set it.
					disapptAwayPenalty = true;
				}

				// Late-swing detail for codes 1 and 5. The gap between entries Count-3 and Count-2
				// indexes timeOfScore by whoScored.Count, so the two lists must be the same
				// length. A quick gap looks up a label for the deciding entry; a slower one cites
				// the plain scorer and score type.
				if(aheadBehind == 1 || aheadBehind == 5)
				{
					if(timeOfScore[whoScored.Count - 3] - timeOfScore[whoScored.Count - 2] <= 100)
					{
						string lastDouble = WhichDoubleHalf(whoScored.Count - 2);
						// Both sides' labels are handled: an away label is worded as closing the
						// gap, a home label as pulling ahead.
						if(lastDouble == "doublegoalaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double goal to make it a close game.";
						else if(lastDouble == "doublekickaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double kick to make it a close game.";
						else if(lastDouble == "doublegoalkickaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double goal-kick make it a close game.";
						else if(lastDouble == "doublekickgoalaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double kick-goal make it a close game.";
						else if(lastDouble == "doublegoalhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double goal to pull ahead in the final moments.";
						else if(lastDouble == "doublekickhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double kick to pull ahead in the final moments.";
						else if(lastDouble == "doublegoalkickhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double goal-kick to pull ahead in the final moments.";
						else if(lastDouble == "doublekickgoalhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double kick-goal to pull ahead in the final moments.";
					}

					else
					{
						press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + " to pull ahead. ";
					}
				}
			}
		}

		else if(wlType == 4)
		{
			// Home win by under 5. Text and flags follow the same rules as the 5-to-9 band.
			if(closeNot == 0)
			{
				press += "Although the score was close for much of the game, the " + teamOne + " managed a win against the " + teamTwo + ", " + finalScoreHome + " to " + finalScoreAway + ".";
				if(aheadBehind == 1)
				{
					press += "Though behind, in the end, they pulled out a win, ";
					press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + ". ";
				}
				
				if(aheadBehind == 5)
				{
					press += "Though tied near the end, they pulled out a win, ";
					press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + ". ";
				}
			}
			
			else 
			{
				// When neither side ever led by 10, the big-lead text is skipped. With no late
				// swing either, this band then writes no headline at all.
				int maxDif = MaxDifInScore();

				if(contHomeScore[maxDif] >= contAwayScore[maxDif] + 10f)
				{
					if(timeOfScore[maxDif - 1] - timeOfScore[maxDif] <= 100)
					{
						string doubleHalf = WhichDoubleHalf(maxDif);
						if(doubleHalf == "doublegoalhome") press += "At one point " + whoScored[maxDif] + " created a double goal to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickhome") press += "At one point " + whoScored[maxDif] + " created a double kick to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublegoalkickhome") press += "At one point " + whoScored[maxDif] + " created a double goal-kick to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickgoalhome") press += "At one point " + whoScored[maxDif] + " created a double kick-goal to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
					}

					press += "In a game that wasn't even close at one point, the " + teamOne + " hung on to win in the end, " + finalScoreHome + " to " + finalScoreAway + ".";
				}

				else if(contAwayScore[maxDif] >= contHomeScore[maxDif] + 10f)
				{
					if(timeOfScore[maxDif - 1] - timeOfScore[maxDif] <= 100)
					{
						string doubleHalf = WhichDoubleHalf(maxDif);
						if(doubleHalf == "doublegoalaway") press += "At one point " + whoScored[maxDif] + " created a double goal to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickaway") press += "At one point " + whoScored[maxDif] + " created a double kick to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublegoalkickaway") press += "At one point " + whoScored[maxDif] + " created a double goal-kick to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickgoalaway") press += "At one point " + whoScored[maxDif] + " created a double kick-goal to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
					}

					press += "In a game that wasn't even close at one point, the " + teamOne + " came back to win in the end, " + finalScoreHome + " to " + finalScoreAway + ".";
					// Same comeback-win rule as the 5-to-9 band.
					disapptAwayPenalty = true;
				}

				if(aheadBehind == 1 || aheadBehind == 5)
				{
					if(timeOfScore[whoScored.Count - 3] - timeOfScore[whoScored.Count - 2] <= 100)
					{
						string lastDouble = WhichDoubleHalf(whoScored.Count - 2);
						if(lastDouble == "doublegoalaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double goal to make it a close game.";
						else if(lastDouble == "doublekickaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double kick to make it a close game.";
						else if(lastDouble == "doublegoalkickaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double goal-kick make it a close game.";
						else if(lastDouble == "doublekickgoalaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double kick-goal make it a close game.";
						else if(lastDouble == "doublegoalhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double goal to pull ahead in the final moments.";
						else if(lastDouble == "doublekickhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double kick to pull ahead in the final moments.";
						else if(lastDouble == "doublegoalkickhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double goal-kick to pull ahead in the final moments.";
						else if(lastDouble == "doublekickgoalhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double kick-goal to pull ahead in the final moments.";
					}

					else
					{
						press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + " to pull ahead. ";
					}
				}
			}
		}

		else if(wlType == 5)
		{
			// Away blowout by 20 or more. It mirrors the home blowout but cites entries where home
			// led by 10 or more (bigLeadList value 1).
			if(closeNot == 0)
			{
				// Here the home score is printed first even though teamTwo is named as the winner.
				press += "Although the score was close for much of the game, the " + teamTwo + " made it a blow-out win in the end, winning " + finalScoreHome + " to " + finalScoreAway + " against the " + teamOne + ". ";
				for(int i=0; i<bigLeadList.Count; i++)
				{
					if(bigLeadList[i] == 1)
					{
						press += "In fact, the " + teamOne + " was way ahead at one point, winning " + contHomeScore[i] + " to " + contAwayScore[i] + "with " + timeOfScore[i] + "remaining, ";
						press += "but they still managed a loss. ";
					}
				}

				if(lateScorePrcnt > 0.5f) press += "Most of the scoring took place in a flurry near the end. ";
				else if(secondHalfScorePrcnt > 0.5f) press += "Most of the scoring took place in the second half of the game. ";
			}
			else
			{
				// Does for this branch what wasBehind does for the home blowout.
				bool wasAhead = false;
				for(int i=0; i<bigLeadList.Count; i++)
				{
					if(bigLeadList[i] == 1)
					{
						press += "The " + teamOne + " was way ahead at one point, winning " + contHomeScore[i] + " to " + contAwayScore[i] + "with " + timeOfScore[i] + "remaining. ";
						press += "But ultimately, the game wasn't even close; the " + teamTwo + " made it a blow-out win in the end, winning " + finalScoreHome + " to " + finalScoreAway + ". ";
						wasAhead = true;
					}
				}

				if(!wasAhead) press += "Ultimately, the game wasn't even close; the " + teamTwo + " made it a blow-out win in the end, winning " + finalScoreHome + " to " + finalScoreAway + ". ";
			}
		}

		else if(wlType == 6)
		{
			// Away win by 10 to 19. In either closeness branch, each entry with a big home lead
			// adds a "despite being way ahead" sentence.
			if(closeNot == 0)
			{
				press += "Although the score was close for much of the game, the " + teamOne + " ended up losing solidly to the " + teamTwo + ", " + finalScoreHome + " to " + finalScoreAway + ". ";
				for(int i=0; i<bigLeadList.Count; i++)
				{
					if(bigLeadList[i] == 1)
					{
						press += "This despite being way ahead at one point, winning " + contHomeScore[i] + " to " + contAwayScore[i] + "with " + timeOfScore[i] + "remaining. ";
					}
				}
			}
			else
			{
				press += "In a game that wasn't even close, the " + teamOne + " lost solidly, " + finalScoreHome + " to " + finalScoreAway + ".";
				for(int i=0; i<bigLeadList.Count; i++)
				{
					if(bigLeadList[i] == 1)
					{
						press += "This despite being way ahead at one point, winning " + contHomeScore[i] + " to " + contAwayScore[i] + "with " + timeOfScore[i] + "remaining. ";
					}
				}
			}
		}

		else if (wlType == 7) 
		{
			// Away win by 5 to 9. Code 3 (home led before the deciding score) and code 6 (level
			// before it) add the deciding scorer.
			if(closeNot == 0)
			{
				press += "Although the score was close for much of the game, the " + teamOne + " fell versus the " + teamTwo + ", " + finalScoreHome + " to " + finalScoreAway + ". ";
				if(aheadBehind == 3)
				{
					press += "Though ahead, in the end, they lost, ";
					press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + ".";
				}
				
				if(aheadBehind == 6)
				{
					press += "Though tied near the end, they lost on a last-minute score, ";
					press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + " to win it for the " + teamTwo + ". ";
				}
			}
			
			else 
			{
				// Same big-lead lookup as the home-win bands. Here a big home lead means home lost
				// it, so the home disappointment flag is set instead.
				int maxDif = MaxDifInScore();

				if(contHomeScore[maxDif] >= contAwayScore[maxDif] + 10f)
				{
					if(timeOfScore[maxDif - 1] - timeOfScore[maxDif] <= 100)
					{
						string doubleHalf = WhichDoubleHalf(maxDif);
						if(doubleHalf == "doublegoalhome") press += "At one point " + whoScored[maxDif] + " created a double goal to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickhome") press += "At one point " + whoScored[maxDif] + " created a double kick to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublegoalkickhome") press += "At one point " + whoScored[maxDif] + " created a double goal-kick to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickgoalhome") press += "At one point " + whoScored[maxDif] + " created a double kick-goal to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
					}

					press += "The " + teamOne + " managed to blow a huge lead, eventually losing " + finalScoreHome + " to " + finalScoreAway + ".";
					// Set only when home led by 10 or more at the MaxDifInScore entry and still
					// lost.
					disapptHomePenalty = true;
				}

				else if(contAwayScore[maxDif] >= contHomeScore[maxDif] + 10f)
				{
					if(timeOfScore[maxDif - 1] - timeOfScore[maxDif] <= 100)
					{
						string doubleHalf = WhichDoubleHalf(maxDif);
						if(doubleHalf == "doublegoalaway") press += "At one point " + whoScored[maxDif] + " created a double goal to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickaway") press += "At one point " + whoScored[maxDif] + " created a double kick to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublegoalkickaway") press += "At one point " + whoScored[maxDif] + " created a double goal-kick to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickgoalaway") press += "At one point " + whoScored[maxDif] + " created a double kick-goal to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
					}

					// A big away lead in a game home lost sets no flag.
					press += "Although well behind at one point, the " + teamOne + " came back somewhat, but still lost " + finalScoreHome + " to " + finalScoreAway + ".";
				}

				// Codes 3 and 6 use the same quick-gap test. An away label is worded as winning it
				// for teamTwo, a home label as making it close.
				if(aheadBehind == 3 || aheadBehind == 6)
				{
					if(timeOfScore[whoScored.Count - 3] - timeOfScore[whoScored.Count - 2] <= 100)
					{
						string lastDouble = WhichDoubleHalf(whoScored.Count - 2);
						if(lastDouble == "doublegoalaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double goal to win it for the " + teamTwo + ".";
						else if(lastDouble == "doublekickaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double kick to win it for the " + teamTwo + ".";
						else if(lastDouble == "doublegoalkickaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double goal-kick to win it for the " + teamTwo + ".";
						else if(lastDouble == "doublekickgoalaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double kick-goal to win it for the " + teamTwo + ".";
						else if(lastDouble == "doublegoalhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double goal to make it close in the final moments.";
						else if(lastDouble == "doublekickhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double kick to make it close in the final moments.";
						else if(lastDouble == "doublegoalkickhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double goal-kick to make it close in the final moments.";
						else if(lastDouble == "doublekickgoalhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double kick-goal to make it close in the final moments.";
					}

					else
					{
						press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + " to win it for the " + teamTwo + ".";
					}
				}
			}
		}

		else if (wlType == 8) 
		{
			// Away win by under 5, with the same rules as the 5-to-9 away band.
			if(closeNot == 0)
			{
				press += "Although the score was close for much of the game, the " + teamOne + " fell to the " + teamTwo + ", " + finalScoreHome + " to " + finalScoreAway + ".";
				if(aheadBehind == 3)
				{
					press += "Though ahead, in the end, they lost, ";
					press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + ".";
				}
				
				if(aheadBehind == 6)
				{
					press += "Though tied near the end, they lost on a last-minute score, ";
					press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + " to win it for the " + teamTwo + ".";
				}
			}
			
			else 
			{
				int maxDif = MaxDifInScore();

				if(contHomeScore[maxDif] >= contAwayScore[maxDif] + 10f)
				{
					if(timeOfScore[maxDif - 1] - timeOfScore[maxDif] <= 100)
					{
						string doubleHalf = WhichDoubleHalf(maxDif);
						if(doubleHalf == "doublegoalhome") press += "At one point " + whoScored[maxDif] + " created a double goal to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickhome") press += "At one point " + whoScored[maxDif] + " created a double kick to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublegoalkickhome") press += "At one point " + whoScored[maxDif] + " created a double goal-kick to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickgoalhome") press += "At one point " + whoScored[maxDif] + " created a double kick-goal to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
					}

					press += "The " + teamOne + " managed to blow a huge lead, eventually losing " + finalScoreHome + " to " + finalScoreAway + ".";
					// Same blown-lead rule as the 5-to-9 away band.
					disapptHomePenalty = true;
				}

				else if(contAwayScore[maxDif] >= contHomeScore[maxDif] + 10f)
				{
					if(timeOfScore[maxDif - 1] - timeOfScore[maxDif] <= 100)
					{
						string doubleHalf = WhichDoubleHalf(maxDif);
						if(doubleHalf == "doublegoalaway") press += "At one point " + whoScored[maxDif] + " created a double goal to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickaway") press += "At one point " + whoScored[maxDif] + " created a double kick to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublegoalkickaway") press += "At one point " + whoScored[maxDif] + " created a double goal-kick to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickgoalaway") press += "At one point " + whoScored[maxDif] + " created a double kick-goal to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
					}

					press += "Although well behind at one point, the " + teamOne + " came back, losing " + finalScoreHome + " to " + finalScoreAway + ".";
				}

				if(aheadBehind == 3 || aheadBehind == 6)
				{
					if(timeOfScore[whoScored.Count - 3] - timeOfScore[whoScored.Count - 2] <= 100)
					{
						string lastDouble = WhichDoubleHalf(whoScored.Count - 2);
						if(lastDouble == "doublegoalaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double goal to win it for the " + teamTwo + ".";
						else if(lastDouble == "doublekickaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double kick to win it for the " + teamTwo + ".";
						else if(lastDouble == "doublegoalkickaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double goal-kick to win it for the " + teamTwo + ".";
						else if(lastDouble == "doublekickgoalaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double kick-goal to win it for the " + teamTwo + ".";
						else if(lastDouble == "doublegoalhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double goal to make it close in the final moments.";
						else if(lastDouble == "doublekickhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double kick to make it close in the final moments.";
						else if(lastDouble == "doublegoalkickhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double goal-kick to make it close in the final moments.";
						else if(lastDouble == "doublekickgoalhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double kick-goal to make it close in the final moments.";
					}

					else
					{
						press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + " to win it for the " + teamTwo + ".";
					}
				}
			}
		}

		else if (wlType == 9) 
		{
			// Tie. Code 2 (home trailed before the last score) and code 4 (home led) describe how
			// the tie came about.
			if(closeNot == 0)
			{
				press += "The score was close for much of the game, and the " + teamOne + " and the " + teamTwo + " were finally knotted in a tie, " + finalScoreHome + " to " + finalScoreAway + ". ";
				if(aheadBehind == 2)
				{
					press += "Though the " + teamOne + " were behind in the final moments, they came back to tie it up, ";
					press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + ".";
				}

				if(aheadBehind == 4)
				{
					press += "Though ahead near the end, the " + teamOne + " gave up a score that tied it up, ";
					press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + " to tie it.";
				}
			}
			
			else 
			{
				// A tie sets no disappointment flag, whichever side held the big lead.
				int maxDif = MaxDifInScore();

				if(contHomeScore[maxDif] >= contAwayScore[maxDif] + 10f)
				{
					if(timeOfScore[maxDif - 1] - timeOfScore[maxDif] <= 100)
					{
						string doubleHalf = WhichDoubleHalf(maxDif);
						if(doubleHalf == "doublegoalhome") press += "At one point " + whoScored[maxDif] + " created a double goal to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickhome") press += "At one point " + whoScored[maxDif] + " created a double kick to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublegoalkickhome") press += "At one point " + whoScored[maxDif] + " created a double goal-kick to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickgoalhome") press += "At one point " + whoScored[maxDif] + " created a double kick-goal to give the " + teamOne + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
					}

					press += "The " + teamOne + " managed to blow a huge lead, eventually tieing " + finalScoreHome + " to " + finalScoreAway + ".";
				}

				else if(contAwayScore[maxDif] >= contHomeScore[maxDif] + 10f)
				{
					if(timeOfScore[maxDif - 1] - timeOfScore[maxDif] <= 100)
					{
						string doubleHalf = WhichDoubleHalf(maxDif);
						if(doubleHalf == "doublegoalaway") press += "At one point " + whoScored[maxDif] + " created a double goal to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickaway") press += "At one point " + whoScored[maxDif] + " created a double kick to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublegoalkickaway") press += "At one point " + whoScored[maxDif] + " created a double goal-kick to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
						else if(doubleHalf == "doublekickgoalaway") press += "At one point " + whoScored[maxDif] + " created a double kick-goal to give the " + teamTwo + " a huge lead with " + timeOfScore[maxDif] + " remaining. ";
					}

					press += "Although well behind at one point, the " + teamOne + " came back, tieing " + finalScoreHome + " to " + finalScoreAway + ".";
				}

				if(aheadBehind == 2 || aheadBehind == 4)
				{
					// Every double label, home or away, ends with the same tie-it-up wording; only
					// the verb form differs.
					if(timeOfScore[whoScored.Count - 3] - timeOfScore[whoScored.Count - 2] <= 100)
					{
						string lastDouble = WhichDoubleHalf(whoScored.Count - 2);
						if(lastDouble == "doublegoalaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double goal to tie it up in the final moments.";
						else if(lastDouble == "doublekickaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double kick to tie it up in the final moments.";
						else if(lastDouble == "doublegoalkickaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double goal-kick to tie it up in the final moments.";
						else if(lastDouble == "doublekickgoalaway") press += "with " + whoScored[whoScored.Count - 2] + " creating a double kick-goal to tie it up in the final moments.";
						else if(lastDouble == "doublegoalhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double goal to tie it up in the final moments.";
						else if(lastDouble == "doublekickhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double kick to tie it up in the final moments.";
						else if(lastDouble == "doublegoalkickhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double goal-kick to tie it up in the final moments.";
						else if(lastDouble == "doublekickgoalhome") press += "with " + whoScored[whoScored.Count - 2] + " created a double kick-goal to tie it up in the final moments.";
					}

					else
					{
						press += "with " + whoScored[whoScored.Count - 2] + " scoring a " + scoreType[scoreType.Count - 2] + " to tie it up in the final moments.";
					}
				}
			}
		}

		// Ends the headline paragraph; play-by-play notes follow.
		press += "\n\n";

		// Counts every timeOfScore entry, so seven or more entries add the line.
		if (timeOfScore.Count > 6) {
			press += "It was an exciting game, if you like scoring attempts. ";
		}

		// Walks consecutive entries to name quick swings. The test starts at i = 2, so entries 0
		// and 1 are never compared with their predecessor. A swing counts only when the entry came
		// 100 or less after the previous one.
		for (int i=0; i<timeOfScore.Count; i++) 
		{

			// Debug trace of each entry's running score and time.
			Debug.Log ("Score: " + teamOne + " " + contHomeScore[i] + ", " + teamTwo + " " + contAwayScore[i] + "; time left: " + timeOfScore [i]);

			if(i>1 && timeOfScore[i-1]-timeOfScore[i]<=100)
			{
				// Half swings move both totals: one side up, the other down. Amounts are compared
				// exactly with the previous entry, so 10 to 7 followed by 11.5 to 5.5 is a teamOne
				// half goal. Each pattern has a mirrored teamTwo case, and only the first match in
				// the chain is reported.
				if(contHomeScore[i] == contHomeScore[i-1]+1.5 && contAwayScore[i] == contAwayScore[i-1]-1.5)
				{
					press += "There was a half goal scored at " + timeOfScore[i] + ", " + teamOne + "'s " + whoScored[i] + " causing the half (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}
				
				else if(contHomeScore[i] == contHomeScore[i-1]-1.5 && contAwayScore[i] == contAwayScore[i-1]+1.5)
				{
					press += "There was a half goal scored at " + timeOfScore[i] + ", " + teamTwo + "'s " + whoScored[i] + " causing the half (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contHomeScore[i] == contHomeScore[i-1]+.5 && contAwayScore[i] == contAwayScore[i-1]-.5)
				{
					press += "There was a half kick scored at " + timeOfScore[i] + ", " + teamOne + "'s " + whoScored[i] + " causing the half (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}
				
				else if(contHomeScore[i] == contHomeScore[i-1]-.5 && contAwayScore[i] == contAwayScore[i-1]+.5)
				{
					press += "There was a half kick scored at " + timeOfScore[i] + ", " + teamTwo + "'s " + whoScored[i] + " causing the half (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contHomeScore[i] == contHomeScore[i-1]+1.5 && contAwayScore[i] == contAwayScore[i-1]-.5)
				{
					press += "There was a half goal-kick scored at " + timeOfScore[i] + ", " + teamOne + "'s " + whoScored[i] + " causing the half (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contHomeScore[i] == contHomeScore[i-1]-.5 && contAwayScore[i] == contAwayScore[i-1]+1.5)
				{
					press += "There was a half goal-kick scored at " + timeOfScore[i] + ", " + teamTwo + "'s " + whoScored[i] + " causing the half (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contHomeScore[i] == contHomeScore[i-1]-1.5 && contAwayScore[i] == contAwayScore[i-1]+.5)
				{
					// Home down 1.5 and away up 0.5 is credited to teamTwo; the mirror case below
					// is credited to teamOne.
					press += "There was a half kick-goal scored at " + timeOfScore[i] + ", " + teamTwo + "'s " + whoScored[i] + " causing the half (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contHomeScore[i] == contHomeScore[i-1]+.5 && contAwayScore[i] == contAwayScore[i-1]-1.5)
				{
					press += "There was a half kick-goal scored at " + timeOfScore[i] + ", " + teamOne + "'s " + whoScored[i] + " causing the half (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}
				//DOUBLES

				else if(contHomeScore[i] == contHomeScore[i-1]+9)
				{
					// Double swings are tested only after all the half patterns fail. They look at
					// one side's rise, home before away for each amount: +9 double goal, +3 double
					// kick, +5 double goal-kick, +7 double kick-goal, as the texts label them. For
					// example, home 3 then 12 is +9, a teamOne double goal.
					press += "There was a double goal scored at " + timeOfScore[i] + ", " + teamOne + "'s " + whoScored[i] + " causing the double (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contAwayScore[i] == contAwayScore[i-1]+9)
				{
					press += "There was a double goal scored at " + timeOfScore[i] + ", " + teamTwo + "'s " + whoScored[i] + " causing the double (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contHomeScore[i] == contHomeScore[i-1]+3)
				{
					press += "There was a double kick scored at " + timeOfScore[i] + ", " + teamOne + "'s " + whoScored[i] + " causing the double (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contAwayScore[i] == contAwayScore[i-1]+3)
				{
					press += "There was a double kick scored at " + timeOfScore[i] + ", " + teamTwo + "'s " + whoScored[i] + " causing the double (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contHomeScore[i] == contHomeScore[i-1]+5)
				{
					press += "There was a double goal-kick scored at " + timeOfScore[i] + ", " + teamOne + "'s " + whoScored[i] + " causing the double (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contAwayScore[i] == contAwayScore[i-1]+5)
				{
					press += "There was a double goal-kick scored at " + timeOfScore[i] + ", " + teamTwo + "'s " + whoScored[i] + " causing the double (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contHomeScore[i] == contHomeScore[i-1]+7)
				{
					press += "There was a double kick-goal scored at " + timeOfScore[i] + ", " + teamOne + "'s " + whoScored[i] + " causing the double (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}

				else if(contAwayScore[i] == contAwayScore[i-1]+7)
				{
					press += "There was a double kick-goal scored at " + timeOfScore[i] + ", " + teamTwo + "'s " + whoScored[i] + " causing the double (score " + contHomeScore[i] + " to " + contAwayScore[i] + "). ";
				}
			}
		}

		// Reports each failed kick. An attempt is linked to a score entry when it has the same
		// time, or when its remaining time is exactly 100 lower than the score's. For example, a
		// score at 500 and an attempt at 400 match.
		for (int i = 0; i < attemptFKick.Count; i++) 
		{	
			bool attemptFKickHome = false;
			bool whoScoredHome = false;

			// Debug trace of every attempt, linked or not.
			Debug.Log(attemptFKick[i] + " failed a kick at " + timeFKickAttmpt[i]);
			bool exists = false;
			for(int j = 0; j < timeOfScore.Count; j++)
			{
				if(timeFKickAttmpt[i] == timeOfScore[j] || timeFKickAttmpt[i] == (timeOfScore[j] - 100))
				{
					// Side is judged by presence in the first six entries of importPlayers.
					// Attempter and scorer both in, or both out, gives the "double" wording;
					// otherwise it is "halve". The two flags start false once per attempt and are
					// only switched on while scanning.
					for(int k = 0; k < 6; k++)
					{
						if(importPlayers[k] == attemptFKick[i])
						{
							attemptFKickHome = true;
						}
						
						if(importPlayers[k] == whoScored[j])
						{
							whoScoredHome = true;
						}
					}

					if((attemptFKickHome && whoScoredHome) || (!attemptFKickHome && !whoScoredHome))
					{
						press += "There was a failed kick (attempted to double score) by " + attemptFKick[i] + " with " + timeFKickAttmpt[i] + " remaining. ";
					}

					else
					{
						press += "There was a failed kick (attempted to halve score) by " + attemptFKick[i] + " with " + timeFKickAttmpt[i] + " remaining. ";
					}

					// Every matching score entry adds its own sentence; exists only suppresses the
					// fallback line.
					exists = true;
				}
			}
			
			// An attempt with no linked score gets a bare sentence with its time.
			if(!exists) press += attemptFKick[i] + " failed a kick at " + timeFKickAttmpt[i] + ". ";
		}

		// Debug output only, skipping the begin and end markers.
		for (int i = 0; i < whoScored.Count; i++) 
		{
			if(whoScored[i] != "begin game" && whoScored[i] != "end game")
			{
				Debug.Log("Scorer: " + whoScored[i] + "(scored a " + scoreType[i] + ")");
			}
		}

		List<string> mostScores = new List<string> ();
		// The list from NonGenClass.Modes is used as the top-scorer names. The marker entries are
		// dropped next so they can't be reported as players.
		mostScores = NonGenClass.Modes (whoScored);
		mostScores.RemoveAll(x => x == "begin game");
		mostScores.RemoveAll(x => x == "end game");

		// Each "foul" left in the list adds one to scoresByFoul, a field this method never resets.
		// The fouls are then removed so only players remain.
		if(mostScores.Contains("foul"))
		{
			foreach(string name in mostScores)
			{
				if(name == "foul")
				{
					scoresByFoul++;
				}
			}

			mostScores.RemoveAll(x => x == "foul");
		}

		// With several names, scoreCount2 is how often the first one appears in whoScored, and it
		// is reported as every listed name's count. A count of 1 is worded as no one scoring
		// twice.
		if (mostScores.Count > 1) {
			int scoreCount2 = whoScored.Count (cg => cg == mostScores [0]);

			if(scoreCount2 == 1)
			{
				press += "No one scored more than once. These players did score, however: ";
			}

			else
			{
				press += "More than one player scored the most times: ";
			}

			// Joins names as "A, B and C. ": the second-to-last gets " and ", the last a period,
			// the rest commas.
			for (int i = 0; i < mostScores.Count; i++) {
				if (i == mostScores.Count - 2) {
					press += mostScores [i] + " and ";
				} else if (i == mostScores.Count - 1) {
					press += mostScores [i] + ". ";
				} else {
					press += mostScores [i] + ", ";
				}
			}

			if(scoreCount2 > 1)
			{
				press += "Each scored " + scoreCount2 + " times. ";
			}
		} else if (mostScores.Count > 0) {
			// A single top scorer. The kick and goal tallies are computed only in this branch.
			int scoreCount2 = whoScored.Count (cg => cg == mostScores [0]);
			fiveOrLess = 0;
			betweenSixAndNine = 0;

			if(scoreCount2 == 1)
			{
				press += mostScores [0] + " was the only player who scored during the game. ";
			}

			else
			{
				press += mostScores [0] + " scored the most times in the game, scoring " + scoreCount2 + " times. ";
			}

			// Counts this player's entries with score type 1 toward the kicks sentence and type 3
			// toward the goals sentence; other types are not described.
			for (int i = 0; i < whoScored.Count; i++) {
				if (whoScored [i] == mostScores [0]) {
					if(scoreType[i] == 1)
					{
						fiveOrLess++;
					}

					if(scoreType[i] == 3)
					{
						betweenSixAndNine++;
					}
				}
			}

			// The breakdown is written only for more than one score, singular for a tally of 1 and
			// omitted for 0.
			if(scoreCount2 > 1)
			{
				if (fiveOrLess == 1) {
					press += fiveOrLess + " of these was a kick, ";
				} else if (fiveOrLess > 1) {
					press += fiveOrLess + " of these were kicks, ";
				}

				if (betweenSixAndNine == 1) {
					press += betweenSixAndNine + " of these was a goal. ";
				} else if (betweenSixAndNine > 1) {
					press += betweenSixAndNine + " of these were goals. ";
				}
			}
		} else {
			// Reached when the list is empty once markers and fouls are removed.
			press += "No one scored in this game. ";
		}

		// The field is not reset here, so fouls counted in earlier calls are included.
		if (scoresByFoul > 0) 
		{
			if(scoresByFoul == 1) press += "The other score was by foul. ";
			
			else press += "The other " + scoresByFoul + " scores were by foul. ";
		}

		// Best-player trackers per category: the leading ratio, the leader's completed and total
		// counts, and the names tied for it. A start of -1 sits below any ratio of non-negative
		// counts, so the first qualifying player takes the lead.
		float mostStRunsPrcnt = -1;
		int mostStRunsComp = 0, mostStRunsTotal = 0;
		List<string> mostStRunsStr = new List<string>();
		
		float mostStPassesPrcnt = -1;
		int mostStPassesComp = 0, mostStPassesTotal = 0;
		List<string> mostStPassesStr = new List<string>();
		
		float mostStPassesCaughtPrcnt = -1;
		int mostStPassesCaughtComp = 0, mostStPassesCaughtTotal = 0;
		List<string> mostStPassesCaughtStr = new List<string>();
		
		float mostStRunsDefendedPrcnt = -1;
		int mostStRunsDefendedComp = 0, mostStRunsDefendedTotal = 0;
		List<string> mostStRunsDefendedStr = new List<string>();
		
		float mostStPassesDefendedPrcnt = -1;
		int mostStPassesDefendedComp = 0, mostStPassesDefendedTotal = 0;
		List<string> mostStPassesDefendedStr = new List<string>();
		
		// A player qualifies in a category with 2 or more completions. A strictly higher ratio
		// replaces the leaders. An equal ratio with a larger total also replaces them, and an
		// equal ratio with an equal total joins them. For example, 3 of 4, then 6 of 8, both give
		// 0.75, so 6 of 8 replaces; a further 6 of 8 joins.
		foreach (clsPlayer player in dotsPlayers) {
			if (player.stRunsComplete >= 2) {
				// Tied names share the ratio and the total, so they share the completed count too.
				// That is why one Comp and one Total describe the whole name list.
				if (((float)player.stRunsComplete / (float)player.stRunsTotal) > mostStRunsPrcnt) {
					mostStRunsStr.Clear ();
					mostStRunsStr.Add (player.plyrName);
					mostStRunsComp = player.stRunsComplete;
					mostStRunsTotal = player.stRunsTotal;
					mostStRunsPrcnt = (float)player.stRunsComplete / (float)player.stRunsTotal;
				}

				else if(((float)player.stRunsComplete / (float)player.stRunsTotal) == mostStRunsPrcnt)
				{
					if(player.stRunsTotal > mostStRunsTotal)
					{
						mostStRunsStr.Clear ();
						mostStRunsStr.Add (player.plyrName);
						mostStRunsComp = player.stRunsComplete;
						mostStRunsTotal = player.stRunsTotal;
						mostStRunsPrcnt = (float)player.stRunsComplete / (float)player.stRunsTotal;
					}

					else if(player.stRunsTotal == mostStRunsTotal)
					{
						mostStRunsStr.Add(player.plyrName);
					}
				}
			}

			if (player.stPassesComplete >= 2) {
				// Passing is measured against stPassesToTotal.
				if (((float)player.stPassesComplete / (float)player.stPassesToTotal) > mostStPassesPrcnt) {
					mostStPassesStr.Clear ();
					mostStPassesStr.Add (player.plyrName);
					mostStPassesComp = player.stPassesComplete;
					mostStPassesTotal = player.stPassesToTotal;
					mostStPassesPrcnt = (float)player.stPassesComplete / (float)player.stPassesToTotal;
				}

				else if(((float)player.stPassesComplete / (float)player.stPassesToTotal) == mostStPassesPrcnt)
				{
					if(player.stPassesToTotal > mostStPassesTotal)
					{
						mostStPassesStr.Clear ();
						mostStPassesStr.Add (player.plyrName);
						mostStPassesComp = player.stPassesComplete;
						mostStPassesTotal = player.stPassesToTotal;
						mostStPassesPrcnt = (float)player.stPassesComplete / (float)player.stPassesToTotal;
					}

					else if(player.stPassesToTotal == mostStPassesTotal)
					{
						mostStPassesStr.Add(player.plyrName);
					}
				}
			}

			if (player.stPassesCaught >= 2) {
				// Catching is measured against stPassesTotal, a different counter from the passing
				// ratio.
				if (((float)player.stPassesCaught / (float)player.stPassesTotal) > mostStPassesCaughtPrcnt) {
					mostStPassesCaughtStr.Clear ();
					mostStPassesCaughtStr.Add (player.plyrName);
					mostStPassesCaughtComp = player.stPassesCaught;
					mostStPassesCaughtTotal = player.stPassesTotal;
					mostStPassesCaughtPrcnt = (float)player.stPassesCaught / (float)player.stPassesTotal;
				}

				else if(((float)player.stPassesCaught / (float)player.stPassesTotal) == mostStPassesCaughtPrcnt)
				{
					if(player.stPassesTotal > mostStPassesCaughtTotal)
					{
						mostStPassesCaughtStr.Clear ();
						mostStPassesCaughtStr.Add (player.plyrName);
						mostStPassesCaughtComp = player.stPassesCaught;
						mostStPassesCaughtTotal = player.stPassesTotal;
						mostStPassesCaughtPrcnt = (float)player.stPassesCaught / (float)player.stPassesTotal;
					}

					else if(player.stPassesTotal == mostStPassesCaughtTotal)
					{
						mostStPassesCaughtStr.Add(player.plyrName);
					}
				}
			}

			if (player.stRunsDefended >= 2) {
				// Run defense is measured against stRunsDefTotal.
				if (((float)player.stRunsDefended / (float)player.stRunsDefTotal) > mostStRunsDefendedPrcnt) {
					mostStRunsDefendedStr.Clear ();
					mostStRunsDefendedStr.Add (player.plyrName);
					mostStRunsDefendedComp = player.stRunsDefended;
					mostStRunsDefendedTotal = player.stRunsDefTotal;
					mostStRunsDefendedPrcnt = (float)player.stRunsDefended / (float)player.stRunsDefTotal;
				}

				else if(((float)player.stRunsDefended / (float)player.stRunsDefTotal) == mostStRunsDefendedPrcnt)
				{
					if(player.stRunsDefTotal > mostStRunsDefendedTotal)
					{
						mostStRunsDefendedStr.Clear ();
						mostStRunsDefendedStr.Add (player.plyrName);
						mostStRunsDefendedComp = player.stRunsDefended;
						mostStRunsDefendedTotal = player.stRunsDefTotal;
						mostStRunsDefendedPrcnt = (float)player.stRunsDefended / (float)player.stRunsDefTotal;
					}

					else if(player.stRunsDefTotal == mostStRunsDefendedTotal)
					{
						mostStRunsDefendedStr.Add(player.plyrName);
					}
				}
			}

			if (player.stPassesDefended >= 2) {
				// Pass defense is measured against stPassesVsTotal.
				if (((float)player.stPassesDefended / (float)player.stPassesVsTotal) > mostStPassesDefendedPrcnt) {
					mostStPassesDefendedStr.Clear ();
					mostStPassesDefendedStr.Add (player.plyrName);
					mostStPassesDefendedComp = player.stPassesDefended;
					mostStPassesDefendedTotal = player.stPassesVsTotal;
					mostStPassesDefendedPrcnt = (float)player.stPassesDefended / (float)player.stPassesVsTotal;
				}

				else if(((float)player.stPassesDefended / (float)player.stPassesVsTotal) == mostStPassesDefendedPrcnt)
				{
					if(player.stPassesVsTotal > mostStPassesDefendedTotal)
					{
						mostStPassesDefendedStr.Clear ();
						mostStPassesDefendedStr.Add (player.plyrName);
						mostStPassesDefendedComp = player.stPassesDefended;
						mostStPassesDefendedTotal = player.stPassesVsTotal;
						mostStPassesDefendedPrcnt = (float)player.stPassesDefended / (float)player.stPassesVsTotal;
					}

					else if(player.stPassesVsTotal == mostStPassesDefendedTotal)
					{
						mostStPassesDefendedStr.Add(player.plyrName);
					}
				}
			}
		}

		press += "\n\n";

		// dotsPlayers results are written under teamOne. One, two or three names are listed; tied
		// leaders past the third are left out.
		if(mostStRunsStr.Count > 0)
		{
			if(mostStRunsStr.Count == 1) press += "For the " + teamOne + ", the best runner was " + mostStRunsStr[0] + ", with " + mostStRunsComp + " successful runs out of " + mostStRunsTotal + " attempts. ";
			else if(mostStRunsStr.Count == 2) press += "For the " + teamOne + ", the best runners were " + mostStRunsStr[0] + " and " + mostStRunsStr[1] + ", with " + mostStRunsComp + " successful runs out of " + mostStRunsTotal + " attempts. ";
			else press += "For the " + teamOne + ", the best runners were " + mostStRunsStr[0] + ", " + mostStRunsStr[1] + ", and " + mostStRunsStr[2] + ", with " + mostStRunsComp + " successful runs out of " + mostStRunsTotal + " attempts. ";
		}

		else press += "For the " + teamOne + ", there wasn't really any sort of running game today. ";

		if(mostStPassesStr.Count > 0)
		{
			if(mostStPassesStr.Count == 1) press += "The best passer was " + mostStPassesStr[0] + ", with " + mostStPassesComp + " successful throws out of " + mostStPassesTotal + " attempts. ";
			else if(mostStPassesStr.Count == 2) press += "The best passers were " + mostStPassesStr[0] + " and " + mostStPassesStr[1] + ", with " + mostStPassesComp + " successful throws out of " + mostStPassesTotal + " attempts. ";
			else press += "The best passers were " + mostStPassesStr[0] + ", " + mostStPassesStr[1] + ", and " + mostStPassesStr[2] + ", with " + mostStPassesComp + " successful throws out of " + mostStPassesTotal + " attempts. ";
		}

		else if(mostStPassesStr.Count == 0 && mostStRunsStr.Count == 0)
		{
			// The "either" wording is used only when the running line also found no one.
			press += "There wasn't really much of a passing game, either. ";
		}

		else
		{
			press += "There wasn't really much of a passing game. ";
		}

		// "Still" opens the receiving line when no passer qualified. If no one qualified for
		// either, the "either" line is used.
		if(mostStPassesCaughtStr.Count > 0)
		{
			if(mostStPassesStr.Count == 0)
			{
				if(mostStPassesCaughtStr.Count == 1) press += "Still, the best pass receiver was " + mostStPassesCaughtStr[0] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
				else if(mostStPassesCaughtStr.Count == 2) press += "Still, the best pass receivers were " + mostStPassesCaughtStr[0] + " and " + mostStPassesCaughtStr[1] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
				else press += "Still, the best pass receivers were " + mostStPassesCaughtStr[0] + ", " + mostStPassesCaughtStr[1] + ", and " + mostStPassesCaughtStr[2] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
			}

			else
			{
				if(mostStPassesCaughtStr.Count == 1) press += "The best pass receiver was " + mostStPassesCaughtStr[0] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
				else if(mostStPassesCaughtStr.Count == 2) press += "The best pass receivers were " + mostStPassesCaughtStr[0] + " and " + mostStPassesCaughtStr[1] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
				else press += "The best pass receivers were " + mostStPassesCaughtStr[0] + ", " + mostStPassesCaughtStr[1] + ", and " + mostStPassesCaughtStr[2] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
			}
		}

		else if(mostStPassesStr.Count == 0)
		{
			press += "And there wasn't much successful pass receiving going on, either. ";
		}

		else
		{
			// Passers qualified but no receiver reached two catches.
			press += "Yet despite the passing, there wasn't an individually outstanding catcher. ";
		}
		
		press += "\n\n";
		
		// Run defense for teamOne. The pass-defense line says "however" after a run defender was
		// named, and "Nor" otherwise.
		if(mostStRunsDefendedStr.Count > 0)
		{
			if(mostStRunsDefendedStr.Count == 1) press += "The best run defender for the " + teamOne + " was " + mostStRunsDefendedStr[0] + ", with " + mostStRunsDefendedComp + " successful runs defended out of " + mostStRunsDefendedTotal + " attempts. ";
			else if(mostStRunsDefendedStr.Count == 2) press += "The best run defenders for the " + teamOne + " were " + mostStRunsDefendedStr[0] + " and " + mostStRunsDefendedStr[1] + ", with " + mostStRunsDefendedComp + " successful runs defended out of " + mostStRunsDefendedTotal + " attempts. ";
			else press += "The best run defenders for the " + teamOne + " were " + mostStRunsDefendedStr[0] + ", " + mostStRunsDefendedStr[1] + ", and " + mostStRunsDefendedStr[2] + ", with " + mostStRunsDefendedComp + " successful runs defended out of " + mostStRunsDefendedTotal + " attempts. ";
		}

		else
		{
			press += "There wasn't much run defense for the " + teamOne + ". ";
		}

		if(mostStPassesDefendedStr.Count > 0)
		{
			if(mostStPassesDefendedStr.Count == 1) press += "The best pass defender was " + mostStPassesDefendedStr[0] + ", with " + mostStPassesDefendedComp + " successful passes defended out of " + mostStPassesDefendedTotal + " attempts. ";
			else if(mostStPassesDefendedStr.Count == 2) press += "The best pass defenders were " + mostStPassesDefendedStr[0] + " and " + mostStPassesDefendedStr[1] + ", with " + mostStPassesDefendedComp + " successful passes defended out of " + mostStPassesDefendedTotal + " attempts. ";
			else press += "The best pass defenders were " + mostStPassesDefendedStr[0] + ", " + mostStPassesDefendedStr[1] + ", and " + mostStPassesDefendedStr[2] + ", with " + mostStPassesDefendedComp + " successful passes defended out of " + mostStPassesDefendedTotal + " attempts. ";
		}

		else if(mostStRunsDefendedStr.Count > 0)
		{
			press += "There was not, however, much pass defense. ";
		}

		else
		{
			press += "Nor was there much pass defense. ";
		}

		// Every tracker is reset so the second roster is compared from scratch. Without this, the
		// first roster's leaders and ratios would carry over into teamTwo's lines.
		mostStRunsPrcnt = -1;
		mostStRunsComp = 0;
		mostStRunsTotal = 0;
		mostStRunsStr.Clear();
		
		mostStPassesPrcnt = -1;
		mostStPassesComp = 0;
		mostStPassesTotal = 0;
		mostStPassesStr.Clear();
		
		mostStPassesCaughtPrcnt = -1;
		mostStPassesCaughtComp = 0;
		mostStPassesCaughtTotal = 0;
		mostStPassesCaughtStr.Clear();
		
		mostStRunsDefendedPrcnt = -1;
		mostStRunsDefendedComp = 0;
		mostStRunsDefendedTotal = 0;
		mostStRunsDefendedStr.Clear();
		
		mostStPassesDefendedPrcnt = -1;
		mostStPassesDefendedComp = 0;
		mostStPassesDefendedTotal = 0;
		mostStPassesDefendedStr.Clear();


		// Same qualification and tie rules as the dotsPlayers loop, now over rabbitsPlayers.
		foreach (clsPlayer player in rabbitsPlayers) {
			if (player.stRunsComplete >= 2) {
				if (((float)player.stRunsComplete / (float)player.stRunsTotal) > mostStRunsPrcnt) {
					mostStRunsStr.Clear ();
					mostStRunsStr.Add (player.plyrName);
					mostStRunsComp = player.stRunsComplete;
					mostStRunsTotal = player.stRunsTotal;
					mostStRunsPrcnt = (float)player.stRunsComplete / (float)player.stRunsTotal;
				}
				
				else if(((float)player.stRunsComplete / (float)player.stRunsTotal) == mostStRunsPrcnt)
				{
					if(player.stRunsTotal > mostStRunsTotal)
					{
						mostStRunsStr.Clear ();
						mostStRunsStr.Add (player.plyrName);
						mostStRunsComp = player.stRunsComplete;
						mostStRunsTotal = player.stRunsTotal;
						mostStRunsPrcnt = (float)player.stRunsComplete / (float)player.stRunsTotal;
					}
					
					else if(player.stRunsTotal == mostStRunsTotal)
					{
						mostStRunsStr.Add(player.plyrName);
					}
				}
			}
			
			if (player.stPassesComplete >= 2) {
				if (((float)player.stPassesComplete / (float)player.stPassesToTotal) > mostStPassesPrcnt) {
					mostStPassesStr.Clear ();
					mostStPassesStr.Add (player.plyrName);
					mostStPassesComp = player.stPassesComplete;
					mostStPassesTotal = player.stPassesToTotal;
					mostStPassesPrcnt = (float)player.stPassesComplete / (float)player.stPassesToTotal;
				}
				
				else if(((float)player.stPassesComplete / (float)player.stPassesToTotal) == mostStPassesPrcnt)
				{
					if(player.stPassesToTotal > mostStPassesTotal)
					{
						mostStPassesStr.Clear ();
						mostStPassesStr.Add (player.plyrName);
						mostStPassesComp = player.stPassesComplete;
						mostStPassesTotal = player.stPassesToTotal;
						mostStPassesPrcnt = (float)player.stPassesComplete / (float)player.stPassesToTotal;
					}
					
					else if(player.stPassesToTotal == mostStPassesTotal)
					{
						mostStPassesStr.Add(player.plyrName);
					}
				}
			}
			
			if (player.stPassesCaught >= 2) {
				if (((float)player.stPassesCaught / (float)player.stPassesTotal) > mostStPassesCaughtPrcnt) {
					mostStPassesCaughtStr.Clear ();
					mostStPassesCaughtStr.Add (player.plyrName);
					mostStPassesCaughtComp = player.stPassesCaught;
					mostStPassesCaughtTotal = player.stPassesTotal;
					mostStPassesCaughtPrcnt = (float)player.stPassesCaught / (float)player.stPassesTotal;
				}
				
				else if(((float)player.stPassesCaught / (float)player.stPassesTotal) == mostStPassesCaughtPrcnt)
				{
					if(player.stPassesTotal > mostStPassesCaughtTotal)
					{
						mostStPassesCaughtStr.Clear ();
						mostStPassesCaughtStr.Add (player.plyrName);
						mostStPassesCaughtComp = player.stPassesCaught;
						mostStPassesCaughtTotal = player.stPassesTotal;
						mostStPassesCaughtPrcnt = (float)player.stPassesCaught / (float)player.stPassesTotal;
					}
					
					else if(player.stPassesTotal == mostStPassesCaughtTotal)
					{
						mostStPassesCaughtStr.Add(player.plyrName);
					}
				}
			}
			
			if (player.stRunsDefended >= 2) {
				if (((float)player.stRunsDefended / (float)player.stRunsDefTotal) > mostStRunsDefendedPrcnt) {
					mostStRunsDefendedStr.Clear ();
					mostStRunsDefendedStr.Add (player.plyrName);
					mostStRunsDefendedComp = player.stRunsDefended;
					mostStRunsDefendedTotal = player.stRunsDefTotal;
					mostStRunsDefendedPrcnt = (float)player.stRunsDefended / (float)player.stRunsDefTotal;
				}
				
				else if(((float)player.stRunsDefended / (float)player.stRunsDefTotal) == mostStRunsDefendedPrcnt)
				{
					if(player.stRunsDefTotal > mostStRunsDefendedTotal)
					{
						mostStRunsDefendedStr.Clear ();
						mostStRunsDefendedStr.Add (player.plyrName);
						mostStRunsDefendedComp = player.stRunsDefended;
						mostStRunsDefendedTotal = player.stRunsDefTotal;
						mostStRunsDefendedPrcnt = (float)player.stRunsDefended / (float)player.stRunsDefTotal;
					}
					
					else if(player.stRunsDefTotal == mostStRunsDefendedTotal)
					{
						mostStRunsDefendedStr.Add(player.plyrName);
					}
				}
			}
			
			if (player.stPassesDefended >= 2) {
				if (((float)player.stPassesDefended / (float)player.stPassesVsTotal) > mostStPassesDefendedPrcnt) {
					mostStPassesDefendedStr.Clear ();
					mostStPassesDefendedStr.Add (player.plyrName);
					mostStPassesDefendedComp = player.stPassesDefended;
					mostStPassesDefendedTotal = player.stPassesVsTotal;
					mostStPassesDefendedPrcnt = (float)player.stPassesDefended / (float)player.stPassesVsTotal;
				}
				
				else if(((float)player.stPassesDefended / (float)player.stPassesVsTotal) == mostStPassesDefendedPrcnt)
				{
					if(player.stPassesVsTotal > mostStPassesDefendedTotal)
					{
						mostStPassesDefendedStr.Clear ();
						mostStPassesDefendedStr.Add (player.plyrName);
						mostStPassesDefendedComp = player.stPassesDefended;
						mostStPassesDefendedTotal = player.stPassesVsTotal;
						mostStPassesDefendedPrcnt = (float)player.stPassesDefended / (float)player.stPassesVsTotal;
					}
					
					else if(player.stPassesVsTotal == mostStPassesDefendedTotal)
					{
						mostStPassesDefendedStr.Add(player.plyrName);
					}
				}
			}
		}

		press += "\n\n";

		// rabbitsPlayers results are written under teamTwo, with the same wording rules as the
		// first roster.
		if(mostStRunsStr.Count > 0)
		{
			if(mostStRunsStr.Count == 1) press += "For the " + teamTwo + ", the best runner was " + mostStRunsStr[0] + ", with " + mostStRunsComp + " successful runs out of " + mostStRunsTotal + " attempts. ";
			else if(mostStRunsStr.Count == 2) press += "For the " + teamTwo + ", the best runners were " + mostStRunsStr[0] + " and " + mostStRunsStr[1] + ", with " + mostStRunsComp + " successful runs out of " + mostStRunsTotal + " attempts. ";
			else press += "For the " + teamTwo + ", the best runners were " + mostStRunsStr[0] + ", " + mostStRunsStr[1] + ", and " + mostStRunsStr[2] + ", with " + mostStRunsComp + " successful runs out of " + mostStRunsTotal + " attempts. ";
		}
		
		else press += "For the " + teamTwo + ", there wasn't really any sort of running game today. ";
		
		if(mostStPassesStr.Count > 0)
		{
			if(mostStPassesStr.Count == 1) press += "The best passer was " + mostStPassesStr[0] + ", with " + mostStPassesComp + " successful throws out of " + mostStPassesTotal + " attempts. ";
			else if(mostStPassesStr.Count == 2) press += "The best passers were " + mostStPassesStr[0] + " and " + mostStPassesStr[1] + ", with " + mostStPassesComp + " successful throws out of " + mostStPassesTotal + " attempts. ";
			else press += "The best passers were " + mostStPassesStr[0] + ", " + mostStPassesStr[1] + ", and " + mostStPassesStr[2] + ", with " + mostStPassesComp + " successful throws out of " + mostStPassesTotal + " attempts. ";
		}
		
		else if(mostStPassesStr.Count == 0 && mostStRunsStr.Count == 0)
		{
			press += "There wasn't really much of a passing game, either. ";
		}
		
		else
		{
			press += "There wasn't really much of a passing game. ";
		}
		
		if(mostStPassesCaughtStr.Count > 0)
		{
			if(mostStPassesStr.Count == 0)
			{
				if(mostStPassesCaughtStr.Count == 1) press += "Still, the best pass receiver was " + mostStPassesCaughtStr[0] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
				else if(mostStPassesCaughtStr.Count == 2) press += "Still, the best pass receivers were " + mostStPassesCaughtStr[0] + " and " + mostStPassesCaughtStr[1] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
				else press += "Still, the best pass receivers were " + mostStPassesCaughtStr[0] + ", " + mostStPassesCaughtStr[1] + ", and " + mostStPassesCaughtStr[2] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
			}
			
			else
			{
				if(mostStPassesCaughtStr.Count == 1) press += "The best pass receiver was " + mostStPassesCaughtStr[0] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
				else if(mostStPassesCaughtStr.Count == 2) press += "The best pass receivers were " + mostStPassesCaughtStr[0] + " and " + mostStPassesCaughtStr[1] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
				else press += "The best pass receivers were " + mostStPassesCaughtStr[0] + ", " + mostStPassesCaughtStr[1] + ", and " + mostStPassesCaughtStr[2] + ", with " + mostStPassesCaughtComp + " successful catches out of " + mostStPassesCaughtTotal + " attempts. ";
			}
		}
		
		else if(mostStPassesStr.Count == 0)
		{
			press += "And there wasn't much successful pass receiving going on, either. ";
		}
		
		else
		{
			press += "Yet despite the passing, there wasn't an individually outstanding catcher. ";
		}
		
		press += "\n\n";
		
		if(mostStRunsDefendedStr.Count > 0)
		{
			if(mostStRunsDefendedStr.Count == 1) press += "The best run defender for the " + teamTwo + " was " + mostStRunsDefendedStr[0] + ", with " + mostStRunsDefendedComp + " successful runs defended out of " + mostStRunsDefendedTotal + " attempts. ";
			else if(mostStRunsDefendedStr.Count == 2) press += "The best run defenders for the " + teamTwo + " were " + mostStRunsDefendedStr[0] + " and " + mostStRunsDefendedStr[1] + ", with " + mostStRunsDefendedComp + " successful runs defended out of " + mostStRunsDefendedTotal + " attempts. ";
			else press += "The best run defenders for the " + teamTwo + " were " + mostStRunsDefendedStr[0] + ", " + mostStRunsDefendedStr[1] + ", and " + mostStRunsDefendedStr[2] + ", with " + mostStRunsDefendedComp + " successful runs defended out of " + mostStRunsDefendedTotal + " attempts. ";
		}
		
		else
		{
			press += "There wasn't much run defense for the " + teamTwo + ". ";
		}
		
		if(mostStPassesDefendedStr.Count > 0)
		{
			if(mostStPassesDefendedStr.Count == 1) press += "The best pass defender was " + mostStPassesDefendedStr[0] + ", with " + mostStPassesDefendedComp + " successful passes defended out of " + mostStPassesDefendedTotal + " attempts. ";
			else if(mostStPassesDefendedStr.Count == 2) press += "The best pass defenders were " + mostStPassesDefendedStr[0] + " and " + mostStPassesDefendedStr[1] + ", with " + mostStPassesDefendedComp + " successful passes defended out of " + mostStPassesDefendedTotal + " attempts. ";
			else press += "The best pass defenders were " + mostStPassesDefendedStr[0] + ", " + mostStPassesDefendedStr[1] + ", and " + mostStPassesDefendedStr[2] + ", with " + mostStPassesDefendedComp + " successful passes defended out of " + mostStPassesDefendedTotal + " attempts. ";
		}

		else if(mostStRunsDefendedStr.Count > 0)
		{
			press += "There was not, however, much pass defense. ";
		}

		else
		{
			press += "Nor was there much pass defense. ";
		}

		// The finished text is logged whether or not it is stored.
		Debug.Log (press);

		// Stored only when either team is named "Dots", replacing any earlier text in
		// pressReleaseDots; otherwise the text goes no further than the log.
		if (teamOne == "Dots" || teamTwo == "Dots") 
		{
			pressReleaseDots = press;			
		}
	} //end method WritePress
}
