/*
 * Chooses an opposing team's line-up and a player's practice focus from the manager and player
 * lists held by the MngrXMLAIInterface and PlyrXMLAIInterface components on the same GameObject,
 * so those lists must be loaded before either public method is called. OpPlyrsPlaying splits the
 * team into uninjured and injured players. When none is injured, it benches the uninjured player
 * weakest in the manager's favoured ability and breaks ties by the manager AI's lowest "kind"
 * score. ReturnPracticeType picks a drill from the player's stats and the manager's favoured
 * ability, falling back to RandomWorkout. The lists and thisMngr are fields that are reused and
 * cleared between calls.
 */
using System.Collections.Generic;
using UnityEngine;

public class MngrPlyrChoice : MonoBehaviour {
	string filePath;
	int bestPlayer;
	int worstPlayer;
	/// <summary>
	/// This holds the manager last matched by OpPlyrsPlaying. If a later team name matches no
	/// manager, the previous one is used again.
	/// </summary>
	clsManager thisMngr = new clsManager();
	string myTblManagerInfo;
	clsPlayer thisPlayer = new clsPlayer();
	/// <summary>
	/// This list is handed to callers directly, so the next OpPlyrsPlaying call clears and refills
	/// the same list they hold.
	/// </summary>
	List<string> oppPlaying= new List<string>();
	List<string> oppNotPlaying = new List<string> ();
	/// <summary>
	/// These three lists run parallel to oppPlaying: index i in each belongs to the i-th uninjured
	/// player added.
	/// </summary>
	List<float> running = new List<float> ();
	List<float> catching = new List<float> ();
	List<float> defense = new List<float> ();
	List<clsPlayer> allPlayers1 = new List<clsPlayer>();
	List<clsManager> allManagers1 = new List<clsManager> ();
	void Awake () {
		filePath = Application.persistentDataPath + "/Resources/Tables";
	}

	void Start () {
	
	}

