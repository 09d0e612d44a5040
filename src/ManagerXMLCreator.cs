/*
 * Builds the starting manager and coach tables for a new game and writes each one to disk as
 * encrypted text. Awake sets the two folder paths, then Start fills in eight manager records and
 * one coach record, puts the managers in a list and calls WriteXML once. WriteXML turns the list
 * into a tblManagers document and the coach into a tblCoaches document, runs each through
 * encryptData and writes it under the Tables folder. decryptData reverses encryptData, and
 * ShowCharInfo logs the AI traits of each manager other than "Player", read from the AITables
 * folder.
 */
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Linq.Expressions;
using System;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.Text;

public class ManagerXMLCreator : MonoBehaviour {
	// recreating with no values as needed
	string xmlDoc;
	/// <summary>
	/// The Tables folder receives the written files, while the AITables folder is only read, by the
	/// AI set up in ShowCharInfo.
	/// </summary>
	string filePath, filePathIExAI;
	clsManager Alastair = new clsManager ();
	clsManager Chester = new clsManager ();
	clsManager Peoria = new clsManager ();
	clsManager Player = new clsManager ();
	clsManager Ursula = new clsManager ();
	clsManager Anthony = new clsManager ();
	clsManager Jasmine = new clsManager ();
	clsManager Magda = new clsManager ();
	clsCoach CoachUno = new clsCoach ();
	/// <summary>
	/// The order of this list sets each manager's ID attribute in the written table.
	/// </summary>
	List<clsManager> teamManagers = new List<clsManager>();
	// Use this for initialization
	void Awake () {
		// Unity runs Awake before Start, so both paths are set before Start calls WriteXML.
		filePathIExAI = Application.dataPath + "/Manager/Initial/AITables";
		filePath = Application.dataPath + "/Manager/Initial/Tables";
	}
	void Start () {
		// get things set to call WriteXML()
		Alastair.mngrName = "Alastair";
		Alastair.mngrTeam = "Terrapins";
		Alastair.mngrValues = "running";
		Alastair.mngrTriedTrade = false;
		Alastair.mngrDrinks = false;
		Alastair.mngrNoHints = false;
		Chester.mngrName = "Chester Cats";
		Chester.mngrTeam = "Squares";
		Chester.mngrValues = "defense";
		Chester.mngrTriedTrade = false;
		Chester.mngrDrinks = false;
		Chester.mngrNoHints = false;
		Peoria.mngrName = "Peoria";
		Peoria.mngrTeam = "Rabbits";
		Peoria.mngrValues = "catching";
		Peoria.mngrTriedTrade = false;
		Peoria.mngrDrinks = false;
		Peoria.mngrNoHints = false;
		Player.mngrName = "Player";
		Player.mngrTeam = "Dots";
		Player.mngrValues = "none";
		Player.mngrTriedTrade = false;
		Player.mngrDrinks = false;
		Player.mngrNoHints = false;
		Ursula.mngrName = "Ursula";
		Ursula.mngrTeam = "Tigers";
		Ursula.mngrValues = "running";
		Ursula.mngrTriedTrade = false;
		Ursula.mngrDrinks = false;
		Ursula.mngrNoHints = false;
		Anthony.mngrName = "Anthony";
		Anthony.mngrTeam = "Dogs";
		Anthony.mngrValues = "defense";
		Anthony.mngrTriedTrade = false;
		Anthony.mngrDrinks = false;
		Anthony.mngrNoHints = false;
		Jasmine.mngrName = "Jasmine Green";
		Jasmine.mngrTeam = "Circles";
		Jasmine.mngrValues = "catching";
		Jasmine.mngrTriedTrade = false;
		Jasmine.mngrDrinks = false;
		Jasmine.mngrNoHints = false;
		Magda.mngrName = "Magda";
		Magda.mngrTeam = "Dashes";
		Magda.mngrValues = "none";
		Magda.mngrTriedTrade = false;
		Magda.mngrDrinks = false;
		Magda.mngrNoHints = false;
		CoachUno.coachName = "Coach Christine Uno";
		CoachUno.coachTeam = "Dots";
		CoachUno.coachValues = "none";

		// Managers are added in this order, so their IDs run from 0 for the first to 7 for the
		// last.
		teamManagers.Add (Alastair);
		teamManagers.Add (Chester);
		teamManagers.Add (Peoria);
		teamManagers.Add (Player);
		teamManagers.Add (Ursula);
		teamManagers.Add (Anthony);
		teamManagers.Add (Jasmine);
		teamManagers.Add (Magda);

		WriteXML ();
	}

