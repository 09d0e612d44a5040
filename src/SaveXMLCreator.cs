/*
 * Builds a one-entry XML table from a clsSaveFiles object, encrypts it and writes it under the
 * persistent data path; it can also read back an encrypted press-snippet table and log each entry.
 * Awake sets the directory paths that SaveExtras and DisplaySnippets join with file names, so both
 * need Awake to have run first. Both directions go through encryptData and decryptData, which
 * share one key, mode and padding. Text becomes UTF-8 bytes, then encrypted bytes, then Base64,
 * and decryption undoes each step in reverse.
 */
using UnityEngine;
using System;
using System.IO;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

public class SaveXMLCreator : MonoBehaviour {

	/// <summary>
	/// Holds the XML text while SaveExtras builds it, then its encrypted form; DisplaySnippets
	/// declares its own local of the same name and leaves this field alone.
	/// </summary>
	private string xmlDoc;

	/// <summary>
	/// One directory for both the saved extras table and the press-snippet table that
	/// DisplaySnippets reads.
	/// </summary>
	private string filePathS;
	private string filePathSExAI;
	private string filePathIExAI;

	clsSaveFiles savFile;
	
	/// <summary>
	/// The path fields stay null until this runs, so the file methods rely on it having run.
	/// </summary>
	void Awake(){

		// dataPath is the game's own data folder, while the two save paths use persistentDataPath,
		// the per-user writable folder Unity keeps between runs.
		filePathIExAI = Application.dataPath + "/Manager/Initial/AITables";
		filePathS = Application.persistentDataPath + "/Saves/Tables";
		filePathSExAI = Application.persistentDataPath + "/Saves/AITables";
	}

	// Use this for initialization
	void Start () {
	
	}

