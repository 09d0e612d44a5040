/*
 * Rebuilds the coach characters in the stadium AI tables under the Manager/Initial folder from the
 * encrypted coach table. Start reads xmltblCoaches.xml, decrypts it with decryptData and keeps the
 * XML text in myTblCoachInfo. It then calls DeleteCharacters, which passes every listed coach name
 * to DeleteCharacter and saves. Start next fills seven 30-entry facet arrays and scans the Coach
 * elements again. For the one coach whose Name equals a fixed literal, it creates a character from
 * thisDefVal3 and initialises the stadium memory under the RMTables folder, then calls
 * SavePersonalityAndInit a final time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// All of the work runs from Start, once per instance, when Unity first calls it; there is no
/// public entry point and Update does nothing.
/// </summary>
public class CreateAICoaches : MonoBehaviour
{
    /// <summary>
    /// Folder that holds xmltblCoaches.xml; Awake sets it, and Unity calls Awake before Start, so
    /// Start and DeleteCharacters can rely on it being set.
    /// </summary>
    string filePath;
    /// <summary>
    /// AI tables folder that Start hands to stadiumAI.Init as its fourth argument, the same
    /// position CreateAIChars uses, whereas ChangeAIFilepath in CoachXMLAIInterface passes its
    /// folder third.
    /// </summary>
    string filePathIExAI;
    /// <summary>
    /// Passed twice to stadiumMem.Init for the recreated coach, in the same way that
    /// RetrieveCoaches passes filePathRM twice to coachMem.Init.
    /// </summary>
    string filePathIRM;

    /// <summary>
    /// Decrypted coach XML shared by Start and DeleteCharacters; it must be assigned before
    /// DeleteCharacters runs, because a null value makes the StringReader constructor throw
    /// ArgumentNullException.
    /// </summary>
    string myTblCoachInfo;

    //AI stadium used on import
    clsStadium thisStadium = new clsStadium();

    // Use this for initialization
    void Awake()
    {
        // These paths are built on Application.dataPath, while CoachXMLAIInterface reads tables of
        // the same names from Application.persistentDataPath plus /Resources, so the two classes
        // work on different folders.
        filePathIExAI = Application.dataPath + "/Manager/Initial/AITables";
        filePathIRM = Application.dataPath + "/Manager/Initial/RMTables";
        // No trailing slash here, because file names are appended with a leading slash, as in the
        // read of xmltblCoaches.xml in Start.
        filePath = Application.dataPath + "/Manager/Initial/Tables";
    }

    // Use this for initialization
    void Start()
    {
        //init the minor AI stadium
        thisStadium.stadiumAI.Init("Dots Stadium", "Dots Stadium", string.Empty, filePathIExAI);

        // File.ReadAllText throws if the file is missing; the content has to be Base64 text rather
        // than raw XML, because decryptData decodes it before anything else.
        myTblCoachInfo = File.ReadAllText(filePath + "/xmltblCoaches.xml");
        // The field is overwritten with the plain XML. A wrong key or a damaged file shows up here
        // as FormatException or CryptographicException, and Start then stops before
        // DeleteCharacters is called.
        myTblCoachInfo = decryptData(myTblCoachInfo);

        //first we want to delete all of the characters that are stored locally
        DeleteCharacters();

        //create all coaches with default values
        float[] thisDefVal = new float[30];
        // Each array holds one 30-entry facet profile, the same length that GetAllFacets in
        // CoachXMLAIInterface allocates for CharFacetsTool; C# fills them with zeros until the
        // loops below run.
        float[] thisDefVal2 = new float[30];
        float[] thisDefVal3 = new float[30];
        float[] thisDefVal4 = new float[30];
        float[] thisDefVal5 = new float[30];
        float[] thisDefVal6 = new float[30];
        float[] thisDefVal7 = new float[30];




        // The loop and switch together act as an array initializer for thisDefVal. Every index
        // from 0 to 29 has its own case, so each slot is written exactly once and none keeps the
        // zero default. For example, i = 14 reaches case 14 and stores 80, which ties with index
        // 25 for the highest value in this profile.
        for (int i = 0; i < 30; i++)
        {
            // There is no default branch, and none is needed, because i never leaves 0 to 29.
            // Adding slots means raising the array length and the loop bound and adding cases;
            // otherwise the new slots stay 0.
            switch (i)
            {
                case 0:
                    thisDefVal[i] = 70;
                    break;

                case 1:
                    thisDefVal[i] = 50;
                    break;

                case 2:
                    thisDefVal[i] = 55;
                    break;

                case 3:
                    thisDefVal[i] = 60;
                    break;

                case 4:
                    thisDefVal[i] = 50;
                    break;

                case 5:
                    thisDefVal[i] = 50;
                    break;

                case 6:
                    thisDefVal[i] = 60;
                    break;

                case 7:
                    thisDefVal[i] = 40;
                    break;

                case 8:
                    thisDefVal[i] = 40;
                    break;

                case 9:
                    thisDefVal[i] = 70;
                    break;

                case 10:
                    thisDefVal[i] = 40;
                    break;

                case 11:
                    thisDefVal[i] = 40;
                    break;

                case 12:
                    thisDefVal[i] = 50;
                    break;

                case 13:
                    thisDefVal[i] = 50;
                    break;

                case 14:
                    thisDefVal[i] = 80;
                    break;

                case 15:
                    thisDefVal[i] = 55;
                    break;

                case 16:
                    thisDefVal[i] = 70;
                    break;

                case 17:
                    thisDefVal[i] = 40;
                    break;

                case 18:
                    thisDefVal[i] = 20;
                    break;

                case 19:
                    thisDefVal[i] = 30;
                    break;

                case 20:
                    thisDefVal[i] = 20;
                    break;

                case 21:
                    thisDefVal[i] = 30;
                    break;

                case 22:
                    thisDefVal[i] = 20;
                    break;

                case 23:
                    thisDefVal[i] = 20;
                    break;

                case 24:
                    thisDefVal[i] = 55;
                    break;

                case 25:
                    thisDefVal[i] = 80;
                    break;

                case 26:
                    thisDefVal[i] = 50;
                    break;

                case 27:
                    thisDefVal[i] = 40;
                    break;

                case 28:
                    thisDefVal[i] = 70;
                    break;

                case 29:
                    thisDefVal[i] = 40;
                    break;


            }
        }

        // Same pattern for thisDefVal2, whose values run from 30 at indexes 8, 12, 20 and 23 up to
        // 85 at index 9.
        for (int i = 0; i < 30; i++)
        {
            switch (i)
            {
                case 0:
                    thisDefVal2[i] = 50;
                    break;

                case 1:
                    thisDefVal2[i] = 50;
                    break;

                case 2:
                    thisDefVal2[i] = 50;
                    break;

                case 3:
                    thisDefVal2[i] = 50;
                    break;

                case 4:
                    thisDefVal2[i] = 50;
                    break;

                case 5:
                    thisDefVal2[i] = 50;
                    break;

                case 6:
                    thisDefVal2[i] = 40;
                    break;

                case 7:
                    thisDefVal2[i] = 60;
                    break;

                case 8:
                    thisDefVal2[i] = 30;
                    break;

                case 9:
                    thisDefVal2[i] = 85;
                    break;

                case 10:
                    thisDefVal2[i] = 70;
                    break;

                case 11:
                    thisDefVal2[i] = 50;
                    break;

                case 12:
                    thisDefVal2[i] = 30;
                    break;

                case 13:
                    thisDefVal2[i] = 40;
                    break;

                case 14:
                    thisDefVal2[i] = 60;
                    break;

                case 15:
                    thisDefVal2[i] = 50;
                    break;

                case 16:
                    thisDefVal2[i] = 50;
                    break;

                case 17:
                    thisDefVal2[i] = 40;
                    break;

                case 18:
                    thisDefVal2[i] = 40;
                    break;

                case 19:
                    thisDefVal2[i] = 40;
                    break;

                case 20:
                    thisDefVal2[i] = 30;
                    break;

                case 21:
                    thisDefVal2[i] = 50;
                    break;

                case 22:
                    thisDefVal2[i] = 40;
                    break;

                case 23:
                    thisDefVal2[i] = 30;
                    break;

                case 24:
                    thisDefVal2[i] = 60;
                    break;

                case 25:
                    thisDefVal2[i] = 70;
                    break;

                case 26:
                    thisDefVal2[i] = 50;
                    break;

                case 27:
                    thisDefVal2[i] = 50;
                    break;

                case 28:
                    thisDefVal2[i] = 40;
                    break;

                case 29:
                    thisDefVal2[i] = 50;
                    break;


            }
        }

        // Fills thisDefVal3, the profile that Start passes to CreateCharacter below, so editing
        // these cases changes the created coach. Its values span 20 at index 29 up to 89 at index
        // 8.
        for (int i = 0; i < 30; i++)
        {
            switch (i)
            {
                case 0:
                    thisDefVal3[i] = 40;
                    break;

                case 1:
                    thisDefVal3[i] = 25;
                    break;

                case 2:
                    thisDefVal3[i] = 60;
                    break;

                case 3:
                    thisDefVal3[i] = 50;
                    break;

                case 4:
                    thisDefVal3[i] = 55;
                    break;

                case 5:
                    thisDefVal3[i] = 30;
                    break;

                case 6:
                    thisDefVal3[i] = 68;
                    break;

                case 7:
                    thisDefVal3[i] = 70;
                    break;

                // Index 8 holds 89, the largest value in the profile that CreateCharacter
                // receives.
                case 8:
                    thisDefVal3[i] = 89;
                    break;

                case 9:
                    thisDefVal3[i] = 70;
                    break;

                case 10:
                    thisDefVal3[i] = 68;
                    break;

                case 11:
                    thisDefVal3[i] = 60;
                    break;

                case 12:
                    thisDefVal3[i] = 75;
                    break;

                case 13:
                    thisDefVal3[i] = 80;
                    break;

                case 14:
                    thisDefVal3[i] = 70;
                    break;

                case 15:
                    thisDefVal3[i] = 80;
                    break;

                case 16:
                    thisDefVal3[i] = 50;
                    break;

                case 17:
                    thisDefVal3[i] = 60;
                    break;

                case 18:
                    thisDefVal3[i] = 60;
                    break;

                case 19:
                    thisDefVal3[i] = 60;
                    break;

                case 20:
                    thisDefVal3[i] = 50;
                    break;

                case 21:
                    thisDefVal3[i] = 60;
                    break;

                case 22:
                    thisDefVal3[i] = 50;
                    break;

                case 23:
                    thisDefVal3[i] = 40;
                    break;

                case 24:
                    thisDefVal3[i] = 50;
                    break;

                case 25:
                    thisDefVal3[i] = 30;
                    break;

                case 26:
                    thisDefVal3[i] = 30;
                    break;

                case 27:
                    thisDefVal3[i] = 40;
                    break;

                case 28:
                    thisDefVal3[i] = 30;
                    break;

                case 29:
                    thisDefVal3[i] = 20;
                    break;


            }
        }

        // Fills thisDefVal4, whose values lie between 30 at index 25 and 80 at index 16.
        for (int i = 0; i < 30; i++)
        {
            switch (i)
            {
                case 0:
                    thisDefVal4[i] = 70;
                    break;

                case 1:
                    thisDefVal4[i] = 70;
                    break;

                case 2:
                    thisDefVal4[i] = 50;
                    break;

                case 3:
                    thisDefVal4[i] = 50;
                    break;

                case 4:
                    thisDefVal4[i] = 60;
                    break;

                case 5:
                    thisDefVal4[i] = 50;
                    break;

                case 6:
                    thisDefVal4[i] = 50;
                    break;

                case 7:
                    thisDefVal4[i] = 50;
                    break;

                case 8:
                    thisDefVal4[i] = 40;
                    break;

                case 9:
                    thisDefVal4[i] = 50;
                    break;

                case 10:
                    thisDefVal4[i] = 50;
                    break;

                case 11:
                    thisDefVal4[i] = 40;
                    break;

                case 12:
                    thisDefVal4[i] = 60;
                    break;

                case 13:
                    thisDefVal4[i] = 60;
                    break;

                case 14:
                    thisDefVal4[i] = 40;
                    break;

                case 15:
                    thisDefVal4[i] = 50;
                    break;

                case 16:
                    thisDefVal4[i] = 80;
                    break;

                case 17:
                    thisDefVal4[i] = 60;
                    break;

                case 18:
                    thisDefVal4[i] = 50;
                    break;

                case 19:
                    thisDefVal4[i] = 50;
                    break;

                case 20:
                    thisDefVal4[i] = 50;
                    break;

                case 21:
                    thisDefVal4[i] = 50;
                    break;

                case 22:
                    thisDefVal4[i] = 50;
                    break;

                case 23:
                    thisDefVal4[i] = 50;
                    break;

                case 24:
                    thisDefVal4[i] = 50;
                    break;

                case 25:
                    thisDefVal4[i] = 30;
                    break;

                case 26:
                    thisDefVal4[i] = 40;
                    break;

                case 27:
                    thisDefVal4[i] = 40;
                    break;

                case 28:
                    thisDefVal4[i] = 50;
                    break;

                case 29:
                    thisDefVal4[i] = 40;
                    break;


            }
        }

        // Fills thisDefVal5; its lowest entry is 20 at index 10 and its highest is 70, at indexes
        // 2 and 24.
        for (int i = 0; i < 30; i++)
        {
            switch (i)
            {
                case 0:
                    thisDefVal5[i] = 50;
                    break;

                case 1:
                    thisDefVal5[i] = 50;
                    break;

                case 2:
                    thisDefVal5[i] = 70;
                    break;

                case 3:
                    thisDefVal5[i] = 50;
                    break;

                case 4:
                    thisDefVal5[i] = 50;
                    break;

                case 5:
                    thisDefVal5[i] = 50;
                    break;

                case 6:
                    thisDefVal5[i] = 40;
                    break;

                case 7:
                    thisDefVal5[i] = 50;
                    break;

                case 8:
                    thisDefVal5[i] = 60;
                    break;

                case 9:
                    thisDefVal5[i] = 50;
                    break;

                case 10:
                    thisDefVal5[i] = 20;
                    break;

                case 11:
                    thisDefVal5[i] = 40;
                    break;

                case 12:
                    thisDefVal5[i] = 40;
                    break;

                case 13:
                    thisDefVal5[i] = 40;
                    break;

                case 14:
                    thisDefVal5[i] = 60;
                    break;

                case 15:
                    thisDefVal5[i] = 50;
                    break;

                case 16:
                    thisDefVal5[i] = 50;
                    break;

                case 17:
                    thisDefVal5[i] = 40;
                    break;

                case 18:
                    thisDefVal5[i] = 30;
                    break;

                case 19:
                    thisDefVal5[i] = 40;
                    break;

                case 20:
                    thisDefVal5[i] = 40;
                    break;

                case 21:
                    thisDefVal5[i] = 50;
                    break;

                case 22:
                    thisDefVal5[i] = 50;
                    break;

                case 23:
                    thisDefVal5[i] = 50;
                    break;

                case 24:
                    thisDefVal5[i] = 70;
                    break;

                case 25:
                    thisDefVal5[i] = 60;
                    break;

                case 26:
                    thisDefVal5[i] = 60;
                    break;

                case 27:
                    thisDefVal5[i] = 50;
                    break;

                case 28:
                    thisDefVal5[i] = 50;
                    break;

                case 29:
                    thisDefVal5[i] = 50;
                    break;


            }
        }

        // Fills thisDefVal6, which holds the highest single value of the seven profiles, 90 at
        // index 8, and has a minimum of 40 at indexes 28 and 29.
        for (int i = 0; i < 30; i++)
        {
            switch (i)
            {
                case 0:
                    thisDefVal6[i] = 50;
                    break;

                case 1:
                    thisDefVal6[i] = 60;
                    break;

                case 2:
                    thisDefVal6[i] = 60;
                    break;

                case 3:
                    thisDefVal6[i] = 60;
                    break;

                case 4:
                    thisDefVal6[i] = 75;
                    break;

                case 5:
                    thisDefVal6[i] = 80;
                    break;

                case 6:
                    thisDefVal6[i] = 70;
                    break;

                case 7:
                    thisDefVal6[i] = 70;
                    break;

                case 8:
                    thisDefVal6[i] = 90;
                    break;

                case 9:
                    thisDefVal6[i] = 50;
                    break;

                case 10:
                    thisDefVal6[i] = 80;
                    break;

                case 11:
                    thisDefVal6[i] = 60;
                    break;

                case 12:
                    thisDefVal6[i] = 50;
                    break;

                case 13:
                    thisDefVal6[i] = 50;
                    break;

                case 14:
                    thisDefVal6[i] = 60;
                    break;

                case 15:
                    thisDefVal6[i] = 60;
                    break;

                case 16:
                    thisDefVal6[i] = 50;
                    break;

                case 17:
                    thisDefVal6[i] = 55;
                    break;

                case 18:
                    thisDefVal6[i] = 50;
                    break;

                case 19:
                    thisDefVal6[i] = 70;
                    break;

                case 20:
                    thisDefVal6[i] = 55;
                    break;

                case 21:
                    thisDefVal6[i] = 70;
                    break;

                case 22:
                    thisDefVal6[i] = 50;
                    break;

                case 23:
                    thisDefVal6[i] = 55;
                    break;

                case 24:
                    thisDefVal6[i] = 50;
                    break;

                case 25:
                    thisDefVal6[i] = 50;
                    break;

                case 26:
                    thisDefVal6[i] = 50;
                    break;

                case 27:
                    thisDefVal6[i] = 50;
                    break;

                case 28:
                    thisDefVal6[i] = 40;
                    break;

                case 29:
                    thisDefVal6[i] = 40;
                    break;


            }
        }

        // Fills thisDefVal7, whose entries range from 30 at indexes 0, 1, 12, 13 and 28 up to 60
        // at indexes 10, 11, 19 and 21.
        for (int i = 0; i < 30; i++)
        {
            switch (i)
            {
                case 0:
                    thisDefVal7[i] = 30;
                    break;

                case 1:
                    thisDefVal7[i] = 30;
                    break;

                case 2:
                    thisDefVal7[i] = 40;
                    break;

                case 3:
                    thisDefVal7[i] = 50;
                    break;

                case 4:
                    thisDefVal7[i] = 50;
                    break;

                case 5:
                    thisDefVal7[i] = 50;
                    break;

                case 6:
                    thisDefVal7[i] = 50;
                    break;

                case 7:
                    thisDefVal7[i] = 55;
                    break;

                case 8:
                    thisDefVal7[i] = 50;
                    break;

                case 9:
                    thisDefVal7[i] = 55;
                    break;

                case 10:
                    thisDefVal7[i] = 60;
                    break;

                case 11:
                    thisDefVal7[i] = 60;
                    break;

                case 12:
                    thisDefVal7[i] = 30;
                    break;

                case 13:
                    thisDefVal7[i] = 30;
                    break;

                case 14:
                    thisDefVal7[i] = 40;
                    break;

                case 15:
                    thisDefVal7[i] = 50;
                    break;

                case 16:
                    thisDefVal7[i] = 40;
                    break;

                case 17:
                    thisDefVal7[i] = 50;
                    break;

                case 18:
                    thisDefVal7[i] = 50;
                    break;

                case 19:
                    thisDefVal7[i] = 60;
                    break;

                case 20:
                    thisDefVal7[i] = 50;
                    break;

                case 21:
                    thisDefVal7[i] = 60;
                    break;

                case 22:
                    thisDefVal7[i] = 50;
                    break;

                case 23:
                    thisDefVal7[i] = 50;
                    break;

                case 24:
                    thisDefVal7[i] = 50;
                    break;

                case 25:
                    thisDefVal7[i] = 50;
                    break;

                case 26:
                    thisDefVal7[i] = 50;
                    break;

                case 27:
                    thisDefVal7[i] = 50;
                    break;

                case 28:
                    thisDefVal7[i] = 30;
                    break;

                case 29:
                    thisDefVal7[i] = 50;
                    break;


            }
        }


        // The XML is parsed again here because DeleteCharacters kept its parsed tree in a local
        // variable; both parses read the same decrypted string, so they see the same Coach
        // elements.
        XElement root;
        //create a StringReader to be passed to the XElement Load method
        using (StringReader sr = new StringReader(myTblCoachInfo))
        {

            //   Use a StringReader to pass a string to the XElement.Load()
            root = XElement.Load(sr);
        }

        //we need to search the xml document for the objects that we need to get distinct sections
        IEnumerable<XElement> elements =
                    from Coach in root.Descendants("Coach")
                    select Coach;

        //foreach object item we will grab the attributes to set the class
        foreach (XElement element in elements)
        {
            //only with our coach

            Debug.Log("coach: " + element.Attribute("Name").Value);

            //if we find our coach we will create him/her
            if (element.Attribute("Name").Value == "Coach Christine Uno")
            {
                // Runs once for each Coach element whose Name exactly matches the literal,
                // compared case-sensitively. If none matches, no coach is created, even though
                // every listed name was already passed to DeleteCharacter, and the final save
                // still runs. The argument shape matches the one CreateAIChars uses for players,
                // with thisDefVal3 in place of its all-50 array.
                thisStadium.stadiumAI.CreateCharacter(element.Attribute("Name").Value, thisDefVal3, false, string.Empty);
                // The third argument is true here, whereas RetrieveCoaches passes false. The seven
                // numbers 60, 68, 50, 70, 70, 68 and 50 sit in the positions where RetrieveCoaches
                // passes the Order, Self-Discipline, Depression, Trust, Positive Emotions,
                // Competence and Anxiety facets it reads from the coach AI. Here they are fixed
                // values instead.
                thisStadium.stadiumMem.Init(element.Attribute("Name").Value, element.Attribute("Name").Value, true, 60, 68, 50, 70, 70, 68, 50, filePathIRM, filePathIRM);
            }


        }

        //save personalities and return after we are done
        thisStadium.stadiumAI.SavePersonalityAndInit();


    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Reads myTblCoachInfo, so it depends on Start having decrypted the table first. It passes
    /// every Coach name to DeleteCharacter, not only the one Start recreates, and calls
    /// SavePersonalityAndInit before Start creates anything.
    /// </summary>
    void DeleteCharacters()
    {
        // Malformed XML makes XElement.Load throw XmlException here, before any name is passed to
        // DeleteCharacter.
        XElement root;
        //create a StringReader to be passed to the XElement Load method
        using (StringReader sr = new StringReader(myTblCoachInfo))
        {

            //   Use a StringReader to pass a string to the XElement.Load()
            root = XElement.Load(sr);
        }

        //we need to search the xml document for the objects that we need to get distinct sections
        IEnumerable<XElement> elements =
                    from Coach in root.Descendants("Coach")
                    select Coach;

        //foreach object item we will delete the character
        foreach (XElement element in elements)
        {
            // Descendants returns Coach elements at any depth, in document order. A Coach without
            // a Name attribute makes Attribute return null, so .Value throws
            // NullReferenceException and stops the loop part way, after the earlier names have
            // already been passed to DeleteCharacter.
            thisStadium.stadiumAI.DeleteCharacter(element.Attribute("Name").Value);

        }

        //save personalities and return after we are done
        thisStadium.stadiumAI.SavePersonalityAndInit();
    }

    //decrypt incoming data
    public string decryptData(string toDecrypt)
    {
        // The key is the UTF-8 bytes of this string. RijndaelManaged accepts only 16-, 24- or
        // 32-byte keys, so assigning Key below throws CryptographicException for any other length.
        // The same string appears in decryptData in CoachXMLAIInterface and CreateAIChars.
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");

        //make a byte array
        byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

        // RijndaelManaged keeps its default 128-bit block size, so it behaves as AES with whatever
        // key size keyArray gives.
        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;

        // ECB decrypts each 16-byte block on its own and uses no IV, which is why no IV is set;
        // the file must have been encrypted in the same mode.
        rDel.Mode = CipherMode.ECB;
        // PKCS7 padding is checked and stripped during decryption. For example, 27 bytes of XML
        // are stored as 32 bytes whose last five bytes each equal 5, and those five bytes are
        // removed. Padding that does not match, as from a wrong key or damaged data, throws
        // CryptographicException.
        rDel.Padding = PaddingMode.PKCS7;

        // CreateDecryptor takes the current Key and Mode, so both must be assigned before this
        // call.
        ICryptoTransform cTransform = rDel.CreateDecryptor();
        // A single TransformFinalBlock call handles the whole buffer. Its length must be a
        // multiple of 16, so truncated data throws here, and text that is not valid Base64 has
        // already failed in Convert.FromBase64String above.
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        // The decrypted bytes are read as UTF-8 and returned as the XML text that Start stores in
        // myTblCoachInfo.
        return UTF8Encoding.UTF8.GetString(resultArray);
    }
}
