using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.IO;

/// <summary>
/// Practices the Dots with player-chosen types, then each other team in turn as EndPractice is
/// called back.
/// </summary>
public class StartPracticeSim : MonoBehaviour {
	string teamName = "Dots";
	List <string> teamNames = new List<string>();
	List <bool> hasPracticed = new List<bool>();
	List <string> players = new List<string>();
	List <string> practiceType = new List<string>();
	string generalPractice = "basic";
	//drpdwn elements
	Dropdown plyr1Drpdwn;
	List <Dropdown> plyrDrpdwn = new List<Dropdown>();
	/// <summary>
	/// OnButtonClick reads the chosen option's text, so the wording here is what PracticeSimmer
	/// receives.
	/// </summary>
	List<string> drpdwnOptions = new List<string>(){"general","running","run defense","throwing","catching","pass defense","kicking"};
	//temp text
	Text tempText;

	//lists to hold the player names
	List<Text> availPlyrs = new List<Text>();
	List<string> injuries = new List<string>();

	//list to store all players
	List<clsPlayer> allPlayers1 = new List<clsPlayer>();

	//file path
	private string filePath;

	void Awake() {
		filePath = Application.persistentDataPath + "/Resources/Tables";
	}

	//the method that's called by the start players game button
	public void StartNow() {
		//loads in teams to see who can practice
		TeamsToPractice();

		//grabs the dropdowns from the scene
		plyrDrpdwn.Clear();
		for (int i = 1; i <= 7; i++) {
			plyr1Drpdwn = GameObject.Find("drpdwn" + i).GetComponent<Dropdown>();
			plyrDrpdwn.Add(plyr1Drpdwn);
		}
		plyr1Drpdwn = GameObject.Find("drpdwn1").GetComponent<Dropdown>();

		for (int i = 1; i <= 7; i++) {
			tempText = GameObject.Find("txtPlayer" + i).GetComponent<Text>();
			availPlyrs.Add(tempText);
		}

		allPlayers1 = GetComponent<PlyrXMLAIInterface>().allPlayers;

		int j = 0;

		// This is the same seven-slot rule as the game screen: an eighth Dots player would index
		// past the labels.
		foreach(clsPlayer plyr in allPlayers1) {
			if (plyr.plyrTeam == "Dots") {
				availPlyrs[j].text = plyr.plyrName;
				injuries.Add(plyr.plyrInjuryType);
				int k = j + 1;
				if (injuries[j] != "none") {
					Debug.Log("Image" + k + " (1)");
				}
				j++;
			}
		}
	
		for (int i = 0; i < availPlyrs.Count; i++) {
			Debug.Log("availplyrs[" + i + "] is " + availPlyrs[i].text);
		}

		//populates the start screen drop downs with the list of player options
		for (int i = 0; i < availPlyrs.Count; i++) {
			plyrDrpdwn[i].ClearOptions();
			plyrDrpdwn[i].AddOptions(drpdwnOptions);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//diagnostic arm to make sure the player numbers are correct
	public void OnDropdown1Changed() {
		for (int i = 0; i < availPlyrs.Count; i++) {
			Debug.Log("selected " + i + ": " + plyrDrpdwn[i].options[plyrDrpdwn[i].value].text);
		}
	}

	//the button that launches the game
	public void OnButtonClick() {
		// players[i] and practiceType[i] stay paired by index.
		for (int i = 0; i < availPlyrs.Count; i++) {
			players.Add(availPlyrs[i].text);
			practiceType.Add(plyrDrpdwn[i].options[plyrDrpdwn[i].value].text);
		}
		//prevents the program from crashing if it's accessed too quickly
		for (int i = 0; i < availPlyrs.Count; i++) {
			plyrDrpdwn[i].interactable = false;
		}
		GameObject.Find("btnStartPractice").GetComponent<Button>().interactable = false;
		GameObject.Find("btnNoPractice").GetComponent<Button>().interactable = false;
		GetComponent<SeasonManager>().MakeButtonsInteract(false);
		Debug.Log("teamname: " + teamName);
		GetComponent<PracticeSimmer>().ChangeStartClicked(teamName,players,generalPractice,practiceType);
	}

	void TeamsToPractice() {
		//load in the decrypted xml
		string xmlString = System.IO.File.ReadAllText(filePath + "/xmltblTeams.xml");
		xmlString = decryptData(xmlString);
		XElement xmlData;

		using (var stringReader = new System.IO.StringReader(xmlString)) {
			xmlData = XElement.Load(stringReader);
		}

		IEnumerable<XElement> iteam =
			from item in xmlData.Descendants("Team")
			select item;
		foreach(XElement item in iteam)	{
			if (item.Attribute("teamName").Value != "Dots") {
				teamNames.Add(item.Attribute("teamName").Value);
				hasPracticed.Add(false);
			}
		}
	}
	/// <summary>
	/// EndPractice clears players and practiceType first, so the lists hold only this team's
	/// players. teamName is switched so PracticeSimmer credits the right team.
	/// </summary>
	void SimNextPractice(int toPractice) {
		allPlayers1 = GetComponent<PlyrXMLAIInterface>().allPlayers;

		hasPracticed[toPractice] = true;
		teamName = teamNames[toPractice];
		foreach(clsPlayer plyr in allPlayers1) {
			if (plyr.plyrTeam == teamNames[toPractice]) {
				players.Add(plyr.plyrName);
				//gets practice type return from plyrAI
				practiceType.Add(GetComponent<MngrPlyrChoice>().ReturnPracticeType(plyr.plyrName));
			}
		}

		//diagnostics
		for (int x = 0; x < players.Count; x++) {
			Debug.Log(players[x] + ": " + practiceType[x]);
		}
		//send to practice sim to practice those teams
		GetComponent<PracticeSimmer>().ChangeStartClicked(teamName,players,generalPractice,practiceType);

	}

	/// <summary>
	/// Only the notes passed on the final call reach SeasonManager.
	/// </summary>
	public void EndPractice(string practiceNotes) {
		bool gameCheck = true;
		players.Clear();
		practiceType.Clear();
		for(int i=0; i < teamNames.Count; i++) {
			if (!hasPracticed[i]) {
				gameCheck = false;
				SimNextPractice(i);
				break;
			}
		}
		if (gameCheck) {
			Debug.Log("End here.");
			GetComponent<PlyrXMLAIInterface>().DisplayAllPlayers("Dots");
			
			for (int i = 0; i < availPlyrs.Count; i++) {
				plyrDrpdwn[i].interactable = true;
			}
			GetComponent<SeasonManager>().MakeButtonsInteract(true);

			teamName = "Dots";
			teamNames.Clear();
			hasPracticed.Clear();
			players.Clear();
			practiceType.Clear();
			generalPractice = "basic";
			plyrDrpdwn.Clear();
			availPlyrs.Clear();
			injuries.Clear();

			GetComponent<SeasonManager>().ReturnToSM("done practice",practiceNotes);
		}
	}

	/// <summary>
	/// This is the same reset as the end of EndPractice, but without any team practicing.
	/// </summary>
	public void NoPractYet() {
		teamName = "Dots";
		teamNames.Clear();
		hasPracticed.Clear();
		players.Clear();
		practiceType.Clear();
		generalPractice = "basic";
		plyrDrpdwn.Clear();
		availPlyrs.Clear();
		injuries.Clear();

		GetComponent<SeasonManager>().ReturnToSM("not practiced", string.Empty);
	}

	//the function to decrypt the data
	public string decryptData(string toDecrypt) {
		string key = "YOUR-32-CHARACTER-AES-KEY-HERE!!"; // must be 32 chars

		byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(key);
		// AES-256 key

		byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		rDel.Mode = CipherMode.ECB;
		// http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
		rDel.Padding = PaddingMode.PKCS7;
		// better lang support

		ICryptoTransform cTransform = rDel.CreateDecryptor();
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		return System.Text.Encoding.UTF8.GetString(resultArray);
	}
}