	public void SaveExtras(clsSaveFiles infoToSave)
	{
		if (!Directory.Exists(filePathS))
		{
			// CreateDirectory also creates any missing parent folder, such as Saves.
			Directory.CreateDirectory(filePathS);
		}
		
		// Starting each call from an empty root means the written file holds exactly one Extras
		// entry, and each save replaces the earlier file instead of adding to it.
		xmlDoc = string.Empty;
		xmlDoc += "<?xml version='1.0' encoding='UTF-8'?>\n";
		xmlDoc += "<tblSaveExtras>\n";
		xmlDoc += "</tblSaveExtras>";
		
		// Only used as the entry's ID attribute, so the ID is always 0.
		int i = 0;
			XDocument xmlDocument;
			using(StringReader stringReader = new StringReader(xmlDoc))
			{
				xmlDocument = XDocument.Load(stringReader);
			}
			// Each value becomes a child element named after its field, with the value's text as
			// content.
			var newEntry = new XElement("Extras", new XAttribute("ID", i), new XElement("weekNum", infoToSave.weekNum), new XElement("btnPractOn", infoToSave.btnPractOn), new XElement("btnPlyrOn", infoToSave.btnPlyrOn), new XElement("btnMngrOn", infoToSave.btnMngrOn), new XElement("btnGameOn", infoToSave.btnGameOn), new XElement("btnViewNBOn", infoToSave.btnViewNBOn), new XElement("week2Groove", infoToSave.week2Groove), new XElement("cabinetOpen", infoToSave.cabinetOpen), new XElement("drawerOpen", infoToSave.drawerOpen), new XElement("nbookOpen", infoToSave.nbookOpen), new XElement("nbookLost", infoToSave.nbookLost), new XElement("nChangeEntries", infoToSave.nChangeEntries), new XElement("mumsPapers", infoToSave.mumsPapers), new XElement("mumNote", infoToSave.mumNote), new XElement("coachResigned", infoToSave.coachResigned), new XElement("drinksTaken", infoToSave.drinksTaken), new XElement("greyAnthony3", infoToSave.greyAnthony3), new XElement("atHospital", infoToSave.atHospital), new XElement("txtCurrentCoach", infoToSave.txtCurrentCoach), new XElement("musicOn", infoToSave.musicOn), new XElement("AlastairInitKind", infoToSave.AlastairInitKind), new XElement("AlastairInitDist", infoToSave.AlastairInitDist), new XElement("AlastairInitHelp", infoToSave.AlastairInitHelp), new XElement("PeoriaInitKind", infoToSave.PeoriaInitKind), new XElement("PeoriaInitDist", infoToSave.PeoriaInitDist), new XElement("PeoriaInitHelp", infoToSave.PeoriaInitHelp), new XElement("AnthonyInitKind", infoToSave.AnthonyInitKind), new XElement("AnthonyInitDist", infoToSave.AnthonyInitDist), new XElement("AnthonyInitHelp", infoToSave.AnthonyInitHelp), new XElement("CatsInitKind", infoToSave.CatsInitKind), new XElement("CatsInitDist", infoToSave.CatsInitDist), new XElement("CatsInitHelp", infoToSave.CatsInitHelp), new XElement("JasmineInitKind", infoToSave.JasmineInitKind), new XElement("JasmineInitDist", infoToSave.JasmineInitDist), new XElement("JasmineInitHelp", infoToSave.JasmineInitHelp), new XElement("MagdaInitKind", infoToSave.MagdaInitKind), new XElement("MagdaInitDist", infoToSave.MagdaInitDist), new XElement("MagdaInitHelp", infoToSave.MagdaInitHelp), new XElement("UrsulaInitKind", infoToSave.UrsulaInitKind), new XElement("UrsulaInitDist", infoToSave.UrsulaInitDist), new XElement("UrsulaInitHelp", infoToSave.UrsulaInitHelp), new XElement("coachInitKind", infoToSave.coachInitKind), new XElement("coachInitDist", infoToSave.coachInitDist), new XElement("coachInitHelp", infoToSave.coachInitHelp), new XElement("jealAvgInitCa", infoToSave.jealAvgInitCa), new XElement("jealAvgInitJa", infoToSave.jealAvgInitJa), new XElement("AlastairFinalKind", infoToSave.AlastairFinalKind), new XElement("AlastairFinalDist", infoToSave.AlastairFinalDist), new XElement("AlastairFinalHelp", infoToSave.AlastairFinalHelp), new XElement("PeoriaFinalKind", infoToSave.PeoriaFinalKind), new XElement("PeoriaFinalDist", infoToSave.PeoriaFinalDist), new XElement("PeoriaFinalHelp", infoToSave.PeoriaFinalHelp), new XElement("AnthonyFinalKind", infoToSave.AnthonyFinalKind), new XElement("AnthonyFinalDist", infoToSave.AnthonyFinalDist), new XElement("AnthonyFinalHelp", infoToSave.AnthonyFinalHelp), new XElement("CatsFinalKind", infoToSave.CatsFinalKind), new XElement("CatsFinalDist", infoToSave.CatsFinalDist), new XElement("CatsFinalHelp", infoToSave.CatsFinalHelp), new XElement("JasmineFinalKind", infoToSave.JasmineFinalKind), new XElement("JasmineFinalDist", infoToSave.JasmineFinalDist), new XElement("JasmineFinalHelp", infoToSave.JasmineFinalHelp), new XElement("MagdaFinalKind", infoToSave.MagdaFinalKind), new XElement("MagdaFinalDist", infoToSave.MagdaFinalDist), new XElement("MagdaFinalHelp", infoToSave.MagdaFinalHelp), new XElement("UrsulaFinalKind", infoToSave.UrsulaFinalKind), new XElement("UrsulaFinalDist", infoToSave.UrsulaFinalDist), new XElement("UrsulaFinalHelp", infoToSave.UrsulaFinalHelp), new XElement("coachFinalKind", infoToSave.coachFinalKind), new XElement("coachFinalDist", infoToSave.coachFinalDist), new XElement("coachFinalHelp", infoToSave.coachFinalHelp), new XElement("jealAvgFinalCa", infoToSave.jealAvgFinalCa), new XElement("jealAvgFinalJa", infoToSave.jealAvgFinalJa), new XElement("runFeelings", infoToSave.runFeelings));
			// Each facet list is written as repeated sibling elements with the value in a facet
			// attribute; a list of three floats gives three AlastairInitFacets elements, an empty
			// list writes none, and a null list throws when the foreach starts.
			foreach (float aFacet in infoToSave.AlastairInitFacets)
			{
				var newFacet = new XElement("AlastairInitFacets", new XAttribute("facet", aFacet));
				newEntry.Add(newFacet);
			}
			
			foreach (float pFacet in infoToSave.PeoriaInitFacets)
			{
				var newFacet = new XElement("PeoriaInitFacets", new XAttribute("facet", pFacet));
				newEntry.Add(newFacet);
			}
			
			foreach (float pFacet in infoToSave.AnthonyInitFacets)
			{
				var newFacet = new XElement("AnthonyInitFacets", new XAttribute("facet", pFacet));
				newEntry.Add(newFacet);
			}
			
			foreach (float pFacet in infoToSave.JasmineInitFacets)
			{
				var newFacet = new XElement("JasmineInitFacets", new XAttribute("facet", pFacet));
				newEntry.Add(newFacet);
			}
			
			foreach (float pFacet in infoToSave.CatsInitFacets)
			{
				var newFacet = new XElement("CatsInitFacets", new XAttribute("facet", pFacet));
				newEntry.Add(newFacet);
			}
			
			foreach (float pFacet in infoToSave.MagdaInitFacets)
			{
				var newFacet = new XElement("MagdaInitFacets", new XAttribute("facet", pFacet));
				newEntry.Add(newFacet);
			}
			
			foreach (float pFacet in infoToSave.UrsulaInitFacets)
			{
				var newFacet = new XElement("UrsulaInitFacets", new XAttribute("facet", pFacet));
				newEntry.Add(newFacet);
			}
			
			foreach (float pFacet in infoToSave.coachInitFacets)
			{
				var newFacet = new XElement("coachInitFacets", new XAttribute("facet", pFacet));
				newEntry.Add(newFacet);
			}

			// The new entry goes under the root element, found by its name.
			xmlDocument.Element("tblSaveExtras").Add(newEntry);
			// XDocument.ToString leaves out the XML declaration, so the text that gets encrypted
			// starts at the root element.
			xmlDoc = xmlDocument.ToString();
		xmlDoc = encryptData(xmlDoc);
		// WriteAllText replaces any existing file, so the Base64 text is the whole file content.
		File.WriteAllText(filePathS + "/xmltblSaveExtras.xml", xmlDoc);
	
	}

