/*
 * Works out each player's likes, dislikes and trade wish from AI results against the other players
 * and their team's manager, then lists trade requests per team. ReloadPlyrThoughts reads the
 * player and manager lists from sibling components, changes the clsPlayer objects in place and
 * ends with SavePlayers. PlayerTalk reads the same player list, so it sees the flags set there.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.UI;

public class PlayersThink : MonoBehaviour {

	string filePath;
	string myTblManagerInfo;
	string myTblPlayerInfo;
	XElement xmlMngrDoc;
	List<clsPlayer> allPlayers1 = new List<clsPlayer>();
	List<clsPlayer> allPlayers2 = new List<clsPlayer>();
	List<clsPlayer> allPlayers3 = new List<clsPlayer>();
	List<clsManager> allManagers1 = new List<clsManager>();
	bool tradeMe;
	Stopwatch swPlyrThink = new Stopwatch ();

	void Awake() {
		filePath = Application.persistentDataPath + "/Resources/Tables";
	}

	public void ReloadPlyrThoughts(bool onStart = true) {
		allManagers1 = GetComponent<MngrXMLAIInterface> ().allManagers;
		GetComponent<MngrXMLAIInterface> ().DisplayAllManagers ();
		GetComponent<PlyrXMLAIInterface> ().DisplayAllPlayers("Dots");
		allPlayers1 = GetComponent<PlyrXMLAIInterface> ().allPlayers;
		// Both names share one list, so every player is paired with every other player, and the
		// name check below skips self-pairs.
		allPlayers2 = allPlayers1;
		foreach (clsPlayer one in allPlayers1) {
			bool hDesired = false;
			bool hDisliked = false;
			one.othersDesired.Clear ();
			one.othersDisliked.Clear ();
			foreach(clsPlayer two in allPlayers2) {
				if (one.plyrName != two.plyrName) {
					int result = one.plyrAI.AIReturnResult (two.plyrName, "kind", false, true);
					// A result of 4 counts as desired and 0 as disliked; any other value adds to
					// neither list.
					if (result == 4) {
						one.othersDesired.Add (two.plyrName);
						hDesired = true;
					} else if (result == 0) {
						one.othersDisliked.Add (two.plyrName);
						hDisliked = true;
					}
				}
			}
			// An empty list gets a single "none" entry, so the counts below are at least 1.
			if (!hDesired) {
				one.othersDesired.Add ("none");
			}
			if (!hDisliked) {
				one.othersDisliked.Add ("none");
			}
			one.numDesired = one.othersDesired.Count;
			one.numDisliked = one.othersDisliked.Count;

			string plyrTeam = one.plyrTeam;
			string managerName = string.Empty;
			foreach (clsManager m in allManagers1) {
				if (m.mngrTeam == plyrTeam) {
					managerName = m.mngrName;
					break;
				}
			}
			int howPlyrThinks = one.plyrAI.AIReturnResult (managerName, "kind", false, true);
			// A manager result of 1 or less sets wantsTraded. On non-start reloads, a player who
			// already wants a trade has timeSinceAsked raised, but only while it is above -1.
			if (howPlyrThinks <= 1 && !one.wantsTraded) {
				one.wantsTraded = true;
			} else if (one.wantsTraded && one.timeSinceAsked > -1 && !onStart) {
				one.timeSinceAsked = one.timeSinceAsked + 1;
			}
		}
		SavePlayers ();
	}

	// Update is called once per frame
	void Update () {

	}

	public void InitPlayer(string plyrName, string teamName) {

	}

	public clsPlyrTalkInfo PlayerTalk(string teamName) {
		clsPlyrTalkInfo playerInfo = new clsPlyrTalkInfo();

		allPlayers3 = GetComponent<PlyrXMLAIInterface>().allPlayers;
		foreach (clsPlayer one in allPlayers3) {
			if (one.plyrTeam == teamName) {
				if (one.wantsTraded) {
					// Only counters of exactly -1 are listed, with the name and its reason added
					// in step.
					if (one.timeSinceAsked == -1) {
						playerInfo.whoWantsTalk.Add(one.plyrName);
						playerInfo.whyWantsTalk.Add("wantsTrade");
					}
				}
			}
		}
		return playerInfo;
	}

	public void SavePlayers() {
		UnityEngine.Debug.Log ("Here at Save");
		GetComponent<PlyrXMLAIInterface> ().DisplayAllPlayers("Dots");
	}

}
