/*
 * Keeps a set of personality tables as XML text in memory, loaded from Base64 files encrypted with
 * Rijndael (AES) in a per-user working folder, and answers queries and edits against that text.
 * Init must run first: on the first run it creates the folder and copies the encrypted tables from
 * a resource folder, and on every run it reads and decrypts each table into its mytbl field.
 * Queries reparse those strings on each call, mostly through the shared xmlDoc, while edits
 * rewrite the strings and leave disk alone until a save method encrypts and writes them. Stimulus
 * scores come from LookUpStimulus2, which fills facetsInChange and aLength2 with a fixed weighted
 * facet list, and SortItOut or SortItOutSingle, which fold that list into a weighted mean on the
 * fScale of 100. Character and player records are paired by sharing the same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using System.IO;
using System.Xml.Linq;
using System.Xml;
using System.Security.Cryptography;

namespace TaiPE_Lib_SA_v2
{
	/// <summary>
	/// One instance serves the character name passed to Init. Most queries load the shared xmlDoc
	/// field first, so each call replaces the document the previous call loaded, and the mytbl
	/// fields are the only state kept between calls.
	/// </summary>
	class xmlDBInterface
	{
		#region variables

		private System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();

		/// <summary>
		/// Parsed copy of mytblValues used by the bulk edit sequence: SetDocBulk fills it,
		/// ChangeTableValueBulk edits it in place, and SaveDocBulk writes it back into mytblValues.
		/// It stays null until SetDocBulk has run, so the other two depend on that call coming
		/// first.
		/// </summary>
		private XDocument docdocBUlk;

		#region strings

		/// <summary>
		/// Working folder that holds the encrypted copy of every table. Init sets it, and every
		/// later read, write, copy and delete in this class builds its path by appending "/" and a
		/// file name to it.
		/// </summary>
		private string filePath;

		/// <summary>
		/// Shared DOM for the XmlDocument-based queries. Each of them calls LoadXml first, which
		/// discards whatever the previous query loaded, so no method relies on its contents across
		/// calls. XmlResolver is null, so loading does not fetch external DTDs or entities.
		/// </summary>
		private XmlDocument xmlDoc = new XmlDocument() { XmlResolver = null };

		/// <summary>
		/// Filled by GetAllPlayerInfo only in the first-run branch of Init, where these IDs decide
		/// which player-values files are copied into the working folder.
		/// </summary>
		private int[] myPlayerIDs;
		private string[] myPlayerNames;
		/// <summary>
		/// ID of the player whose name equals the name passed to Init. It selects the
		/// xmltblPlayerValues file that mytblPlayerValues[0] is read from and saved to, and it is
		/// -1 when no player has that name.
		/// </summary>
		private int myPlayerId;

		//this gets the personality unique ID from the database
		int thisCharId2;


		/// <summary>
		/// Facet names indexed by facet ID. Slot 0 is a filler so IDs 1 to 30 index directly, e.g.
		/// facetNames[13] is Warmth, the same ID that LookUpStimulus2 stores as fNumber for warmth.
		/// GetFacetID searches slots 1 to 30, and GetCharFacets returns this array beside a value
		/// array laid out the same way.
		/// </summary>
		string[] facetNames = new string[] {"placeholder",
				"Fantasy",
				"Aesthetics",
				"Feelings",
				"Actions",
				"Ideas",
				"Values",
				"Competence",
				"Order",
				"Dutifulness",
				"Achievement Striving",
				"Self-Discipline",
				"Deliberation",
				"Warmth",
				"Gregariousness",
				"Assertiveness",
				"Activity",
				"Excitement Seeking",
				"Positive Emotions",
				"Trust",
				"Straightforwardness",
				"Altruism",
				"Compliance",
				"Modesty",
				"Tender-Mindedness",
				"Anxiety",
				"Angry Hostility",
				"Depression",
				"Self-Consciousness",
				"Impulsiveness",
				"Vulnerability"
				};

		/// <summary>
		/// Each mytbl field holds its table as decrypted XML text between Init and a save. The save
		/// methods encrypt the fields in place, so a field holds Base64 ciphertext until it is
		/// decrypted again or read back from disk.
		/// </summary>
		string mytblTypesAndFacets;
		string mytblCharacter;
		string mytblPresetNames;
		string mytblValues;
		string mytblPresetValues;
		string mytblResponseTypes;
		string mytblPlayers;
		/// <summary>
		/// After Init this array has one slot holding the values table of player myPlayerId. Every
		/// player-values method in this class reads and writes slot 0 only.
		/// </summary>
		string[] mytblPlayerValues;

		string responseType;

		#endregion

		#region objects

		//this one to get info stimulus TypesAndFacets
		FacetObjects[] facetObject;
		/// <summary>
		/// Written by LookUpStimulus2 and read by SortItOut and SortItOutSingle: the facets feeding
		/// the current stimulus, with their current values, weights and polarity. Each case
		/// allocates exactly aLength2 entries, so its length and aLength2 always agree after a
		/// matched call.
		/// </summary>
		FacetObjects[] facetsInChange;

		#endregion

		#region ints

		int aLength;
		/// <summary>
		/// Entry count of facetsInChange. Each case of LookUpStimulus2 sets it together with that
		/// array, and the scoring loops run for exactly this many entries.
		/// </summary>
		int aLength2;

		#endregion

		#region bools

		bool flagNoResult = false;

		#endregion

		#region floats

		float posFacetChange;
		float negFacetChange;
		float sumPosCorMods;
		float sumPosFTimesCM;
		float sumNegCorMods;
		float sumNegFTimesCM;

		float[] originalFacetValues = new float[30];

		#endregion

		#endregion

		#region constants

		/// <summary>
		/// Weights stored in fCorrelationModifier. A facet's share of a stimulus score is
		/// proportional to its weight, so a wHigh facet counts twice as much as a wMod one and a
		/// wModHigh facet counts one and a half times as much.
		/// </summary>
		const float wMod = 0.5f;
		const float wModHigh = 0.75f;
		const float wHigh = 1f;

		/// <summary>
		/// Top of the facet scale. A facet with negative polarity contributes fScale minus its
		/// value, so a value of 20 counts as 80 in the weighted mean.
		/// </summary>
		const float fScale = 100f;

		/// <summary>
		/// Elasticity levels that LookUpStimulus2 stores in fElasticity, ranging from 1 down to
		/// 0.15.
		/// </summary>
		const float elastH = 1f;
		const float elastMH = 0.65f;
		const float elastM = 0.5f;
		const float elastL = 0.15f;

		#endregion

		#region Utility

		#region formatting
		/// <summary>
		/// Leaves every table field null. Init must run before any query, edit or save, since all
		/// of them parse or write those fields.
		/// </summary>
		public xmlDBInterface()
		{

		}
		#endregion

		#region set up tables
		/// <summary>
		/// Loads every table for the character named myNameIs. myFirstPathIs overrides the resource
		/// folder used for the first-run copy, mySavePathIs overrides the working folder, and empty
		/// strings select the defaults. Source files are copied byte for byte, so they must already
		/// be encrypted the way decryptData expects. Both the character and the player are looked
		/// up by myNameIs; if either lookup gives -1, the resulting file name such as
		/// xmltblValues-1.xml is normally absent and File.ReadAllText throws FileNotFoundException.
		/// </summary>
		public void Init(string myNameIs, string myFirstPathIs = "", string mySavePathIs = "")
		{
				if(mySavePathIs == string.Empty)
				{
					 // The default working folder sits under the current user's local application
					 // data folder, so each user gets a separate copy of the tables.
					 filePath = Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + "/ExtremeAI/Resources/Tables";
				}
				else
				{
				   filePath = mySavePathIs;
				}
				// The copy from the resource folder runs only when the working folder does not
				// exist yet, which is the first run. Later runs read the working copies, so edits
				// saved there persist and are not overwritten by the resource files.
				if (!Directory.Exists(filePath))
				{


			           if (!Directory.Exists(filePath))
			               Directory.CreateDirectory(filePath);




			   // The default resource folder is ExAIResources/Tables beside the executable, found
			   // through the first command-line argument, which holds the program path.
			   string exePath = Environment.GetCommandLineArgs()[0];
			   string tablePath = Path.GetDirectoryName(exePath) + @"/ExAIResources/Tables";
			   if(myFirstPathIs != string.Empty)
			   	tablePath = myFirstPathIs;

			        // Each table is read as text and written unchanged into the working folder. No
			        // decryption is needed for this copy because the bytes are passed through as
			        // they are.
			        mytblTypesAndFacets = File.ReadAllText(tablePath + "/xmltblTypesAndFacets.xml");
					File.WriteAllText(filePath + "/xmltblTypesAndFacets.xml", mytblTypesAndFacets);

			   mytblCharacter = File.ReadAllText(tablePath + "/xmltblCharacter.xml");
					File.WriteAllText(filePath + "/xmltblCharacter.xml", mytblCharacter);

			   //we need to decrypt now to read the player name
			   mytblCharacter = decryptData(mytblCharacter);

				// The character's ID picks the values file to copy, so on the first run only this
				// character's xmltblValues file reaches the working folder.
				int charID = GetCharacterID(myNameIs);
			   mytblValues = File.ReadAllText(tablePath + "/xmltblValues" + charID + ".xml");
					File.WriteAllText(filePath + "/xmltblValues" + charID + ".xml", mytblValues);



			   mytblPresetNames = File.ReadAllText(tablePath + "/xmltblPresetNames.xml");
					File.WriteAllText(filePath + "/xmltblPresetNames.xml", mytblPresetNames);


			   mytblPresetValues = File.ReadAllText(tablePath + "/xmltblPresetValues.xml");
					File.WriteAllText(filePath + "/xmltblPresetValues.xml", mytblPresetValues);

			   mytblResponseTypes = File.ReadAllText(tablePath + "/xmltblResponseTypes.xml");
					File.WriteAllText(filePath + "/xmltblResponseTypes.xml", mytblResponseTypes);

			   mytblPlayers = File.ReadAllText(tablePath + "/xmltblPlayers.xml");
					File.WriteAllText(filePath + "/xmltblPlayers.xml", mytblPlayers);

			   // The players table is decrypted here so GetAllPlayerInfo can parse it and list
			   // every player ID; one values file per listed player is then copied.
			   mytblPlayers = decryptData(mytblPlayers);

			   GetAllPlayerInfo(ref myPlayerIDs, ref myPlayerNames);

			   mytblPlayerValues = new string[myPlayerIDs.Length];

			   for (int i = 0; i < myPlayerIDs.Length; i++)
			   {
			       // mytblPlayers is reused as the transfer buffer for each player-values file. It
			       // is reloaded from the working copy further down, so the overwritten contents
			       // do not outlast this loop.
			       mytblPlayers = File.ReadAllText(tablePath + "/xmltblPlayerValues" + myPlayerIDs[i] + ".xml");
					File.WriteAllText(filePath + "/xmltblPlayerValues" + myPlayerIDs[i] + ".xml", mytblPlayers);
			   }



			}



					// From here the code runs on every call: each working file is read and
					// decrypted into its field. decryptData throws FormatException on text that is
					// not Base64, so a plain XML file placed in the working folder stops Init.
					mytblTypesAndFacets = File.ReadAllText(filePath + "/xmltblTypesAndFacets.xml");
					mytblTypesAndFacets = decryptData(mytblTypesAndFacets);


					mytblCharacter = File.ReadAllText(filePath + "/xmltblCharacter.xml");
					mytblCharacter = decryptData(mytblCharacter);

					// Kept in a field because SaveTables, SaveTablesAndInit and SaveOnlyCVals
					// later write mytblValues back to the file named with this ID.
					thisCharId2 = GetCharacterID(myNameIs);
					mytblValues = File.ReadAllText(filePath + "/xmltblValues" + thisCharId2 + ".xml");
					mytblValues = decryptData(mytblValues);


					mytblPresetNames = File.ReadAllText(filePath + "/xmltblPresetNames.xml");
					mytblPresetNames = decryptData(mytblPresetNames);

					mytblPresetValues = File.ReadAllText(filePath + "/xmltblPresetValues.xml");
					mytblPresetValues = decryptData(mytblPresetValues);

					mytblResponseTypes = File.ReadAllText(filePath + "/xmltblResponseTypes.xml");
					mytblResponseTypes = decryptData(mytblResponseTypes);

					mytblPlayers = File.ReadAllText(filePath + "/xmltblPlayers.xml");
					mytblPlayers = decryptData(mytblPlayers);

					 // The player record is found by the same name as the character, so a
					 // character without a matching Player entry leaves myPlayerId at -1.
					 myPlayerId = GetPlayerID(myNameIs);
					 // Only the current player's table is kept, in slot 0. This replaces any
					 // larger array sized during the first-run copy.
					 mytblPlayerValues = new string[1];
					 mytblPlayerValues[0] = File.ReadAllText(filePath + "/xmltblPlayerValues" + myPlayerId + ".xml");
					 mytblPlayerValues[0] = decryptData(mytblPlayerValues[0]);
		}

		/// <summary>
		/// Encrypts every table field in place and writes it to its working file. The fields are
		/// left holding ciphertext, so queries and edits that parse them need Init to run again
		/// afterwards; SaveTablesAndInit performs the same writes and then reloads the fields.
		/// </summary>
		public void SaveTables()
		{
					mytblTypesAndFacets = encryptData(mytblTypesAndFacets);
					File.WriteAllText(filePath + "/xmltblTypesAndFacets.xml", mytblTypesAndFacets);


					mytblCharacter = encryptData(mytblCharacter);
					File.WriteAllText(filePath + "/xmltblCharacter.xml", mytblCharacter);


					// mytblValues goes to the per-character file named by thisCharId2, so at this
					// point it must hold that character's table and not the bulk table of all
					// characters.
					mytblValues = encryptData(mytblValues);
					File.WriteAllText(filePath + "/xmltblValues" + thisCharId2 + ".xml", mytblValues);


					mytblPresetNames = encryptData(mytblPresetNames);
					File.WriteAllText(filePath + "/xmltblPresetNames.xml", mytblPresetNames);

					mytblPresetValues = encryptData(mytblPresetValues);
					File.WriteAllText(filePath + "/xmltblPresetValues.xml", mytblPresetValues);

					mytblResponseTypes = encryptData(mytblResponseTypes);
					File.WriteAllText(filePath + "/xmltblResponseTypes.xml", mytblResponseTypes);

					mytblPlayers = encryptData(mytblPlayers);
					File.WriteAllText(filePath + "/xmltblPlayers.xml", mytblPlayers);


					mytblPlayerValues[0] = encryptData(mytblPlayerValues[0]);
					File.WriteAllText(filePath + "/xmltblPlayerValues" + myPlayerId + ".xml", mytblPlayerValues[0]);
		}

		/// <summary>
		/// Builds a fresh per-character values table from myFacets and writes it encrypted as
		/// xmltblValues plus myCharID, without touching mytblValues. myFacets is read at indices 1
		/// to 30, so it needs at least 31 slots with slot 0 ignored; a 30-element array throws
		/// IndexOutOfRangeException when i reaches 30.
		/// </summary>
		public void ConvertValuesTable(float[] myFacets, int myCharID)
		{
			// The text starts as an empty tblValues root and is parsed so that rows can be added
			// through XDocument. The declaration is accepted by the parser, but the ToString call
			// below does not write it back out.
			string xmlString = @"<?xml version='1.0' encoding='UTF-8'?>" + '\n';
			xmlString += @"<tblValues>" + '\n';

			xmlString += @"</tblValues>";
			XDocument doc;

			using (StringReader reader = new StringReader(xmlString))
			{
				doc = XDocument.Load(reader);
			}

			for (int i = 1; i < 31; i++)
			{
				// Each row has the children idChar, idFacet and value in that order and no ID
				// attribute. DoQueryValues and DoQueryValuesNonEditor find columns by position, so
				// they depend on this order.
				XElement personalityValues = new XElement("idValues");
				personalityValues.Add(new XElement("idChar", myCharID));
				personalityValues.Add(new XElement("idFacet", i));
				personalityValues.Add(new XElement("value", myFacets[i]));
				doc.Element("tblValues").Add(personalityValues);
			}

			// ToString yields indented XML without the declaration. It is encrypted before writing
			// so that Init can decrypt it on the next load.
			xmlString = doc.ToString();
			xmlString = encryptData(xmlString);
			File.WriteAllText(filePath + "/xmltblValues" + myCharID + ".xml", xmlString);
	
		}


		/// <summary>
		/// Writes every table exactly as SaveTables does and then reads each working file back and
		/// decrypts it, so the fields end up as plaintext again. The round trip is needed because
		/// encryptData replaces each field with ciphertext. The existing thisCharId2 and myPlayerId
		/// are reused rather than looked up again, so the same per-character and per-player files
		/// are rewritten.
		/// </summary>
		public void SaveTablesAndInit(bool inEditor = false)
		{
					  mytblTypesAndFacets = encryptData(mytblTypesAndFacets);


					 File.WriteAllText(filePath + "/xmltblTypesAndFacets.xml", mytblTypesAndFacets);


					 mytblCharacter = encryptData(mytblCharacter);


					 File.WriteAllText(filePath + "/xmltblCharacter.xml", mytblCharacter);


					mytblValues = encryptData(mytblValues);


					 File.WriteAllText(filePath + "/xmltblValues" + thisCharId2 + ".xml", mytblValues);


					 mytblPresetNames = encryptData(mytblPresetNames);


					 File.WriteAllText(filePath + "/xmltblPresetNames.xml", mytblPresetNames);


					 mytblPresetValues = encryptData(mytblPresetValues);


					 File.WriteAllText(filePath + "/xmltblPresetValues.xml", mytblPresetValues);


					 mytblResponseTypes = encryptData(mytblResponseTypes);


					 File.WriteAllText(filePath + "/xmltblResponseTypes.xml", mytblResponseTypes);


					 mytblPlayers = encryptData(mytblPlayers);


					 File.WriteAllText(filePath + "/xmltblPlayers.xml", mytblPlayers);


					 mytblPlayerValues[0] = encryptData(mytblPlayerValues[0]);


					 File.WriteAllText(filePath + "/xmltblPlayerValues" + myPlayerId + ".xml", mytblPlayerValues[0]);



					// Reload phase: each field is restored to plaintext from the file written just
					// above, so the fields match the disk contents after this call.
					mytblTypesAndFacets = File.ReadAllText(filePath + "/xmltblTypesAndFacets.xml");
					mytblTypesAndFacets = decryptData(mytblTypesAndFacets);


					mytblCharacter = File.ReadAllText(filePath + "/xmltblCharacter.xml");
					mytblCharacter = decryptData(mytblCharacter);

					mytblValues = File.ReadAllText(filePath + "/xmltblValues" + thisCharId2 + ".xml");
					mytblValues = decryptData(mytblValues);


					mytblPresetNames = File.ReadAllText(filePath + "/xmltblPresetNames.xml");
					mytblPresetNames = decryptData(mytblPresetNames);

					mytblPresetValues = File.ReadAllText(filePath + "/xmltblPresetValues.xml");
					mytblPresetValues = decryptData(mytblPresetValues);

					mytblResponseTypes = File.ReadAllText(filePath + "/xmltblResponseTypes.xml");
					mytblResponseTypes = decryptData(mytblResponseTypes);

					mytblPlayers = File.ReadAllText(filePath + "/xmltblPlayers.xml");
					mytblPlayers = decryptData(mytblPlayers);

					mytblPlayerValues[0] = File.ReadAllText(filePath + "/xmltblPlayerValues" + myPlayerId + ".xml");
					mytblPlayerValues[0] = decryptData(mytblPlayerValues[0]);
		}

		#endregion

		#region save and copy tables
		/// <summary>
		/// Writes mytblValues to the shared xmltblValues.xml, whose name carries no character ID
		/// and which ReloadValuesTable reads, and optionally copies it to copyPath. The field is
		/// encrypted for the write and decrypted straight back, so it is plaintext again on return.
		/// Callers such as CreateCharacter load the bulk table into mytblValues before calling this
		/// and restore the per-character table afterwards.
		/// </summary>
		public void SaveBulk(string copyPath = "")
		{
			mytblValues = encryptData(mytblValues);
			File.WriteAllText(filePath + "/xmltblValues.xml", mytblValues);

			// An empty copyPath skips the copy. File.Copy with overwrite set to true replaces any
			// existing file at the target.
			if (copyPath != string.Empty)
			File.Copy(filePath + "/xmltblValues.xml", copyPath + "/xmltblValues.xml", true);

			mytblValues = decryptData(mytblValues);
		}

		/// <summary>
		/// Saves only the current player's table, slot 0, to xmltblPlayerValues plus myPlayerId,
		/// copies it when copyPath is not empty, and decrypts the field back to plaintext. Any
		/// exception from encryption, writing or copying is caught and discarded, so the caller is
		/// not told whether the write happened.
		/// </summary>
		public void SaveOnlyPVals(string copyPath = "")
		{
			try
			{
			 mytblPlayerValues[0] = encryptData(mytblPlayerValues[0]);
			 File.WriteAllText(filePath + "/xmltblPlayerValues" + myPlayerId + ".xml", mytblPlayerValues[0]);

			 if (copyPath != string.Empty)
			 File.Copy(filePath + "/xmltblPlayerValues" + myPlayerId + ".xml", copyPath + "/xmltblPlayerValues" + myPlayerId + ".xml", true);

			 mytblPlayerValues[0] = decryptData(mytblPlayerValues[0]);
		 }
		 catch
		 {

		 }



		}

		/// <summary>
		/// Replaces mytblValues with a table built from myFacets for character thisCharId2 and
		/// saves it encrypted to that character's file; no other character's rows are written into
		/// it. myFacets is read at indices 1 to 30, as in ConvertValuesTable. Exceptions are caught
		/// and discarded, and the log line after the try runs either way.
		/// </summary>
		public void SaveOnlyCVals(float[] myFacets, string copyPath = "")
		{
			try
			{
						  string xmlString = @"<?xml version='1.0' encoding='UTF-8'?>" + '\n';
						  xmlString += @"<tblValues>" + '\n';

						  xmlString += @"</tblValues>";
						  XDocument doc;
						  using (StringReader reader = new StringReader(xmlString))
						  {
								  doc = XDocument.Load(reader);
						  }

						  for (int i = 1; i < 31; i++)
						  {
								  XElement personalityValues = new XElement("idValues");
								  personalityValues.Add(new XElement("idChar", thisCharId2));
								  personalityValues.Add(new XElement("idFacet", i));
								  personalityValues.Add(new XElement("value", myFacets[i]));
								  doc.Element("tblValues").Add(personalityValues);
						  }

						  xmlString = doc.ToString();
						   // The new table becomes the in-memory values table, so later queries
						   // return the new facet values without a reload.
						   mytblValues = xmlString;
						  mytblValues = encryptData(mytblValues);
						  File.WriteAllText(filePath + "/xmltblValues" + thisCharId2 + ".xml", mytblValues);


						  if (copyPath != string.Empty)
						  File.Copy(filePath + "/xmltblValues" + thisCharId2 + ".xml", copyPath + "/xmltblValues" + thisCharId2 + ".xml", true);

						  mytblValues = decryptData(mytblValues);
			}
			catch
			{

			}
			// Logs through Unity at error level after the save attempt, whether or not the save
			// succeeded.
			Debug.LogError("made it to CVals for " + thisCharId2);
		}

		/// <summary>
		/// Copies the working files of the character, player, current player-values, preset and
		/// type tables to copyPath, overwriting existing targets; the values tables are handled by
		/// SaveBulk and SaveOnlyCVals. It copies what is on disk, so in-memory edits not yet saved
		/// are not included. Nothing happens when copyPath is empty.
		/// </summary>
		public void CopyOtherTables(string copyPath = "")
		{


			if (copyPath != string.Empty)
			{
				File.Copy(filePath + "/xmltblCharacter.xml", copyPath + "/xmltblCharacter.xml", true);
				File.Copy(filePath + "/xmltblPlayers.xml", copyPath + "/xmltblPlayers.xml", true);
				
				File.Copy(filePath + "/xmltblPlayerValues" + myPlayerId + ".xml", copyPath + "/xmltblPlayerValues" + myPlayerId + ".xml", true);

				File.Copy(filePath + "/xmltblPresetNames.xml", copyPath + "/xmltblPresetNames.xml", true);
				File.Copy(filePath + "/xmltblPresetValues.xml", copyPath + "/xmltblPresetValues.xml", true);
				File.Copy(filePath + "/xmltblResponseTypes.xml", copyPath + "/xmltblResponseTypes.xml", true);
				File.Copy(filePath + "/xmltblTypesAndFacets.xml", copyPath + "/xmltblTypesAndFacets.xml", true);
			}
		}
		#endregion

		#region Queries
		/// <summary>
		/// Scans every Character element of mytblCharacter for a Name attribute equal to charName
		/// and returns its ID attribute, or -1 when none matches. The loop does not stop at the
		/// first match, so if two characters share a name the last one in document order wins. The
		/// comparison is exact and case-sensitive.
		/// </summary>
		public int GetCharacterID(string charName)
		{
				int retValue = -1;

				xmlDoc.LoadXml(mytblCharacter);
				XmlNodeList characterNode = xmlDoc.GetElementsByTagName("Character");

				foreach (XmlNode childrenNode in characterNode)
				{
						if (childrenNode.Attributes.GetNamedItem("Name").Value == charName)
						{

								retValue = Convert.ToInt32(childrenNode.Attributes.GetNamedItem("ID").Value);
						}
				}

				return retValue;
		}
		/// <summary>
		/// The same scan over the Player elements of mytblPlayers, comparing charName with each
		/// Name attribute: exact match, last match wins, and -1 when nothing matches.
		/// </summary>
		public int GetPlayerID(string charName)
		{
				int retValue = -1;

				xmlDoc.LoadXml(mytblPlayers);
				XmlNodeList characterNode = xmlDoc.GetElementsByTagName("Player");

				foreach (XmlNode childrenNode in characterNode)
				{
						if (childrenNode.Attributes.GetNamedItem("Name").Value == charName)
						{

								retValue = Convert.ToInt32(childrenNode.Attributes.GetNamedItem("ID").Value);
						}
				}

				return retValue;
		}

		/// <summary>
		/// Returns the value in the first row of mytblValues whose first child is named idColName
		/// with text idNum and whose second child is named idColName2 with text idNum2, or -1 when
		/// no row matches. Columns are taken by position, and the third child is parsed as the
		/// value, so rows must keep the order idChar, idFacet, value. For example, LookUpStimulus2
		/// passes idChar 4 and idFacet 13 to get character 4's Warmth.
		/// </summary>
		public float DoQueryValues(string tblName, string idColName, int idNum, string idColName2, int idNum2, string returnColName)
		{
				float retValue = -1f;


				xmlDoc.LoadXml(mytblValues);
				XmlNodeList valueNode = xmlDoc.GetElementsByTagName("idValues");

				foreach (XmlNode childrenNode in valueNode)
				{
						// Matching compares text, so idNum 13 matches only the exact text "13",
						// not " 13" or "013".
						if (childrenNode.ChildNodes.Item(0).Name == idColName && childrenNode.ChildNodes.Item(0).InnerText == idNum.ToString() && childrenNode.ChildNodes.Item(1).Name == idColName2 && childrenNode.ChildNodes.Item(1).InnerText == idNum2.ToString())
						{

								retValue = Convert.ToSingle(childrenNode.ChildNodes.Item(2).InnerText);
								break;
						}
				}

				return retValue;
		}

		/// <summary>
		/// Copies the value of every idValues row in mytblValues, in document order, into a 30-slot
		/// array returned through facetValues. Rows are not filtered by character or facet, so slot
		/// k is simply the k-th row; with a table built by ConvertValuesTable, slot 0 holds facet
		/// 1. More than 30 rows throws IndexOutOfRangeException, and fewer leave the remaining
		/// slots at 0.
		/// </summary>
		public void DoQueryValues(string tblName, string idColName, int idNum, string idColName2, ref float[] facetValues)
		{
				float[] retValue = new float[30];



				XElement myValues;

				using (StringReader reader = new StringReader(mytblValues))
				{
						myValues = XElement.Load(reader);
				}


				var xelements = from Values in myValues.Descendants("idValues") select Values;
				int counter = 0;

				foreach (var variable in xelements)
				{
						retValue[counter] = float.Parse(variable.Element("value").Value);
						// Each value is also written to the Unity console at error level.
						Debug.LogError("facet " + counter + " value is " + retValue[counter]);
						counter++;
				}


				facetValues = retValue;
		}

		/// <summary>
		/// Replaces mytblValues with the decrypted bulk file xmltblValues.xml, which holds rows for
		/// all characters. Whatever per-character table the field held is dropped, so callers keep
		/// a copy first when they need it back.
		/// </summary>
		public void ReloadValuesTable()
		{
					mytblValues = File.ReadAllText(filePath + "/xmltblValues.xml");
					mytblValues = decryptData(mytblValues);
		}

		/// <summary>
		/// Sets the value of every row in mytblValues whose idChar and idFacet texts equal the
		/// given IDs, then reserialises the whole table into mytblValues. No matching row means no
		/// change and no error. The change stays in memory until a save method writes it to disk.
		/// </summary>
		public void ChangeTableValue(int idChar, int idFacet, float newValue)
		{
		   XDocument myDocDoc;

				using (StringReader reader = new StringReader(mytblValues))
				{
						myDocDoc = XDocument.Load(reader);
				}


				var xelements = from character in myDocDoc.Descendants("idValues")
												where (string)character.Element("idChar") == idChar.ToString()
												&& (string)character.Element("idFacet") == idFacet.ToString()
												select character;


				foreach (var variable in xelements)
				{
						// Every matching row is updated, so duplicate rows for the same character
						// and facet end up holding the same value.
						variable.Element("value").SetValue(newValue.ToString());

				}


				// Reserialising drops the XML declaration, because XDocument.ToString does not
				// include it.
				mytblValues = myDocDoc.ToString();
		}

		/// <summary>
		/// First step of a bulk edit: parses mytblValues once into docdocBUlk, so that many
		/// ChangeTableValueBulk calls can edit one document without reparsing the text each time.
		/// Edits made directly to mytblValues after this call are overwritten when SaveDocBulk
		/// runs.
		/// </summary>
		public void SetDocBulk()
		{
				using (StringReader reader = new StringReader(mytblValues))
				{
						docdocBUlk = XDocument.Load(reader);
				}

				UnityEngine.Debug.LogError("Strangely in SetDocBulk");
		}

		/// <summary>
		/// For each index i from 1 to myValues.Length - 1, sets every docdocBUlk row with idChar
		/// equal to myID and idFacet equal to i to myValues[i]. Slot 0 is skipped, so myValues uses
		/// the same 1-based layout as ConvertValuesTable, and a 31-element array covers facets 1 to
		/// 30. Nothing reaches mytblValues until SaveDocBulk.
		/// </summary>
		public void ChangeTableValueBulk(clsValueInfo oneToChange)
		{


				for (int i = 1; i < oneToChange.myValues.Length; i++)
				{
						// The query is rebuilt for each facet, so each index scans the whole
						// table; 30 facets mean 30 full scans of the document.
						var xelements = from character in docdocBUlk.Descendants("idValues")
																where (string)character.Element("idChar").Value == oneToChange.myID.ToString()
																&& (string)character.Element("idFacet").Value == i.ToString()
																select character;


						foreach (var variable in xelements)
						{
								variable.Element("value").Value = oneToChange.myValues[i].ToString();

						}
				}

				UnityEngine.Debug.LogError("strangely in save value bulk. ");
		}

		/// <summary>
		/// Last step of a bulk edit: writes docdocBUlk back into mytblValues as text. The result
		/// reaches disk only when a save method is called afterwards.
		/// </summary>
		public void SaveDocBulk()
		{
				mytblValues = docdocBUlk.ToString();
				UnityEngine.Debug.LogError("Strangely in SaveDocBulk");
		}

		/// <summary>
		/// Sets plyrValue on every row of the current player table, slot 0, whose idPlayer and
		/// idFacet texts match. When no row matches, a new idPlayerValues row is appended instead,
		/// so the first value stored for a player and facet creates its row. idChar plays no part
		/// in the match.
		/// </summary>
		public void ChangePlayerValue(int idChar, int idPlayer, int idFacet, float newValue)
		{
				   XElement myDocDoc;

						using (StringReader reader = new StringReader(mytblPlayerValues[0]))
						{
								myDocDoc = XElement.Load(reader);
						}


						var xelements = from character in myDocDoc.Descendants("idPlayerValues")
														where (string)character.Element("idPlayer") == idPlayer.ToString()
														&& (string)character.Element("idFacet") == idFacet.ToString()
														select character;

						// counter counts the updated rows; a count of zero is the only case that
						// leads to appending a new row.
						int counter = 0;
						foreach (XElement variable in xelements)
						{
								variable.Element("plyrValue").SetValue(newValue.ToString());
								counter++;
						}


						if (counter == 0)
						{
								//player has never been in this personality? Add this player.

								XDocument myDocDoc2;

								// The table is parsed again as an XDocument because
								// Element("tblPlayerValues") on a document returns the root
								// element, while on the XElement root loaded above it would search
								// for a child element of that name.
								using (StringReader reader = new StringReader(mytblPlayerValues[0]))
								{
										myDocDoc2 = XDocument.Load(reader);
								}

								int newIndex = 1;

								try
								{
										// The new ID is the largest existing ID attribute plus
										// one, e.g. rows 1, 2 and 5 give 6. On a table with no
										// rows Max throws, and the catch starts numbering at 1; a
										// row with no ID attribute also throws during the cast and
										// lands in the catch.
										newIndex = myDocDoc2.Descendants("idPlayerValues").Max(x => (int)x.Attribute("ID")) + 1;
								}
								catch
								{
									newIndex = 1;
								}

								XElement personalityPlayerValues = new XElement("idPlayerValues");
								personalityPlayerValues.Add(new XAttribute("ID", newIndex));
								personalityPlayerValues.Add(new XElement("idPlayer", idPlayer));
								personalityPlayerValues.Add(new XElement("idFacet", idFacet));
								personalityPlayerValues.Add(new XElement("plyrValue", newValue));
								myDocDoc2.Element("tblPlayerValues").Add(personalityPlayerValues);

								mytblPlayerValues[0] = myDocDoc2.ToString();
						}
						else
						{

								mytblPlayerValues[0] = myDocDoc.ToString();
						}
		}

		/// <summary>
		/// Returns through the ref parameters two arrays of equal length holding the ID and Name
		/// attributes of every Player in mytblPlayers, in document order. An empty table yields two
		/// empty arrays. Every Player element needs both attributes, and the ID must parse as an
		/// integer.
		/// </summary>
		public void GetAllPlayerInfo(ref int[] playerIDs, ref string[] playerNames)
		{
				int[] retValue = new int[1];
				string[] retNames = new string[1];

				xmlDoc.LoadXml(mytblPlayers);
				XmlNodeList playerNode = xmlDoc.GetElementsByTagName("Player");


				int numPlayers = playerNode.Count;
				int[] retValue2 = new int[numPlayers];
				string[] retNames2 = new string[numPlayers];


				int counter2 = 0;
				foreach (XmlNode childrenNode in playerNode)
				{
						retValue2[counter2] = Convert.ToInt32(childrenNode.Attributes.GetNamedItem("ID").Value);
						retNames2[counter2] = childrenNode.Attributes.GetNamedItem("Name").Value;
						counter2++;
				}


				retValue = retValue2;
				retNames = retNames2;
				playerIDs = retValue;
				playerNames = retNames;
		}


		/// <summary>
		/// Returns 1 and fills three parallel arrays with the facet ID, player ID and value of each
		/// row of the current player table, in document order, when the table has at least one
		/// idPlayerValues row. Returns 0 and leaves the ref arrays unchanged when the table has
		/// none.
		/// </summary>
		public int GetPlayerValues(int tableID, ref int[] idFacet, ref int[] PlayerID, ref float[] value)
		{
				XElement myValues;

				using (StringReader reader = new StringReader(mytblPlayerValues[0]))
				{
						myValues = XElement.Load(reader);
				}

				// Count is computed afresh for each array size, but nothing changes between the
				// calls, so all three arrays get the same length as the row count.
				if (myValues.Descendants("idPlayerValues").Count() > 0)
				{
						int[] retIdFacet = new int[myValues.Descendants("idPlayerValues").Count()];
						int[] retPlayerID = new int[myValues.Descendants("idPlayerValues").Count()];
						float[] retValue = new float[myValues.Descendants("idPlayerValues").Count()];

						// The query walks the rows in document order, so position k in all three
						// output arrays describes the same row.
						var playerNode = from idPlayerValues in myValues.Descendants("idPlayerValues") select idPlayerValues;


						int counter = 0;
						foreach (var variable in playerNode)
						{
								retIdFacet[counter] = Convert.ToInt32(variable.Element("idFacet").Value);
								retPlayerID[counter] = Convert.ToInt32(variable.Element("idPlayer").Value);
								retValue[counter] = Convert.ToSingle(variable.Element("plyrValue").Value);


								counter++;
						}

						idFacet = retIdFacet;
						PlayerID = retPlayerID;
						value = retValue;
						return 1;
				}

				return 0;


		}

		/// <summary>
		/// Adds a Player named pName to mytblPlayers unless one already has that exact name, and
		/// returns true only when it adds one. The new player gets the largest existing ID plus one
		/// and an empty encrypted values file written at once, while the players table itself
		/// changes only in memory until a save. Max throws when the table holds no Player element.
		/// </summary>
		public bool SetPlayerName(string pName)
		{
				bool found = false;
				bool retValue = false;
				XElement myPlayers;

				using (StringReader reader = new StringReader(mytblPlayers))
				{
						myPlayers = XElement.Load(reader);
				}


				var xelements = from Player in myPlayers.Descendants("Player")
												where (string)Player.Attribute("Name") == pName
												select Player;


				// The loop only records whether at least one player already carries the name.
				foreach (XElement variable in xelements)
				{
						found = true;


				}

				if (!found)
				{
						// The new ID follows the largest existing one, e.g. players 1 and 3 give
						// 4, so gaps left by deletions are not filled.
						int newIndex = myPlayers.Descendants("Player").Max(x => (int)x.Attribute("ID")) + 1;

						XDocument myPlayers2;

						using (StringReader reader = new StringReader(mytblPlayers))
						{
								myPlayers2 = XDocument.Load(reader);
						}

						XElement playerValues = new XElement("Player");
						playerValues.Add(new XAttribute("ID", newIndex));

						playerValues.Add(new XAttribute("Name", pName));
						myPlayers2.Element("tblPlayers").Add(playerValues);

						mytblPlayers = myPlayers2.ToString();
						retValue = true;

						// The new values file holds only an empty tblPlayerValues root, which
						// ChangePlayerValue can later append rows to.
						string NewPlayerFile = @"<?xml version='1.0' encoding='utf-8'?><tblPlayerValues></tblPlayerValues>";

						NewPlayerFile = encryptData(NewPlayerFile);
						// Written to disk immediately, so the file exists even if the players
						// table is never saved afterwards.
						File.WriteAllText(filePath + "/xmltblPlayerValues" + newIndex.ToString() + ".xml", NewPlayerFile);
				}

				return retValue;
		}
		#endregion

		#region encryption


		/// <summary>
		/// Encrypts the UTF-8 bytes of toEncrypt with Rijndael at its default 128-bit block size
		/// (AES), ECB mode and PKCS7 padding, and returns Base64 text. The key is the UTF-8 bytes
		/// of a constant string that decryptData must share; changing it in one method makes
		/// existing files unreadable. PKCS7 always pads: a 5-byte input becomes one 16-byte block,
		/// 24 Base64 characters, and a 16-byte input becomes 32 bytes. ECB uses no IV, so the same
		/// text always produces the same output.
		/// </summary>
		public string encryptData(string toEncrypt)
		{
				byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");

				byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);

				RijndaelManaged rDel = new RijndaelManaged();
				rDel.Key = keyArray;
				rDel.Mode = CipherMode.ECB;
				rDel.Padding = PaddingMode.PKCS7;
				ICryptoTransform cTransform = rDel.CreateEncryptor();
				byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0,
					  toEncryptArray.Length);

				return Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}

		/// <summary>
		/// Reverses encryptData: Base64 to bytes, decryption with the same key, ECB mode and PKCS7
		/// padding, then UTF-8 back to a string. Input that is not valid Base64 throws
		/// FormatException, and ciphertext made with another key or mode normally fails the padding
		/// check with a CryptographicException.
		/// </summary>
		public string decryptData(string toDecrypt)
		{
				byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
				byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

				RijndaelManaged rDel = new RijndaelManaged();
				rDel.Key = keyArray;
				rDel.Mode = CipherMode.ECB;
				rDel.Padding = PaddingMode.PKCS7;
				ICryptoTransform cTransform = rDel.CreateDecryptor();
				byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0,
					  toEncryptArray.Length);

				return UTF8Encoding.UTF8.GetString(resultArray);
		}

		#endregion

		#region Character Table

		/// <summary>
		/// Treats any positive charID as found: unless usePreset is set, it scores every response
		/// type for that character through SortItOut into barArray and rNameArray, then returns
		/// charID. Zero or negative IDs return -1 and leave both arrays untouched. barArray must
		/// already have at least as many slots as there are response types, because SortItOut
		/// writes into it without allocating. The ID is not checked against the character table.
		/// </summary>
		public int FindCharacter(int charID, ref int[] barArray, ref string[] rNameArray, bool usePreset = false, string presetName = "")
		{


				if (charID > 0)
				{//found
						if (!usePreset)
						{
								SortItOut(charID, ref barArray, ref rNameArray, false);
						}
						return charID;
				}
				else
				{//not found
						charID = -1;
						return charID;
				}



		}

		/// <summary>
		/// Number of idResponseType elements in the response-types table, which is also the minimum
		/// length SortItOut needs in barArray.
		/// </summary>
		public int NumResponseTypes()
		{
				xmlDoc.LoadXml(mytblResponseTypes);
				XmlNodeList myIDsNode = xmlDoc.GetElementsByTagName("idResponseType");

				return myIDsNode.Count;
		}

		/// <summary>
		/// Returns 1 if some idResponseType's first child has text exactly equal to attributeName,
		/// otherwise 0; this is the same test SortItOutSingle applies before scoring.
		/// </summary>
		public int NameSingleResponseType(string attributeName)
		{
				xmlDoc.LoadXml(mytblResponseTypes);
				XmlNodeList myIDsNode = xmlDoc.GetElementsByTagName("idResponseType");


				int matchFound = 0;

				foreach (XmlNode childrenNode in myIDsNode)
				{

						if (attributeName == childrenNode.ChildNodes.Item(0).InnerText)
						{
								matchFound = 1;
								break;
						}
				}



				return matchFound;
		}

		/// <summary>
		/// Returns the first-child text of every idResponseType in document order. Each element
		/// also needs an integer ID attribute, since it is parsed on the way.
		/// </summary>
		public void NameResponseTypes(ref string[] rNameArray)
		{
				xmlDoc.LoadXml(mytblResponseTypes);
				XmlNodeList myIDsNode = xmlDoc.GetElementsByTagName("idResponseType");

				int numRTypes = myIDsNode.Count;
				int[] idResponseTypes = new int[numRTypes];
				string[] responseNames = new string[numRTypes];
				int counter2 = 0;

				foreach (XmlNode childrenNode in myIDsNode)
				{
						idResponseTypes[counter2] = Convert.ToInt32(childrenNode.Attributes.GetNamedItem("ID").Value);
						responseNames[counter2] = childrenNode.ChildNodes.Item(0).InnerText;
						counter2++;
				}


				rNameArray = responseNames;
		}

		/// <summary>
		/// Same as the one-argument form, but also returns the ID attributes in a parallel array of
		/// the same order.
		/// </summary>
		public void NameResponseTypes(ref string[] rNameArray, ref int[] rIDArray)
		{
				xmlDoc.LoadXml(mytblResponseTypes);
				XmlNodeList myIDsNode = xmlDoc.GetElementsByTagName("idResponseType");

				int numRTypes = myIDsNode.Count;
				int[] idResponseTypes = new int[numRTypes];
				string[] responseNames = new string[numRTypes];
				int counter2 = 0;

				foreach (XmlNode childrenNode in myIDsNode)
				{
						idResponseTypes[counter2] = Convert.ToInt32(childrenNode.Attributes.GetNamedItem("ID").Value);
						responseNames[counter2] = childrenNode.ChildNodes.Item(0).InnerText;
						counter2++;
				}

				rIDArray = idResponseTypes;
				rNameArray = responseNames;

		}

		/// <summary>
		/// Returns six parallel arrays with one entry per idTypesFacets element in document order:
		/// the ID attribute, then children 0 to 4 taken by position as response type, OCEAN index,
		/// correlation modifier, elasticity and polarity. Reordering the children in the file
		/// shifts every column.
		/// </summary>
		public void NameTypesFacets(ref int[] rIDArray, ref int[] rRType, ref int[] rOCEAN, ref float[] rCorMod, ref float[] rElas, ref bool[] rIsPos)
		{
				xmlDoc.LoadXml(mytblTypesAndFacets);
				XmlNodeList myIDsNode = xmlDoc.GetElementsByTagName("idTypesFacets");

				int numTypesFacets = myIDsNode.Count;

				int[] idTypes = new int[numTypesFacets];
				int[] idResponseTypes = new int[numTypesFacets];
				int[] idOCEAN = new int[numTypesFacets];
				float[] nCorMod = new float[numTypesFacets];
				float[] nElas = new float[numTypesFacets];
				bool[] nIsPos = new bool[numTypesFacets];

				int counter2 = 0;
				foreach (XmlNode childrenNode in myIDsNode)
				{
						idTypes[counter2] = Convert.ToInt32(childrenNode.Attributes.GetNamedItem("ID").Value);
						// Child 0 is read as the response type by position, whatever the child
						// element is named.
						idResponseTypes[counter2] = Convert.ToInt32(childrenNode.ChildNodes.Item(0).InnerText);
						idOCEAN[counter2] = Convert.ToInt32(childrenNode.ChildNodes.Item(1).InnerText);
						nCorMod[counter2] = Convert.ToSingle(childrenNode.ChildNodes.Item(2).InnerText);
						nElas[counter2] = Convert.ToSingle(childrenNode.ChildNodes.Item(3).InnerText);
						// Convert.ToBoolean accepts "True" or "False" in any letter case and
						// throws FormatException on other text such as "1".
						nIsPos[counter2] = Convert.ToBoolean(childrenNode.ChildNodes.Item(4).InnerText);
						counter2++;
				}

				rIDArray = idTypes;
				rRType = idResponseTypes;
				rOCEAN = idOCEAN;
				rCorMod = nCorMod;
				rElas = nElas;
				rIsPos = nIsPos;


		}

		/// <summary>
		/// Computes one integer score per response type for character charFound and stores it in
		/// barArray at that type's position. For each name it calls LookUpStimulus2, takes the
		/// weighted mean of the facet values with negative-polarity facets flipped to fScale minus
		/// the value, and truncates it. For kind: warmth 80, feelings 60, trust 50, altruism 70 and
		/// angry hostility 20 (flipped to 80) give v = 80+30+25+70+80 = 285, d = 4, ea = 71.25,
		/// stored as 71.
		/// </summary>
		public void SortItOut(int charFound, ref int[] barArray, ref string[] rNameArray, bool setPreset = false)
		{
				xmlDoc.LoadXml(mytblResponseTypes);
				XmlNodeList myIDsNode = xmlDoc.GetElementsByTagName("idResponseType");

				int numRTypes = myIDsNode.Count;
				int[] idResponseTypes = new int[numRTypes];
				string[] responseNames = new string[numRTypes];
				int counter2 = 0;

				foreach (XmlNode childrenNode in myIDsNode)
				{
						idResponseTypes[counter2] = Convert.ToInt32(childrenNode.Attributes.GetNamedItem("ID").Value);
						responseNames[counter2] = childrenNode.ChildNodes.Item(0).InnerText;
						counter2++;
				}

				for (int i = 0; i < idResponseTypes.Length; i++)
				{
						float v = 0;
						float d = 0;

						// With setPreset true no lookup happens, so every response type is scored
						// from whatever facetsInChange the last LookUpStimulus2 call left, and
						// every slot gets the same score.
						if (!setPreset)
						{
								// A name with no case in LookUpStimulus2 leaves facetsInChange and
								// aLength2 as the previous call set them, so that name receives
								// the previous stimulus's score.
								LookUpStimulus2(charFound, responseNames[i], false, true);
						}

						int myOption = aLength2;


						for (int k = 0; k < myOption; k++)
						{


								// Positive polarity: a facet value of 80 with weight 1 adds 80 to
								// v.
								if (facetsInChange[k].fPosNeg)
								{
										v += (facetsInChange[k].fValue * facetsInChange[k].fCorrelationModifier);
								}
								else
								{
										// Negative polarity: a facet value of 20 with weight 0.5
										// adds (100 - 20) × 0.5 = 40 to v.
										v += ((fScale - facetsInChange[k].fValue) * facetsInChange[k].fCorrelationModifier);
								}

								d += facetsInChange[k].fCorrelationModifier;
						}




						// Dividing by the weight sum keeps ea on the facet scale: when every facet
						// value lies between 0 and fScale, the mean also lies between 0 and 100.
						float ea = v / d;


						// The cast truncates toward zero, so 71.9 becomes 71.
						barArray[i] = (int)(ea);

						// rNameArray receives the same names array on every pass, and its order
						// matches the order of barArray.
						rNameArray = responseNames;
				}

		}


		/// <summary>
		/// Scores one response type for charID through SortItOutSingle. Returns -1 for a charID of
		/// zero or less; otherwise it returns whatever SortItOutSingle returns, including -2 for an
		/// unknown response type.
		/// </summary>
		public int FindCharacterSingle(int charID, string attributeName)
		{
				int returnValue = -1;

				if (charID > 0)
				{
						returnValue = SortItOutSingle(charID, attributeName);
						return returnValue;
				}
				else
				{
						returnValue = -1;
						return returnValue;
				}



		}

		/// <summary>
		/// Returns -2 when attributeName is not the first-child text of any idResponseType;
		/// otherwise it runs LookUpStimulus2 for the name and returns the truncated weighted mean
		/// described for SortItOut. Both branches assign retValue, so the initial -4 is never
		/// returned. For ambitious, whose only facet is achievement striving at weight 1, a value
		/// of 64 returns 64.
		/// </summary>
		public int SortItOutSingle(int charFound, string attributeName)
		{

				//All error codes are negative, -4
				int retValue = -4;

				xmlDoc.LoadXml(mytblResponseTypes);
				XmlNodeList myIDsNode = xmlDoc.GetElementsByTagName("idResponseType");

				int matchFound = 0;

				foreach (XmlNode childrenNode in myIDsNode)
				{

						// The first matching response type ends the search; only existence matters
						// here, not position.
						if (attributeName == childrenNode.ChildNodes.Item(0).InnerText)
						{
								matchFound = 1;
								break;
						}
				}

				if (matchFound == 1)
				{
						float v = 0;
						float d = 0;

						// The name passed the table check, but it still needs a matching case in
						// LookUpStimulus2 for facetsInChange to be refreshed for it.
						LookUpStimulus2(charFound, attributeName, false, true);

						int myOption = aLength2;


						for (int k = 0; k < myOption; k++)
						{


								if (facetsInChange[k].fPosNeg)
								{
										v += (facetsInChange[k].fValue * facetsInChange[k].fCorrelationModifier);
								}
								else
								{
										v += ((fScale - facetsInChange[k].fValue) * facetsInChange[k].fCorrelationModifier);
								}

								d += facetsInChange[k].fCorrelationModifier;
						}



						float ea = v / d;



						// Truncates toward zero, as in SortItOut: 66.67 becomes 66.
						retValue = (int)(ea);
				}
				else
				{
						//No attribute found
						retValue = -2;
				}





				return retValue;

		}

		/// <summary>
		/// Returns facetNames and a 31-slot value array laid out the same way: slot 0 is 0 to line
		/// up with the filler name, and slots 1 to 30 hold the character's facet values from
		/// mytblValues. Each slot is a separate DoQueryValuesNonEditor call that reparses the whole
		/// table, and a row missing from mytblValues or an unknown name gives -1 in that slot.
		/// </summary>
		public void GetCharFacets(string charName, ref string[] charFacetNames, ref float[] charFacets)
		{

				float[] tempFacets = new float[31];

				int charCharID = GetCharacterID(charName);

				for (int i = 0; i < tempFacets.Length; i++)
				{
						if (i == 0)
						{
								tempFacets[i] = 0;
						}
						else
						{
								tempFacets[i] = DoQueryValuesNonEditor(charCharID, i);
						}
				}

				// The caller receives the shared facetNames array itself, so writing into it
				// changes the names every later call in this instance sees.
				charFacetNames = facetNames;
				charFacets = tempFacets;
		}

		/// <summary>
		/// Exact, case-sensitive search of facetNames slots 1 to 30; returns the slot, which is the
		/// facet ID, or -1. For example "Warmth" gives 13 while "warmth" gives -1.
		/// </summary>
		int GetFacetID(string facetName)
		{
				int retValue = -1;


				for (int i = 1; i < 31; i++)
				{
						if (facetName == facetNames[i])
						{
								retValue = i;
								break;
						}
				}

				return retValue;
		}

		/// <summary>
		/// Looks up the character and facet IDs by name and returns that one value from
		/// mytblValues. An unknown name produces the ID -1, which DoQueryValuesNonEditor normally
		/// finds no row for, so the result is -1 rather than 0.
		/// </summary>
		public float GetOneCharFacet(string charName, string facetName)
		{
				float retValue = 0f;

				int charCharID = GetCharacterID(charName);
				int charFacetID = GetFacetID(facetName);

				retValue = DoQueryValuesNonEditor(charCharID, charFacetID);

				return retValue;
		}

		/// <summary>
		/// The same positional lookup as the six-argument DoQueryValues with the column names fixed
		/// to idChar and idFacet: returns the third child of the first matching row as a float, or
		/// -1 when nothing matches.
		/// </summary>
		public float DoQueryValuesNonEditor(int idNum, int idNum2)
		{
				float retValue = -1f;

				xmlDoc.LoadXml(mytblValues);
				XmlNodeList valueNode = xmlDoc.GetElementsByTagName("idValues");

				foreach (XmlNode childrenNode in valueNode)
				{
						if (childrenNode.ChildNodes.Item(0).Name == "idChar" && childrenNode.ChildNodes.Item(0).InnerText == idNum.ToString() && childrenNode.ChildNodes.Item(1).Name == "idFacet" && childrenNode.ChildNodes.Item(1).InnerText == idNum2.ToString())
						{

								retValue = Convert.ToSingle(childrenNode.ChildNodes.Item(2).InnerText);
								break;
						}
				}

				return retValue;
		}

		#endregion

		#region Player Table

		/// <summary>
		/// Like GetPlayerValues but with names in place of IDs: for each row of the current player
		/// table it returns the player's name from mytblPlayers, the facet name from facetNames and
		/// the value, and returns the row count. It returns 0 and leaves the ref arrays untouched
		/// when there are no rows. A player ID absent from mytblPlayers gives an empty name, and
		/// idFacet must lie between 0 and 30 because it indexes facetNames directly.
		/// </summary>
		public int GetPlayerValuesNE(int playerID, ref string[] playerNames, ref string[] vsFacetNames, ref float[] facetValues)
		{
				XElement myValues;

				using (StringReader reader = new StringReader(mytblPlayerValues[0]))
				{
						myValues = XElement.Load(reader);
				}

				if (myValues.Descendants("idPlayerValues").Count() > 0)
				{
						int[] retIdFacet = new int[myValues.Descendants("idPlayerValues").Count()];
						int[] retPlayerID = new int[myValues.Descendants("idPlayerValues").Count()];
						float[] retValue = new float[myValues.Descendants("idPlayerValues").Count()];

						var playerNode = from idPlayerValues in myValues.Descendants("idPlayerValues") select idPlayerValues;


						int counter = 0;
						foreach (var variable in playerNode)
						{
								retIdFacet[counter] = Convert.ToInt32(variable.Element("idFacet").Value);
								retPlayerID[counter] = Convert.ToInt32(variable.Element("idPlayer").Value);
								retValue[counter] = Convert.ToSingle(variable.Element("plyrValue").Value);


								counter++;
						}

						// The output arrays are sized by counter, which equals the row count after
						// the loop above.
						string[] retPNames = new string[counter];
						string[] retFNames = new string[counter];
						float[] retFValues = new float[counter];
						for (int i = 0; i < counter; i++)
						{
								// The players table is parsed once per row, so n rows mean n
								// parses of the same text.
								xmlDoc.LoadXml(mytblPlayers);
								XmlNodeList playerNode2 = xmlDoc.GetElementsByTagName("Player");

								string retPlayerName = string.Empty;

								foreach (XmlNode childrenNode in playerNode2)
								{

										// No break, so if two players share an ID the last one's
										// name is used.
										if (childrenNode.Attributes.GetNamedItem("ID").Value == retPlayerID[i].ToString())
										{
												retPlayerName = childrenNode.Attributes.GetNamedItem("Name").Value;
										}
								}

								retPNames[i] = retPlayerName;

								// facetNames[0] is the filler, so a row with idFacet 0 shows that
								// filler name.
								retFNames[i] = facetNames[retIdFacet[i]];

								retFValues[i] = retValue[i];
						}

						playerNames = retPNames;
						vsFacetNames = retFNames;
						facetValues = retFValues;

						return counter;
				}

				return 0;


		}

		/// <summary>
		/// Returns plyrValue from the first row of the current player table that matches the player
		/// ID found for playerName and the facet ID found for facetName. Unlike the character
		/// lookups it returns 0, not -1, when nothing matches, so a stored 0 and a miss look the
		/// same to the caller.
		/// </summary>
		public float GetOnePlayerValueNE(int playerID, string playerName, string facetName)
		{
				int plyrID = GetPlayerID(playerName);
				int facID = GetFacetID(facetName);

				float retValue = 0f;

				XElement myValues;

				using (StringReader reader = new StringReader(mytblPlayerValues[0]))
				{
						myValues = XElement.Load(reader);
				}

				if (myValues.Descendants("idPlayerValues").Count() > 0)
				{
						var playerNode = from idPlayerValues in myValues.Descendants("idPlayerValues") select idPlayerValues;

						foreach (var variable in playerNode)
						{
								// Rows are parsed until the first match; any non-integer idPlayer
								// or idFacet text met before it throws FormatException.
								if (plyrID == Convert.ToInt32(variable.Element("idPlayer").Value) && facID == Convert.ToInt32(variable.Element("idFacet").Value))
								{
										retValue = Convert.ToSingle(variable.Element("plyrValue").Value);
										break;
								}
						}

				}

				return retValue;
		}

		#endregion

		#region Stimulus Table

		/// <summary>
		/// Maps a stimulus name to a fixed facet list and loads each facet's current value for
		/// character PersonalityNumber from mytblValues. Each case sets aLength2, allocates
		/// facetsInChange with that many new FacetObjects, and fills a short name, a facet ID
		/// (fNumber, an index into facetNames), the value from DoQueryValues (-1 if missing), a
		/// weight, an elasticity and a polarity. Polarity true means a high facet raises the score;
		/// false means fScale minus the value is used. Matching is exact and case-sensitive, and
		/// each value costs one full parse of mytblValues.
		/// </summary>
		public void LookUpStimulus2(int PersonalityNumber, string stimulus, bool noChange = false, bool posChange = true)
		{
				switch (stimulus)
				{
						#region kind
						// Five facets with weight sum 1 + 0.5 + 0.5 + 1 + 1 = 4; only angry
						// hostility counts inversely.
						case ("kind"):
								aLength2 = 5;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "warmth";
								facetsInChange[0].fNumber = 13;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 13, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "feelings";
								facetsInChange[1].fNumber = 3;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 3, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "trust";
								facetsInChange[2].fNumber = 19;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 19, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastMH;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "altruism";
								facetsInChange[3].fNumber = 21;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 21, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastMH;
								facetsInChange[3].fPosNeg = true;
								facetsInChange[4].fName = "angryhost";
								facetsInChange[4].fNumber = 26;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 26, "value");
								facetsInChange[4].fCorrelationModifier = wHigh;
								facetsInChange[4].fElasticity = elastM;
								facetsInChange[4].fPosNeg = false;
								break;
						#endregion
						#region gregarious
						// Seven facets with weight sum 5; anxiety, self-consciousness and
						// depression count inversely, so anxiety 70 contributes (100 - 70) × 0.5 =
						// 15.
						case ("gregarious"):
								aLength2 = 7;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "warmth";
								facetsInChange[0].fNumber = 13;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 13, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "anxiety";
								facetsInChange[1].fNumber = 25;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 25, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = false;
								facetsInChange[2].fName = "scons";
								facetsInChange[2].fNumber = 28;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 28, "value");
								facetsInChange[2].fCorrelationModifier = wModHigh;
								facetsInChange[2].fElasticity = elastM;
								facetsInChange[2].fPosNeg = false;
								facetsInChange[3].fName = "assert";
								facetsInChange[3].fNumber = 15;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[3].fCorrelationModifier = wModHigh;
								facetsInChange[3].fElasticity = elastL;
								facetsInChange[3].fPosNeg = true;
								facetsInChange[4].fName = "depression";
								facetsInChange[4].fNumber = 27;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 27, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastM;
								facetsInChange[4].fPosNeg = false;
								facetsInChange[5].fName = "pos-emo";
								facetsInChange[5].fNumber = 18;
								facetsInChange[5].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 18, "value");
								facetsInChange[5].fCorrelationModifier = wMod;
								facetsInChange[5].fElasticity = elastL;
								facetsInChange[5].fPosNeg = true;
								facetsInChange[6].fName = "greg";
								facetsInChange[6].fNumber = 14;
								facetsInChange[6].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 14, "value");
								facetsInChange[6].fCorrelationModifier = wHigh;
								facetsInChange[6].fElasticity = elastH;
								facetsInChange[6].fPosNeg = true;
								break;
						#endregion
						#region annoying
						// Seven facets with weight sum 5; warmth, anxiety and gregariousness count
						// inversely, while self-consciousness and angry hostility raise the score.
						case ("annoying"):
								aLength2 = 7;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "warmth";
								facetsInChange[0].fNumber = 13;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 13, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = false;
								facetsInChange[1].fName = "anxiety";
								facetsInChange[1].fNumber = 25;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 25, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = false;
								facetsInChange[2].fName = "scons";
								facetsInChange[2].fNumber = 28;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 28, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastM;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "assert";
								facetsInChange[3].fNumber = 15;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastL;
								facetsInChange[3].fPosNeg = true;
								facetsInChange[4].fName = "angryhost";
								facetsInChange[4].fNumber = 26;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 26, "value");
								facetsInChange[4].fCorrelationModifier = wHigh;
								facetsInChange[4].fElasticity = elastM;
								facetsInChange[4].fPosNeg = true;
								facetsInChange[5].fName = "straightfwd";
								facetsInChange[5].fNumber = 20;
								facetsInChange[5].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 20, "value");
								facetsInChange[5].fCorrelationModifier = wMod;
								facetsInChange[5].fElasticity = elastMH;
								facetsInChange[5].fPosNeg = true;
								facetsInChange[6].fName = "greg";
								facetsInChange[6].fNumber = 14;
								facetsInChange[6].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 14, "value");
								facetsInChange[6].fCorrelationModifier = wMod;
								facetsInChange[6].fElasticity = elastH;
								facetsInChange[6].fPosNeg = false;
								break;
						#endregion
						#region intimidating
						// The longest list, ten facets with weight sum 7; warmth, anxiety,
						// depression, vulnerability, gregariousness, trust and compliance count
						// inversely.
						case ("intimidating"):
								aLength2 = 10;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "warmth";
								facetsInChange[0].fNumber = 13;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 13, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = false;
								facetsInChange[1].fName = "anxiety";
								facetsInChange[1].fNumber = 25;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 25, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = false;
								facetsInChange[2].fName = "scons";
								facetsInChange[2].fNumber = 28;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 28, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastM;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "depression";
								facetsInChange[3].fNumber = 27;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 27, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastM;
								facetsInChange[3].fPosNeg = false;
								facetsInChange[4].fName = "angryhost";
								facetsInChange[4].fNumber = 26;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 26, "value");
								facetsInChange[4].fCorrelationModifier = wHigh;
								facetsInChange[4].fElasticity = elastM;
								facetsInChange[4].fPosNeg = true;
								facetsInChange[5].fName = "vulner";
								facetsInChange[5].fNumber = 30;
								facetsInChange[5].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 30, "value");
								facetsInChange[5].fCorrelationModifier = wMod;
								facetsInChange[5].fElasticity = elastM;
								facetsInChange[5].fPosNeg = false;
								facetsInChange[6].fName = "greg";
								facetsInChange[6].fNumber = 14;
								facetsInChange[6].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 14, "value");
								facetsInChange[6].fCorrelationModifier = wMod;
								facetsInChange[6].fElasticity = elastH;
								facetsInChange[6].fPosNeg = false;
								facetsInChange[7].fName = "assert";
								facetsInChange[7].fNumber = 15;
								facetsInChange[7].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[7].fCorrelationModifier = wHigh;
								facetsInChange[7].fElasticity = elastL;
								facetsInChange[7].fPosNeg = true;
								facetsInChange[8].fName = "trust";
								facetsInChange[8].fNumber = 19;
								facetsInChange[8].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 19, "value");
								facetsInChange[8].fCorrelationModifier = wMod;
								facetsInChange[8].fElasticity = elastMH;
								facetsInChange[8].fPosNeg = false;
								facetsInChange[9].fName = "compliance";
								facetsInChange[9].fNumber = 22;
								facetsInChange[9].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 22, "value");
								facetsInChange[9].fCorrelationModifier = wMod;
								facetsInChange[9].fElasticity = elastMH;
								facetsInChange[9].fPosNeg = false;
								break;
						#endregion
						#region sadness
						// Six facets with weight sum 1 + 1 + 0.5 + 0.5 + 0.5 + 0.5 = 4;
						// depression, impulsiveness and vulnerability raise the score, while
						// activity, positive emotions and feelings lower it.
						case ("sadness"):
								aLength2 = 6;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "depression";
								facetsInChange[0].fNumber = 27;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 27, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "impulsive";
								facetsInChange[1].fNumber = 29;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 29, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "vulner";
								facetsInChange[2].fNumber = 30;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 30, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastM;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "activity";
								facetsInChange[3].fNumber = 16;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 16, "value");
								facetsInChange[3].fCorrelationModifier = wMod;
								facetsInChange[3].fElasticity = elastL;
								facetsInChange[3].fPosNeg = false;
								facetsInChange[4].fName = "pos-emo";
								facetsInChange[4].fNumber = 18;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 18, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastL;
								facetsInChange[4].fPosNeg = false;
								facetsInChange[5].fName = "feelings";
								facetsInChange[5].fNumber = 3;
								facetsInChange[5].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 3, "value");
								facetsInChange[5].fCorrelationModifier = wMod;
								facetsInChange[5].fElasticity = elastM;
								facetsInChange[5].fPosNeg = false;
								break;
						#endregion
						#region happiness
						// Five facets with weight sum 3.5; only angry hostility counts inversely.
						case ("happiness"):
								aLength2 = 5;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "angryhost";
								facetsInChange[0].fNumber = 26;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 26, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = false;
								facetsInChange[1].fName = "greg";
								facetsInChange[1].fNumber = 14;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 14, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastH;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "pos-emo";
								facetsInChange[2].fNumber = 18;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 18, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastL;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "feelings";
								facetsInChange[3].fNumber = 3;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 3, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastM;
								facetsInChange[3].fPosNeg = true;
								facetsInChange[4].fName = "trust";
								facetsInChange[4].fNumber = 19;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 19, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastMH;
								facetsInChange[4].fPosNeg = true;
								break;
						#endregion
						#region anger
						// Seven facets with weight sum 5; warmth, positive emotions, trust and
						// compliance count inversely.
						case ("anger"):
								aLength2 = 7;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "angryhost";
								facetsInChange[0].fNumber = 26;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 26, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "scons";
								facetsInChange[1].fNumber = 28;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 28, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "warmth";
								facetsInChange[2].fNumber = 13;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 13, "value");
								facetsInChange[2].fCorrelationModifier = wHigh;
								facetsInChange[2].fElasticity = elastL;
								facetsInChange[2].fPosNeg = false;
								facetsInChange[3].fName = "assert";
								facetsInChange[3].fNumber = 15;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastH;
								facetsInChange[3].fPosNeg = true;
								facetsInChange[4].fName = "pos-emo";
								facetsInChange[4].fNumber = 18;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 18, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastL;
								facetsInChange[4].fPosNeg = false;
								facetsInChange[5].fName = "trust";
								facetsInChange[5].fNumber = 19;
								facetsInChange[5].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 19, "value");
								facetsInChange[5].fCorrelationModifier = wMod;
								facetsInChange[5].fElasticity = elastMH;
								facetsInChange[5].fPosNeg = false;
								facetsInChange[6].fName = "compliance";
								facetsInChange[6].fNumber = 22;
								facetsInChange[6].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 22, "value");
								facetsInChange[6].fCorrelationModifier = wMod;
								facetsInChange[6].fElasticity = elastMH;
								facetsInChange[6].fPosNeg = false;
								break;
						#endregion
						#region sternness
						// One inverse facet, so the score is 100 minus gregariousness:
						// gregariousness 30 gives 70.
						case ("sternness"):
								aLength2 = 1;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "greg";
								facetsInChange[0].fNumber = 14;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 14, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = false;
								break;
						#endregion
						#region jealousy
						// Both weights are 1, so the score is (vulnerability + 100 - modesty) / 2:
						// vulnerability 60 and modesty 40 give (60 + 60) / 2 = 60.
						case ("jealousy"):
								aLength2 = 2;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "vulner";
								facetsInChange[0].fNumber = 30;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 30, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "modesty";
								facetsInChange[1].fNumber = 23;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 23, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastMH;
								facetsInChange[1].fPosNeg = false;
								break;
						#endregion
						#region anxiety
						// Four facets with weight sum 3, assertiveness inverse: anxiety 80,
						// depression 40, vulnerability 60 and assertiveness 30 give (80 + 20 + 30
						// + 70) / 3 = 66.67, truncated to 66 by the scorers.
						case ("anxiety"):
								aLength2 = 4;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "anxiety";
								facetsInChange[0].fNumber = 25;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 25, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "depression";
								facetsInChange[1].fNumber = 27;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 27, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "vulner";
								facetsInChange[2].fNumber = 30;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 30, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastM;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "assert";
								facetsInChange[3].fNumber = 15;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastH;
								facetsInChange[3].fPosNeg = false;
								break;
						#endregion
						#region impulsive
						// Six facets with weight sum 4.5; order, dutifulness, self-discipline and
						// deliberation count inversely.
						case ("impulsive"):
								aLength2 = 6;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "assert";
								facetsInChange[0].fNumber = 15;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "activity";
								facetsInChange[1].fNumber = 16;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 16, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastL;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "order";
								facetsInChange[2].fNumber = 8;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 8, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastH;
								facetsInChange[2].fPosNeg = false;
								facetsInChange[3].fName = "dutifulness";
								facetsInChange[3].fNumber = 9;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 9, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastH;
								facetsInChange[3].fPosNeg = false;
								facetsInChange[4].fName = "self-discipline";
								facetsInChange[4].fNumber = 11;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 11, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastH;
								facetsInChange[4].fPosNeg = false;
								facetsInChange[5].fName = "deliberation";
								facetsInChange[5].fNumber = 12;
								facetsInChange[5].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 12, "value");
								facetsInChange[5].fCorrelationModifier = wMod;
								facetsInChange[5].fElasticity = elastH;
								facetsInChange[5].fPosNeg = false;
								break;
						#endregion
						#region stubborn
						// Four facets all at weight 0.5, so the score is a plain mean with
						// compliance inverted: 40, 70, 30 and 60 give (40 + 70 + 70 + 60) / 4 =
						// 60.
						case ("stubborn"):
								aLength2 = 4;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "vulner";
								facetsInChange[0].fNumber = 30;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 30, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "assert";
								facetsInChange[1].fNumber = 15;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastH;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "compliance";
								facetsInChange[2].fNumber = 22;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 22, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastMH;
								facetsInChange[2].fPosNeg = false;
								facetsInChange[3].fName = "achievement";
								facetsInChange[3].fNumber = 10;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 10, "value");
								facetsInChange[3].fCorrelationModifier = wMod;
								facetsInChange[3].fElasticity = elastH;
								facetsInChange[3].fPosNeg = true;
								break;
						#endregion
						#region guilt
						// A plain mean of anxiety, depression and self-consciousness, all direct
						// at weight 0.5.
						case ("guilt"):
								aLength2 = 3;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "anxiety";
								facetsInChange[0].fNumber = 25;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 25, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "depression";
								facetsInChange[1].fNumber = 27;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 27, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "scons";
								facetsInChange[2].fNumber = 28;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 28, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastM;
								facetsInChange[2].fPosNeg = true;
								break;
						#endregion
						#region standoffish
						// Every facet counts inversely at weight 0.5, so the score is 100 minus
						// the mean of the six values.
						case ("standoffish"):
								aLength2 = 6;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "warmth";
								facetsInChange[0].fNumber = 13;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 13, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastL;
								facetsInChange[0].fPosNeg = false;
								facetsInChange[1].fName = "greg";
								facetsInChange[1].fNumber = 14;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 14, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastH;
								facetsInChange[1].fPosNeg = false;
								facetsInChange[2].fName = "pos-emo";
								facetsInChange[2].fNumber = 18;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 18, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastL;
								facetsInChange[2].fPosNeg = false;
								facetsInChange[3].fName = "trust";
								facetsInChange[3].fNumber = 19;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 19, "value");
								facetsInChange[3].fCorrelationModifier = wMod;
								facetsInChange[3].fElasticity = elastMH;
								facetsInChange[3].fPosNeg = false;
								facetsInChange[4].fName = "altruism";
								facetsInChange[4].fNumber = 21;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 21, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastMH;
								facetsInChange[4].fPosNeg = false;
								facetsInChange[5].fName = "tender-mind";
								facetsInChange[5].fNumber = 24;
								facetsInChange[5].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 24, "value");
								facetsInChange[5].fCorrelationModifier = wMod;
								facetsInChange[5].fElasticity = elastMH;
								facetsInChange[5].fPosNeg = false;
								break;
						#endregion
						#region reluctance
						// Five facets with weight sum 3; assertiveness and impulsiveness count
						// inversely, and anxiety carries the full weight.
						case ("reluctance"):
								aLength2 = 5;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "assert";
								facetsInChange[0].fNumber = 15;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = false;
								facetsInChange[1].fName = "anxiety";
								facetsInChange[1].fNumber = 25;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 25, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "scons";
								facetsInChange[2].fNumber = 28;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 28, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastM;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "impulsive";
								facetsInChange[3].fNumber = 29;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 29, "value");
								facetsInChange[3].fCorrelationModifier = wMod;
								facetsInChange[3].fElasticity = elastM;
								facetsInChange[3].fPosNeg = false;
								facetsInChange[4].fName = "vulner";
								facetsInChange[4].fNumber = 30;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 30, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastM;
								facetsInChange[4].fPosNeg = true;
								break;

						#endregion
						#region conformity
						// Five facets with weight sum 3.5; feelings and assertiveness count
						// inversely, while compliance and dutifulness carry the full weight.
						case ("conformity"):
								aLength2 = 5;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "feelings";
								facetsInChange[0].fNumber = 3;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 3, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = false;
								facetsInChange[1].fName = "values";
								facetsInChange[1].fNumber = 6;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 6, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "compliance";
								facetsInChange[2].fNumber = 22;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 22, "value");
								facetsInChange[2].fCorrelationModifier = wHigh;
								facetsInChange[2].fElasticity = elastMH;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "dutifulness";
								facetsInChange[3].fNumber = 9;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 9, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastH;
								facetsInChange[3].fPosNeg = true;
								facetsInChange[4].fName = "assert";
								facetsInChange[4].fNumber = 15;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastH;
								facetsInChange[4].fPosNeg = false;
								break;
						#endregion
						#region distrustful
						// Four facets with weight sum 2.5; only self-consciousness raises the
						// score, and trust, at full weight, counts inversely.
						case ("distrustful"):
								aLength2 = 4;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "scons";
								facetsInChange[0].fNumber = 28;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 28, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "trust";
								facetsInChange[1].fNumber = 19;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 19, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastMH;
								facetsInChange[1].fPosNeg = false;
								facetsInChange[2].fName = "altruism";
								facetsInChange[2].fNumber = 21;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 21, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastMH;
								facetsInChange[2].fPosNeg = false;
								facetsInChange[3].fName = "tender-mind";
								facetsInChange[3].fNumber = 24;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 24, "value");
								facetsInChange[3].fCorrelationModifier = wMod;
								facetsInChange[3].fElasticity = elastMH;
								facetsInChange[3].fPosNeg = false;
								break;
						#endregion
						#region deceitfulness
						// Both facets are inverse: straightforwardness 80 and dutifulness 50 give
						// (20 × 1 + 50 × 0.5) / 1.5 = 30.
						case ("deceitfulness"):
								aLength2 = 2;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "straightfwd";
								facetsInChange[0].fNumber = 20;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 20, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastMH;
								facetsInChange[0].fPosNeg = false;
								facetsInChange[1].fName = "dutifulness";
								facetsInChange[1].fNumber = 9;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 9, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastH;
								facetsInChange[1].fPosNeg = false;
								break;
						#endregion
						#region condescension
						// Both facets are inverse with weight sum 1.5, so low modesty counts twice
						// as much as low gregariousness.
						case ("condescension"):
								aLength2 = 2;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "greg";
								facetsInChange[0].fNumber = 14;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 14, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = false;
								facetsInChange[1].fName = "modesty";
								facetsInChange[1].fNumber = 23;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 23, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastMH;
								facetsInChange[1].fPosNeg = false;
								break;
						#endregion
						#region quarrelsome
						// Five facets with weight sum 3.5; gregariousness, warmth and
						// tender-mindedness count inversely.
						case ("quarrelsome"):
								aLength2 = 5;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "angryhost";
								facetsInChange[0].fNumber = 26;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 26, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "impulsive";
								facetsInChange[1].fNumber = 29;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 29, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "greg";
								facetsInChange[2].fNumber = 14;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 14, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastH;
								facetsInChange[2].fPosNeg = false;
								facetsInChange[3].fName = "warmth";
								facetsInChange[3].fNumber = 13;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 13, "value");
								facetsInChange[3].fCorrelationModifier = wMod;
								facetsInChange[3].fElasticity = elastL;
								facetsInChange[3].fPosNeg = false;
								facetsInChange[4].fName = "tender-mind";
								facetsInChange[4].fNumber = 24;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 24, "value");
								facetsInChange[4].fCorrelationModifier = wHigh;
								facetsInChange[4].fElasticity = elastMH;
								facetsInChange[4].fPosNeg = false;
								break;
						#endregion
						#region helpfulness
						// Three direct facets with weight sum 2, altruism at full weight.
						case ("helpfulness"):
								aLength2 = 3;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "altruism";
								facetsInChange[0].fNumber = 21;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 21, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastMH;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "tender-mind";
								facetsInChange[1].fNumber = 24;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 24, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastMH;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "trust";
								facetsInChange[2].fNumber = 19;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 19, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastMH;
								facetsInChange[2].fPosNeg = true;
								break;
						#endregion
						#region selfishness
						// The first two facets of helpfulness with the same weights, both
						// inverted.
						case ("selfishness"):
								aLength2 = 2;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "altruism";
								facetsInChange[0].fNumber = 21;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 21, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastMH;
								facetsInChange[0].fPosNeg = false;
								facetsInChange[1].fName = "tender-mind";
								facetsInChange[1].fNumber = 24;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 24, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastMH;
								facetsInChange[1].fPosNeg = false;
								break;
						#endregion
						#region affectionate
						// Weight sum 1.5: warmth 90 and feelings 60 give (90 + 30) / 1.5 = 80.
						case ("affectionate"):
								aLength2 = 2;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "warmth";
								facetsInChange[0].fNumber = 13;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 13, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastL;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "feelings";
								facetsInChange[1].fNumber = 3;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 3, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								break;
						#endregion
						#region dependability
						// Six facets with weight sum 4.5; fantasy and vulnerability count
						// inversely.
						case ("dependability"):
								aLength2 = 6;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "competence";
								facetsInChange[0].fNumber = 7;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 7, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "dutifulness";
								facetsInChange[1].fNumber = 9;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 9, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastH;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "achievement";
								facetsInChange[2].fNumber = 10;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 10, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastH;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "self-discipline";
								facetsInChange[3].fNumber = 11;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 11, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastH;
								facetsInChange[3].fPosNeg = true;
								facetsInChange[4].fName = "fantasy";
								facetsInChange[4].fNumber = 1;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 1, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastM;
								facetsInChange[4].fPosNeg = false;
								facetsInChange[5].fName = "vulner";
								facetsInChange[5].fNumber = 30;
								facetsInChange[5].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 30, "value");
								facetsInChange[5].fCorrelationModifier = wMod;
								facetsInChange[5].fElasticity = elastM;
								facetsInChange[5].fPosNeg = false;
								break;
						#endregion
						#region efficiency
						// Three direct facets with weight sum 2, achievement striving at full
						// weight.
						case ("efficiency"):
								aLength2 = 3;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "assert";
								facetsInChange[0].fNumber = 15;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "competence";
								facetsInChange[1].fNumber = 7;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 7, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastH;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "achievement";
								facetsInChange[2].fNumber = 10;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 10, "value");
								facetsInChange[2].fCorrelationModifier = wHigh;
								facetsInChange[2].fElasticity = elastH;
								facetsInChange[2].fPosNeg = true;
								break;
						#endregion
						#region moodiness
						// Five facets with weight sum 3; activity, positive emotions and feelings
						// count inversely.
						case ("moodiness"):
								aLength2 = 5;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "angryhost";
								facetsInChange[0].fNumber = 26;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 26, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "depression";
								facetsInChange[1].fNumber = 27;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 27, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "activity";
								facetsInChange[2].fNumber = 16;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 16, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastL;
								facetsInChange[2].fPosNeg = false;
								facetsInChange[3].fName = "pos-emo";
								facetsInChange[3].fNumber = 18;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 18, "value");
								facetsInChange[3].fCorrelationModifier = wMod;
								facetsInChange[3].fElasticity = elastL;
								facetsInChange[3].fPosNeg = false;
								facetsInChange[4].fName = "feelings";
								facetsInChange[4].fNumber = 3;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 3, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastM;
								facetsInChange[4].fPosNeg = false;
								break;
						#endregion
						#region wittiness
						// Both facets at weight 1, so the score is the plain mean of fantasy and
						// ideas.
						case ("wittiness"):
								aLength2 = 2;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "fantasy";
								facetsInChange[0].fNumber = 1;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 1, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "ideas";
								facetsInChange[1].fNumber = 5;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 5, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								break;
						#endregion
						#region excitability
						// Four facets with weight sum 2.5; activity, deliberation and
						// self-discipline count inversely.
						case ("excitability"):
								aLength2 = 4;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "anxiety";
								facetsInChange[0].fNumber = 25;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 25, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "activity";
								facetsInChange[1].fNumber = 16;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 16, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastL;
								facetsInChange[1].fPosNeg = false;
								facetsInChange[2].fName = "deliberation";
								facetsInChange[2].fNumber = 12;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 12, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastH;
								facetsInChange[2].fPosNeg = false;
								facetsInChange[3].fName = "self-discipline";
								facetsInChange[3].fNumber = 11;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 11, "value");
								facetsInChange[3].fCorrelationModifier = wMod;
								facetsInChange[3].fElasticity = elastH;
								facetsInChange[3].fPosNeg = false;
								break;
						#endregion
						#region imaginative
						// A single direct facet, so the score equals the fantasy value.
						case ("imaginative"):
								aLength2 = 1;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "fantasy";
								facetsInChange[0].fNumber = 1;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 1, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								break;
						#endregion
						#region talkative
						// Five facets with weight sum 3; only deliberation counts inversely.
						case ("talkative"):
								aLength2 = 5;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "warmth";
								facetsInChange[0].fNumber = 13;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 13, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastL;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "greg";
								facetsInChange[1].fNumber = 14;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 14, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastH;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "assert";
								facetsInChange[2].fNumber = 15;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastH;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "pos-emo";
								facetsInChange[3].fNumber = 18;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 18, "value");
								facetsInChange[3].fCorrelationModifier = wMod;
								facetsInChange[3].fElasticity = elastL;
								facetsInChange[3].fPosNeg = true;
								facetsInChange[4].fName = "deliberation";
								facetsInChange[4].fNumber = 12;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 12, "value");
								facetsInChange[4].fCorrelationModifier = wMod;
								facetsInChange[4].fElasticity = elastH;
								facetsInChange[4].fPosNeg = false;
								break;
						#endregion
						#region assertiveness
						// Three facets with weight sum 2; vulnerability counts inversely.
						case ("assertiveness"):
								aLength2 = 3;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "vulner";
								facetsInChange[0].fNumber = 30;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 30, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = false;
								facetsInChange[1].fName = "assert";
								facetsInChange[1].fNumber = 15;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 15, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastH;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "activity";
								facetsInChange[2].fNumber = 16;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 16, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastL;
								facetsInChange[2].fPosNeg = true;
								break;
						#endregion
						#region humour
						// Three direct facets with weight sum 2, warmth at full weight.
						case ("humour"):
								aLength2 = 3;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "fantasy";
								facetsInChange[0].fNumber = 1;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 1, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "aesthetics";
								facetsInChange[1].fNumber = 2;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 2, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "warmth";
								facetsInChange[2].fNumber = 13;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 13, "value");
								facetsInChange[2].fCorrelationModifier = wHigh;
								facetsInChange[2].fElasticity = elastL;
								facetsInChange[2].fPosNeg = true;
								break;
						#endregion
						#region intellectual
						// Weight sum 1.5: ideas 70 and values 40 give (70 + 20) / 1.5 = 60.
						case ("intellectual"):
								aLength2 = 2;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "ideas";
								facetsInChange[0].fNumber = 5;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 5, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "values";
								facetsInChange[1].fNumber = 6;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 6, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastM;
								facetsInChange[1].fPosNeg = true;
								break;
						#endregion
						#region demanding
						// Three facets with weight sum 2; modesty counts inversely.
						case ("demanding"):
								aLength2 = 3;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "angryhost";
								facetsInChange[0].fNumber = 26;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 26, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastM;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "modesty";
								facetsInChange[1].fNumber = 23;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 23, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastMH;
								facetsInChange[1].fPosNeg = false;
								facetsInChange[2].fName = "order";
								facetsInChange[2].fNumber = 8;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 8, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastH;
								facetsInChange[2].fPosNeg = true;
								break;
						#endregion
						#region productive
						// Five direct facets with weight sum 3.5; achievement striving and
						// self-discipline carry full weight.
						case ("productive"):
								aLength2 = 5;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "competence";
								facetsInChange[0].fNumber = 7;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 7, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "order";
								facetsInChange[1].fNumber = 8;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 8, "value");
								facetsInChange[1].fCorrelationModifier = wMod;
								facetsInChange[1].fElasticity = elastH;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "dutifulness";
								facetsInChange[2].fNumber = 9;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 9, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastH;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "achievement";
								facetsInChange[3].fNumber = 10;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 10, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastH;
								facetsInChange[3].fPosNeg = true;
								facetsInChange[4].fName = "self-discipline";
								facetsInChange[4].fNumber = 11;
								facetsInChange[4].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 11, "value");
								facetsInChange[4].fCorrelationModifier = wHigh;
								facetsInChange[4].fElasticity = elastH;
								facetsInChange[4].fPosNeg = true;
								break;
						#endregion
						#region ambitious
						// A single direct facet, so the score equals the achievement striving
						// value.
						case ("ambitious"):
								aLength2 = 1;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "achievement";
								facetsInChange[0].fNumber = 10;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 10, "value");
								facetsInChange[0].fCorrelationModifier = wHigh;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = true;
								break;
						#endregion
						#region orderly
						// Four direct facets with weight sum 3; order and self-discipline carry
						// full weight.
						case ("orderly"):
								aLength2 = 4;
								facetsInChange = new FacetObjects[aLength2];
								for (int k = 0; k < facetsInChange.Length; k++)
								{
										facetsInChange[k] = new FacetObjects();
								}
								facetsInChange[0].fName = "competence";
								facetsInChange[0].fNumber = 7;
								facetsInChange[0].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 7, "value");
								facetsInChange[0].fCorrelationModifier = wMod;
								facetsInChange[0].fElasticity = elastH;
								facetsInChange[0].fPosNeg = true;
								facetsInChange[1].fName = "order";
								facetsInChange[1].fNumber = 8;
								facetsInChange[1].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 8, "value");
								facetsInChange[1].fCorrelationModifier = wHigh;
								facetsInChange[1].fElasticity = elastH;
								facetsInChange[1].fPosNeg = true;
								facetsInChange[2].fName = "achievement";
								facetsInChange[2].fNumber = 10;
								facetsInChange[2].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 10, "value");
								facetsInChange[2].fCorrelationModifier = wMod;
								facetsInChange[2].fElasticity = elastH;
								facetsInChange[2].fPosNeg = true;
								facetsInChange[3].fName = "self-discipline";
								facetsInChange[3].fNumber = 11;
								facetsInChange[3].fValue = DoQueryValues("tblValues", "idChar", PersonalityNumber, "idFacet", 11, "value");
								facetsInChange[3].fCorrelationModifier = wHigh;
								facetsInChange[3].fElasticity = elastH;
								facetsInChange[3].fPosNeg = true;
								break;
								#endregion
						}
				}

		/// <summary>
		/// Name attribute of every Character in mytblCharacter, in document order; an empty table
		/// gives an empty array.
		/// </summary>
		public string[] GetCharNames()
		{
				xmlDoc.LoadXml(mytblCharacter);
				XmlNodeList characterNode = xmlDoc.GetElementsByTagName("Character");

				string[] retNames = new string[characterNode.Count];

				int counter2 = 0;
				foreach (XmlNode childrenNode in characterNode)
				{
						retNames[counter2] = childrenNode.Attributes.GetNamedItem("Name").Value;
						counter2++;
				}


				return retNames;
		}

		/// <summary>
		/// Name attribute of every Player in mytblPlayers, in document order; an empty table gives
		/// an empty array.
		/// </summary>
		public string[] GetPlayerNames()
		{
				xmlDoc.LoadXml(mytblPlayers);
				XmlNodeList playerNode = xmlDoc.GetElementsByTagName("Player");

				string[] retNames = new string[playerNode.Count];

				int counter2 = 0;
				foreach (XmlNode childrenNode in playerNode)
				{
						retNames[counter2] = childrenNode.Attributes.GetNamedItem("Name").Value;
						counter2++;
				}


				return retNames;
		}

		/// <summary>
		/// Adds a character with 30 facet values, taken from facetArray or from the preset named
		/// presetName, then adds a player of the same name and saves every table. Returns
		/// "failCharExists" if the name is taken, "failIncorrectFacetNumber" if facetArray does not
		/// hold exactly 30 values, "failNoSuchPreset" for an unknown preset, and otherwise
		/// "success". Each failure returns before any table changes. facetArray is 0-based here:
		/// facetArray[0] is facet 1, Fantasy.
		/// </summary>
		public string CreateCharacter(string characterName, float[] facetArray, bool usePreset = false, string presetName = "")
		{
			   XElement myDocDoc;
			   string ownValues = mytblValues; // the caller's own values, which SaveTablesAndInit writes back

					using (StringReader reader = new StringReader(mytblCharacter))
					{
							myDocDoc = XElement.Load(reader);
					}

					var xelements = from character in myDocDoc.Descendants("Character")
													where (string)character.Attribute("Name") == characterName
													select character;

					// 0 stands for not found, so the name counts as taken only when a matching
					// character has a non-zero ID.
					int charID = 0;
					foreach (XElement variable in xelements)
					{
							charID = Convert.ToInt32(variable.Attribute("ID").Value);
					}


					if (charID != 0)
					{
							return "failCharExists";
					}

				if (!usePreset)
				{		
					if (facetArray.Length != 30)
					return "failIncorrectFacetNumber";



					// The new character ID is the largest existing ID plus one, e.g. IDs 1, 2 and
					// 4 give 5, so gaps are never reused. Max throws when the table holds no
					// Character element.
					int newIndex = myDocDoc.Descendants("Character").Max(x => (int)x.Attribute("ID")) + 1;

					XDocument myDocDoc2;

					// Parsed again as an XDocument so that Element("tblCharacter") finds the root
					// element, which the XElement loaded above could not find by that name.
					using (StringReader reader = new StringReader(mytblCharacter))
					{
							myDocDoc2 = XDocument.Load(reader);
					}

					XElement personalityValues = new XElement("Character");
					personalityValues.Add(new XAttribute("ID", newIndex));

					personalityValues.Add(new XAttribute("Name", characterName));
					myDocDoc2.Element("tblCharacter").Add(personalityValues);

					mytblCharacter = myDocDoc2.ToString();

					// The bulk table of all characters replaces mytblValues so that the new rows
					// are appended to it; the field is restored from ownValues before the final
					// save.
					ReloadValuesTable();

					using (StringReader reader = new StringReader(mytblValues))
					{
							myDocDoc2 = XDocument.Load(reader);
					}

					// Row IDs continue from the largest existing row ID, one per facet: if the
					// bulk table ends at 120, the new rows take 121 to 150.
					int newIndex2 = myDocDoc2.Descendants("idValues").Max(x => (int)x.Attribute("ID")) + 1;

					for (int i = 1; i < 31; i++)
					{
							personalityValues = new XElement("idValues");
							personalityValues.Add(new XAttribute("ID", newIndex2));

							personalityValues.Add(new XElement("idChar", newIndex));
							personalityValues.Add(new XElement("idFacet", i));
							// i runs from 1 to 30 while facetArray is 0-based, hence i - 1.
							personalityValues.Add(new XElement("value", facetArray[i - 1]));
							myDocDoc2.Element("tblValues").Add(personalityValues);
							newIndex2++;
					}

					mytblValues = myDocDoc2.ToString();
					// Writes the extended bulk file. ConvertValuesTable then writes the
					// per-character file from the same values, shifted by a leading 0 because it
					// reads slots 1 to 30.
					SaveBulk();
					ConvertValuesTable(new float[1].Concat(facetArray).ToArray(), newIndex); // Init reads xmltblValues{newID}
				}
				else
				{
					// Preset path: presetValues is 0-based like facetArray, and any facet the
					// preset table lacks stays 0.
					float[] presetValues = new float[30];
					int presetID = -1;
					XElement myPresetDoc;

					using (StringReader reader = new StringReader(mytblPresetNames))
					{
							myPresetDoc = XElement.Load(reader);
					}

					// Preset names are matched against the presetNames child text of each
					// idPresetNames element; with several matches the last one's ID attribute
					// wins.
					xelements = from presets in myPresetDoc.Descendants("idPresetNames")
													where (string)presets.Element("presetNames") == presetName
													select presets;


					foreach (XElement variable in xelements)
					{
							presetID = Convert.ToInt32(variable.Attribute("ID").Value);

					}

					if (presetID == -1)
					{
							return "failNoSuchPreset";
					}



					// The same largest-plus-one numbering as the non-preset path, taken from the
					// character table parsed at the start.
					int newIndex = myDocDoc.Descendants("Character").Max(x => (int)x.Attribute("ID")) + 1;


					XDocument myDocDoc2;

					using (StringReader reader = new StringReader(mytblCharacter))
					{
							myDocDoc2 = XDocument.Load(reader);
					}

					XElement personalityValues = new XElement("Character");
					personalityValues.Add(new XAttribute("ID", newIndex));

					personalityValues.Add(new XAttribute("Name", characterName));
					myDocDoc2.Element("tblCharacter").Add(personalityValues);

					mytblCharacter = myDocDoc2.ToString();





					using (StringReader reader = new StringReader(mytblPresetValues))
					{
							myPresetDoc = XElement.Load(reader);
					}

					// For each facet 1 to 30 the preset table is searched for the row with this
					// preset ID and facet, so each search scans the whole table.
					for (int i = 1; i < 31; i++)
					{
							xelements = from presets in myPresetDoc.Descendants("idPresetValues")
															where (string)presets.Element("idPresetName") == presetID.ToString()
															&& (string)presets.Element("idFacet") == i.ToString()
															select presets;

							foreach (XElement variable in xelements)
							{

									// The preset value is cut to a whole number toward zero: 57.8
									// is stored as 57.
									presetValues[i - 1] = (int)Convert.ToDouble(variable.Element("value").Value);

							}
					}

					ReloadValuesTable();

					using (StringReader reader = new StringReader(mytblValues))
					{
							myDocDoc2 = XDocument.Load(reader);
					}

					int newIndex2 = myDocDoc2.Descendants("idValues").Max(x => (int)x.Attribute("ID")) + 1;

					for (int i = 1; i < 31; i++)
					{
							personalityValues = new XElement("idValues");
							personalityValues.Add(new XAttribute("ID", newIndex2));

							personalityValues.Add(new XElement("idChar", newIndex));
							personalityValues.Add(new XElement("idFacet", i));
							personalityValues.Add(new XElement("value", presetValues[i - 1]));
							myDocDoc2.Element("tblValues").Add(personalityValues);
							newIndex2++;
					}

					mytblValues = myDocDoc2.ToString();
					SaveBulk();
					ConvertValuesTable(new float[1].Concat(presetValues).ToArray(), newIndex);
				}
				// Runs after both branches have finished their SaveBulk and ConvertValuesTable
				// writes, so the bulk table is already on disk when the field is swapped back.
				mytblValues = ownValues;

				// Gives the new character a Player record of the same name and an empty
				// player-values file; the result is ignored, so an existing player with that name
				// is simply kept.
				bool setPlayerName = SetPlayerName(characterName);

				// Writes every table, including the new Character entry and Player entry, and
				// reloads them as plaintext.
				SaveTablesAndInit(false);

				return "success";
		}

		/// <summary>
		/// Removes the character named characterName from the character table, its rows from the
		/// bulk values file and its per-character values file, then removes the player of the same
		/// name and that player's values file, and saves all tables. Each part runs only when its
		/// name is found, so a name with only a player record still removes that player. Returns
		/// the removed character's ID, or 0 if no character had that name.
		/// </summary>
		public int DeleteCharacter(string characterName)
		{
				XElement myDocDoc;
				// Kept so mytblValues can be put back after the bulk table is loaded and saved,
				// because the final SaveTablesAndInit writes mytblValues to the file of
				// thisCharId2.
				string ownValues = mytblValues;

				using (StringReader reader = new StringReader(mytblCharacter))
				{
						myDocDoc = XElement.Load(reader);
				}

				var xelements = from character in myDocDoc.Descendants("Character")
												where (string)character.Attribute("Name") == characterName
												select character;

				int charID = 0;
				foreach (XElement variable in xelements)
				{
						charID = Convert.ToInt32(variable.Attribute("ID").Value);
				}

				if (charID != 0)
				{
						using (StringReader reader = new StringReader(mytblCharacter))
						{
								myDocDoc = XElement.Load(reader);
						}

						// Removal is by ID, so every Character element carrying that ID is
						// removed, whatever its name.
						xelements = from character in myDocDoc.Descendants("Character")
												where (string)character.Attribute("ID") == charID.ToString()
												select character;

						// Removes every element the query yields from its parent tree.
						xelements.Remove();


						mytblCharacter = myDocDoc.ToString();


						ReloadValuesTable();

						using (StringReader reader = new StringReader(mytblValues))
						{
								myDocDoc = XElement.Load(reader);
						}


						// Every row for this character, one per facet, is dropped from the bulk
						// table.
						xelements = from character in myDocDoc.Descendants("idValues")
												where (string)character.Element("idChar") == charID.ToString()
												select character;


						xelements.Remove();

						mytblValues = myDocDoc.ToString();
						SaveBulk();
						// File.Delete does nothing when the file does not exist.
						File.Delete(filePath + "/xmltblValues" + charID + ".xml");
						mytblValues = ownValues;
				}

				using (StringReader reader = new StringReader(mytblPlayers))
				{
						myDocDoc = XElement.Load(reader);
				}


				// The player is looked up by name separately, so it is removed even when no
				// character had that name.
				xelements = from character in myDocDoc.Descendants("Player")
												where (string)character.Attribute("Name") == characterName
												select character;

				int playerID = 0;
				foreach (XElement variable in xelements)
				{
						playerID = Convert.ToInt32(variable.Attribute("ID").Value);
				}

				// 0 means no player matched the name.
				if (playerID != 0)
				{
						using (StringReader reader = new StringReader(mytblPlayers))
						{
								myDocDoc = XElement.Load(reader);
						}

						xelements = from character in myDocDoc.Descendants("Player")
												where (string)character.Attribute("ID") == playerID.ToString()
												select character;

						xelements.Remove();

						mytblPlayers = myDocDoc.ToString();

						// The player's values file is deleted at once; the players table itself is
						// written by the save below.
						File.Delete(filePath + "/xmltblPlayerValues" + playerID.ToString() + ".xml");
				}

				// Writes every table and reloads them, reusing the IDs found at Init, so the
				// current character's and current player's files are rewritten from the fields.
				SaveTablesAndInit(false);

				return charID;
		}


		#endregion
		#endregion
	}

}
