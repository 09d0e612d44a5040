/*
 * Seeds a stadium AI with AI manager characters listed in an encrypted manager table. On Awake the
 * component builds three folder paths under the game's data folder. On Start it initialises the
 * stadium AI, reads and decrypts the XML table, and removes every non-"Player" manager the table
 * lists from the AI, so creation starts from a cleared state. It then fills seven 30-value
 * personality arrays. For each of seven recognised names it creates that character with one array
 * and calls stadiumMem.Init with seven fixed values. Start ends by saving, and relies on Awake
 * having set the paths first, which Unity's Awake-before-Start order provides.
 */
using UnityEngine;
using System.Text;
using System;
using System.IO;
using System.Collections;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Linq;
/// <summary>
/// This script creates a stadium AI and a series of AI Managers and sets their initial private personality data (i.e. their innate personality)
/// </summary>

public class CreateAIManagers : MonoBehaviour {

	/// <summary>
	/// Folder holding the encrypted manager table that Start reads; set in Awake.
	/// </summary>
	private string filePath;
	/// <summary>
	/// Folder passed to the stadium AI's Init at the start of Start; set in Awake.
	/// </summary>
	private string filePathIExAI;
	/// <summary>
	/// Folder passed as both of the last two arguments of every stadiumMem.Init call in Start.
	/// </summary>
	private string filePathIRM;
	/// <summary>
	/// First holds the Base64 text read from disk, then, after decryptData, the plain XML that both
	/// DeleteCharacters and the creation loop parse.
	/// </summary>
	private string myTblManagerInfo;

	/// <summary>
	/// Created along with the component, so stadiumAI and stadiumMem are ready when Start runs; all
	/// deletion, creation and saving here goes through this one instance.
	/// </summary>
	private clsStadium thisStadium = new clsStadium();

