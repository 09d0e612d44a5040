/*
 * Builds the starting league table for eight teams in two divisions, each with an eight-game
 * schedule, and saves it to disk as an encrypted file. Awake sets the output folder. Start then
 * fills the team and game fields one by one and collects the teams in allTeams. It turns them into
 * an XDocument with one Team element per team and one teamGames element per game, encrypts the
 * text with encryptData, and writes it out. decryptData undoes encryptData with the same key, mode
 * and padding, so anything reading the file back needs those same settings.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Linq;
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

//this file creates the xml file that contains every team in the mini league and their games
public class TeamXMLCreator : MonoBehaviour {

	/// <summary>
	/// Starts as null and ends up holding the XML skeleton, then the serialized document, and
	/// finally the base64 ciphertext that is written to disk.
	/// </summary>
	string xmlDoc;
	/// <summary>
	/// Set in Awake and read in Start, for both the directory check and the output file name.
	/// </summary>
	string filePath;

	/// <summary>
	/// Start gives each team a name, stadium, division, a zero record and eight games. It calls
	/// teamGames.Add without ever creating the list, so it relies on clsTeam to supply one.
	/// </summary>
	clsTeam Dots = new clsTeam();
	clsTeam Squares = new clsTeam();
	clsTeam Circles = new clsTeam();
	clsTeam Dashes = new clsTeam();
	clsTeam Terrapins = new clsTeam();
	clsTeam Rabbits = new clsTeam();
	clsTeam Tigers = new clsTeam();
	clsTeam Dogs = new clsTeam();


	/// <summary>
	/// Sixty-four game objects, eight per team. A match between two teams is stored as separate
	/// objects in each team's list (Dots at home to Terrapins is both gameList1 and gameList33), so
	/// changing one copy leaves the other as it is.
	/// </summary>
	clsGame gameList1 = new clsGame();
	clsGame gameList2 = new clsGame();
	clsGame gameList3 = new clsGame();
	clsGame gameList4 = new clsGame();
	clsGame gameList5 = new clsGame();
	clsGame gameList6 = new clsGame();
	clsGame gameList7 = new clsGame();
	clsGame gameList8 = new clsGame();
	clsGame gameList9 = new clsGame();
	clsGame gameList10 = new clsGame();
	clsGame gameList11 = new clsGame();
	clsGame gameList12 = new clsGame();
	clsGame gameList13 = new clsGame();
	clsGame gameList14 = new clsGame();
	clsGame gameList15 = new clsGame();
	clsGame gameList16 = new clsGame();
	clsGame gameList17 = new clsGame();
	clsGame gameList18 = new clsGame();
	clsGame gameList19 = new clsGame();
	clsGame gameList20 = new clsGame();
	clsGame gameList21 = new clsGame();
	clsGame gameList22 = new clsGame();
	clsGame gameList23 = new clsGame();
	clsGame gameList24 = new clsGame();
	clsGame gameList25 = new clsGame();
	clsGame gameList26 = new clsGame();
	clsGame gameList27 = new clsGame();
	clsGame gameList28 = new clsGame();
	clsGame gameList29 = new clsGame();
	clsGame gameList30 = new clsGame();
	clsGame gameList31 = new clsGame();
	clsGame gameList32 = new clsGame();
	clsGame gameList33 = new clsGame();
	clsGame gameList34 = new clsGame();
	clsGame gameList35 = new clsGame();
	clsGame gameList36 = new clsGame();
	clsGame gameList37 = new clsGame();
	clsGame gameList38 = new clsGame();
	clsGame gameList39 = new clsGame();
	clsGame gameList40 = new clsGame();
	clsGame gameList41 = new clsGame();
	clsGame gameList42 = new clsGame();
	clsGame gameList43 = new clsGame();
	clsGame gameList44 = new clsGame();
	clsGame gameList45 = new clsGame();
	clsGame gameList46 = new clsGame();
	clsGame gameList47 = new clsGame();
	clsGame gameList48 = new clsGame();
	clsGame gameList49 = new clsGame();
	clsGame gameList50 = new clsGame();
	clsGame gameList51 = new clsGame();
	clsGame gameList52 = new clsGame();
	clsGame gameList53 = new clsGame();
	clsGame gameList54 = new clsGame();
	clsGame gameList55 = new clsGame();
	clsGame gameList56 = new clsGame();
	clsGame gameList57 = new clsGame();
	clsGame gameList58 = new clsGame();
	clsGame gameList59 = new clsGame();
	clsGame gameList60 = new clsGame();
	clsGame gameList61 = new clsGame();
	clsGame gameList62 = new clsGame();
	clsGame gameList63 = new clsGame();
	clsGame gameList64 = new clsGame();



	/// <summary>
	/// The order of Add calls here sets each team's ID attribute: Dots 0, Squares 1, Circles 2,
	/// Dashes 3, Terrapins 4, Rabbits 5, Tigers 6, Dogs 7.
	/// </summary>
	List<clsTeam> allTeams = new List<clsTeam>();

	// Use this for initialization
	void Awake () {
		// Unity runs Awake before Start, so this path is in place when Start checks the directory
		// and writes the file.
		filePath = Application.dataPath + "/Manager/Initial/Tables"; //this is the file path to save the files

	}

	void Start () {

		// All eight names and stadiums are set before any game is built, because each game copies
		// its stadium from the home team's homeStadium. If game setup moved above this block,
		// games would copy whatever default clsTeam holds.
		Dots.teamName = "Dots";
		Dots.homeStadium = "Dots Stadium";
		Dots.teamDivision = "Shapes";

		Squares.teamName = "Squares";
		Squares.homeStadium = "Squares Stadium";
		Squares.teamDivision = "Shapes";

		Circles.teamName = "Circles";
		Circles.homeStadium = "Circles Stadium";
		Circles.teamDivision = "Shapes";

		Dashes.teamName = "Dashes";
		Dashes.homeStadium = "Dashes Stadium";
		Dashes.teamDivision = "Shapes";

		Rabbits.teamName = "Rabbits";
		Rabbits.homeStadium = "Rabbits Stadium";
		Rabbits.teamDivision = "Animals";

		Terrapins.teamName = "Terrapins";
		Terrapins.homeStadium = "Terrapins Stadium";
		Terrapins.teamDivision = "Animals";

		Tigers.teamName = "Tigers";
		Tigers.homeStadium = "Tigers Stadium";
		Tigers.teamDivision = "Animals";

		Dogs.teamName = "Dogs";
		Dogs.homeStadium = "Dogs Stadium";
		Dogs.teamDivision = "Animals";


		// Each team's win, loss and tie counts are reset to zero right before its games are built;
		// the same three lines open every team block below.
		Dots.teamWins = 0; 
		Dots.teamLosses = 0;
		Dots.teamTies = 0;


		// Each game block sets home team, away team, the home team's stadium and two zero scores.
		// It is then added only to the team whose block it sits in, whether that team plays at
		// home or away.
		gameList1.homeTeam = "Dots";
		gameList1.awayTeam = "Terrapins";
		gameList1.stadium = Dots.homeStadium;
		gameList1.scoreHomeTeam = 0;
		gameList1.scoreAwayTeam = 0;

		// List order becomes gameID order in the XML, so gameList1 is Dots' gameID 0 and gameList8
		// is gameID 7.
		Dots.teamGames.Add (gameList1);

		gameList2.homeTeam = "Squares";
		gameList2.awayTeam = "Dots";
		gameList2.stadium = Squares.homeStadium;
		gameList2.scoreHomeTeam = 0;
		gameList2.scoreAwayTeam = 0;

		Dots.teamGames.Add (gameList2);

		gameList3.homeTeam = "Circles";
		gameList3.awayTeam = "Dots";
		gameList3.stadium = Circles.homeStadium;
		gameList3.scoreHomeTeam = 0;
		gameList3.scoreAwayTeam = 0;

		Dots.teamGames.Add (gameList3);

		gameList4.homeTeam = "Rabbits";
		gameList4.awayTeam = "Dots";
		gameList4.stadium = Rabbits.homeStadium;
		gameList4.scoreHomeTeam = 0;
		gameList4.scoreAwayTeam = 0;

		Dots.teamGames.Add (gameList4);

		gameList5.homeTeam = "Dashes";
		gameList5.awayTeam = "Dots";
		gameList5.stadium = Dashes.homeStadium;
		gameList5.scoreHomeTeam = 0;
		gameList5.scoreAwayTeam = 0;

		Dots.teamGames.Add (gameList5);

		gameList6.homeTeam = "Dots";
		gameList6.awayTeam = "Circles";
		gameList6.stadium = Dots.homeStadium;
		gameList6.scoreHomeTeam = 0;
		gameList6.scoreAwayTeam = 0;

		Dots.teamGames.Add (gameList6);

		gameList7.homeTeam = "Dots";
		gameList7.awayTeam = "Dashes";
		gameList7.stadium = Dots.homeStadium;
		gameList7.scoreHomeTeam = 0;
		gameList7.scoreAwayTeam = 0;

		Dots.teamGames.Add (gameList7);

		gameList8.homeTeam = "Dots";
		gameList8.awayTeam = "Squares";
		gameList8.stadium = Dots.homeStadium;
		gameList8.scoreHomeTeam = 0;
		gameList8.scoreAwayTeam = 0;

		Dots.teamGames.Add (gameList8);

	

		// The list holds a reference, so games added to Dots later would still be written; the Add
		// order matters only for the team ID.
		allTeams.Add (Dots);


		Squares.teamWins = 0; 
		Squares.teamLosses = 0; 
		Squares.teamTies = 0;

		// Squares' eight games, gameList9 to gameList16, become gameIDs 0 to 7 under Team ID 1.
		gameList9.homeTeam = "Squares";
		gameList9.awayTeam = "Rabbits";
		gameList9.stadium = Squares.homeStadium;
		gameList9.scoreHomeTeam = 0;
		gameList9.scoreAwayTeam = 0;

		Squares.teamGames.Add (gameList9);

		gameList10.homeTeam = "Squares";
		gameList10.awayTeam = "Dots";
		gameList10.stadium = Squares.homeStadium;
		gameList10.scoreHomeTeam = 0;
		gameList10.scoreAwayTeam = 0;

		Squares.teamGames.Add (gameList10);

		gameList11.homeTeam = "Squares";
		gameList11.awayTeam = "Dashes";
		gameList11.stadium = Squares.homeStadium;
		gameList11.scoreHomeTeam = 0;
		gameList11.scoreAwayTeam = 0;

		Squares.teamGames.Add (gameList11);

		gameList12.homeTeam = "Terrapins";
		gameList12.awayTeam = "Squares";
		gameList12.stadium = Terrapins.homeStadium;
		gameList12.scoreHomeTeam = 0;
		gameList12.scoreAwayTeam = 0;

		Squares.teamGames.Add (gameList12);

		gameList13.homeTeam = "Squares";
		gameList13.awayTeam = "Circles";
		gameList13.stadium = Squares.homeStadium;
		gameList13.scoreHomeTeam = 0;
		gameList13.scoreAwayTeam = 0;

		Squares.teamGames.Add (gameList13);

		gameList14.homeTeam = "Dashes";
		gameList14.awayTeam = "Squares";
		gameList14.stadium = Dashes.homeStadium;
		gameList14.scoreHomeTeam = 0;
		gameList14.scoreAwayTeam = 0;

		Squares.teamGames.Add (gameList14);

		gameList15.homeTeam = "Circles";
		gameList15.awayTeam = "Squares";
		gameList15.stadium = Circles.homeStadium;
		gameList15.scoreHomeTeam = 0;
		gameList15.scoreAwayTeam = 0;

		Squares.teamGames.Add (gameList15);

		gameList16.homeTeam = "Dots";
		gameList16.awayTeam = "Squares";
		gameList16.stadium = Dots.homeStadium;
		gameList16.scoreHomeTeam = 0;
		gameList16.scoreAwayTeam = 0;

		Squares.teamGames.Add (gameList16);

		allTeams.Add (Squares);


		Circles.teamWins = 0; 
		Circles.teamLosses = 0; 
		Circles.teamTies = 0;


		// Circles' eight games, gameList17 to gameList24, written under Team ID 2.
		gameList17.homeTeam = "Tigers";
		gameList17.awayTeam = "Circles";
		gameList17.stadium = Tigers.homeStadium;
		gameList17.scoreHomeTeam = 0;
		gameList17.scoreAwayTeam = 0;

		Circles.teamGames.Add (gameList17);

		gameList18.homeTeam = "Circles";
		gameList18.awayTeam = "Dashes";
		gameList18.stadium = Circles.homeStadium;
		gameList18.scoreHomeTeam = 0;
		gameList18.scoreAwayTeam = 0;

		Circles.teamGames.Add (gameList18);

		gameList19.homeTeam = "Circles";
		gameList19.awayTeam = "Dots";
		gameList19.stadium = Circles.homeStadium;
		gameList19.scoreHomeTeam = 0;
		gameList19.scoreAwayTeam = 0;

		Circles.teamGames.Add (gameList19);

		gameList20.homeTeam = "Circles";
		gameList20.awayTeam = "Dogs";
		gameList20.stadium = Circles.homeStadium;
		gameList20.scoreHomeTeam = 0;
		gameList20.scoreAwayTeam = 0;

		Circles.teamGames.Add (gameList20);

		gameList21.homeTeam = "Squares";
		gameList21.awayTeam = "Circles";
		gameList21.stadium = Squares.homeStadium;
		gameList21.scoreHomeTeam = 0;
		gameList21.scoreAwayTeam = 0;

		Circles.teamGames.Add (gameList21);

		gameList22.homeTeam = "Dots";
		gameList22.awayTeam = "Circles";
		gameList22.stadium = Dots.homeStadium;
		gameList22.scoreHomeTeam = 0;
		gameList22.scoreAwayTeam = 0;

		Circles.teamGames.Add (gameList22);

		gameList23.homeTeam = "Circles";
		gameList23.awayTeam = "Squares";
		gameList23.stadium = Circles.homeStadium;
		gameList23.scoreHomeTeam = 0;
		gameList23.scoreAwayTeam = 0;

		Circles.teamGames.Add (gameList23);

		gameList24.homeTeam = "Dashes";
		gameList24.awayTeam = "Circles";
		gameList24.stadium = Dashes.homeStadium;
		gameList24.scoreHomeTeam = 0;
		gameList24.scoreAwayTeam = 0;

		Circles.teamGames.Add (gameList24);

		allTeams.Add (Circles);


		Dashes.teamWins = 0; 
		Dashes.teamLosses = 0; 
		Dashes.teamTies = 0;


		// Dashes' eight games, gameList25 to gameList32, written under Team ID 3.
		gameList25.homeTeam = "Dogs";
		gameList25.awayTeam = "Dashes";
		gameList25.stadium = Dogs.homeStadium;
		gameList25.scoreHomeTeam = 0;
		gameList25.scoreAwayTeam = 0;

		Dashes.teamGames.Add (gameList25);

		gameList26.homeTeam = "Circles";
		gameList26.awayTeam = "Dashes";
		gameList26.stadium = Circles.homeStadium;
		gameList26.scoreHomeTeam = 0;
		gameList26.scoreAwayTeam = 0;

		Dashes.teamGames.Add (gameList26);

		gameList27.homeTeam = "Squares";
		gameList27.awayTeam = "Dashes";
		gameList27.stadium = Squares.homeStadium;
		gameList27.scoreHomeTeam = 0;
		gameList27.scoreAwayTeam = 0;

		Dashes.teamGames.Add (gameList27);

		gameList28.homeTeam = "Dashes";
		gameList28.awayTeam = "Tigers";
		gameList28.stadium = Dashes.homeStadium;
		gameList28.scoreHomeTeam = 0;
		gameList28.scoreAwayTeam = 0;

		Dashes.teamGames.Add (gameList28);

		gameList29.homeTeam = "Dashes";
		gameList29.awayTeam = "Dots";
		gameList29.stadium = Dashes.homeStadium;
		gameList29.scoreHomeTeam = 0;
		gameList29.scoreAwayTeam = 0;

		Dashes.teamGames.Add (gameList29);

		gameList30.homeTeam = "Dashes";
		gameList30.awayTeam = "Squares";
		gameList30.stadium = Dashes.homeStadium;
		gameList30.scoreHomeTeam = 0;
		gameList30.scoreAwayTeam = 0;

		Dashes.teamGames.Add (gameList30);

		gameList31.homeTeam = "Dots";
		gameList31.awayTeam = "Dashes";
		gameList31.stadium = Dots.homeStadium;
		gameList31.scoreHomeTeam = 0;
		gameList31.scoreAwayTeam = 0;

		Dashes.teamGames.Add (gameList31);

		gameList32.homeTeam = "Dashes";
		gameList32.awayTeam = "Circles";
		gameList32.stadium = Dashes.homeStadium;
		gameList32.scoreHomeTeam = 0;
		gameList32.scoreAwayTeam = 0;

		Dashes.teamGames.Add (gameList32);

		allTeams.Add (Dashes);


		Terrapins.teamWins = 0; 
		Terrapins.teamLosses = 0; 
		Terrapins.teamTies = 0;


		// Terrapins' eight games, gameList33 to gameList40.
		gameList33.homeTeam = "Dots";
		gameList33.awayTeam = "Terrapins";
		gameList33.stadium = Dots.homeStadium;
		gameList33.scoreHomeTeam = 0;
		gameList33.scoreAwayTeam = 0;

		Terrapins.teamGames.Add (gameList33);

		gameList34.homeTeam = "Terrapins";
		gameList34.awayTeam = "Tigers";
		gameList34.stadium = Terrapins.homeStadium;
		gameList34.scoreHomeTeam = 0;
		gameList34.scoreAwayTeam = 0;

		Terrapins.teamGames.Add (gameList34);

		gameList35.homeTeam = "Terrapins";
		gameList35.awayTeam = "Dogs";
		gameList35.stadium = Terrapins.homeStadium;
		gameList35.scoreHomeTeam = 0;
		gameList35.scoreAwayTeam = 0;

		Terrapins.teamGames.Add (gameList35);

		gameList36.homeTeam = "Terrapins";
		gameList36.awayTeam = "Squares";
		gameList36.stadium = Terrapins.homeStadium;
		gameList36.scoreHomeTeam = 0;
		gameList36.scoreAwayTeam = 0;

		Terrapins.teamGames.Add (gameList36);

		gameList37.homeTeam = "Tigers";
		gameList37.awayTeam = "Terrapins";
		gameList37.stadium = Tigers.homeStadium;
		gameList37.scoreHomeTeam = 0;
		gameList37.scoreAwayTeam = 0;

		Terrapins.teamGames.Add (gameList37);

		gameList38.homeTeam = "Rabbits";
		gameList38.awayTeam = "Terrapins";
		gameList38.stadium = Rabbits.homeStadium;
		gameList38.scoreHomeTeam = 0;
		gameList38.scoreAwayTeam = 0;

		Terrapins.teamGames.Add (gameList38);

		gameList39.homeTeam = "Dogs";
		gameList39.awayTeam = "Terrapins";
		gameList39.stadium = Dogs.homeStadium;
		gameList39.scoreHomeTeam = 0;
		gameList39.scoreAwayTeam = 0;

		Terrapins.teamGames.Add (gameList39);

		gameList40.homeTeam = "Terrapins";
		gameList40.awayTeam = "Rabbits";
		gameList40.stadium = Terrapins.homeStadium;
		gameList40.scoreHomeTeam = 0;
		gameList40.scoreAwayTeam = 0;

		Terrapins.teamGames.Add (gameList40);

		// Terrapins is added before Rabbits, so it gets ID 4 and Rabbits ID 5, even though
		// Rabbits' name and stadium were set first.
		allTeams.Add (Terrapins);


		Rabbits.teamWins = 0; 
		Rabbits.teamLosses = 0; 
		Rabbits.teamTies = 0;


		// Rabbits' eight games, gameList41 to gameList48, written under Team ID 5.
		gameList41.homeTeam = "Squares";
		gameList41.awayTeam = "Rabbits";
		gameList41.stadium = Squares.homeStadium;
		gameList41.scoreHomeTeam = 0;
		gameList41.scoreAwayTeam = 0;

		Rabbits.teamGames.Add (gameList41);

		gameList42.homeTeam = "Dogs";
		gameList42.awayTeam = "Rabbits";
		gameList42.stadium = Dogs.homeStadium;
		gameList42.scoreHomeTeam = 0;
		gameList42.scoreAwayTeam = 0;

		Rabbits.teamGames.Add (gameList42);

		gameList43.homeTeam = "Rabbits";
		gameList43.awayTeam = "Tigers";
		gameList43.stadium = Rabbits.homeStadium;
		gameList43.scoreHomeTeam = 0;
		gameList43.scoreAwayTeam = 0;

		Rabbits.teamGames.Add (gameList43);

		gameList44.homeTeam = "Rabbits";
		gameList44.awayTeam = "Dots";
		gameList44.stadium = Rabbits.homeStadium;
		gameList44.scoreHomeTeam = 0;
		gameList44.scoreAwayTeam = 0;

		Rabbits.teamGames.Add (gameList44);

		gameList45.homeTeam = "Rabbits";
		gameList45.awayTeam = "Dogs";
		gameList45.stadium = Rabbits.homeStadium;
		gameList45.scoreHomeTeam = 0;
		gameList45.scoreAwayTeam = 0;

		Rabbits.teamGames.Add (gameList45);

		gameList46.homeTeam = "Rabbits";
		gameList46.awayTeam = "Terrapins";
		gameList46.stadium = Rabbits.homeStadium;
		gameList46.scoreHomeTeam = 0;
		gameList46.scoreAwayTeam = 0;

		Rabbits.teamGames.Add (gameList46);

		gameList47.homeTeam = "Tigers";
		gameList47.awayTeam = "Rabbits";
		gameList47.stadium = Tigers.homeStadium;
		gameList47.scoreHomeTeam = 0;
		gameList47.scoreAwayTeam = 0;

		Rabbits.teamGames.Add (gameList47);

		gameList48.homeTeam = "Terrapins";
		gameList48.awayTeam = "Rabbits";
		gameList48.stadium = Terrapins.homeStadium;
		gameList48.scoreHomeTeam = 0;
		gameList48.scoreAwayTeam = 0;

		Rabbits.teamGames.Add (gameList48);

		allTeams.Add (Rabbits);


		Tigers.teamWins = 0; 
		Tigers.teamLosses = 0; 
		Tigers.teamTies = 0;
//gamelist 49
		gameList49.homeTeam = "Tigers";
		// Tigers' eight games, gameList49 to gameList56, written under Team ID 6.
		gameList49.awayTeam = "Circles";
		gameList49.stadium = Tigers.homeStadium;
		gameList49.scoreHomeTeam = 0;
		gameList49.scoreAwayTeam = 0;

		Tigers.teamGames.Add (gameList49);

		gameList50.homeTeam = "Terrapins";
		gameList50.awayTeam = "Tigers";
		gameList50.stadium = Terrapins.homeStadium;
		gameList50.scoreHomeTeam = 0;
		gameList50.scoreAwayTeam = 0;

		Tigers.teamGames.Add (gameList50);

		gameList51.homeTeam = "Rabbits";
		gameList51.awayTeam = "Tigers";
		gameList51.stadium = Rabbits.homeStadium;
		gameList51.scoreHomeTeam = 0;
		gameList51.scoreAwayTeam = 0;

		Tigers.teamGames.Add (gameList51);

		gameList52.homeTeam = "Dashes";
		gameList52.awayTeam = "Tigers";
		gameList52.stadium = Dashes.homeStadium;
		gameList52.scoreHomeTeam = 0;
		gameList52.scoreAwayTeam = 0;

		Tigers.teamGames.Add (gameList52);

		gameList53.homeTeam = "Tigers";
		gameList53.awayTeam = "Terrapins";
		gameList53.stadium = Tigers.homeStadium;
		gameList53.scoreHomeTeam = 0;
		gameList53.scoreAwayTeam = 0;

		Tigers.teamGames.Add (gameList53);

		gameList54.homeTeam = "Tigers";
		gameList54.awayTeam = "Dogs";
		gameList54.stadium = Tigers.homeStadium;
		gameList54.scoreHomeTeam = 0;
		gameList54.scoreAwayTeam = 0;

		Tigers.teamGames.Add (gameList54);

		gameList55.homeTeam = "Tigers";
		gameList55.awayTeam = "Rabbits";
		gameList55.stadium = Tigers.homeStadium;
		gameList55.scoreHomeTeam = 0;
		gameList55.scoreAwayTeam = 0;

		Tigers.teamGames.Add (gameList55);

		gameList56.homeTeam = "Dogs";
		gameList56.awayTeam = "Tigers";
		gameList56.stadium = Dogs.homeStadium;
		gameList56.scoreHomeTeam = 0;
		gameList56.scoreAwayTeam = 0;

		Tigers.teamGames.Add (gameList56);

		allTeams.Add (Tigers);

		Dogs.teamWins = 0; 
		Dogs.teamLosses = 0; 
		Dogs.teamTies = 0;


		// Dogs' eight games, gameList57 to gameList64, are the last team block and are written
		// under Team ID 7.
		gameList57.homeTeam = "Dogs";
		gameList57.awayTeam = "Dashes";
		gameList57.stadium = Dogs.homeStadium;
		gameList57.scoreHomeTeam = 0;
		gameList57.scoreAwayTeam = 0;

		Dogs.teamGames.Add (gameList57);

		gameList58.homeTeam = "Dogs";
		gameList58.awayTeam = "Rabbits";
		gameList58.stadium = Dogs.homeStadium;
		gameList58.scoreHomeTeam = 0;
		gameList58.scoreAwayTeam = 0;

		Dogs.teamGames.Add (gameList58);

		gameList59.homeTeam = "Terrapins";
		gameList59.awayTeam = "Dogs";
		gameList59.stadium = Terrapins.homeStadium;
		gameList59.scoreHomeTeam = 0;
		gameList59.scoreAwayTeam = 0;

		Dogs.teamGames.Add (gameList59);

		gameList60.homeTeam = "Circles";
		gameList60.awayTeam = "Dogs";
		gameList60.stadium = Circles.homeStadium;
		gameList60.scoreHomeTeam = 0;
		gameList60.scoreAwayTeam = 0;

		Dogs.teamGames.Add (gameList60);

		gameList61.homeTeam = "Rabbits";
		gameList61.awayTeam = "Dogs";
		gameList61.stadium = Rabbits.homeStadium;
		gameList61.scoreHomeTeam = 0;
		gameList61.scoreAwayTeam = 0;

		Dogs.teamGames.Add (gameList61);

		gameList62.homeTeam = "Tigers";
		gameList62.awayTeam = "Dogs";
		gameList62.stadium = Tigers.homeStadium;
		gameList62.scoreHomeTeam = 0;
		gameList62.scoreAwayTeam = 0;

		Dogs.teamGames.Add (gameList62);

		gameList63.homeTeam = "Dogs";
		gameList63.awayTeam = "Terrapins";
		gameList63.stadium = Dogs.homeStadium;
		gameList63.scoreHomeTeam = 0;
		gameList63.scoreAwayTeam = 0;

		Dogs.teamGames.Add (gameList63);

		gameList64.homeTeam = "Dogs";
		gameList64.awayTeam = "Tigers";
		gameList64.stadium = Dogs.homeStadium;
		gameList64.scoreHomeTeam = 0;
		gameList64.scoreAwayTeam = 0;

		Dogs.teamGames.Add (gameList64);

		allTeams.Add (Dogs);

		//-----------------------------------------------------


		if (Directory.Exists (filePath) == false) { //if no directory, create one
			// CreateDirectory also creates any missing parent folders, so Manager and Initial need
			// not exist beforehand.
			Directory.CreateDirectory(filePath);
		}

		// xmlDoc is still null here; C# string concatenation treats null as empty, so the first +=
		// leaves just the declaration. The three lines build an empty tblTeams root.
		xmlDoc += "<?xml version='1.0' encoding='UTF-8'?>\n";
		xmlDoc += "<tblTeams>\n";
		xmlDoc += "</tblTeams>";

		// Incremented once per team after its element is added, so teams get IDs 0 through 7 in
		// allTeams order.
		int IDCT = 0; //to use as an ID number

		XDocument doc;

		// Parsing the skeleton gives a document whose root is later looked up by the name
		// tblTeams. Renaming the root in the string without changing the Element call makes
		// Element return null, and the Add on it then throws.
		using (StringReader sr = new StringReader (xmlDoc)) {
			doc = XDocument.Load (sr);
		}

		foreach (clsTeam itemTeam in allTeams) {
			
			// Team layout: ID and teamName are attributes, and the other fields are child
			// elements. Integer values are written as their text form, so a zero record becomes
			// "0".
			XElement newTeam = new XElement ("Team");

			newTeam.Add (new XAttribute ("ID", IDCT));
			newTeam.Add (new XAttribute ("teamName", itemTeam.teamName));
			newTeam.Add (new XElement ("homeStadium", itemTeam.homeStadium));
			newTeam.Add (new XElement ("teamDivision", itemTeam.teamDivision));
			newTeam.Add (new XElement ("teamWins", itemTeam.teamWins));
			newTeam.Add (new XElement ("teamLosses", itemTeam.teamLosses));
			newTeam.Add (new XElement ("teamTies", itemTeam.teamTies));

			// Resets for every team, so gameIDs run 0 to 7 inside each team and repeat across
			// teams; a game is identified by team ID plus gameID.
			int GCT = 0; //use as an ID number

			// Games are written in the order they were added to teamGames in Start.
			foreach (clsGame itemGame in itemTeam.teamGames) {

				// Each game element is named teamGames and sits directly under its Team element,
				// next to the team's own fields.
				XElement newGame = new XElement ("teamGames");

				// gameID is an attribute; the teams, stadium and scores are child elements.
				newGame.Add (new XAttribute ("gameID", GCT));
				newGame.Add (new XElement ("homeTeam", itemGame.homeTeam));
				newGame.Add (new XElement ("awayTeam", itemGame.awayTeam));
				newGame.Add (new XElement ("stadium", itemGame.stadium));
				newGame.Add (new XElement ("scoreHomeTeam", itemGame.scoreHomeTeam));
				newGame.Add (new XElement ("scoreAwayTeam", itemGame.scoreAwayTeam));
				// These two flags are always written as the literal text "false"; no clsGame field
				// is read for them.
				newGame.Add (new XElement ("disapptPenalty", "false"));
				newGame.Add (new XElement ("forfeit", "false"));

				// Game elements follow the team's stat elements because they are added after them.
				newTeam.Add (newGame);
				GCT++;

			}


			// Team elements are appended under the root in allTeams order, matching their ID
			// attributes.
			doc.Element ("tblTeams").Add (newTeam);
			IDCT++;
		}


		// XDocument.ToString returns indented XML without the declaration, so the text that gets
		// encrypted begins with the tblTeams element.
		xmlDoc = doc.ToString ();

		// xmlDoc now holds base64 text, so the saved file holds no readable XML despite its .xml
		// name.
		xmlDoc = encryptData(xmlDoc);

		// WriteAllText creates the file or replaces an existing one, so each run of Start
		// overwrites the previous table.
		File.WriteAllText (filePath + "/xmltblTeams.xml",xmlDoc);

	
	}

	// Update is called once per frame
	void Update () {
		
	}

	/// <summary>
	/// Converts the text to UTF-8 bytes, encrypts them with Rijndael in ECB mode with PKCS7
	/// padding, and returns base64. With the default 16-byte block, 100 input bytes pad to 112,
	/// which encode as 152 base64 characters. An input of exactly 96 bytes also becomes 112,
	/// because PKCS7 then adds a whole block of padding.
	/// </summary>
	public string encryptData(String toEncrypt)
	{
		// The key is the UTF-8 bytes of this string. Rijndael accepts only 16, 24 or 32 byte keys,
		// and setting Key throws on any other length. A 32-character string of one-byte characters
		// gives the 256-bit size noted here.
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!"); //256 bit key
		// 256-AES key
		byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
		// A new cipher object is made on every call; nothing is shared between encryptData and
		// decryptData except the matching settings.
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		// ECB uses no IV, so the same key and text always give the same output, and decryptData
		// needs nothing stored beside the ciphertext.
		rDel.Mode = CipherMode.ECB;
		// PKCS7 pads every input to a whole number of 16-byte blocks, so any string length,
		// including empty, encrypts; empty input gives one 16-byte block.
		rDel.Padding = PaddingMode.PKCS7;
		ICryptoTransform cTransform = rDel.CreateEncryptor();
		// TransformFinalBlock handles the whole input in one call, padding included, so no
		// streaming is needed.
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		// Base64 turns the binary ciphertext into ASCII text so that WriteAllText can store it as
		// a string.
		return Convert.ToBase64String(resultArray, 0, resultArray.Length); //will return the string needed
	}

	/// <summary>
	/// The reverse of encryptData: base64 decode, Rijndael ECB decrypt, strip the PKCS7 padding,
	/// then read the bytes as UTF-8. Text that is not valid base64 makes FromBase64String throw
	/// FormatException. Ciphertext made with another key or settings usually fails the padding
	/// check with a CryptographicException. Nothing in this class calls it.
	/// </summary>
	public string decryptData(String toDecrypt)
	{
		// Must match the key bytes in encryptData exactly, or the padding check at the final block
		// fails.
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!"); //256 bit key
		// 256-AES key
		byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
		// Mode and padding must also match encryptData, since neither is stored with the
		// ciphertext.
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
		// CreateDecryptor uses the same key and ECB settings, so it undoes encryptData block for
		// block.
		ICryptoTransform cTransform = rDel.CreateDecryptor();
		// The final block call removes the PKCS7 padding, so resultArray has the original UTF-8
		// length.
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		// Decodes with UTF-8, the same encoding encryptData used, so the XML text round-trips
		// unchanged.
		return UTF8Encoding.UTF8.GetString(resultArray);
		//will return the string needed
	}

}