	void Update () {
	
	}
	/// <summary>
	/// Returns the team's player names with the starters first and the benched or injured players
	/// last.
	/// </summary>
	public List<string> OpPlyrsPlaying(string teamName){
		Debug.Log ("opposition team: " + teamName);
		// two lists to return
		oppPlaying.Clear ();
		oppNotPlaying.Clear ();
		// get the opposition manager and
		// decide which players will play
		running.Clear();
		catching.Clear();
		defense.Clear();
		allManagers1 = GetComponent<MngrXMLAIInterface> ().allManagers;
		// If several managers share the team name, the last one in the list wins.
		foreach (clsManager thisMngr1 in allManagers1) {
			if (thisMngr1.mngrTeam == teamName) {
				thisMngr = thisMngr1;
			}
		}
		Debug.Log ("opposition manager: " + thisMngr.mngrName);
		allPlayers1 = GetComponent<PlyrXMLAIInterface> ().allPlayers;
		foreach (clsPlayer thisPlayer1 in allPlayers1) {
			if (thisPlayer1.plyrTeam == teamName) {
				if (thisPlayer1.plyrInjuryType == "none") {
					oppPlaying.Add (thisPlayer1.plyrName);
					running.Add (thisPlayer1.plyrStrength);
					catching.Add (thisPlayer1.plyrCatching);
					// The defense score is the mean of strength and passing defense. For example,
					// 0.8 and 0.4 give 0.6.
					float passD = (thisPlayer1.plyrStrength + thisPlayer1.plyrPassingD) / 2f;
					defense.Add (passD);
				} else {
					Debug.Log ("somehow here?");
					oppNotPlaying.Add (thisPlayer1.plyrName);
				}
			}
		}

		// reorder to take out player who least fits 
		// dependent on managers values
		if (oppNotPlaying.Count < 1) {
			List<int> indexOfWorst = new List<int> ();
			// reorder the returned string list
			switch (thisMngr.mngrValues) {
			case "running":
				indexOfWorst = MinValue (running);
				if (indexOfWorst.Count == 1) {
					oppNotPlaying.Add (oppPlaying [indexOfWorst [0]]);
					// Only one removal happens per call, so the parallel ability lists are never
					// read after their indexes shift.
					oppPlaying.RemoveAt (indexOfWorst [0]);
				} else if (indexOfWorst.Count > 1){// if more than one running is equal, get whoever manager likes least
					// Because least starts at 5, only a candidate scoring below 5 can be chosen.
					// The strict comparison keeps the first of equal scores: tied indexes 2 and 4
					// both scoring 3 bench index 2.
					int least = 5;
					int leastIndex = -1;
					foreach (int index in indexOfWorst) {
						int mngrLikes = thisMngr.managerAI.AIReturnResult(oppPlaying[index], "kind", false, true);
						Debug.Log ("Likes " + oppPlaying[index] + " " + mngrLikes);
						if (mngrLikes < least) {
							least = mngrLikes;
							leastIndex = index;
						}
					}
					oppNotPlaying.Add (oppPlaying [leastIndex]);
					oppPlaying.RemoveAt (leastIndex);
				}
				break;
			case "defense":
				indexOfWorst = MinValue (defense);
				if (indexOfWorst.Count == 1) {
					oppNotPlaying.Add (oppPlaying [indexOfWorst [0]]);
					oppPlaying.RemoveAt (indexOfWorst [0]);
				} else if (indexOfWorst.Count > 1){// if more than one defense is equal, get whoever manager likes least
					int least = 5;
					int leastIndex = -1;
					foreach (int index in indexOfWorst) {
						int mngrLikes = thisMngr.managerAI.AIReturnResult(oppPlaying[index], "kind", false, true);
						Debug.Log ("Likes " + oppPlaying[index] + " " + mngrLikes);
						if (mngrLikes < least) {
							least = mngrLikes;
							leastIndex = index;
						}
					}
					oppNotPlaying.Add (oppPlaying [leastIndex]);
					oppPlaying.RemoveAt (leastIndex);
				}

				break;
			case "catching":
				indexOfWorst = MinValue (catching);
				if (indexOfWorst.Count == 1) {
					oppNotPlaying.Add (oppPlaying [indexOfWorst [0]]);
					oppPlaying.RemoveAt (indexOfWorst [0]);
				} else if (indexOfWorst.Count > 1) {// if more than one catching is equal, get whoever manager likes least
					int least = 5;
					int leastIndex = -1;
					foreach (int index in indexOfWorst) {
						int mngrLikes = thisMngr.managerAI.AIReturnResult(oppPlaying[index], "kind", false, true);
						Debug.Log ("Likes " + oppPlaying[index] + " " + mngrLikes);
						if (mngrLikes < least) {
							least = mngrLikes;
							leastIndex = index;
						}
					}
					oppNotPlaying.Add (oppPlaying [leastIndex]);
					oppPlaying.RemoveAt (leastIndex);
				}
				break;
			}
		}
		// now put back injured or benched players at the end
		if (oppNotPlaying.Count > 0) {
			// Benched or injured names go after the starters in the returned list.
			oppPlaying.AddRange (oppNotPlaying);
		}
		for (int i = 0; i < oppPlaying.Count; i++) {
			Debug.Log ("oppPlaying: " + oppPlaying [i]);
		}
		return oppPlaying;
	}
	/// <summary>
	/// Returns every index holding the highest value. Because the start is 0, only non-negative
	/// values are collected: [0.3, 0.9, 0.9] gives [1, 2] and [0, 0] gives [0, 1].
	/// </summary>
	List<int> MaxValue(List<float> ability){
		List<int> highestIndices = new List<int> ();
		float thisAbility = 0;
		for (int i = 0; i < ability.Count; i++) {
			if (ability [i] > thisAbility) {
				thisAbility = ability [i];// replace the highest ability 
				highestIndices.Clear ();
				highestIndices.Add (i);
			} else if (ability [i] == thisAbility) {
				highestIndices.Add (i);
			}
		}
		return highestIndices;
	}
	/// <summary>
	/// Logs each value, then returns every index holding the lowest value, starting from 2. For
	/// example, [0.7, 0.5, 0.5] gives [1, 2]. An empty list, or one with every value above 2, gives
	/// an empty list, so nobody is benched.
	/// </summary>
	List<int> MinValue(List<float> ability){
		for (int i = 0; i < ability.Count; i++) {
			Debug.Log ("oppPlaying: " + ability [i]);
		}
		List<int> indicesOfLowest = new List<int> ();
		float thisAbility = 2f;
		for (int i = 0; i < ability.Count; i++) {
			if (ability [i] < thisAbility) {
				thisAbility = ability [i];// replace the lowest ability 
				indicesOfLowest.Clear ();
				indicesOfLowest.Add (i);
			} else if (ability [i] == thisAbility) {
				indicesOfLowest.Add (i);
			}
		}
		return indicesOfLowest;
	}
	/// <summary>
	/// Returns "general" unless the named player and their team's manager are both found and the
	/// manager's values are running, catching or defense. Later matches overwrite earlier ones.
	/// </summary>
	public string ReturnPracticeType(string playerName){
		string returnVal = "general";
		// first find the player
		allPlayers1 = GetComponent<PlyrXMLAIInterface> ().allPlayers;
		allManagers1 = GetComponent<MngrXMLAIInterface> ().allManagers;
		foreach (clsPlayer thisPlayer1 in allPlayers1) {
			if (thisPlayer1.plyrName == playerName) {
				// now get the manager
				foreach (clsManager thisMngr1 in allManagers1) {
					if (thisMngr1.mngrTeam == thisPlayer1.plyrTeam) {
						Debug.Log ("reached practice for player " + playerName);
						Debug.Log ("player strength: " + thisPlayer1.plyrStrength);
						// decide what to practise based on what the manager likes
						switch (thisMngr1.mngrValues) {
						case "running":
							// Below 0.6 the weak ability is drilled, and at its maximum general
							// practice is chosen; otherwise the manager's "kind" score decides.
							// For example, strength 0.5 gives "running", while 0.7 against a 0.9
							// maximum with a score of 3 gives the favourite ability.
							if (thisPlayer1.plyrStrength < 0.6f) {
								returnVal = "running";
							} else if (thisPlayer1.plyrMaxStrength == thisPlayer1.plyrStrength) {
								returnVal = "general";
							} else {
								if (thisMngr1.managerAI.AIReturnResult (playerName, "kind", false, true) >= 3) {
									// if they like the player, always work on their favourite ability
									returnVal = thisPlayer1.plyrFaveAbility;
								} else {
									returnVal = RandomWorkout ();
								}
							}
							break;
						case "catching":
							if (thisPlayer1.plyrCatching < 0.6f) {
								returnVal = "catching";
							} else if (thisPlayer1.plyrMaxCatching == thisPlayer1.plyrCatching) {
								returnVal = "general";
							} else {
								if (thisMngr1.managerAI.AIReturnResult (playerName, "kind", false, true) >= 3) {
									returnVal = thisPlayer1.plyrFaveAbility;
								} else {
									returnVal = RandomWorkout ();
								}
							}
							break;
						case "defense":
							Debug.Log ("reached defense for player " + playerName);
							// Strength is checked before passing defense, so a player weak in both
							// gets "run defense". General practice needs both at their maximum.
							if (thisPlayer1.plyrStrength < 0.6f) {
								Debug.Log ("reached run defense for player " + playerName);
								returnVal = "run defense";
							} else if (thisPlayer1.plyrPassingD < 0.6f) {
								returnVal = "pass defense";
							} else if (thisPlayer1.plyrMaxStrength == thisPlayer1.plyrStrength && thisPlayer1.plyrMaxPassingD == thisPlayer1.plyrPassingD) {
								returnVal = "general";
							} else {
								if (thisMngr1.managerAI.AIReturnResult (playerName, "kind", false, true) >= 3) {
									returnVal = thisPlayer1.plyrFaveAbility;
								} else {
									returnVal = RandomWorkout ();
								}
							}
							break;
						}
					}
				}
			}
		}
		return returnVal;
	}
	string RandomWorkout(){
		// The integer Range excludes its upper bound, so each value from 0 to 6 comes up with a 1
		// in 7 chance and the default is never returned.
		int randPractice = Random.Range (0, 7);
		string returnVal = "general";
		switch (randPractice) {
		case 0:
			returnVal = "general";
			break;
		case 1:
			returnVal = "running";
			break;
		case 2:
			returnVal = "run defense";
			break;
		case 3:
			returnVal = "throwing";
			break;
		case 4:
			returnVal = "catching";
			break;
		case 5:
			returnVal = "pass defense";
			break;
		case 6:
			returnVal = "kicking";
			break;
		}
		return returnVal;
	}
}