	// Use this for initialization
	void Awake () {

		// Application.dataPath is the Assets folder in the editor and the player's data folder in
		// builds, so these three paths differ between the two.
		this.filePathIExAI = Application.dataPath + "/Manager/Initial/AITables";
		this.filePathIRM =  Application.dataPath + "/Manager/Initial/RMTables";
		this.filePath = Application.dataPath + "/Manager/Initial/Tables";
		}
	// Use this for initialization
	void Start () {

		// Initialise and setup stadium AI
		thisStadium.stadiumAI.Init("Dots Stadium", "Dots Stadium", "", this.filePathIExAI);

		// Create a series of AI managers

		myTblManagerInfo = File.ReadAllText (this.filePath + "/xmltblManagers.xml"); 
		// decryptData throws on bad Base64 or bad padding and nothing here catches it, so Start
		// stops before any character is deleted or created.
		myTblManagerInfo = decryptData (myTblManagerInfo);
		// Must follow decryption because it parses myTblManagerInfo as XML; it clears the listed
		// characters and saves before any of them is recreated below.
		DeleteCharacters ();
		
		// Each array gets one value per index 0 to 29; which array a manager receives is chosen by
		// name in the loop further down, not by the array's own name.
		float[] MyAmbition = new float[30];
		float[] MyConfidence = new float[30];
		float[] MyDetermination = new float[30];
		float[] MyDisruptiveness = new float[30];
		float[] MyLeader = new float[30];
		float[] MyLoyalty = new float[30];
		float[] MyMercenary = new float[30];

		// Every index from 0 to 29 matches exactly one case, so no element keeps the default 0;
		// for example index 14 gets 80. The six loops below fill their arrays the same way.
		for (int index = 0; index < 30; index++) {
			switch (index) {
			case 0:
				MyAmbition [index] = 70.0f;
				break;
			case 1:
				MyAmbition [index] = 50.0f;
				break;
			case 2:
				MyAmbition [index] = 55.0f;
				break;
			case 3:
				MyAmbition [index] = 60.0f;
				break;
			case 4:
				MyAmbition [index] = 50.0f;
				break;
			case 5:
				MyAmbition [index] = 50.0f;
				break;
			case 6:
				MyAmbition [index] = 60.0f;
				break;
			case 7:
				MyAmbition [index] = 40.0f;
				break;
			case 8:
				MyAmbition [index] = 40.0f;
				break;
			case 9:
				MyAmbition [index] = 70.0f;
				break;
			case 10:
				MyAmbition [index] = 40.0f;
				break;
			case 11:
				MyAmbition [index] = 40.0f;
				break;
			case 12:
				MyAmbition [index] = 50.0f;
				break;
			case 13:
				MyAmbition [index] = 50.0f;
				break;
			case 14:
				MyAmbition [index] = 80.0f;
				break;
			case 15:
				MyAmbition [index] = 55.0f;
				break;
			case 16:
				MyAmbition [index] = 70.0f;
				break;
			case 17:
				MyAmbition [index] = 40.0f;
				break;
			case 18:
				MyAmbition [index] = 20.0f;
				break;
			case 19:
				MyAmbition [index] = 30.0f;
				break;
			case 20:
				MyAmbition [index] = 20.0f;
				break;
			case 21:
				MyAmbition [index] = 30.0f;
				break;
			case 22:
				MyAmbition [index] = 20.0f;
				break;
			case 23:
				MyAmbition [index] = 20.0f;
				break;
			case 24:
				MyAmbition [index] = 55.0f;
				break;
			case 25:
				MyAmbition [index] = 60.0f;
				break;
			case 26:
				MyAmbition [index] = 50.0f;
				break;
			case 27:
				MyAmbition [index] = 40.0f;
				break;
			case 28:
				MyAmbition [index] = 70.0f;
				break;
			case 29:
				MyAmbition [index] = 40.0f;
				break;
			}
		}

		// Same fill for the second array; index 9 gets its highest value, 85.
		for (int index = 0; index < 30; index++) {
			switch (index) {
			case 0:
				MyConfidence [index] = 50.0f;
				break;
			case 1:
				MyConfidence [index] = 50.0f;
				break;
			case 2:
				MyConfidence [index] = 50.0f;
				break;
			case 3:
				MyConfidence [index] = 50.0f;
				break;
			case 4:
				MyConfidence [index] = 50.0f;
				break;
			case 5:
				MyConfidence [index] = 50.0f;
				break;
			case 6:
				MyConfidence [index] = 40.0f;
				break;
			case 7:
				MyConfidence [index] = 60.0f;
				break;
			case 8:
				MyConfidence [index] = 30.0f;
				break;
			case 9:
				MyConfidence [index] = 85.0f;
				break;
			case 10:
				MyConfidence [index] = 70.0f;
				break;
			case 11:
				MyConfidence [index] = 50.0f;
				break;
			case 12:
				MyConfidence [index] = 30.0f;
				break;
			case 13:
				MyConfidence [index] = 40.0f;
				break;
			case 14:
				MyConfidence [index] = 60.0f;
				break;
			case 15:
				MyConfidence [index] = 50.0f;
				break;
			case 16:
				MyConfidence [index] = 50.0f;
				break;
			case 17:
				MyConfidence [index] = 40.0f;
				break;
			case 18:
				MyConfidence [index] = 40.0f;
				break;
			case 19:
				MyConfidence [index] = 40.0f;
				break;
			case 20:
				MyConfidence [index] = 30.0f;
				break;
			case 21:
				MyConfidence [index] = 50.0f;
				break;
			case 22:
				MyConfidence [index] = 40.0f;
				break;
			case 23:
				MyConfidence [index] = 30.0f;
				break;
			case 24:
				MyConfidence [index] = 60.0f;
				break;
			case 25:
				MyConfidence [index] = 70.0f;
				break;
			case 26:
				MyConfidence [index] = 50.0f;
				break;
			case 27:
				MyConfidence [index] = 50.0f;
				break;
			case 28:
				MyConfidence [index] = 40.0f;
				break;
			case 29:
				MyConfidence [index] = 50.0f;
				break;
			}
		}


		// Third array; values here run from 30 at index 29 up to 89 at index 8.
		for (int index = 0; index < 30; index++) {
			switch (index) {
			case 0:
				MyDetermination [index] = 65.0f;
				break;
			case 1:
				MyDetermination [index] = 55.0f;
				break;
			case 2:
				MyDetermination [index] = 80.0f;
				break;
			case 3:
				MyDetermination [index] = 50.0f;
				break;
			case 4:
				MyDetermination [index] = 69.0f;
				break;
			case 5:
				MyDetermination [index] = 69.0f;
				break;
			case 6:
				MyDetermination [index] = 68.0f;
				break;
			case 7:
				MyDetermination [index] = 60.0f;
				break;
			case 8:
				MyDetermination [index] = 89.0f;
				break;
			case 9:
				MyDetermination [index] = 50.0f;
				break;
			case 10:
				MyDetermination [index] = 68.0f;
				break;
			case 11:
				MyDetermination [index] = 50.0f;
				break;
			case 12:
				MyDetermination [index] = 80.0f;
				break;
			case 13:
				MyDetermination [index] = 70.0f;
				break;
			case 14:
				MyDetermination [index] = 50.0f;
				break;
			case 15:
				MyDetermination [index] = 50.0f;
				break;
			case 16:
				MyDetermination [index] = 50.0f;
				break;
			case 17:
				MyDetermination [index] = 70.0f;
				break;
			case 18:
				MyDetermination [index] = 70.0f;
				break;
			case 19:
				MyDetermination [index] = 60.0f;
				break;
			case 20:
				MyDetermination [index] = 50.0f;
				break;
			case 21:
				MyDetermination [index] = 55.0f;
				break;
			case 22:
				MyDetermination [index] = 50.0f;
				break;
			case 23:
				MyDetermination [index] = 75.0f;
				break;
			case 24:
				MyDetermination [index] = 50.0f;
				break;
			case 25:
				MyDetermination [index] = 40.0f;
				break;
			case 26:
				MyDetermination [index] = 50.0f;
				break;
			case 27:
				MyDetermination [index] = 50.0f;
				break;
			case 28:
				MyDetermination [index] = 50.0f;
				break;
			case 29:
				MyDetermination [index] = 30.0f;
				break;
			}
		}

		for (int index = 0; index < 30; index++) {
			switch (index) {
			case 0:
				MyDisruptiveness [index] = 70.0f;
				break;
			case 1:
				MyDisruptiveness [index] = 70.0f;
				break;
			case 2:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 3:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 4:
				MyDisruptiveness [index] = 60.0f;
				break;
			case 5:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 6:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 7:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 8:
				MyDisruptiveness [index] = 40.0f;
				break;
			case 9:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 10:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 11:
				MyDisruptiveness [index] = 40.0f;
				break;
			case 12:
				MyDisruptiveness [index] = 60.0f;
				break;
			case 13:
				MyDisruptiveness [index] = 60.0f;
				break;
			case 14:
				MyDisruptiveness [index] = 40.0f;
				break;
			case 15:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 16:
				MyDisruptiveness [index] = 80.0f;
				break;
			case 17:
				MyDisruptiveness [index] = 60.0f;
				break;
			case 18:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 19:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 20:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 21:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 22:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 23:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 24:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 25:
				MyDisruptiveness [index] = 30.0f;
				break;
			case 26:
				MyDisruptiveness [index] = 40.0f;
				break;
			case 27:
				MyDisruptiveness [index] = 40.0f;
				break;
			case 28:
				MyDisruptiveness [index] = 50.0f;
				break;
			case 29:
				MyDisruptiveness [index] = 40.0f;
				break;
			}
		}

		for (int index = 0; index < 30; index++) {
			switch (index) {
			case 0:
				MyLeader [index] = 50.0f;
				break;
			case 1:
				MyLeader [index] = 50.0f;
				break;
			case 2:
				MyLeader [index] = 70.0f;
				break;
			case 3:
				MyLeader [index] = 50.0f;
				break;
			case 4:
				MyLeader [index] = 50.0f;
				break;
			case 5:
				MyLeader [index] = 50.0f;
				break;
			case 6:
				MyLeader [index] = 40.0f;
				break;
			case 7:
				MyLeader [index] = 50.0f;
				break;
			case 8:
				MyLeader [index] = 60.0f;
				break;
			case 9:
				MyLeader [index] = 50.0f;
				break;
			case 10:
				MyLeader [index] = 20.0f;
				break;
			case 11:
				MyLeader [index] = 40.0f;
				break;
			case 12:
				MyLeader [index] = 40.0f;
				break;
			case 13:
				MyLeader [index] = 40.0f;
				break;
			case 14:
				MyLeader [index] = 60.0f;
				break;
			case 15:
				MyLeader [index] = 50.0f;
				break;
			case 16:
				MyLeader [index] = 50.0f;
				break;
			case 17:
				MyLeader [index] = 40.0f;
				break;
			case 18:
				MyLeader [index] = 30.0f;
				break;
			case 19:
				MyLeader [index] = 40.0f;
				break;
			case 20:
				MyLeader [index] = 40.0f;
				break;
			case 21:
				MyLeader [index] = 50.0f;
				break;
			case 22:
				MyLeader [index] = 50.0f;
				break;
			case 23:
				MyLeader [index] = 50.0f;
				break;
			case 24:
				MyLeader [index] = 70.0f;
				break;
			case 25:
				MyLeader [index] = 60.0f;
				break;
			case 26:
				MyLeader [index] = 60.0f;
				break;
			case 27:
				MyLeader [index] = 50.0f;
				break;
			case 28:
				MyLeader [index] = 50.0f;
				break;
			case 29:
				MyLeader [index] = 50.0f;
				break;
			}
		}

		for (int index = 0; index < 30; index++) {
			switch (index) {
			case 0:
				MyLoyalty [index] = 50.0f;
				break;
			case 1:
				MyLoyalty [index] = 60.0f;
				break;
			case 2:
				MyLoyalty [index] = 60.0f;
				break;
			case 3:
				MyLoyalty [index] = 60.0f;
				break;
			case 4:
				MyLoyalty [index] = 75.0f;
				break;
			case 5:
				MyLoyalty [index] = 80.0f;
				break;
			case 6:
				MyLoyalty [index] = 70.0f;
				break;
			case 7:
				MyLoyalty [index] = 70.0f;
				break;
			case 8:
				MyLoyalty [index] = 90.0f;
				break;
			case 9:
				MyLoyalty [index] = 50.0f;
				break;
			case 10:
				MyLoyalty [index] = 80.0f;
				break;
			case 11:
				MyLoyalty [index] = 60.0f;
				break;
			case 12:
				MyLoyalty [index] = 50.0f;
				break;
			case 13:
				MyLoyalty [index] = 50.0f;
				break;
			case 14:
				MyLoyalty [index] = 60.0f;
				break;
			case 15:
				MyLoyalty [index] = 60.0f;
				break;
			case 16:
				MyLoyalty [index] = 50.0f;
				break;
			case 17:
				MyLoyalty [index] = 55.0f;
				break;
			case 18:
				MyLoyalty [index] = 50.0f;
				break;
			case 19:
				MyLoyalty [index] = 70.0f;
				break;
			case 20:
				MyLoyalty [index] = 55.0f;
				break;
			case 21:
				MyLoyalty [index] = 70.0f;
				break;
			case 22:
				MyLoyalty [index] = 50.0f;
				break;
			case 23:
				MyLoyalty [index] = 55.0f;
				break;
			case 24:
				MyLoyalty [index] = 50.0f;
				break;
			case 25:
				MyLoyalty [index] = 50.0f;
				break;
			case 26:
				MyLoyalty [index] = 50.0f;
				break;
			case 27:
				MyLoyalty [index] = 50.0f;
				break;
			case 28:
				MyLoyalty [index] = 40.0f;
				break;
			case 29:
				MyLoyalty [index] = 40.0f;
				break;
			}
		}

		for (int index = 0; index < 30; index++) {
			switch (index) {
			case 0:
				MyMercenary [index] = 30.0f;
				break;
			case 1:
				MyMercenary [index] = 30.0f;
				break;
			case 2:
				MyMercenary [index] = 40.0f;
				break;
			case 3:
				MyMercenary [index] = 50.0f;
				break;
			case 4:
				MyMercenary [index] = 50.0f;
				break;
			case 5:
				MyMercenary [index] = 50.0f;
				break;
			case 6:
				MyMercenary [index] = 50.0f;
				break;
			case 7:
				MyMercenary [index] = 55.0f;
				break;
			case 8:
				MyMercenary [index] = 50.0f;
				break;
			case 9:
				MyMercenary [index] = 55.0f;
				break;
			case 10:
				MyMercenary [index] = 60.0f;
				break;
			case 11:
				MyMercenary [index] = 60.0f;
				break;
			case 12:
				MyMercenary [index] = 30.0f;
				break;
			case 13:
				MyMercenary [index] = 30.0f;
				break;
			case 14:
				MyMercenary [index] = 40.0f;
				break;
			case 15:
				MyMercenary [index] = 50.0f;
				break;
			case 16:
				MyMercenary [index] = 40.0f;
				break;
			case 17:
				MyMercenary [index] = 50.0f;
				break;
			case 18:
				MyMercenary [index] = 50.0f;
				break;
			case 19:
				MyMercenary [index] = 60.0f;
				break;
			case 20:
				MyMercenary [index] = 50.0f;
				break;
			case 21:
				MyMercenary [index] = 60.0f;
				break;
			case 22:
				MyMercenary [index] = 50.0f;
				break;
			case 23:
				MyMercenary [index] = 50.0f;
				break;
			case 24:
				MyMercenary [index] = 50.0f;
				break;
			case 25:
				MyMercenary [index] = 50.0f;
				break;
			case 26:
				MyMercenary [index] = 50.0f;
				break;
			case 27:
				MyMercenary [index] = 50.0f;
				break;
			case 28:
				MyMercenary [index] = 30.0f;
				break;
			case 29:
				MyMercenary [index] = 50.0f;
				break;
			}
		}

		// The decrypted text is parsed again here, separately from the parse inside
		// DeleteCharacters.
		using (StringReader sr = new StringReader (myTblManagerInfo)) {
			XElement doc = XElement.Load (sr);
			// Attribute("Name") returns null when an element has no such attribute, so reading
			// .Value on that element throws a NullReferenceException. The "Player" entry is kept
			// out of both deletion and creation.
			IEnumerable<XElement> Managers =
				from Manager in doc.Descendants ("Manager")
					where Manager.Attribute ("Name").Value != "Player"
					select Manager;

			// The query is lazy, so filtering runs as this loop walks elements in document order;
			// a name outside the seven branches is skipped, and a name listed twice is created
			// twice.
			foreach (XElement Manager in Managers) {
				if (Manager.Attribute ("Name").Value == "Alastair") {
					thisStadium.stadiumAI.CreateCharacter (Manager.Attribute ("Name").Value, MyAmbition, false, "");
					// The name fills both of the first two arguments; the seven floats differ per
					// branch and, like the arrays, are fixed in code rather than read from the
					// table.
					thisStadium.stadiumMem.Init (Manager.Attribute ("Name").Value, Manager.Attribute ("Name").Value, true, 40.0f, 40.0f, 50.0f, 20.0f, 40.0f, 60.0f, 55.0f, filePathIRM, filePathIRM);
				}
				else if (Manager.Attribute ("Name").Value == "Chester Cats") {
					// Each branch pairs one name with one whole array; this one gets the array
					// filled by the second loop.
					thisStadium.stadiumAI.CreateCharacter (Manager.Attribute ("Name").Value, MyConfidence, false, "");
					thisStadium.stadiumMem.Init (Manager.Attribute ("Name").Value, Manager.Attribute ("Name").Value, true, 60.0f, 70.0f, 50.0f, 40.0f, 40.0f, 40.0f, 60.0f, filePathIRM, filePathIRM);
				}
				else if (Manager.Attribute ("Name").Value == "Peoria") {
					thisStadium.stadiumAI.CreateCharacter (Manager.Attribute ("Name").Value, MyDetermination, false, "");
					thisStadium.stadiumMem.Init (Manager.Attribute ("Name").Value, Manager.Attribute ("Name").Value, true, 60.0f, 68.0f, 50.0f, 70.0f, 70.0f, 68.0f, 50.0f, filePathIRM, filePathIRM);
				}
				else if (Manager.Attribute ("Name").Value == "Ursula") {
					thisStadium.stadiumAI.CreateCharacter (Manager.Attribute ("Name").Value, MyDisruptiveness, false, "");
					thisStadium.stadiumMem.Init (Manager.Attribute ("Name").Value, Manager.Attribute ("Name").Value, true, 50.0f, 50.0f, 40.0f, 50.0f, 60.0f, 50.0f, 50.0f, filePathIRM, filePathIRM);
				}
				else if (Manager.Attribute ("Name").Value == "Anthony") {
					thisStadium.stadiumAI.CreateCharacter (Manager.Attribute ("Name").Value, MyLeader, false, "");
					thisStadium.stadiumMem.Init (Manager.Attribute ("Name").Value, Manager.Attribute ("Name").Value, true, 50.0f, 20.0f, 60.0f, 30.0f, 40.0f, 40.0f, 70.0f, filePathIRM, filePathIRM);
				}
				else if (Manager.Attribute ("Name").Value == "Jasmine Green") {
					thisStadium.stadiumAI.CreateCharacter (Manager.Attribute ("Name").Value, MyLoyalty, false, "");
					thisStadium.stadiumMem.Init (Manager.Attribute ("Name").Value, Manager.Attribute ("Name").Value, true, 70.0f, 80.0f, 50.0f, 50.0f, 55.0f, 70.0f, 50.0f, filePathIRM, filePathIRM);
				}
				else if (Manager.Attribute ("Name").Value == "Magda") {
					// The last branch takes the array from the seventh loop, so all seven arrays
					// are each used by exactly one name.
					thisStadium.stadiumAI.CreateCharacter (Manager.Attribute ("Name").Value, MyMercenary, false, "");
					thisStadium.stadiumMem.Init (Manager.Attribute ("Name").Value, Manager.Attribute ("Name").Value, true, 55.0f, 60.0f, 50.0f, 50.0f, 50.0f, 50.0f, 50.0f, filePathIRM, filePathIRM);
				}

			}
		}

		// A single save after all creations keeps the new characters; DeleteCharacters already
		// made its own save earlier.
		thisStadium.stadiumAI.SavePersonalityAndInit ();
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Parses the decrypted table and deletes every Manager not named "Player", including names
	/// Start never recreates, then saves. It needs myTblManagerInfo to already hold plain XML, not
	/// ciphertext.
	/// </summary>
	void DeleteCharacters () {


		using (StringReader sr = new StringReader (myTblManagerInfo)) {
			XElement doc = XElement.Load (sr);
			IEnumerable<XElement> Managers =
				from Manager in doc.Descendants ("Manager")
					where Manager.Attribute ("Name").Value != "Player"
					select Manager;
			
			foreach (XElement Manager in Managers) {
				// Called for every listed name whether or not that character was present in the AI
				// beforehand.
				thisStadium.stadiumAI.DeleteCharacter (Manager.Attribute ("Name").Value);							
			}
		}

		// Persists the cleared state before Start creates characters again and saves a second
		// time.
		thisStadium.stadiumAI.SavePersonalityAndInit ();

	}


	/// <summary>
	/// Turns Base64 text back into bytes, AES-decrypts them and returns the result as UTF-8 text.
	/// It decrypts in one TransformFinalBlock call, so the whole ciphertext sits in memory at once.
	/// </summary>
	public string decryptData(string toDecrypt)
	{
		// The key bytes are the UTF-8 encoding of this literal; Rijndael accepts only 16, 24 or 32
		// byte keys, and assigning any other length to Key throws.
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!"); 
		// Convert.FromBase64String throws a FormatException when the input is not valid Base64.
		byte[] toEncryptArray = Convert.FromBase64String(toDecrypt); 

		// Block size stays at the default 128 bits, which is the AES block size.
		RijndaelManaged rDel = new RijndaelManaged(); 
		rDel.Key = keyArray; 
		// ECB takes no IV, so the key alone decrypts the data and each 16-byte block is decrypted
		// on its own.
		rDel.Mode = CipherMode.ECB; 
		// TransformFinalBlock checks and strips PKCS7 padding; a wrong key or damaged data usually
		// fails there with a CryptographicException.
		rDel.Padding = PaddingMode.PKCS7; 

		ICryptoTransform cTransform = rDel.CreateDecryptor(); 

		// Output is the input length minus the padding; for example 48 cipher bytes whose last
		// block carries 5 padding bytes give 43 plain bytes.
		byte[] resultArray = cTransform.TransformFinalBlock (toEncryptArray, 0, toEncryptArray.Length);
		// The returned text is the XML that Start and DeleteCharacters load with XElement.Load.
		return UTF8Encoding.UTF8.GetString (resultArray);
	}

}
