using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml.XPath;
using System.Xml.Linq;
using System.Linq;
using System.Linq.Expressions;
using System;
using UnityEngine.UI;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Loads the encrypted manager table into clsManager objects and answers lookups by manager name.
/// </summary>
public class MngrXMLAIInterface : MonoBehaviour {
	// recreating with no values as needed
	string filePath, filePathIExAI, filePathRM;
	public List<clsManager> allManagers = new List<clsManager>();
	clsStadium thisStadium = new clsStadium();
	void Awake () {
		filePathIExAI = Application.persistentDataPath + "/Resources/AITables";
		filePath = Application.persistentDataPath + "/Resources/Tables";
		filePathRM = Application.persistentDataPath + "/Resources/RMTables";
	}

	void Start () {

	}
	/// <summary>
	/// Adds to allManagers without clearing it first, so calling this twice makes duplicate
	/// entries.
	/// </summary>
	public void RetrieveManagers () {
		// read the table file and parse into objects
		String fileContent;
		fileContent = File.ReadAllText (filePath + "/xmltblManagers.xml");
		// decrypt the XML from here
		fileContent = decryptData(fileContent);
		XElement dataElement;
		using(var stringreader = new System.IO.StringReader(fileContent)){
			dataElement = XElement.Load(stringreader);
		}
		IEnumerable<XElement> playerEnum = from Manager in dataElement.Descendants("Manager") select Manager;
		// put each into the manager list
		foreach (XElement thisMngr in playerEnum) {
			clsManager myManager = new clsManager ();
			myManager.mngrName = thisMngr.Attribute ("Name").Value;

			myManager.mngrTeam = thisMngr.Attribute ("Team").Value;
			myManager.mngrValues = thisMngr.Element ("Values").Value;
			// Convert.ToBoolean takes "true" or "false" in any case, matching what the creator
			// writes.
			myManager.mngrTriedTrade = Convert.ToBoolean(thisMngr.Element ("TriedTrade").Value);
			myManager.mngrDrinks = Convert.ToBoolean(thisMngr.Element ("Drinks").Value);
			myManager.mngrNoHints = Convert.ToBoolean(thisMngr.Element ("NoHints").Value);
			// add to the list
			if (myManager.mngrName != "Player") {
				myManager.managerAI.Init (myManager.mngrName, myManager.mngrName, filePathIExAI, filePathIExAI);
				// now get RM possible characteristics based on AI
				float oFacet = myManager.managerAI.CharSingleFacetTool ("Order");
				float sdFacet = myManager.managerAI.CharSingleFacetTool ("Self-Discipline");
				float dFacet = myManager.managerAI.CharSingleFacetTool ("Depression");
				float tFacet = myManager.managerAI.CharSingleFacetTool ("Trust");
				float pFacet = myManager.managerAI.CharSingleFacetTool ("Positive Emotions");
				float cFacet = myManager.managerAI.CharSingleFacetTool ("Competence");
				float aFacet = myManager.managerAI.CharSingleFacetTool ("Anxiety");
				myManager.managerMem.Init (myManager.mngrName, myManager.mngrName, false, oFacet, sdFacet, dFacet, tFacet, pFacet, cFacet, aFacet, filePathRM, filePathRM);
			}
			allManagers.Add (myManager);
		}
		// send to ManagerLoader to create the newly added managers
		GetComponent<ManagerLoader>().LoadAllManagersList();
	}
	// Update is called once per frame
	void Update () {
	}
	public void DisplayAllManagers(){
		// now display for testing
		// declarations for Facets
		string[] ucvFacet = new string[31];
		float[] curValFacet = new float[31];
		// declarations for Attributes
		string[] ucvAtt = new string[40];
		int[] curValAtt = new int[40];
		// declarations for PValues
		string[] pName = new string[0];
		string[] pucv = new string[0];
		float[] val = new float[0];
		foreach (clsManager Mngr in allManagers) {
			if (Mngr.mngrName != "Player") {
				Debug.Log (Mngr.mngrName + ": ");// spaces are for readability
				Debug.Log ("Team: " + Mngr.mngrTeam);
				Debug.Log ("Values: " + Mngr.mngrValues);
				Debug.Log ("<b>Facets:</b>\n");
				Mngr.managerAI.CharFacetsTool(ref ucvFacet, ref curValFacet);
				for (int i = 1; i < curValFacet.Length; i++) {
					Debug.Log (ucvFacet [i] + ": " + curValFacet [i] + "\n");
				}

				Debug.Log ("<b>Attributes:</b>\n");
				Mngr.managerAI.CharAttValueTool(ref curValAtt, ref ucvAtt);
				for (int i = 0; i < ucvAtt.Length; i++) {
					Debug.Log (ucvAtt [i] + ": " + curValAtt [i] + "\n");
				}
				Debug.Log ("<b>Player Adjustments:</b>\n");
				Mngr.managerAI.CharVsPlayerValuesTool(ref pName, ref pucv, ref val);
				// counter to see if there are any non-neutral values
				int counter = Mngr.managerAI.CharVsPlayerValuesTool(ref pName, ref pucv, ref val);
				// bit of display code
				if (counter == 0) {
					Debug.Log ("None\n");
				}
				for (int i = 0; i < pName.Length; i++) {
					Debug.Log (pName [i] + ": " + pucv [i] + ", " + val [i] + "\n");
				}
			}
		}
	}
	/// <summary>
	/// Names are matched exactly, and only the first match changes.
	/// </summary>
	public void ChangeTriedTrade(string managerName, bool triedTrade){
		foreach (clsManager manager in allManagers) {
			if (manager.mngrName == managerName) {
				manager.mngrTriedTrade = triedTrade;
				// don't want to go further, there should only be one
				break;
			}
		}
	}
	public bool GetTriedTrade(string managerName){
		bool triedTrade = false;
		foreach (clsManager manager in allManagers) {
			if (manager.mngrName == managerName) {
				triedTrade = manager.mngrTriedTrade;
				// don't want to go further, there should only be one
				break;
			}
		}
		return triedTrade;
	}
	public void ChangeDrinks(string managerName, bool drinks){
		foreach (clsManager manager in allManagers) {
			if (manager.mngrName == managerName) {
				manager.mngrDrinks = drinks;
				// don't want to go further, there should only be one
				break;
			}
		}
	}
	public bool GetDrinks(string managerName){
		bool drinks = false;
		foreach (clsManager manager in allManagers) {
			if (manager.mngrName == managerName) {
				drinks = manager.mngrDrinks;
				// don't want to go further, there should only be one
				break;
			}
		}
		return drinks;
	}
	/// <summary>
	/// True when any retrieved memory story contains "paranoid".
	/// </summary>
	public bool GetAngered(string managerName){
		bool angered = false;
		foreach (clsManager manager in allManagers) {
			if (manager.mngrName == managerName) {
                // retrieve memories
                string[] allMemories = new string[5];
                manager.managerMem.MemRetAllStories(ref allMemories, false);
                foreach (string story in allMemories) {
                    if (story.Contains("paranoid")) // match story headline - too hard to find specifics
                    {
                        angered = true;
                        break;
                    }
                }
				break;
			}
		}
		return angered;
	}
	/// <summary>
	/// True when any retrieved memory story contains "spiteful".
	/// </summary>
	public bool GetSpiteful(string managerName){
		bool spiteful = false;
		foreach (clsManager manager in allManagers) {
			if (manager.mngrName == managerName) {
                // retrieve memories
                string[] allMemories = new string[5];
                manager.managerMem.MemRetAllStories(ref allMemories, false);
                foreach (string story in allMemories) {
                    if (story.Contains("spiteful")) // match story headline - too hard to find specifics
                    {
                        spiteful = true;
                        break;
                    }
                }
				break;
			}
		}
		return spiteful;
	}
	public void ChangeNoHints(string managerName, bool noHints){
		foreach (clsManager manager in allManagers) {
			if (manager.mngrName == managerName) {
				manager.mngrNoHints = noHints;
				// don't want to go further, there should only be one
				break;
			}
		}
	}
	public bool GetNoHints(string managerName){
		bool noHints = false;
		foreach (clsManager manager in allManagers) {
			if (manager.mngrName == managerName) {
				noHints = manager.mngrNoHints;
				// don't want to go further, there should only be one
				break;
			}
		}
		return noHints;
	}
	/// <summary>
	/// Also re-initialises the stadium AI from the new path.
	/// </summary>
	public void ChangeAIFilepath(string AIfilePath){
		filePathIExAI = AIfilePath;
		thisStadium.stadiumAI.Init ("Dots Stadium", "Dots Stadium", filePathIExAI, filePathIExAI);
	}