	/// <summary>
	/// Each table is built the same way: a bare root element is parsed from text, child elements
	/// are added, and the tree is serialised, encrypted and written. A missing folder is created
	/// first so WriteAllText has somewhere to write.
	/// </summary>
	void WriteXML(){
		if (!Directory.Exists (filePath)) {
			Directory.CreateDirectory (filePath);
		}
		xmlDoc += "<?xml version='1.0' encoding='UTF-8'?>\n";
		xmlDoc += "<tblManagers>\n";
		xmlDoc += "</tblManagers>";
		// This zero-based ID counter goes up by one after each manager is added.
		int counter = 0;
		XDocument xDoc;
		using(var stringreader = new System.IO.StringReader(xmlDoc)){
			xDoc = XDocument.Load(stringreader);
		}

		// now create manager elements
		foreach (clsManager thisMngr in teamManagers) {
			// Boolean content is written by XElement as "true" or "false", which Convert.ToBoolean
			// can parse.
			XElement xMngr = new XElement ("Manager",
				new XAttribute ("ID", counter),
				new XAttribute ("Name", thisMngr.mngrName),
				new XAttribute ("Team", thisMngr.mngrTeam),
				new XElement ("Values", thisMngr.mngrValues),
				new XElement ("TriedTrade", thisMngr.mngrTriedTrade),
				new XElement ("Drinks", thisMngr.mngrDrinks),
				new XElement ("NoHints", thisMngr.mngrNoHints)
			);
			xDoc.Element ("tblManagers").Add (xMngr);
			counter++;
		}
		// XDocument.ToString leaves out the XML declaration, so the stored text starts at the root
		// element.
		xmlDoc = xDoc.ToString ();
		xmlDoc = encryptData(xmlDoc);
		// The whole document is a single encrypted base64 string, and WriteAllText replaces any
		// earlier file of the same name.
		File.WriteAllText (filePath + "/xmltblManagers.xml", xmlDoc);

		// now do the coaches table
		xmlDoc = String.Empty;
		xmlDoc += "<?xml version='1.0' encoding='UTF-8'?>\n";
		xmlDoc += "<tblCoaches>\n";
		xmlDoc += "</tblCoaches>";
		// Only one coach is written, so its ID stays 0.
		counter = 0;
		using(var stringreader = new System.IO.StringReader(xmlDoc)){
			xDoc = XDocument.Load(stringreader);
		}

		// now create coach element
		XElement xCoach = new XElement ("Coach",
			new XAttribute ("ID", counter),
			new XAttribute ("Name", CoachUno.coachName),
			new XAttribute ("Team", CoachUno.coachTeam),
			new XElement ("Values", CoachUno.coachValues)
		);
		xDoc.Element ("tblCoaches").Add (xCoach);

		xmlDoc = xDoc.ToString ();
		xmlDoc = encryptData(xmlDoc);
		File.WriteAllText (filePath + "/xmltblCoaches.xml", xmlDoc);
	}

