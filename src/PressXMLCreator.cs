/*
 * Builds eight press snippets, two for each of weeks 1 to 4, and turns them into an XML tree. The
 * root is tblPressSnip, and each snippet becomes a Press element with ID and pressName attributes
 * and weekNum and pressText child elements. That XML string is encrypted with Rijndael (ECB,
 * PKCS7), Base64-encoded and written to xmltblPressSnip.xml under the Tables folder.
 * DisplaySnippets then reads that file back, decrypts and parses it, and logs every snippet, so
 * the written data is checked by a full round trip. Unity calls Awake before Start, so filePath is
 * set before Start needs it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine.UI;

public class PressXMLCreator : MonoBehaviour {
	/// <summary>
	/// Holds the XML text while Start builds it and then the Base64 ciphertext. It starts as null,
	/// and += treats null as empty, so the skeleton text begins clean.
	/// </summary>
	private string xmlDoc;
	private string filePath;
	/// <summary>
	/// Each snippet object is filled once in Start and added to allPress. The order of those Add
	/// calls fixes the IDs written to XML.
	/// </summary>
	clsPressSnip PressWeek1a = new clsPressSnip();
	clsPressSnip PressWeek1b = new clsPressSnip();
	clsPressSnip PressWeek2a = new clsPressSnip();

	clsPressSnip PressWeek2b = new clsPressSnip();

	clsPressSnip PressWeek3a = new clsPressSnip();
	
	clsPressSnip PressWeek3b = new clsPressSnip();

	clsPressSnip PressWeek4a = new clsPressSnip();

	clsPressSnip PressWeek4b = new clsPressSnip();

	List <clsPressSnip> allPress = new List<clsPressSnip>();
	// Use this for initialization

	void Awake () {
		// The file is written to and read from this folder under the project's data path.
		filePath = Application.dataPath + "/Manager/Initial/Tables";

	}

	void Start () {
		//PressWeek1a
		PressWeek1a.weekNum = 1;
		PressWeek1a.pressName = "YoPress";
		PressWeek1a.pressText = "A big sports shout out goes to the new owner of the Dots. Yo!";
		allPress.Add (PressWeek1a);

		//PressWeek1b
		PressWeek1b.weekNum = 1;
		PressWeek1b.pressName = "Stuffy Press";
		// The \n\n paragraph break stays inside the pressText element text. XElement escapes any
		// XML-special characters when it serializes.
		PressWeek1b.pressText = "We see there is a new owner of the Dots this year, taking over for the deceased Harrison family. Let's hope the team does better this year.\n\n";
		PressWeek1b.pressText += "We doubt there will be any change, however, as the new owner knows nothing of our sport.";
		allPress.Add (PressWeek1b);

		//PressWeek2a
		PressWeek2a.weekNum = 2;
		PressWeek2a.pressName = "YoPress";
		// Bracketed tokens such as [how won] are written exactly as they stand. Nothing in this
		// code replaces them.
		PressWeek2a.pressText = "The Terrapins [how won] the hometown Dots, who are just getting started under a new manager. A big shout out [DotsShoutout] ... The best player in the league seems to be Samantha Calderon again, for the Terrapins, but there are some who say her stay with that team might hitting endsville, as she was seen arguing with manager Alastair after the game. We’ll keep you posted, yo!";
		allPress.Add (PressWeek2a);


		//PressWeek2b
		PressWeek2b.weekNum = 2;
		PressWeek2b.pressName = "Stuffy Press";
		PressWeek2b.pressText = "The new owner of the Dots doesn't appear to even be capable of attending to their first game. We shake our heads. We do. And then we say we told you so.\n\n";
		PressWeek2b.pressText += "The Dots team were involved in [how won] Alastair’s Terrapins, while in the rest of the league [strangeness], but it’s still early in the season, so who knows? [class] Terrapins are likely the class of the league again, but [strong] seem strong as well. ... We hear no scuttlebutt yet, other than the usual rumblings from players about unfair treatment by certain managers, and we expect at any moment some of the Dots team to speak up, but as of yet, nothing.";
		allPress.Add (PressWeek2b);

		//PressWeek3a
		PressWeek3a.weekNum = 3;
		PressWeek3a.pressName = "YoPress";
		PressWeek3a.pressText = "The Dots [howLook] as they faced another strong team in the Squares last week. Some players are better than others, even in a [loseWin], and we call out [DotsShoutout] as one of these. If only [DotsNoShout] could play as well. Maybe it’s time for a trade.\n\n";
		PressWeek3a.pressText += "Rabbits manager Peoria spoke for the league this week when she told us that every team looks good this year, and she expects things to be competitive to the end (which Alastair of the Terrapins remarked could be sooner than she thinks). (He’s such a downer, man.) She even thinks the Dots could throw us a surprise party, if you can dig that. We do, yo!";
		allPress.Add (PressWeek3a);

		//PressWeek3b
		PressWeek3b.weekNum = 3;
		PressWeek3b.pressName = "Stuffy Press";
		PressWeek3b.pressText = "Chester Cats’ Squares [how won] the Dots at Square Stadium, but again the now new-ish Dots owner did not see the game. [as goes] [upper] keeping the top echelons in good order. And we still think most of the league is just there to be beaten.\n\n";
		PressWeek3b.pressText += "[gossip] is the gossip that the Terrapins’ top player, Samantha Calderon, may be looking for a trade, but we can’t see Alastair doing that. The only way he’d do it would be to a team that has absolutely no chance of beating him. [trade]";
		allPress.Add (PressWeek3b);

		//PressWeek4a
		PressWeek4a.weekNum = 4;
		PressWeek4a.pressName = "YoPress";
		PressWeek4a.pressText = "While the Dots [howDid] against the Circles, the big news seems to be that the Dots manager is [relations]\n\n";
		PressWeek4a.pressText += "Samantha Calderon is now refusing to play for Alastair, if what we hear is Gospel, and she could be out of the league unless he begins looking for a trading partner. Peoria’s Rabbits would be a good fit, but that’d never happen. We’ll keep our ears to the ground, yo!";
		allPress.Add (PressWeek4a);

		//PressWeek4b
		PressWeek4b.weekNum = 4;
		PressWeek4b.pressName = "Stuffy Press";
		PressWeek4b.pressText = "The Dots continue to get burned [howDid]. [strange]\n\n";
		PressWeek4b.pressText += "Rabbits’ owner/manager Peoria wishes us to make a retraction of our comment about most of the league being food for the crows. [point] stand by our feelings and the facts: The Terrapins [should] the team to beat. Perhaps we should have said the rest of the league is food for them.";
		allPress.Add (PressWeek4b);

		// CreateDirectory also creates any missing parent folders. Without it, WriteAllText below
		// would throw when the folder does not exist.
		if (!Directory.Exists(filePath)) {
			Directory.CreateDirectory(filePath);
		}
		
		// Builds a minimal document with an empty root so XDocument.Load has a root element for
		// the Press elements to be added under.
		xmlDoc += "<?xml version='1.0' encoding='UTF-8'?>\n";
		xmlDoc += "<tblPressSnip>\n";
		xmlDoc += "</tblPressSnip>";
		// The ID starts at 0 and goes up by one per snippet, so IDs run 0 to 7 in list order.
		int id = 0;
		XDocument xmlFile;
		using (StringReader xml = new StringReader(xmlDoc))
		{
			xmlFile = XDocument.Load(xml);
		}
		
		
		// For example, PressWeek2b is the fourth item in the list, so it becomes Press ID="3"
		// pressName="Stuffy Press" with weekNum 2.
		foreach (clsPressSnip press1 in allPress) {
			XElement Press = new XElement("Press");
			Press.Add(new XAttribute("ID", id));
			Press.Add(new XAttribute("pressName", press1.pressName));
			Press.Add(new XElement("weekNum", press1.weekNum));
			Press.Add(new XElement("pressText", press1.pressText));
			xmlFile.Element ("tblPressSnip").Add(Press);
			id++;
		}
		// XDocument.ToString returns the indented element tree without the XML declaration. The
		// text is then encrypted, so the file on disk holds Base64, not readable XML.
		xmlDoc = xmlFile.ToString();
		xmlDoc = encryptData(xmlDoc);
		// WriteAllText replaces any existing file, so each run rewrites all eight snippets.
		File.WriteAllText (filePath + "/xmltblPressSnip.xml", xmlDoc);
		DisplaySnippets();

	}
	
	// Update is called once per frame
	void Update () {

	}
	void DisplaySnippets () {

		string xmlDoc;
		// The file holds Base64 ciphertext, so it must be decrypted before parsing.
		xmlDoc = File.ReadAllText(filePath + "/xmltblPressSnip.xml" );
		xmlDoc = decryptData(xmlDoc); 
		List<clsPressSnip> tmpDisplay = new List<clsPressSnip>();
		XElement xmlFile;
		using (StringReader xml = new StringReader(xmlDoc))
		{
			xmlFile = XElement.Load(xml);
		}

		// Descendants finds every Press element at any depth below the root, in document order.
		IEnumerable<XElement> member =
			from Press in xmlFile.Descendants("Press")
				select Press;
		foreach (XElement c1 in member) {
			clsPressSnip m1 = new clsPressSnip();
			Debug.Log ("press name: " + c1.Attribute ("pressName").Value);
			// Convert.ToInt32 throws FormatException if weekNum is not an integer. A missing
			// attribute or element makes .Value throw a NullReferenceException.
			m1.weekNum = System.Convert.ToInt32 (c1.Element ("weekNum").Value);
			m1.pressName = c1.Attribute ("pressName").Value;
			m1.pressText = c1.Element("pressText").Value;
			tmpDisplay.Add (m1);
		}
		Debug.Log ("press snippet info");
		foreach (clsPressSnip item in tmpDisplay) {
			Debug.Log ("press name: " + item.pressName);
			Debug.Log ("weekNum: " + item.weekNum);
			Debug.Log("press text: " + item.pressText);
		}
		Debug.Log ("press snippet info ends");
		
	}

	/// <summary>
	/// Turns the text into UTF-8 bytes and encrypts them in ECB mode, which uses no IV. PKCS7 pads
	/// the bytes to a multiple of 16, so 100 bytes become 112. Those 112 bytes encode to 152 Base64
	/// characters.
	/// </summary>
	public string encryptData(string toEncrypt) {
			// Rijndael accepts keys of 16, 24 or 32 bytes, and setting Key with any other length
			// throws. decryptData must use the same key, mode and padding.
			byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
			byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
			RijndaelManaged rDel = new RijndaelManaged();
			rDel.Key = keyArray;
			rDel.Mode = CipherMode.ECB;
			rDel.Padding = PaddingMode.PKCS7;
			ICryptoTransform cTransform = rDel.CreateEncryptor ();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray,0,toEncryptArray.Length);
			return Convert.ToBase64String(resultArray, 0, resultArray.Length);
		}

		/// <summary>
		/// Reverses encryptData step by step: decode the Base64, decrypt, strip the PKCS7 padding,
		/// then decode the bytes as UTF-8. Input that is not valid Base64 throws FormatException.
		/// </summary>
		public string decryptData(string toDecrypt) {
			byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
			// Despite its name, this array holds the ciphertext bytes decoded from Base64.
			byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);
			RijndaelManaged rDel = new RijndaelManaged();
			rDel.Key = keyArray;
			rDel.Mode = CipherMode.ECB;
			rDel.Padding = PaddingMode.PKCS7;
			ICryptoTransform cTransform = rDel.CreateDecryptor ();
			byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray,0,toEncryptArray.Length);
			return UTF8Encoding.UTF8.GetString(resultArray);
		}
}