	/// <summary>
	/// checks relations of the other manager to the player
	/// </summary>
	/// <returns> relation value </returns>
	/// <param name="whichManager">Which manager</param>
	/// <param name="whichFacet">Which facet</param>
	public float CheckRelations(string whichManager, string whichFacet){
		// Returns 0 when no manager has that name.
		float returnVal = 0f;
		foreach (clsManager thisMngr in allManagers) {
			if (thisMngr.mngrName == whichManager) {
				returnVal = thisMngr.managerAI.CharVsOnePlayerValTool ("Player", whichFacet);
				break;
			}
		}
		return returnVal;
	}
	public int CheckManagerAI(string mngrName, string checking){
		// Returns -1 when no manager has that name, so callers can tell this apart from a real
		// result.
		int returnVal = -1;
		foreach (clsManager manager in allManagers) {
			if (manager.mngrName == mngrName) {
				returnVal = manager.managerAI.AIReturnResult ("Player", checking, false, true);
				break;
			}
		}
		Debug.Log ("manager return value: " + returnVal);
		return returnVal;
	}
	public List<string> ManagerNames(){
		List<string> managerNames = new List<string> ();
		foreach (clsManager thisMngr in allManagers) {
			if (thisMngr.mngrName != "Player") {
				managerNames.Add (thisMngr.mngrName);
			}
		}
		return managerNames;
	}
	/// <summary>
	/// Returns an array of zeros when the name is not found.
	/// </summary>
	public float[] GetAllFacets(string mngrName){
		// declarations for Facets
		string[] ucvFacet = new string[30];
		float[] curValFacet = new float[30];
		foreach (clsManager mngr in allManagers) {
			if (mngr.mngrName == mngrName) {
				mngr.managerAI.CharFacetsTool (ref ucvFacet, ref curValFacet);
				break;
			}
		}
		return curValFacet;
	}
	public void ConvertManagers(){
		// convert the old values tables of all AI managers
		foreach (clsManager thisMngr in allManagers) {
			if (thisMngr.mngrName != "Player") {
				thisMngr.managerAI.OldValuesTblConverter ();
				Debug.LogError("converted " + thisMngr.mngrName);
			}
		}
	}
	/// <summary>
	/// Must use the same key, mode and padding as the encryptor, or the tables cannot be read.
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