	/// <summary>
	/// For every manager other than the one named "Player", this initialises the AI from the
	/// AITables folder and logs its facet, attribute and player-adjustment values. The same text is
	/// also gathered in displayText.
	/// </summary>
	void ShowCharInfo(){
		string displayText = string.Empty;
		// declarations for when we need them
		// declarations for Facets
		string[] ucvFacet = new string[31];
		// The arrays are sized 31 so the loop below can read indexes 1 to 30, with index 0
		// skipped.
		float[] curValFacet = new float[31];
		// declarations for Attributes
		string[] ucvAtt = new string[40];
		int[] curValAtt = new int[40];
		// declarations for PValues
		string[] pName = new string[0];
		// These arrays start empty and are passed by ref. The loop below reads whatever arrays the
		// call leaves in them.
		string[] pucv = new string[0];
		float[] val = new float[0];

		foreach (clsManager mngr in teamManagers) {
			// Skipping the record named "Player" means only the other seven managers are
			// initialised and logged.
			if (mngr.mngrName != "Player") {
				mngr.managerAI.Init (mngr.mngrName, mngr.mngrName, string.Empty, filePathIExAI);
				Debug.Log ("<b><i>" + mngr.mngrName + ":</i></b>\n");
				displayText += "<b><i>" + mngr.mngrName + ":</i></b>\n";
				Debug.Log ("<b>Facets:</b>\n");
				displayText += "<b>Facets:</b>\n";
				mngr.managerAI.CharFacetsTool(ref ucvFacet, ref curValFacet);
				for (int i = 1; i < curValFacet.Length; i++) {
					Debug.Log (ucvFacet [i] + ": " + curValFacet [i] + "\n");
					displayText += ucvFacet [i] + ": " + curValFacet [i] + "\n";
				}

				Debug.Log ("<b>Attributes:</b>\n");
				displayText += "<b>Attributes:</b>\n";
				mngr.managerAI.CharAttValueTool(ref curValAtt, ref ucvAtt);
				for (int i = 0; i < ucvAtt.Length; i++) {
					Debug.Log (ucvAtt [i] + ": " + curValAtt [i] + "\n");
					displayText += ucvAtt [i] + ": " + curValAtt [i] + "\n";
				}
				Debug.Log ("<b>Player Adjustments:</b>\n");
				displayText += "<b>Player Adjustments:</b>\n";
				mngr.managerAI.CharVsPlayerValuesTool(ref pName, ref pucv, ref val);
				// counter to see if there are any non-neutral values
				int counter = mngr.managerAI.CharVsPlayerValuesTool(ref pName, ref pucv, ref val);
				// bit of display code
				if (counter == 0) {
					// When the tool returns a zero count, "None" is printed. The loop below still
					// runs over whatever names were returned.
					Debug.Log ("None\n");
					displayText += "None\n";
				}
				for (int i = 0; i < pName.Length; i++) {
					Debug.Log (pName [i] + ": " + pucv [i] + ", " + val [i] + "\n");
					displayText += pName [i] + ": " + pucv [i] + ", " + val [i] + "\n";
				}
			}
		}
	}
	/// <summary>
	/// Encrypts text with AES in ECB mode with PKCS7 padding and returns the cipher bytes as
	/// base64. For example, a 20-byte UTF-8 string pads to 32 bytes (two 16-byte blocks) and gives
	/// 44 base64 characters. A 16-byte string gains a full padding block and also ends at 32 bytes.
	/// </summary>
	public string encryptData(string toEncrypt)
	{
		// The key is the UTF-8 bytes of a fixed string. It must be 16, 24 or 32 bytes long or
		// setting Key throws, and decryptData must use the same bytes.
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
		// 256-AES key
		byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = keyArray;
		// ECB encrypts each block on its own, so no IV is stored with the text and decryption
		// needs only the key.
		rDel.Mode = CipherMode.ECB;
		// http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
		rDel.Padding = PaddingMode.PKCS7;
		// better lang support
		ICryptoTransform cTransform = rDel.CreateEncryptor();
		// A single TransformFinalBlock call handles the whole input and adds the padding, so no
		// stream is needed.
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		return Convert.ToBase64String(resultArray, 0, resultArray.Length);

	}
	/// <summary>
	/// Reverses encryptData: the text is base64-decoded, decrypted with the same key, mode and
	/// padding, and read as UTF-8. Invalid base64 throws FormatException, and a wrong key or
	/// damaged data can fail the padding check with a CryptographicException.
	/// </summary>
	public string decryptData(string toDecrypt)
	{
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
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
		return UTF8Encoding.UTF8.GetString(resultArray);
	}
}
