using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml.Linq;
using System.Linq;
using System;

/// <summary>
/// Loads the encrypted player table into clsPlayer objects, answers lookups by player and team, and
/// writes the players, their AI and the memories into the save folders.
/// </summary>
public class PlyrXMLAIInterface : MonoBehaviour {
	string filePath, filePathIExAI, filePathRM;
	string filePathS, filePathSExAI, filePathSRM;
	public List<clsPlayer> allPlayers = new List<clsPlayer>();
	void Awake () {
		filePathIExAI = Application.persistentDataPath + "/Resources/AITables";
		filePath = Application.persistentDataPath + "/Resources/Tables";
		filePathRM = Application.persistentDataPath + "/Resources/RMTables";
		filePathS = Application.persistentDataPath + "/Saves/Tables";
		filePathSExAI = Application.persistentDataPath + "/Saves/AITables";
		filePathSRM = Application.persistentDataPath + "/Saves/RMTables";
	}

	public void ChangeAIFilepath(string AIfilePath){
		filePathIExAI = AIfilePath;
	}

	/// <summary>
	/// Clears allPlayers first, keeping the same list object that the other scripts hold.
	/// </summary>
	public void RetrievePlayers () {
		string fileContent = GetComponent<SaveXMLCreator>().decryptData(File.ReadAllText (filePath + "/xmltblPlayers.xml"));
		XElement dataElement;
		using(var stringreader = new StringReader(fileContent)){
			dataElement = XElement.Load(stringreader);
		}
		allPlayers.Clear ();
		foreach (XElement thisPlyr in dataElement.Descendants("Player")) {
			clsPlayer myPlayer = new clsPlayer ();
			myPlayer.plyrName = thisPlyr.Attribute ("Name").Value;
			// every other element of the row is a property of clsPlayer of the same name
			foreach (XElement field in thisPlyr.Elements()) {
				var property = typeof(clsPlayer).GetProperty (field.Name.LocalName);
				if (property != null) {
					property.SetValue (myPlayer, Convert.ChangeType (field.Value, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			myPlayer.numDesired = Convert.ToInt32 (thisPlyr.Element ("othersDesired").Attribute ("ttlDesired").Value);
			myPlayer.othersDesired.AddRange (thisPlyr.Element ("othersDesired").Elements ().Select (x => x.Value));
			myPlayer.numDisliked = Convert.ToInt32 (thisPlyr.Element ("othersDisliked").Attribute ("ttlDisliked").Value);
			myPlayer.othersDisliked.AddRange (thisPlyr.Element ("othersDisliked").Elements ().Select (x => x.Value));
			myPlayer.plyrAI.Init (myPlayer.plyrName, myPlayer.plyrName, filePathIExAI, filePathIExAI);
			allPlayers.Add (myPlayer);
		}
	}

	public void DisplayAllPlayers(string team){
		foreach (clsPlayer plyr in allPlayers) {
			if (plyr.plyrTeam == team) {
				Debug.Log (plyr.plyrName + " (" + plyr.plyrPosition + "), games: " + plyr.stTtlGamesPlayed + ", goals: " + plyr.stTtlGoalsMade + ", kicks: " + plyr.stTtlKicksMade + ", injured for " + plyr.plyrInjuredOut);
			}
		}
	}

	/// <summary>
	/// "he", "she" or "they" as the table holds it; an empty string when no player has that name.
	/// </summary>
	public string GetGender(string name){
		clsPlayer plyr = allPlayers.Find (p => p.plyrName == name);
		return plyr == null ? string.Empty : plyr.plyrGender;
	}

	public List<string> GetPlyrsOnTeam(string team){
		return allPlayers.Where (p => p.plyrTeam == team).Select (p => p.plyrName).ToList ();
	}

	public bool CheckVsOriginals(){
		return GetComponent<PlayerLoader>().CheckVsOriginals();
	}

	/// <summary>
	/// The team's players, most points first: goals and kicks made over the season, as the game sim
	/// totals them after each game.
	/// </summary>
	public List<string> ReturnMostPoints(string team){
		return allPlayers.Where (p => p.plyrTeam == team).OrderByDescending (p => p.stTtlGoalsMade + p.stTtlKicksMade).Select (p => p.plyrName).ToList ();
	}

	public List<string> ReturnLeastPoints(string team){
		return allPlayers.Where (p => p.plyrTeam == team).OrderBy (p => p.stTtlGoalsMade + p.stTtlKicksMade).Select (p => p.plyrName).ToList ();
	}

	/// <summary>
	/// Last step of SeasonManager.SaveGame: the players in the table's schema, then every AI value,
	/// player value and memory, and the working tables that the game text and extras don't cover.
	/// </summary>
	public void SaveAll(bool plusQuit){
		XElement tblPlayers = new XElement ("tblPlayers");
		int plyrIDTick = 0;
		foreach (clsPlayer plyr in allPlayers) {
			XElement playerInfo = new XElement ("Player", new XAttribute ("ID", plyrIDTick++), new XAttribute ("Name", plyr.plyrName));
			foreach (var property in typeof(clsPlayer).GetProperties ()) {
				if (property.Name.StartsWith ("plyr") || property.Name.StartsWith ("stTtl") || property.Name == "whoDefending" || property.Name == "wantsTraded" || property.Name == "timeSinceAsked" || property.Name == "askedToldNo" || property.Name == "triedAsk") {
					playerInfo.Add (new XElement (property.Name, property.GetValue (plyr)));
				}
			}
			playerInfo.Add (new XElement ("othersDesired", new XAttribute ("ttlDesired", plyr.numDesired), plyr.othersDesired.Select ((x, i) => new XElement ("desired" + i, x))));
			playerInfo.Add (new XElement ("othersDisliked", new XAttribute ("ttlDisliked", plyr.numDisliked), plyr.othersDisliked.Select ((x, i) => new XElement ("disliked" + i, x))));
			tblPlayers.Add (playerInfo);
			plyr.plyrAI.SaveOnlyCVals ();
			plyr.plyrAI.SaveOnlyPVals ();
		}
		File.WriteAllText (filePathS + "/xmltblPlayers.xml", GetComponent<SaveXMLCreator>().encryptData (tblPlayers.ToString ()));

		// the managers' table as ManagerXMLCreator writes it, with the flags changed in play
		XElement tblManagers = new XElement ("tblManagers", GetComponent<MngrXMLAIInterface>().allManagers.Select ((m, i) => new XElement ("Manager",
			new XAttribute ("ID", i), new XAttribute ("Name", m.mngrName), new XAttribute ("Team", m.mngrTeam), new XElement ("Values", m.mngrValues),
			new XElement ("TriedTrade", m.mngrTriedTrade), new XElement ("Drinks", m.mngrDrinks), new XElement ("NoHints", m.mngrNoHints))));
		File.WriteAllText (filePathS + "/xmltblManagers.xml", GetComponent<SaveXMLCreator>().encryptData (tblManagers.ToString ()));
		foreach (clsManager mngr in GetComponent<MngrXMLAIInterface>().allManagers.Where (m => m.mngrName != "Player")) {
			mngr.managerAI.SaveOnlyCVals ();
			mngr.managerAI.SaveOnlyPVals ();
			mngr.managerMem.SaveLTM ();
			mngr.managerMem.SaveStories ();
		}
		foreach (clsCoach coach in GetComponent<CoachXMLAIInterface>().allCoaches) {
			coach.coachAI.SaveOnlyCVals ();
			coach.coachAI.SaveOnlyPVals ();
			coach.coachMem.SaveLTM ();
			coach.coachMem.SaveStories ();
		}
		// the values just written, the shared AI tables and the ones no character here writes
		GetComponent<CopyThese>().DirectoryCopy (filePathIExAI, filePathSExAI, false);
		GetComponent<CopyThese>().DirectoryCopy (filePathRM, filePathSRM, false);
		foreach (string table in Directory.GetFiles (filePath)) {
			string name = Path.GetFileName (table);
			// written above, or by SaveGame, into the save folder
			if (name != "xmltblPlayers.xml" && name != "xmltblManagers.xml" && name != "xmltblGameText.xml" && name != "xmltblSaveExtras.xml") {
				File.Copy (table, filePathS + "/" + name, true);
			}
		}

		if (plusQuit) {
			Application.Quit ();
		}
	}
}