	// Update is called once per frame
	void Update () 
	{
	}

	/// <summary>
	/// Throws if the file is missing, if its text isn't valid Base64, or if it fails to decrypt
	/// with the shared key.
	/// </summary>
	void DisplaySnippets()
	{

		string xmlDoc = System.IO.File.ReadAllText(filePathS + "/xmltblPressSnip.xml");
		xmlDoc = decryptData(xmlDoc);

		List<clsPressSnip> pSs = new List<clsPressSnip>();
	
		XElement xmlHiSc;
		using(StringReader stringReader = new StringReader(xmlDoc))
		{
			xmlHiSc = XElement.Load(stringReader);
		}
			// Descendants finds Press elements at any depth under the root, not only its direct
			// children.
			var pSns = from Press in xmlHiSc.Descendants("Press")
				select Press;
		
			foreach (var pSn in pSns)
			{
				clsPressSnip pS = new clsPressSnip();
				Debug.Log ("press name: " + pSn.Attribute("pressName").Value);
			// A missing weekNum element makes Element return null and .Value throw, and
			// non-numeric text makes Convert.ToInt32 throw a FormatException.
			pS.weekNum = Convert.ToInt32(pSn.Element("weekNum").Value);
			pS.pressName = pSn.Attribute("pressName").Value;
			pS.pressText = pSn.Element("pressText").Value;
				
			pSs.Add(pS);
		}
	
		Debug.Log ("press snippet info");
		foreach (var pSn in pSs)
		{
			Debug.Log ("press name: " + pSn.pressName);
			Debug.Log ("weekNum: " + pSn.weekNum);
			Debug.Log ("press text: " + pSn.pressText);
		}
		Debug.Log ("press snippet info ends");
	}

	/// <summary>
	/// PKCS7 pads the input up to the next whole 16-byte block, adding a full block when it already
	/// fits; a 20-byte input gives 32 encrypted bytes and 44 Base64 characters, and a 16-byte input
	/// also gives 32 bytes.
	/// </summary>
	public string encryptData(string toEncrypt)
	{
		// Assigning Key throws unless these bytes are 16, 24 or 32 long, and they must match
		// decryptData's key exactly for saved files to read back.
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
		byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
		
		RijndaelManaged rDel = new RijndaelManaged();
		
		rDel.Key = keyArray;
		// ECB uses no IV, so nothing beyond the ciphertext has to be stored, but this mode and
		// padding must match decryptData.
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
		
		ICryptoTransform cTransform = rDel.CreateEncryptor();
		byte[] resultArray = 
			cTransform.
				TransformFinalBlock(toEncryptArray, 0, 
				                    toEncryptArray.Length);
		return Convert.ToBase64String(resultArray, 0, resultArray.Length);
	}
	
	/// <summary>
	/// Takes text from encryptData and returns the original string.
	/// </summary>
	public string decryptData(string toDecrypt)
	{
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
		// Despite its name this array holds the ciphertext; text that isn't valid Base64 throws a
		// FormatException here.
		byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
		
		RijndaelManaged rDel = new RijndaelManaged();
		
		rDel.Key = keyArray;
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
		
		ICryptoTransform cTransform = rDel.CreateDecryptor();
		// A wrong key or damaged data usually fails the padding check and throws a
		// CryptographicException instead of returning garbled text.
		byte[] resultArray =
			cTransform.
				TransformFinalBlock(toEncryptArray, 0, 
				                    toEncryptArray.Length);
		return UTF8Encoding.UTF8.GetString (resultArray);
	}

}
