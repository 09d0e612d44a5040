using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class CreateAIChars : MonoBehaviour
{
    string filePath;
    string filePathIExAI;

    string myTblPlayerInfo;

    //AI stadium used on import
    clsStadium thisStadium = new clsStadium();

    // Use this for initialization
    void Awake()
    {
        // Reads from Application.dataPath, not the persistentDataPath used by CoachXMLAIInterface.
        filePathIExAI = Application.dataPath + "/Manager/Initial/AITables";
        filePath = Application.dataPath + "/Manager/Initial/Tables";
    }

    // Use this for initialization
    void Start()
    {
        //init our stadum ai to read
        thisStadium.stadiumAI.Init("Dots Stadium", "Dots Stadium", string.Empty, filePathIExAI);

        myTblPlayerInfo = File.ReadAllText(filePath + "/xmltblPlayers.xml");
        // This must run before DeleteCharacters, which parses myTblPlayerInfo again.
        myTblPlayerInfo = decryptData(myTblPlayerInfo);

        //first we want to clear out all of the characters that are stored locally

        //delete all characters
        DeleteCharacters();

        //create all players with default values
        float[] thisDefVal = new float[30];

        // All 30 facets start at 50. The same array instance is passed to every CreateCharacter
        // call.
        for (int i = 0; i < 30; i++)
        {
            thisDefVal[i] = 50;
        }


        // Every listed player was deleted and saved before this parse, so each one is created
        // afresh from the defaults rather than kept.
        XElement root;
        //create a StringReader to be passed to the XElement Load method
        using (StringReader sr = new StringReader(myTblPlayerInfo))
        {

            //   Use a StringReader to pass a string to the XElement.Load()
            root = XElement.Load(sr);
        }

        //we need to search the xml document for the objects that we need to get distinct sections
        IEnumerable<XElement> elements =
                    from Player in root.Descendants("Player")
                    select Player;

        //foreach object item we will create the character
        foreach (XElement element in elements)
        {
            thisStadium.stadiumAI.CreateCharacter(element.Attribute("Name").Value, thisDefVal, false, string.Empty);


        }

        //save personalities and return after we are done
        thisStadium.stadiumAI.SavePersonalityAndInit();


    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Deletes every character named in the players table, then saves. Characters not named there
    /// are left alone.
    /// </summary>
    void DeleteCharacters()
    {
        XElement root;
        //create a StringReader to be passed to the XElement Load method
        using (StringReader sr = new StringReader(myTblPlayerInfo))
        {

            //   Use a StringReader to pass a string to the XElement.Load()
            root = XElement.Load(sr);
        }

        //we need to search the xml document for the objects that we need to get distinct sections
        IEnumerable<XElement> elements =
                    from Player in root.Descendants("Player")
                    select Player;

        //foreach object item we will delete the character
        foreach (XElement element in elements)
        {
            // A Player without a Name attribute throws here, before the save.
            thisStadium.stadiumAI.DeleteCharacter(element.Attribute("Name").Value);

        }

        //save personalities and return after we are done
        thisStadium.stadiumAI.SavePersonalityAndInit();
    }

    //decrypt incoming data
    public string decryptData(string toDecrypt)
    {
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");

        //make a byte array
        byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;

        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        return UTF8Encoding.UTF8.GetString(resultArray);
    }
}
