/*
 * Plays one week of league games: first the player's "Dots" game, then every other fixture in the
 * league, one at a time. StartGames reads the week's fixtures from the decrypted team table and
 * fills the seven lineup slots with Dots players, greying out injured or angry ones.
 * ChangeStartClicked, StartAfterAnthony or ContAnyway (for a forfeit) turns the slot positions
 * into a lineup and hands the Dots game to GameSimmer. Each later call to EndGame sims the first
 * fixture whose gamePlayed flag is false through SimNextGame; once none is left, it reopens the UI
 * and the game splash.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.IO;

public class StartGameSim : MonoBehaviour {
	/// <summary>
	/// Anchored x of Image1 and Image, read in StartGames; a slot text at rightPos counts as
	/// playing and one at leftPos as benched, using exact float equality in CreatePlayingList.
	/// </summary>
	double leftPos;
	double rightPos;

	//sim games button
	GameObject btnSimGames;

	//file path
	private string filePath;

	//temp text
	Text tempText;
	Text infoText;

	//stores the week number sent from SeasonManager
	int gameNum;
	int leagueGame;
	/// <summary>
	/// Number of fixtures FindWeeksGames found for the week.
	/// </summary>
	int ttlLeagueGames;

	//info about the league game
	string playingAgainst;
	/// <summary>
	/// Stadium of the Dots fixture, set as a side effect of OpposingTeamInfo; "Dots Stadium"
	/// decides whether Dots is passed to GameSimmer as the home side.
	/// </summary>
	string playingWhere;

	//elements of the game splash
	private Text whoSpeaks;
	private Text speech;
	GameObject btnGameSplash;
	GameObject gameSplash;
	/// <summary>
	/// Set by ContAnyway so a lineup shorter than six is sent as a forfeit; reset after the forfeit
	/// is sent.
	/// </summary>
	bool continueAnyway = false;

	//list to store the available player names
	List<Text> availPlyrs = new List<Text>();

	//list to store injuries
	List<string> injuries = new List<string>();

	//the list to send with the start buttons
	List<string> plyrsPlaying = new List<string>();
	/// <summary>
	/// Filled by CreatePlayingList: the benched Dots names first, then the opponent's seventh name;
	/// GameSimmer.NotPlayingStorage receives only the first two entries.
	/// </summary>
	List<string> notPlaying = new List<string>();
	List<string> oppPlaying = new List<string>();
	List<string> oppNotPlaying = new List<string>();

	//team's schedule for that week
	List<string> weeksGamesHome = new List<string>();
	/// <summary>
	/// weeksGamesHome, weeksGamesAway, weeksPlygWhere and gamePlayed are parallel lists, with one
	/// index per fixture, appended in the teamNms order of FindWeeksGames.
	/// </summary>
	List<string> weeksGamesAway = new List<string>();
	List<string> weeksPlygWhere = new List<string>();
	List<bool> gamePlayed = new List<bool>();

	List<string> homePlaying = new List<string>();
	/// <summary>
	/// Keeps the last non-empty press release passed to EndGame, for ButtonSplashClicked to send
	/// back to SeasonManager.
	/// </summary>
	string pressReleaseDots = String.Empty;

	List<clsPlayer> allPlayers1 = new List<clsPlayer>();

	List<clsManager> allManagers1 = new List<clsManager>();

	// Use this for initialization
	void Awake() {
		// Set in Awake so the table path is ready before any StartGames or decrypt call reads
		// xmltblTeams.xml.
		filePath = Application.persistentDataPath + "/Resources/Tables";
	}
	void Start () {
		
		// GameObject.Find only returns active objects, so these must be active when Start runs.
		gameSplash = GameObject.Find("gameSplash");
		btnGameSplash = GameObject.Find("btnGameSplash");
		whoSpeaks = GameObject.Find("txtWhoSpeaks").GetComponent<Text>();
		speech = GameObject.Find("txtSpeech").GetComponent<Text>();

		btnSimGames = GameObject.Find("btnSimGames");

	}

	//code to simulate the game
	public void StartGames(int weekNumber) {

		//get the positions of the movable boxes
		leftPos = GameObject.Find("Image1").GetComponent<RectTransform>().anchoredPosition.x;
		rightPos = GameObject.Find("Image").GetComponent<RectTransform>().anchoredPosition.x;
		//receives the game number from the SeasonManager
		//to launch the correct start game screen
		gameNum = weekNumber;

		//get the number of league games this week
		ttlLeagueGames = 0;

		//clears the weeks games
		weeksGamesAway.Clear();
		weeksGamesHome.Clear();
		weeksPlygWhere.Clear();
		gamePlayed.Clear();
		availPlyrs.Clear();
		// availPlyrs is cleared because the seven slot texts are re-added below; without this the
		// list would grow by seven every week.
		injuries.Clear();

		//finds all of the games for that week
		FindWeeksGames(gameNum);

		//diagnostic pass
		for (int i = 0; i < weeksGamesHome.Count;i++) {
			Debug.Log(weeksGamesHome[i] + " vs " + weeksGamesAway[i] + " at " + weeksPlygWhere[i]);
			Debug.Log("total games this week: " + ttlLeagueGames);
		}

		// Also sets playingWhere; returns "none" if the Dots team has no game with this ID.
		playingAgainst = OpposingTeamInfo(gameNum);
		Debug.Log("Playing against: " + playingAgainst);

		for (int i = 1; i <= 7; i++) {
			tempText = GameObject.Find("AvailPlyrText" + i).GetComponent<Text>();
			availPlyrs.Add(tempText);
		}

		allPlayers1 = GetComponent<PlyrXMLAIInterface>().allPlayers;

		// j counts Dots players and indexes both availPlyrs and injuries, so the roster must hold
		// at most seven Dots players.
		int j = 0;

		foreach(clsPlayer plyr in allPlayers1) {
			if (plyr.plyrTeam == "Dots") {
				availPlyrs[j].text = plyr.plyrName;
				injuries.Add(plyr.plyrInjuryType);
				int k = j + 1;
				// Each slot is first reset to "none" and white so that an injury or anger mark
				// from an earlier week does not carry over.
				GameObject.Find("AvailPlyrText" + k).GetComponent<DragDropAvailPlyr>().ChangeInjury("none");
				GameObject.Find("Image" + k).GetComponent<Image>().color = Color.white;
				if (injuries[j] != "none") {
					GameObject.Find("AvailPlyrText" + k).GetComponent<DragDropAvailPlyr>().ChangeInjury(injuries[j]);
					GameObject.Find("Image" + k).GetComponent<Image>().color = Color.gray;
					// Moves the disabled player's text to leftPos at its image's y, which
					// CreatePlayingList then reads as benched.
					float temp = (float)GameObject.Find("Image" + k).GetComponent<RectTransform>().anchoredPosition.y;
					GameObject.Find("AvailPlyrText" + k).GetComponent<RectTransform>().anchoredPosition = new Vector2((float)leftPos, temp);
				}
				if (plyr.wantsTraded) {
					// Both traits are shifted by 2, so the offsets cancel; for example, anger 5
					// and helpfulness 3 give 3 − 1 = 2 > 0, and the player is marked angry.
					int angry = plyr.plyrAI.AIReturnResult("Player","anger",false,true) - 2;
					int helpful = plyr.plyrAI.AIReturnResult("Player","helpfulness",false,true) - 2;
					if (angry - helpful > 0) {
						GameObject.Find("AvailPlyrText" + k).GetComponent<DragDropAvailPlyr>().ChangeInjury("angry");
						GameObject.Find("Image" + k).GetComponent<Image>().color = Color.gray;
						float temp = (float)GameObject.Find("Image" + k).GetComponent<RectTransform>().anchoredPosition.y;
						GameObject.Find("AvailPlyrText" + k).GetComponent<RectTransform>().anchoredPosition = new Vector2((float)leftPos, temp);
					}
				}
				j++;
			}
		}
	
		for (int x = 0; x < availPlyrs.Count; x++) {
			Debug.Log("availplyrs[" + x + "] is " + availPlyrs[x].text);
		}
		// Opponent lineup from MngrPlyrChoice; the first six names play and index 6 is benched, so
		// at least seven names are needed.
		oppPlaying = GetComponent<MngrPlyrChoice>().OpPlyrsPlaying(playingAgainst);
		// Stays disabled until EndGame finds every fixture played.
		btnGameSplash.GetComponent<Button>().interactable = false;

	}

	// Update is called once per frame
	void Update () {

	}

	public void ChangeStartClicked() {
		//refreshes the button
		btnSimGames.SetActive(false);
		// Toggling the button inactive and active again refreshes it, and its image colour is
		// reset to white.
		Color temp = btnSimGames.GetComponent<Image>().color;
		temp = Color.white;
		btnSimGames.GetComponent<Image>().color = temp;
		btnSimGames.SetActive(true);

		CreatePlayingList();

		// Fewer than six placed players raises the SeasonManager warning; ContAnyway sets
		// continueAnyway and calls this again, which then takes the forfeit path.
		if (plyrsPlaying.Count < 6 && !continueAnyway) {
			GameObject.Find("UIScreen1").GetComponent<CanvasGroup>().interactable = false;
			GetComponent<SeasonManager>().MakeButtonsInteract(false);
			GetComponent<SeasonManager>().ChangeWarning(true);
		}
		else {


			Debug.Log("starting simming games");

			bool hasStarted = GetComponent<SeasonManager>().GamesActuallyStarted();
			// Sims now if SeasonManager reports the games not yet started or CheckGreyAnthony is
			// true; otherwise it only calls TalkAInOffice.
			if (!hasStarted || GetComponent<SeasonManager>().CheckGreyAnthony()) {
				//locks everything up while simming the game
				GameObject.Find("UIScreen1").GetComponent<CanvasGroup>().interactable = false;
				GetComponent<SeasonManager>().MakeButtonsInteract(false);
				


				//prepare to send info to the Game Simmer
				if(!continueAnyway) {
					// Appends the opponent's six after the Dots names, so plyrsPlaying lists the
					// Dots players first and then the opponent's.
					for (int i = 0; i < 6;i++) {
						plyrsPlaying.Add(oppPlaying[i]);
						Debug.Log("Opp Playing: " + oppPlaying[i]);
					}
					GetComponent<GameSimmer>().NotPlayingStorage(notPlaying[0],notPlaying[1]);
					// At "Dots Stadium" Dots is passed as home; elsewhere the opponent is home.
					if (playingWhere == "Dots Stadium") {
						GetComponent<GameSimmer>().ChangeStartClicked(gameNum,"Dots",playingAgainst,playingWhere,plyrsPlaying);
					}
					else {
						GetComponent<GameSimmer>().ChangeStartClicked(gameNum,playingAgainst,"Dots",playingWhere,plyrsPlaying);
					}
				}
				else { 
					if (playingWhere == "Dots Stadium") {
						GetComponent<GameSimmer>().ForfeitGame(gameNum,"Dots",playingAgainst,playingWhere,"Dots");
					}
					else {
						GetComponent<GameSimmer>().ForfeitGame(gameNum,playingAgainst,"Dots",playingWhere,"Dots");
					}
					continueAnyway = false;
				}
				//sets the game as played
				for (int i = 0; i < weeksGamesHome.Count;i++) {
					if (weeksGamesHome[i] == "Dots" || weeksGamesAway[i] == "Dots") {
						Debug.LogFormat("weeksGameHome count: {0}; i is {1}",weeksGamesHome.Count, i);
						gamePlayed[i] = true;
					}
				}
			}
			else {
				GetComponent<SeasonManager>().TalkAInOffice("GM");
			}
		}
	}

	/// <summary>
	/// Repeats the sim branch of ChangeStartClicked with no lineup-count or start checks; it relies
	/// on plyrsPlaying and notPlaying already built by an earlier CreatePlayingList.
	/// </summary>
	public void StartAfterAnthony() {
		//locks everything up while simming the game
		GameObject.Find("UIScreen1").GetComponent<CanvasGroup>().interactable = false;
		GetComponent<SeasonManager>().MakeButtonsInteract(false);
		
		

		//prepare to send info to the Game Simmer
		if(!continueAnyway) {
			for (int i = 0; i < 6;i++) {
				plyrsPlaying.Add(oppPlaying[i]);
				Debug.Log("Opp Playing: " + oppPlaying[i]);
			}
			GetComponent<GameSimmer>().NotPlayingStorage(notPlaying[0],notPlaying[1]);
			if (playingWhere == "Dots Stadium") {
				GetComponent<GameSimmer>().ChangeStartClicked(gameNum,"Dots",playingAgainst,playingWhere,plyrsPlaying);
			}
			else {
				GetComponent<GameSimmer>().ChangeStartClicked(gameNum,playingAgainst,"Dots",playingWhere,plyrsPlaying);
			}
		}
		else { 
			if (playingWhere == "Dots Stadium") {
				GetComponent<GameSimmer>().ForfeitGame(gameNum,"Dots",playingAgainst,playingWhere,"Dots");
			}
			else {
				GetComponent<GameSimmer>().ForfeitGame(gameNum,playingAgainst,"Dots",playingWhere,"Dots");
			}
			continueAnyway = false;
		}
		//sets the game as played
		for (int i = 0; i < weeksGamesHome.Count;i++) {
			if (weeksGamesHome[i] == "Dots" || weeksGamesAway[i] == "Dots") {
				Debug.LogFormat("weeksGameHome count: {0}; i is {1}",weeksGamesHome.Count, i);
				gamePlayed[i] = true;
			}
		}
	}

	public void ContAnyway() {
		continueAnyway = true;
		GetComponent<SeasonManager>().ChangeWarning(false);
		ChangeStartClicked();
	}

	//just return
	public void GoBack() {
		GameObject.Find("UIScreen1").GetComponent<CanvasGroup>().interactable = true;
		GetComponent<SeasonManager>().ChangeWarning(false);
	}

	//moves stuff from the available players to the playing/not playing list
	void CreatePlayingList() {
		plyrsPlaying.Clear();
		notPlaying.Clear();

		// Rows sit at y = 250, 200, …, 0; for j = 2, check is 150, and the first slot found at
		// that y and at rightPos is added, so plyrsPlaying follows the rows from top to bottom.
		float check = 250; //height of the second box

		for (int j = 0; j < 6; j++) {
			for (int i = 1; i <= 7; i++) {
				if (GameObject.Find("AvailPlyrText" + i).GetComponent<RectTransform>().anchoredPosition.y == check) {
					if (GameObject.Find("AvailPlyrText" + i).GetComponent<RectTransform>().anchoredPosition.x == rightPos) {
						Debug.Log("add to playing list: " + availPlyrs[i - 1].text);
						plyrsPlaying.Add(availPlyrs[i - 1].text);
						break;
					}
				}
			}
			check -= 50;
		}

		//that leaves the last one to be not playing
		for (int i = 1; i <= 7; i++) {
			if (GameObject.Find("AvailPlyrText" + i).GetComponent<RectTransform>().anchoredPosition.x == leftPos) {
				Debug.Log("here");
				Debug.Log(GameObject.Find("AvailPlyrText" + i).GetComponent<Text>().text);
				notPlaying.Add(availPlyrs[i - 1].text);
			}
		}
		// Needs oppPlaying from StartGames, because index 6 is the opponent's seventh, benched
		// player.
		notPlaying.Add(oppPlaying[6]);
		Debug.Log("Opp Not Playing: " + oppPlaying[6]);
		//diagnostic pass
		foreach(string i in notPlaying) {
			Debug.Log("Not in: " + i);
		}

	}
	/// <summary>
	/// Takes the first Dots game with a matching gameID; the opponent is whichever side is not
	/// "Dots".
	/// </summary>
	string OpposingTeamInfo(int gameNumber) {
		string team = "none";
		//load in the decrypted xml
		string xmlString = System.IO.File.ReadAllText(filePath + "/xmltblTeams.xml");
		xmlString = decryptData(xmlString);
		XElement xmlData;

		using (var stringReader = new System.IO.StringReader(xmlString)) {
			xmlData = XElement.Load(stringReader);
		}

		//steps through the xml
		IEnumerable<XElement> team1 =
			from el in xmlData.Descendants("Team")
			where el.Attribute("teamName").Value == "Dots"
			select el;
		foreach(XElement el in team1)	{
			IEnumerable<XElement> games =
				from lots in el.Descendants("teamGames")
				where lots.Attribute("gameID").Value == gameNumber.ToString()
				select lots;
			foreach(XElement lots in games)	{
				if (lots.Element("awayTeam").Value != "Dots") {
					team = lots.Element("awayTeam").Value;
				}
				else {
					team = lots.Element("homeTeam").Value;
				}
				playingWhere = lots.Element("stadium").Value;
				break;
			}
		}
		return team;
	}

	//finds all of the games for that week in the league
	void FindWeeksGames(int gameNumber)
	{
		//loads the teams in an array
		List<string> teamNms = new List<string>();
		// This fixed order sets the fixture index order in the parallel weekly lists.
		teamNms.Add("Dots");
		teamNms.Add("Rabbits");
		teamNms.Add("Terrapins");
		teamNms.Add("Squares");
		teamNms.Add("Circles");
		teamNms.Add("Dashes");
		teamNms.Add("Tigers");
		teamNms.Add("Dogs");

		ttlLeagueGames = 0;

		//load in the decrypted xml
		string xmlString = System.IO.File.ReadAllText(filePath + "/xmltblTeams.xml");
		xmlString = decryptData(xmlString);
		XElement xmlData;

		using (var stringReader = new System.IO.StringReader(xmlString)) {
			xmlData = XElement.Load(stringReader);
		}
		//loops through each team, using the team name as a flag to search
		foreach(string teamNm in teamNms) {
			IEnumerable<XElement> team1 =
				from el in xmlData.Descendants("Team")
				where el.Attribute("teamName").Value == teamNm
				select el;
			foreach(XElement el in team1)	{
				IEnumerable<XElement> games =
					from lots in el.Descendants("teamGames")
					where lots.Attribute("gameID").Value == gameNumber.ToString() && lots.Element("homeTeam").Value == teamNm
					select lots;
				foreach(XElement lots in games)	{
					//adds it
					weeksGamesHome.Add(teamNm);
					weeksGamesAway.Add(lots.Element("awayTeam").Value);
					weeksPlygWhere.Add(lots.Element("stadium").Value);
					gamePlayed.Add(false);
					ttlLeagueGames++;
					// The break keeps at most one fixture per home team for the week.
					break;
				}
			}
		}
	}

	/// <summary>
	/// Sims a fixture with no player input: MngrPlyrChoice picks both sides, the home six come
	/// first and then the away six, and index 6 of each side is benched.
	/// </summary>
	void SimNextGame(int gameCheck) {
		Debug.Log("made it to sim next game");
		homePlaying.Clear();
		oppPlaying.Clear();
		plyrsPlaying.Clear();
		notPlaying.Clear();
		
		homePlaying = GetComponent<MngrPlyrChoice>().OpPlyrsPlaying(weeksGamesHome[gameCheck]);

		for (int i = 0; i < 6;i++) {
			plyrsPlaying.Add(homePlaying[i]);
			Debug.Log("Home Playing: " + homePlaying[i]);
		}
		notPlaying.Add(homePlaying[6]);

		oppPlaying = GetComponent<MngrPlyrChoice>().OpPlyrsPlaying(weeksGamesAway[gameCheck]);

		for (int i = 0; i < 6;i++) {
			plyrsPlaying.Add(oppPlaying[i]);
			Debug.Log("Opp Playing: " + oppPlaying[i]);
		}
		notPlaying.Add(oppPlaying[6]);
		
		GetComponent<GameSimmer>().NotPlayingStorage(notPlaying[0],notPlaying[1]);
		GetComponent<GameSimmer>().ChangeStartClicked(gameNum,weeksGamesHome[gameCheck],weeksGamesAway[gameCheck],weeksPlygWhere[gameCheck],plyrsPlaying);

		// Marking the fixture lets the next EndGame call move on to the following unplayed one.
		gamePlayed[gameCheck] = true;
	}

	//sim the next player choice game
	public void EndGame(string pressRelease = "") {
		bool gameCheck = true;
		// The default empty argument keeps the press release stored from an earlier call.
		if (pressRelease != String.Empty) {
			pressReleaseDots = pressRelease; 
		}

		for(int i=0; i < weeksGamesHome.Count; i++) {
			Debug.Log("gamePlayed["+i+"]: "+ gamePlayed);
			// Sims only the first unplayed fixture per call; the week ends once a call finds every
			// flag set.
			if (!gamePlayed[i]) {
				gameCheck = false;
				SimNextGame(i);
				break;
			}
		}
		if (gameCheck) {
			Debug.Log("End here.");
			GetComponent<PlyrXMLAIInterface>().DisplayAllPlayers("Dots");

			GameObject.Find("UIScreen1").GetComponent<CanvasGroup>().interactable = true;

			//activates the game splash
			btnGameSplash.GetComponent<Button>().interactable = true;

			whoSpeaks.text = "Ongoing Message";
			speech.text = "Finished games for the week. Press continue above to see results."; 

			// Clearing the lists lets the next StartGames begin with an empty schedule.
			weeksGamesAway.Clear();
			weeksGamesHome.Clear();
			weeksPlygWhere.Clear();
			gamePlayed.Clear();

		}
	}
	public void ButtonSplashClicked() {
		btnGameSplash.GetComponent<Button>().interactable = false;
		// Hides the splash through its CanvasGroup: invisible, not interactable, and not blocking
		// clicks.
		gameSplash.GetComponent<CanvasGroup>().alpha = 0;
		gameSplash.GetComponent<CanvasGroup>().interactable = false;
		gameSplash.GetComponent<CanvasGroup>().blocksRaycasts = false;

		GetComponent<SeasonManager>().ReturnToSM("done game",pressReleaseDots);
	}

	public void NoGamesYet() {
		GetComponent<SeasonManager>().ReturnToSM("no game",string.Empty);
	}

	//the function to decrypt the data
	public string decryptData(string toDecrypt) {
		string key = "YOUR-32-CHARACTER-AES-KEY-HERE!!"; // must be 32 chars

		// UTF-8 bytes of a 32-character ASCII key give a 32-byte, 256-bit key; any non-ASCII
		// character would change the byte length.
		byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(key);
		// AES-256 key

		byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

		// ECB mode uses no IV, so only the key and PKCS7 padding are set.
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		rDel.Mode = CipherMode.ECB;
		// http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
		rDel.Padding = PaddingMode.PKCS7;
		// better lang support

		ICryptoTransform cTransform = rDel.CreateDecryptor();
		// Decrypts the whole buffer in one call and strips the padding; bad Base64 throws
		// FormatException earlier, and bad padding throws CryptographicException.
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		return System.Text.Encoding.UTF8.GetString(resultArray);
	}
}
