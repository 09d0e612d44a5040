/*
 * Builds a league table from an encrypted XML file of teams and their games, and answers win/loss
 * and points questions from the same file. Each display or query method reads the file again,
 * passes it through decryptData and parses it with LINQ to XML, so each call sees the file's
 * current contents. DisplayStandings and ReturnTotalPoints run the same scoring pass to fill the
 * shared standings list, while the GetWLVs overloads scan a single team's games. Awake must set
 * the path and Start must find the UI Text objects before DisplayStandings is called.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Xml.Linq;
using System.Linq;
using System.IO;

public class Standings : MonoBehaviour {

	/// <summary>
	/// Folder holding the team table; each method appends the file name itself.
	/// </summary>
	private string filePath;
	/// <summary>
	/// Team-name columns: the first is for the "Animals" division and the second is for every other
	/// division.
	/// </summary>
	private Text aniText;
	private Text shapesText;

	/// <summary>
	/// Columns prefixed with a belong to the "Animals" table. Each Text holds a header line
	/// followed by one row per team.
	/// </summary>
	private Text aWins;
	private Text aLoss;
	private Text aTies;
	private Text aBns;
	private Text aPnts;

	/// <summary>
	/// Columns prefixed with s belong to the table for every other division.
	/// </summary>
	private Text sWins;
	private Text sLoss;
	private Text sTies;
	private Text sBns;
	private Text sPnts;

	/// <summary>
	/// Filled by both scoring passes and cleared at the start of each pass, so repeated calls don't
	/// pile up duplicate teams.
	/// </summary>
	private List<clsStandings> standings = new List<clsStandings>();

	void Awake () {
		// Awake runs before Start, so the path is set before any other script can ask for
		// standings.
		filePath = Application.persistentDataPath + "/Resources/Tables";
	}

	// Use this for initialization
	void Start () {
		// GameObject.Find returns null for a missing or inactive object, and GetComponent would
		// then throw, so these names must match active objects in the scene.
		aniText = GameObject.Find ("txtAniStandings").GetComponent<Text> ();
		shapesText = GameObject.Find ("txtShpStandings").GetComponent<Text> ();
		aWins = GameObject.Find ("txtAWins").GetComponent<Text> ();
		aLoss = GameObject.Find ("txtALoss").GetComponent<Text> ();
		aTies = GameObject.Find ("txtATies").GetComponent<Text> ();
		aBns = GameObject.Find ("txtABns").GetComponent<Text> ();
		aPnts = GameObject.Find ("txtAPnts").GetComponent<Text> ();
		sWins = GameObject.Find ("txtSWins").GetComponent<Text> ();
		sLoss = GameObject.Find ("txtSLoss").GetComponent<Text> ();
		sTies = GameObject.Find ("txtSTies").GetComponent<Text> ();
		sBns = GameObject.Find ("txtSBns").GetComponent<Text> ();
		sPnts = GameObject.Find ("txtSPnts").GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void DisplayStandings ()
	{
		// Reset first, because this list also holds results left by an earlier call to
		// ReturnTotalPoints.
		standings.Clear ();

		// Each column restarts at its header, and rows are appended below it in sorted order.
		aniText.text = "Team\n";
		shapesText.text = "Team\n";
		aWins.text = "W\n";
		aLoss.text = "L\n";
		aTies.text = "T\n";
		aBns.text = "B\n";
		aPnts.text = "P\n";
		sWins.text = "W\n";
		sLoss.text = "L\n";
		sTies.text = "T\n";
		sBns.text = "B\n";
		sPnts.text = "P\n";

		string text = File.ReadAllText (filePath + "/xmltblTeams.xml");
		// The file holds Base64 ciphertext, so it has to be decrypted before XElement can parse
		// it.
		text = decryptData (text);
		XElement load;
		using (StringReader reader = new System.IO.StringReader (text)) {
			load = XElement.Load (reader);
		}
		var myTeams = from Team in load.Descendants("Team") select Team;

		foreach (XElement Team in myTeams)
		{
			clsStandings myTeam = new clsStandings ();
			myTeam.teamName = Team.Attribute ("teamName").Value;
			myTeam.teamDivision = Team.Element ("teamDivision").Value;
			myTeam.teamWins = System.Convert.ToInt32(Team.Element ("teamWins").Value);
			myTeam.teamLosses = System.Convert.ToInt32(Team.Element ("teamLosses").Value);
			myTeam.teamTies = System.Convert.ToInt32(Team.Element ("teamTies").Value);
			myTeam.teamPoints = 0;
			myTeam.teamBonus = 0;

			// Base points are 3 per win and 2 per tie, with no points for a loss. For example, 4
			// wins, 1 loss and 2 ties give 12 + 4 = 16.
			myTeam.teamPoints += myTeam.teamWins * 3;
			myTeam.teamPoints += myTeam.teamTies * 2;

			// The game count bounds the search, so only games with gameID 0 to count-1 are scored.
			// An id with no element adds nothing, and every element sharing an id is scored.
			int myTeamGames = myTeam.teamWins + myTeam.teamLosses + myTeam.teamTies;

			for (int i = 0; i < myTeamGames; i++) 
			{
				var gameIDS = from Game in Team.Descendants("teamGames")
				              where Game.Attribute("gameID").Value == i.ToString()
				              select Game;
				foreach (XElement gameID in gameIDS)
				{
					// Any game where this team is not the home team is scored from the away side.
					if (gameID.Element ("homeTeam").Value == myTeam.teamName) 
					{
						// Blowout bonus for a win by 10 or more. For example, 24 to 14 gives 24 -
						// 10 = 14 >= 14, so the team earns +1.
						if (
							float.Parse (gameID.Element ("scoreHomeTeam").Value) - 10f >= float.Parse (gameID.Element ("scoreAwayTeam").Value)
						)
						{
							myTeam.teamPoints += 1f;
							myTeam.teamBonus++;
						}
							
						// Close-loss bonus for losing by 2 or less. For example, 20 to 22 gives 20
						// + 2 >= 22 and 20 < 22, so +1. A tie fails the second test and earns
						// nothing.
						if (
							float.Parse (gameID.Element ("scoreHomeTeam").Value) + 2f >= float.Parse (gameID.Element ("scoreAwayTeam").Value) &&
							float.Parse (gameID.Element ("scoreHomeTeam").Value) < float.Parse (gameID.Element ("scoreAwayTeam").Value)
						)
						{
							myTeam.teamPoints += 1f;
							myTeam.teamBonus++;
						}
						// A true disapptPenalty costs a point and a bonus; bool.Parse throws if
						// the text is not True or False.
						if (bool.Parse (gameID.Element ("disapptPenalty").Value))
						{
							myTeam.teamPoints -= 1f;
							myTeam.teamBonus--;
						}
					}
					else 
					{
						// The same three rules with the scores mirrored for the away side.
						if (
							float.Parse (gameID.Element ("scoreAwayTeam").Value) - 10f >= float.Parse (gameID.Element ("scoreHomeTeam").Value)
						)
						{
							myTeam.teamPoints += 1f;
							myTeam.teamBonus++;
						}

						if (
							float.Parse (gameID.Element ("scoreAwayTeam").Value) + 2f >= float.Parse (gameID.Element ("scoreHomeTeam").Value) &&
							float.Parse (gameID.Element ("scoreAwayTeam").Value) < float.Parse (gameID.Element ("scoreHomeTeam").Value)
						)
						{
							myTeam.teamPoints += 1f;
							myTeam.teamBonus++;
						}

						if (bool.Parse (gameID.Element ("disapptPenalty").Value))
						{
							myTeam.teamPoints -= 1f;
							myTeam.teamBonus--;
						}
					}
				}
			}
			Debug.Log (myTeam.teamName);
			standings.Add (myTeam);
		}

		// OrderByDescending is a stable sort, so teams with equal points keep their order from the
		// file.
		List<clsStandings> sortedStandings = standings.OrderByDescending(o => o.teamPoints).ToList();

		foreach (clsStandings team in sortedStandings) 
		{
			// Any division other than "Animals" goes to the second table.
			if (team.teamDivision == "Animals") 
			{
				// All six columns of one table get a line per team, which keeps each row aligned
				// across the separate Text objects.
				aniText.text += team.teamName + "\n";
				aWins.text += team.teamWins + "\n";
				aLoss.text += team.teamLosses + "\n";
				aTies.text += team.teamTies + "\n";
				aBns.text += team.teamBonus + "\n";
				aPnts.text += team.teamPoints + "\n";
			}
			else 
			{
				shapesText.text += team.teamName + "\n";
				sWins.text += team.teamWins + "\n";
				sLoss.text += team.teamLosses + "\n";
				sTies.text += team.teamTies + "\n";
				sBns.text += team.teamBonus + "\n";
				sPnts.text += team.teamPoints + "\n";
			}

			Debug.Log (team.teamName + " " + team.teamPoints + "\n");
		}
	}

	/// <summary>
	/// Returns true if teamName1's game list contains any game against teamName2 that teamName1
	/// won. Ties and losses leave the flag false, and later games never reset it to false.
	/// </summary>
	public bool GetWLVs (string teamName1,string teamName2)
	{
		bool myFlag = false;
		string text = File.ReadAllText (filePath + "/xmltblTeams.xml");
		text = decryptData (text);
		XElement load;
		using (StringReader reader = new System.IO.StringReader (text)) {
			load = XElement.Load (reader);
		}
		var myTeams = from Team in load.Descendants("Team")
		              where (Team.Attribute("teamName").Value == teamName1)
		              select Team;

		foreach (XElement Team in myTeams)
		{
			int myTeamGames = System.Convert.ToInt32(Team.Element ("teamWins").Value) + 
				              System.Convert.ToInt32(Team.Element ("teamLosses").Value) + 
				              System.Convert.ToInt32(Team.Element ("teamTies").Value);

			// The break below ends the search only within one gameID, so later gameIDs are still
			// checked.
			for (int i = 0; i < myTeamGames; i++) 
			{
				var gameIDS = from Game in Team.Descendants("teamGames")
					where Game.Attribute("gameID").Value == i.ToString()
					select Game;
				foreach (XElement gameID in gameIDS)
				{
					if (gameID.Element ("homeTeam").Value == teamName1) 
					{
						// A home game against some other opponent is skipped.
						if (	gameID.Element ("awayTeam").Value == teamName2 )
						{
							if(float.Parse (gameID.Element ("scoreHomeTeam").Value) > float.Parse (gameID.Element ("scoreAwayTeam").Value)) 
							{
								myFlag = true;
							}
							break;
						}
					}
					else if (gameID.Element ("homeTeam").Value == teamName2) 
					{
						// Here teamName2 is home, so teamName1 wins when the away score is higher.
						if(float.Parse (gameID.Element ("scoreHomeTeam").Value) < float.Parse (gameID.Element ("scoreAwayTeam").Value)) 
						{
							myFlag = true;
						}
						break;
					}
				}
			}
		}
		return(myFlag);
	}

	/// <summary>
	/// Looks only at the game with gameID weekNum - 1, and only when the team has played at least
	/// weekNum games. It returns whether teamName1 won that game, and pointDif gets the absolute
	/// margin, which is 0 if no game was found.
	/// </summary>
	public bool GetWLVs (string teamName1,int weekNum, ref float pointDif)
	{
		bool myFlag = false;
		pointDif = 0f;
		string text = File.ReadAllText (filePath + "/xmltblTeams.xml");
		text = decryptData (text);
		XElement load;
		using (StringReader reader = new System.IO.StringReader (text)) {
			load = XElement.Load (reader);
		}
		var myTeams = from Team in load.Descendants("Team")
			where (Team.Attribute("teamName").Value == teamName1)
			select Team;

		foreach (XElement Team in myTeams)
		{
			int myTeamGames = System.Convert.ToInt32(Team.Element ("teamWins").Value) + 
				              System.Convert.ToInt32(Team.Element ("teamLosses").Value) + 
				              System.Convert.ToInt32(Team.Element ("teamTies").Value);

			// For example, with 3 games played, week 4 fails this test and returns false with a
			// margin of 0.
			if (myTeamGames >= weekNum) 
			{
				int i = weekNum - 1;
				{
					var gameIDS = from Game in Team.Descendants("teamGames")
			                  where Game.Attribute("gameID").Value == i.ToString()
		            	      select Game;
					foreach (XElement gameID in gameIDS) 
					{
						// Any game where teamName1 is not home is read as an away game for
						// teamName1.
						if (gameID.Element ("homeTeam").Value == teamName1) 
						{
							if (float.Parse (gameID.Element ("scoreHomeTeam").Value) > float.Parse (gameID.Element ("scoreAwayTeam").Value)) 
							{
								myFlag = true;
								pointDif = float.Parse (gameID.Element ("scoreHomeTeam").Value) - float.Parse (gameID.Element ("scoreAwayTeam").Value);
							} 
							else 
							{
								// A loss or tie still yields a non-negative margin. For example, a
								// home score of 17 and an away score of 21 give 4.
								pointDif = float.Parse (gameID.Element ("scoreAwayTeam").Value) - float.Parse (gameID.Element ("scoreHomeTeam").Value);
							}
							break;
						} 
						else 
						{
							if (float.Parse (gameID.Element ("scoreHomeTeam").Value) < float.Parse (gameID.Element ("scoreAwayTeam").Value)) 
							{
								myFlag = true;
								pointDif = float.Parse (gameID.Element ("scoreAwayTeam").Value) - float.Parse (gameID.Element ("scoreHomeTeam").Value);
							} 
							else 
							{
								pointDif = float.Parse (gameID.Element ("scoreHomeTeam").Value) - float.Parse (gameID.Element ("scoreAwayTeam").Value);
							}
							break;
						}
					}
				}
			}
		}
		return(myFlag);
	}

	/// <summary>
	/// Works like the two-team overload but also reports a margin. The result is true if any
	/// head-to-head game was won, while pointDif is overwritten by each matching game, so it ends
	/// as the margin of the last one found in gameID order.
	/// </summary>
	public bool GetWLVs (string teamName1,string teamName2, ref float pointDif)
	{
		bool myFlag = false;
		pointDif = 0f;
		string text = File.ReadAllText (filePath + "/xmltblTeams.xml");
		text = decryptData (text);
		XElement load;
		using (StringReader reader = new System.IO.StringReader (text)) {
			load = XElement.Load (reader);
		}
		var myTeams = from Team in load.Descendants("Team")
			where (Team.Attribute("teamName").Value == teamName1)
			select Team;

		foreach (XElement Team in myTeams)
		{
			int myTeamGames = System.Convert.ToInt32(Team.Element ("teamWins").Value) + 
				System.Convert.ToInt32(Team.Element ("teamLosses").Value) + 
				System.Convert.ToInt32(Team.Element ("teamTies").Value);

			for (int i = 0; i < myTeamGames; i++) 
			{
				var gameIDS = from Game in Team.Descendants("teamGames")
					where Game.Attribute("gameID").Value == i.ToString()
					select Game;
				foreach (XElement gameID in gameIDS)
				{
					if (gameID.Element ("homeTeam").Value == teamName1) 
					{
						if (	gameID.Element ("awayTeam").Value == teamName2 )
						{
							if (float.Parse (gameID.Element ("scoreHomeTeam").Value) > float.Parse (gameID.Element ("scoreAwayTeam").Value)) 
							{
								myFlag = true;
								pointDif = float.Parse (gameID.Element ("scoreHomeTeam").Value) - float.Parse (gameID.Element ("scoreAwayTeam").Value);
							} 
							else 
							{
								pointDif = float.Parse (gameID.Element ("scoreAwayTeam").Value) - float.Parse (gameID.Element ("scoreHomeTeam").Value);
							}
							break;
						}
					}
					else if (gameID.Element ("homeTeam").Value == teamName2) 
					{
						if (float.Parse (gameID.Element ("scoreHomeTeam").Value) < float.Parse (gameID.Element ("scoreAwayTeam").Value)) 
						{
							myFlag = true;
							pointDif = float.Parse (gameID.Element ("scoreAwayTeam").Value) - float.Parse (gameID.Element ("scoreHomeTeam").Value);
						} 
						else 
						{
							pointDif = float.Parse (gameID.Element ("scoreHomeTeam").Value) - float.Parse (gameID.Element ("scoreAwayTeam").Value);
						}
						break;
					}
				}
			}
		}
		return(myFlag);
	}

	/// <summary>
	/// Reruns the full scoring pass of DisplayStandings without touching the UI, then returns the
	/// points of the first team whose name matches.
	/// </summary>
	public float ReturnTotalPoints (string teamName)
	{
		standings.Clear ();

		string text = File.ReadAllText (filePath + "/xmltblTeams.xml");
		text = decryptData (text);
		XElement load;
		using (StringReader reader = new System.IO.StringReader (text)) {
			load = XElement.Load (reader);
		}
		var myTeams = from Team in load.Descendants("Team") select Team;

		foreach (XElement Team in myTeams)
		{
			clsStandings myTeam = new clsStandings ();
			myTeam.teamName = Team.Attribute ("teamName").Value;
			myTeam.teamDivision = Team.Element ("teamDivision").Value;
			myTeam.teamWins = System.Convert.ToInt32(Team.Element ("teamWins").Value);
			myTeam.teamLosses = System.Convert.ToInt32(Team.Element ("teamLosses").Value);
			myTeam.teamTies = System.Convert.ToInt32(Team.Element ("teamTies").Value);
			myTeam.teamPoints = 0;
			myTeam.teamBonus = 0;

			myTeam.teamPoints += myTeam.teamWins * 3;
			myTeam.teamPoints += myTeam.teamTies * 2;

			int myTeamGames = myTeam.teamWins + myTeam.teamLosses + myTeam.teamTies;
			for (int i = 0; i < myTeamGames; i++) 
			{
				var gameIDS = from Game in Team.Descendants("teamGames")
					where Game.Attribute("gameID").Value == i.ToString()
					select Game;

				foreach (XElement gameID in gameIDS) 
				{
					if (gameID.Element ("homeTeam").Value == myTeam.teamName) 
					{
						if (
							float.Parse (gameID.Element ("scoreHomeTeam").Value) - 10f >= float.Parse (gameID.Element ("scoreAwayTeam").Value)
						)
						{
							myTeam.teamPoints += 1f;
							myTeam.teamBonus++;
						}

						if (
							float.Parse (gameID.Element ("scoreHomeTeam").Value) + 2f >= float.Parse (gameID.Element ("scoreAwayTeam").Value) &&
							float.Parse (gameID.Element ("scoreHomeTeam").Value) < float.Parse (gameID.Element ("scoreAwayTeam").Value)
						)
						{
							myTeam.teamPoints += 1f;
							myTeam.teamBonus++;
						}
						if (bool.Parse (gameID.Element ("disapptPenalty").Value))
						{
							myTeam.teamPoints -= 1f;
							myTeam.teamBonus--;
						}
					}
					else 
					{
						if (
							float.Parse (gameID.Element ("scoreAwayTeam").Value) - 10f >= float.Parse (gameID.Element ("scoreHomeTeam").Value)
						)
						{
							myTeam.teamPoints += 1f;
							myTeam.teamBonus++;
						}

						if (
							float.Parse (gameID.Element ("scoreAwayTeam").Value) + 2f >= float.Parse (gameID.Element ("scoreHomeTeam").Value) &&
							float.Parse (gameID.Element ("scoreAwayTeam").Value) < float.Parse (gameID.Element ("scoreHomeTeam").Value)
						)
						{
							myTeam.teamPoints += 1f;
							myTeam.teamBonus++;
						}

						if (bool.Parse (gameID.Element ("disapptPenalty").Value))
						{
							myTeam.teamPoints -= 1f;
							myTeam.teamBonus--;
						}
					}
				}
			}
			Debug.Log (myTeam.teamName);
			standings.Add (myTeam);
		}

		// Stays 0 when no team has the requested name, which looks the same as a team with 0
		// points.
		float totalPoints = 0f;
		foreach (clsStandings team in standings) 
		{
			Debug.Log ("total points " + team.teamName + ": " + team.teamPoints);
			if (team.teamName == teamName) 
			{
				totalPoints = team.teamPoints;
				break;
			}
		}
		return (totalPoints);
	}

	/// <summary>
	/// Reverses the file encoding: Base64 text to ciphertext bytes, Rijndael decryption, then UTF-8
	/// text. The key is the UTF-8 bytes of the embedded string, and its byte length must be a valid
	/// key size or the Key setter throws.
	/// </summary>
	public string decryptData(string toDecrypt)
	{
		byte[] keyArray = System.Text.Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
		// Throws FormatException if the file content is not valid Base64.
		byte[] toEncryptArray = System.Convert.FromBase64String(toDecrypt);

		System.Security.Cryptography.RijndaelManaged rDel = new System.Security.Cryptography.RijndaelManaged();
		rDel.Key = keyArray;
		// ECB mode decrypts each block on its own, so no IV is set.
		rDel.Mode = System.Security.Cryptography.CipherMode.ECB;
		rDel.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

		System.Security.Cryptography.ICryptoTransform cTransform = rDel.CreateDecryptor();
		// TransformFinalBlock removes the PKCS7 padding. A wrong key or corrupted data usually
		// surfaces here as a CryptographicException for bad padding.
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

		return System.Text.Encoding.UTF8.GetString(resultArray);
	}
}
