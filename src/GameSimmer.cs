/*
 * Sets up and starts a simulated match between two teams behind a splash screen.
 * ChangeStartClicked picks the splash art, text and music for the game number, stores the teams,
 * stadium and roster names, and raises btnStartClicked. On the next Update the flag shows the
 * splash and starts the StartGameSim coroutine. That coroutine sorts the named players into two
 * team lists, marks benched players, assigns positions, calls GameSetup to pair defenders and
 * reset stats, and then starts GameSimulation. Start must run before ChangeStartClicked, because
 * ChangeStartClicked writes to UI references that Start caches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Xml.XPath;
using UnityEngine.SceneManagement;

public partial class GameSimmer : MonoBehaviour {

	private string filePath;
	private string stadiumName;
	private string teamOne;
	private string teamTwo;
	private bool justScoredDG;
	private bool justScoredDK;
	private bool justScoredRG;
	private bool justScoredRK;
	private bool justScoredDG2;
	private bool justScoredDK2;
	private bool justScoredRG2;
	private bool justScoredRK2;
	private bool justKick;
	private bool justKick2;
	private int aFoul;
	/// <summary>
	/// Set by ChangeStartClicked and cleared by Update on the next frame, so each call starts the
	/// sim sequence once.
	/// </summary>
	private bool btnStartClicked;
	/// <summary>
	/// Nothing shown here clears it, so once set, Update keeps pulsing infoText every frame.
	/// </summary>
	private bool loadScene;
	private Text infoText;
	private Text whoSpeaks;
	private float finalScoreHome;
	private float finalScoreAway;
	private string potentialScore;
	private int highNum;
	private bool disapptHomePenalty;
	private bool disapptAwayPenalty;
	private bool forfeitHome;
	private bool forfeitAway;
	private int scoresByFoul;
	private GameObject gameSplash;
	private GameObject imgGameSplash;
	private Text txtGameSplash;
	private Text txtGameTitle;
	private GameObject imgTinySpeaks;
	/// <summary>
	/// Each flag makes sure this component asks SeasonManager to switch to its game's track at most
	/// once.
	/// </summary>
	private bool audioChanged1;
	private bool audioChanged2;
	private bool audioChanged3;
	private bool audioChanged4;

	private clsStadium thisStadium = new clsStadium();
	private List<string> importPlayers = new List<string>();
	/// <summary>
	/// Filled in StartGameSim from importPlayers. List order decides each player's position and
	/// which opponent they guard.
	/// </summary>
	private List<clsPlayer> dotsPlayers = new List<clsPlayer>();
	private List<clsPlayer> rabbitsPlayers = new List<clsPlayer>();
	private List<clsPlayer> inactivePlayers = new List<clsPlayer>();
	private List<string> notInTeam = new List<string>();

	private clsPlayer plyrWBall = new clsPlayer ();
	private clsPlayer plyrRBall = new clsPlayer ();
	private clsPlayer plyrR2Ball = new clsPlayer ();
	private clsPlayer tempPlyr = new clsPlayer ();


	private clsPlayer plyrWBall2 = new clsPlayer ();
	private clsPlayer plyrRBall2 = new clsPlayer ();
	private clsPlayer plyrR2Ball2 = new clsPlayer ();
	private clsPlayer tempPlyr2 = new clsPlayer ();


	private int timeLeft = 1800;
	private int gameNum = 1;

	private List<float> contHomeScore = new List<float>();
	private List<float> contAwayScore = new List<float>();
	private List<int> timeOfScore = new List<int>();
	private List<string> whoScored = new List<string>();
	private List<int> scoreType = new List<int>();

	private List<string> attemptFKick = new List<string>();
	private List<int> timeFKickAttmpt = new List<int>();

	private string pressReleaseDots = string.Empty;


	private List<clsPlayer> allPlayers1 = new List<clsPlayer>();
	private List<clsManager> allManagers1 = new List<clsManager>();

	void Awake()
	{
		// Awake runs before Start, so filePath is ready before any other method here runs.
		filePath = Application.persistentDataPath + "/Resources/Tables";
	}
	// Use this for initialization
	void Start () {

		// UI objects are found by name. If a name is missing, GameObject.Find returns null and the
		// GetComponent call throws.
		whoSpeaks = GameObject.Find("txtWhoSpeaks").GetComponent<Text>();
		infoText = GameObject.Find("txtSpeech").GetComponent<Text>();

		gameSplash = GameObject.Find("gameSplash");
		txtGameSplash = GameObject.Find ("txtGameSplash").GetComponent<Text> ();
		txtGameTitle = GameObject.Find ("txtGameTitle").GetComponent<Text> ();
		imgGameSplash = GameObject.Find ("imgGameSplash");
		imgGameSplash.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("PS_BS_13.11.2017_HR-10");
		// The splash is only made transparent here; interactable and blocksRaycasts are left as
		// they are until Update turns them on.
		gameSplash.GetComponent<CanvasGroup>().alpha = 0f;

		imgTinySpeaks = GameObject.Find ("imgTinySpeaks");	
	}
	
	IEnumerator StartGameSim()
	{
		// Waiting one frame lets the splash that Update just enabled be drawn before the roster
		// work below.
		yield return null;
		Debug.Log("We're at " + stadiumName + " for today's game");
		// Each imported name is matched to the first player with that name in allPlayers1. The
		// player goes to dotsPlayers if on teamOne, to rabbitsPlayers if on teamTwo, and is
		// dropped otherwise. A name listed twice in importPlayers adds the same player twice.
		foreach (string strPlayer in importPlayers) 
		{
			Debug.Log ("strPlayer: " + strPlayer);
			foreach (clsPlayer plyr in allPlayers1)
			{
				if (plyr.plyrName == strPlayer)
				{
					if (plyr.plyrTeam == teamOne)
					{
						dotsPlayers.Add(plyr);
					}
					else if (plyr.plyrTeam == teamTwo) 
					{
						rabbitsPlayers.Add(plyr);
					}
					break;
				}
			}
			
		}
		// Every player named in notInTeam goes to inactivePlayers. Dots players among them also
		// get position "U".
		foreach (clsPlayer plyr in allPlayers1) 
		{
			foreach (string strPlayer in notInTeam) 
			{
				Debug.Log ("strPlayer not playing: " + strPlayer);
				if (plyr.plyrName == strPlayer) 
				{
					inactivePlayers.Add (plyr);
					if (plyr.plyrTeam == "Dots") {
						plyr.plyrPosition = "U";
					}
					Debug.Log ("inactive player team: " + plyr.plyrTeam);
				}
			}
		}

		// Positions are set only when the list's first player belongs to "Dots". Indexes 0 to 5
		// get C, L, R, C2, L2, R2; index 6 and later keep their stored position. An empty list
		// throws here.
		if (dotsPlayers[0].plyrTeam == "Dots") 
		{
			for (int plyrArrayCntr = 0; plyrArrayCntr < dotsPlayers.Count; plyrArrayCntr++)
			{
				switch(plyrArrayCntr)
				{
				case 0:
					Debug.Log("in change, C, " + dotsPlayers[plyrArrayCntr].plyrName);
					dotsPlayers [plyrArrayCntr].plyrPosition = "C";
						break;
					case 1:
						dotsPlayers [plyrArrayCntr].plyrPosition = "L";
						break;
					case 2:
						dotsPlayers [plyrArrayCntr].plyrPosition = "R";
						break;
					case 3:
						dotsPlayers [plyrArrayCntr].plyrPosition = "C2";
						break;
					case 4:
						dotsPlayers [plyrArrayCntr].plyrPosition = "L2";
						break;
					case 5:
						dotsPlayers [plyrArrayCntr].plyrPosition = "R2";
						break;
	
				}

			}
		}

		// The same check on the second list means that only the list holding the Dots is
		// repositioned; the other team keeps its stored positions.
		if (rabbitsPlayers[0].plyrTeam == "Dots") 
		{
			for (int plyrArrayCntr = 0; plyrArrayCntr < rabbitsPlayers.Count; plyrArrayCntr++)
			{
				switch(plyrArrayCntr)
				{
				case 0:
					rabbitsPlayers [plyrArrayCntr].plyrPosition = "C";
					break;
				case 1:
					rabbitsPlayers [plyrArrayCntr].plyrPosition = "L";
					break;
				case 2:
					rabbitsPlayers [plyrArrayCntr].plyrPosition = "R";
					break;
				case 3:
					rabbitsPlayers [plyrArrayCntr].plyrPosition = "C2";
					break;
				case 4:
					rabbitsPlayers [plyrArrayCntr].plyrPosition = "L2";
					break;
				case 5:
					rabbitsPlayers [plyrArrayCntr].plyrPosition = "R2";
					break;

				}

			}
		}

		// Must follow list building, since GameSetup pairs players by their index in these lists.
		GameSetup ();
		StartCoroutine (GameSimulation ());


	}

	void Update()
	{
		if (btnStartClicked) 
		{
			// Cleared first so the start block cannot run again on later frames.
			btnStartClicked = false;

			loadScene = true;
			imgTinySpeaks.GetComponent<Image>().sprite = Resources.Load<Sprite>("ball art");
			whoSpeaks.text = "Ongoing message";
			infoText.text = "Simming game " + teamOne + " vs " + teamTwo;

			gameSplash.GetComponent<CanvasGroup>().alpha = 1f;
			gameSplash.GetComponent<CanvasGroup>().interactable = true;
			gameSplash.GetComponent<CanvasGroup>().blocksRaycasts = true;

			StartCoroutine (StartGameSim ());
		}

		if (loadScene)
		{
			// PingPong over Time.time moves alpha from 0 up to 1 and back over two seconds, so the
			// text fades in and out.
			infoText.color = new Color(infoText.color.r, infoText.color.g, infoText.color.b, Mathf.PingPong(Time.time, 1));

		}
	}


	/// <summary>
	/// gNumber 0 to 3 selects the splash. Any other value leaves the previous splash and music as
	/// they were but still starts the sim. Bracketed phrases in the returned text are placeholders,
	/// which the cases below keep without brackets, rewrite or remove based on season state.
	/// </summary>
	public void ChangeStartClicked(int gNumber, string team1, string team2, string whichStadium, List<string> whoPlays)
	{
		teamOne = team1;
		teamTwo = team2;
		stadiumName = whichStadium;
		gameNum = gNumber;
		Debug.Log ("gameNumber: " + gameNum);

		switch (gameNum)
		{
		case 0:
			imgGameSplash.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("airplane pexels2_edited");
			txtGameTitle.text = GetComponent<GameTxtInterface> ().ReturnTitle ("Game1");
			txtGameSplash.text = GetComponent<GameTxtInterface> ().ReturnText ("Game1");

			if (!GetComponent<SeasonManager> ().CheckAudio ("Fearless First") && !audioChanged1) 
			{
				Debug.LogError ("calling ChangeAudio FF");
				GetComponent<SeasonManager> ().ChangeAudio ("Fearless First");
				audioChanged1 = true;

			}

			break;
		case 1:
			imgGameSplash.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("stadium pexels_edited");
			txtGameTitle.text = GetComponent<GameTxtInterface> ().ReturnTitle ("Game2");
			txtGameSplash.text = GetComponent<GameTxtInterface> ().ReturnText ("Game2");

			string tstStrUpdate = string.Empty;
			if (!GetComponent<SeasonManager> ().CheckGroove2 ()) 
			{
				// When CheckGroove2 is false, the phrase about managers and practice is replaced
				// with a shorter aside.
				tstStrUpdate = txtGameSplash.text.Replace (", talking to managers and overseeing practice and all that", "--well, sort of");
				txtGameSplash.text = tstStrUpdate;
			}
			else 
			{
			}

			if (!GetComponent<SeasonManager> ().CheckAudio ("Crusade - Heavy Industry") && !audioChanged2) 
			{
				Debug.LogError ("calling ChangeAudio");
				GetComponent<SeasonManager> ().ChangeAudio ("Crusade - Heavy Industry");
				audioChanged2 = true;

			}

			break;
		case 2:
			imgGameSplash.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("pexels traffic_edited");
			txtGameTitle.text = GetComponent<GameTxtInterface> ().ReturnTitle ("Game3");
			txtGameSplash.text = GetComponent<GameTxtInterface> ().ReturnText ("Game3");

			string tstStr = string.Empty;
			// A positive CheckDrinks3 count keeps the driving phrase without its brackets; zero or
			// less deletes it.
			if (GetComponent<SeasonManager> ().CheckDrinks3 () > 0) 
			{
				tstStr = txtGameSplash.text.Replace (" [you’ve already driven to yourself]", " you’ve already driven to yourself");
				txtGameSplash.text = tstStr;
			}
			else 
			{
				tstStr = txtGameSplash.text.Replace (" [you’ve already driven to yourself]", string.Empty);
				txtGameSplash.text = tstStr;
			}

			// CheckMemory returns a string, so only the exact text "true" keeps the promise
			// sentence. Anything else cuts the lead-in down to "In".
			if (GetComponent<ManagerLoader> ().CheckMemory ("Peoria", "promised") == "true") 
			{
				tstStr = txtGameSplash.text.Replace ("You've basically [promised Peoria] that you'll be there. And in", "You've basically promised Peoria that you'll be there. And in");
				txtGameSplash.text = tstStr;
			}
			else 
			{
				tstStr = txtGameSplash.text.Replace ("You've basically [promised Peoria] that you'll be there. And in", "In");
				txtGameSplash.text = tstStr;
			}


			if (!GetComponent<SeasonManager> ().CheckAudio ("Division") && !audioChanged3) 
			{
				Debug.LogError ("calling ChangeAudio");
				GetComponent<SeasonManager> ().ChangeAudio ("Division");
				audioChanged3 = true;

			}
			break;
		case 3:
			imgGameSplash.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("accident unsplash_edited");
			txtGameTitle.text = GetComponent<GameTxtInterface> ().ReturnTitle ("Game4");
			txtGameSplash.text = GetComponent<GameTxtInterface> ().ReturnText ("Game4");

			string tstStr1 = string.Empty;
			// Under 3 standings points for Dots keeps the "ignominy" wording. Example: 2.5 points
			// keeps it, while 3 points switches to the hopeful wording and softens the miracle
			// line.
			if (GetComponent<Standings> ().ReturnTotalPoints ("Dots") < 3f) 
			{
				tstStr1 = txtGameSplash.text.Replace ("[of ignominy]", "of ignominy");
				txtGameSplash.text = tstStr1;
			} 
			else 
			{
				tstStr1 = txtGameSplash.text.Replace ("[of ignominy]", "that has gone better than you might have hoped");
				txtGameSplash.text = tstStr1;

				tstStr1 = txtGameSplash.text.Replace ("but it’d take a miracle", "although you still figure it'd take a miracle");
				txtGameSplash.text = tstStr1;
			}

			if (!GetComponent<SeasonManager> ().CheckAudio ("Shadowlands 7 - Codex") && !audioChanged4) 
			{
				Debug.LogError ("calling ChangeAudio");
				GetComponent<SeasonManager> ().ChangeAudio ("Shadowlands 7 - Codex");
				audioChanged4 = true;
			}
			break;
		}

		// These are reference assignments. Position and stat changes made later act on the same
		// player objects that PlyrXMLAIInterface holds.
		btnStartClicked = true;
		importPlayers = whoPlays;
		allPlayers1 = GetComponent<PlyrXMLAIInterface>().allPlayers;
		allManagers1 = GetComponent<MngrXMLAIInterface> ().allManagers;

	}

	/// <summary>
	/// Player i on one team guards player i on the other, and the reverse. Both lists must be the
	/// same length, or indexing the shorter one throws. Every per-game stat counter, including
	/// games played, is then reset to zero.
	/// </summary>
	public void GameSetup()
	{
		for (int defCntr = 0; defCntr < dotsPlayers.Count; defCntr++) 
		{
			dotsPlayers [defCntr].whoDefending = rabbitsPlayers [defCntr].plyrName;
		}


		for (int defCntr = 0; defCntr < rabbitsPlayers.Count; defCntr++) 
		{
			rabbitsPlayers [defCntr].whoDefending = dotsPlayers [defCntr].plyrName;
		}

		for (int plyrCntr = 0; plyrCntr < dotsPlayers.Count; plyrCntr++) 
		{
			dotsPlayers [plyrCntr].stChoicesCorrect = 0;
			dotsPlayers [plyrCntr].stChoicesTotal = 0;
			dotsPlayers [plyrCntr].stKicksMade = 0;
			dotsPlayers [plyrCntr].stKicksTotal = 0;
			dotsPlayers [plyrCntr].stPassesCaught = 0;
			dotsPlayers [plyrCntr].stPassesTotal = 0;
			dotsPlayers [plyrCntr].stPassesComplete = 0;
			dotsPlayers [plyrCntr].stPassesToTotal = 0;
			dotsPlayers [plyrCntr].stPassesDefended = 0;
			dotsPlayers [plyrCntr].stPassesVsTotal = 0;
			dotsPlayers [plyrCntr].stPenalties = 0;
			dotsPlayers [plyrCntr].stRunsComplete = 0;
			dotsPlayers [plyrCntr].stRunsTotal = 0;
			dotsPlayers [plyrCntr].stRunsDefended = 0;
			dotsPlayers [plyrCntr].stRunsDefTotal = 0;
			dotsPlayers [plyrCntr].stGamesPlayed = 0;
			dotsPlayers [plyrCntr].stGoalsMade = 0;
		}

		for (int plyrCntr = 0; plyrCntr < rabbitsPlayers.Count; plyrCntr++) 
		{
			rabbitsPlayers [plyrCntr].stChoicesCorrect = 0;
			rabbitsPlayers [plyrCntr].stChoicesTotal = 0;
			rabbitsPlayers [plyrCntr].stKicksMade = 0;
			rabbitsPlayers [plyrCntr].stKicksTotal = 0;
			rabbitsPlayers [plyrCntr].stPassesCaught = 0;
			rabbitsPlayers [plyrCntr].stPassesTotal = 0;
			rabbitsPlayers [plyrCntr].stPassesComplete = 0;
			rabbitsPlayers [plyrCntr].stPassesToTotal = 0;
			rabbitsPlayers [plyrCntr].stPassesDefended = 0;
			rabbitsPlayers [plyrCntr].stPassesVsTotal = 0;
			rabbitsPlayers [plyrCntr].stPenalties = 0;
			rabbitsPlayers [plyrCntr].stRunsComplete = 0;
			rabbitsPlayers [plyrCntr].stRunsTotal = 0;
			rabbitsPlayers [plyrCntr].stRunsDefended = 0;
			rabbitsPlayers [plyrCntr].stRunsDefTotal = 0;
			rabbitsPlayers [plyrCntr].stGamesPlayed = 0;
			rabbitsPlayers [plyrCntr].stGoalsMade = 0;
		}

	}

	/// <summary>
	/// Returns the first player, searching dotsPlayers then rabbitsPlayers, whose whoDefending
	/// equals plyrName. If none matches, it returns a new player with an empty name, so callers
	/// test plyrName against string.Empty.
	/// </summary>
	clsPlayer FindDefender(string plyrName)
	{
		clsPlayer plyrDefender = new clsPlayer ();
		plyrDefender.plyrName = string.Empty;
		foreach (clsPlayer plyr in dotsPlayers) 
		{
			if (plyr.whoDefending == plyrName) 
			{
				plyrDefender = plyr;
			}
			if (plyrDefender.plyrName != string.Empty) 
			{
				break;
			}
		}

		// If the Dots loop already found a match, this loop exits after its first element unless
		// that element also matches.
		foreach (clsPlayer plyr in rabbitsPlayers) 
		{
			if (plyr.whoDefending == plyrName) 
			{
				plyrDefender = plyr;
			}
			if (plyrDefender.plyrName != string.Empty) 
			{
				break;
			}
		}

		return plyrDefender;
	}



}
