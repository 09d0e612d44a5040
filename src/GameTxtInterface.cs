/*
 * Loads splash-page titles and texts from an encrypted, Base64-encoded XML table into an in-memory
 * list, answers lookups by page name, and writes the list back in the same encrypted form.
 * RetrieveGameText reads from the folder set in Awake, so Awake must run first; it decrypts the
 * file, parses each GameText element and appends it to allGameText. ReturnTitle and ReturnText
 * search that list, and SaveGameText rebuilds the XML from it and encrypts it with encryptData,
 * the inverse of decryptData.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Xml.Linq;
using System.Xml.XPath;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class GameTxtInterface : MonoBehaviour {

	private clsGameText myGameText = new clsGameText();
	public List <clsGameText> allGameText = new List<clsGameText>();
	private string filePath;

	void Awake(){
		filePath = Application.persistentDataPath + "/Resources/Tables";
	}
	void Start () {
	}
	
	public void RetrieveGameText(){
		XElement gameTextDB;
		// Throws if the file is missing; the file must have been written by SaveGameText.
		string gameTextString = File.ReadAllText(filePath + "/xmltblGameText.xml");
		gameTextString = decryptData(gameTextString);
		using (StringReader stringReader = new StringReader (gameTextString)) 
		{ 
			gameTextDB = XElement.Load (stringReader); 
		}
		
		var content = from gText in gameTextDB.Descendants("GameText")
			select gText;

		if (content.Count() > 0)
		{
			foreach (var gText in content) 
			{  
				clsGameText splashone = new clsGameText();
				// Attribute or Element returns null when the name is absent, so a GameText entry
				// lacking any of these three throws NullReferenceException here.
				splashone.splashPage = gText.Attribute("splashPage").Value;
				splashone.splashTitle = gText.Element("splashTitle").Value;
				splashone.splashText = gText.Element("splashText").Value;
				// The list is never cleared, so a second call adds every entry again; lookups
				// still return the first copy.
				allGameText.Add(splashone);
				
			}
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ChangeGameText(string whichOne, string whichText, string replaceText){
		
	}
	
	public string ReturnTitle(string whichOne){
		
		string holdIt = string.Empty;
		
		// Takes the first entry whose splashPage matches exactly, including case; an empty list or
		// no match returns an empty string.
		foreach (clsGameText gText in allGameText)
		{  
			if (gText.splashPage == whichOne)
			{
				holdIt = gText.splashTitle;
				break;
			}
		}
		
		
		return holdIt;
	}

	public string ReturnText(string whichOne){
		string holdIt = string.Empty;
		
		foreach (clsGameText gText in allGameText)
		{  
			if (gText.splashPage == whichOne)
			{
				holdIt = gText.splashText;
				break;
			}
		}
		
		return holdIt;
	}
	public void SaveGameText(string filePathS){
		string saveGameText = string.Empty;

		saveGameText += "<?xml version='1.0' encoding='UTF-8'?>" + "\n";
		
		saveGameText += "<tblGameText>" + "\n";
		saveGameText += "</tblGameText>";
		
		// Numbers entries from 0 in list order; RetrieveGameText never reads ID back.
		int idCtr = 0;
		XDocument xmltblGameText;
		
		using (StringReader stringReader = new StringReader (saveGameText)) 
		{ 
			xmltblGameText = XDocument.Load (stringReader); 
		}
		
		foreach (clsGameText gText in allGameText)
		{  
			XElement gameText = new XElement("GameText");
			
			gameText.Add(new XAttribute("ID", idCtr));
			gameText.Add(new XAttribute("splashPage", gText.splashPage));
			gameText.Add(new XElement("splashTitle", gText.splashTitle));
			gameText.Add(new XElement("splashText", gText.splashText));

			xmltblGameText.Element("tblGameText").Add(gameText);
			
			idCtr++;
		}
		
		saveGameText = xmltblGameText.ToString();
		saveGameText = encryptData(saveGameText);
		
		File.WriteAllText((filePathS + "/xmltblGameText.xml"), saveGameText);

	}
	
	public string encryptData(string toEncrypt)
	{
		byte[] key = Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
		
		byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
		RijndaelManaged rDel = new RijndaelManaged();
		// The key must encode to 16, 24 or 32 bytes, or setting Key throws.
		rDel.Key = key;
		// Key, mode and padding must match decryptData exactly, or saved files become unreadable.
		// PKCS7 pads to 16-byte blocks: 20 bytes of XML become 32, which is 44 Base64 characters.
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
		ICryptoTransform cTransform = rDel.CreateEncryptor();
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		return Convert.ToBase64String(resultArray, 0, resultArray.Length);
	}

	
	public string decryptData(string toDecrypt)
	{
		byte[] key = Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
		
		// Throws FormatException if the file text is not Base64.
		byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
		RijndaelManaged rDel = new RijndaelManaged();
		rDel.Key = key;
		rDel.Mode = CipherMode.ECB;
		rDel.Padding = PaddingMode.PKCS7;
		ICryptoTransform cTransform = rDel.CreateDecryptor();
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		return UTF8Encoding.UTF8.GetString(resultArray);
	}

}
