using UnityEngine;
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

public class CoachXMLAIInterface : MonoBehaviour
{
    string filePath;
    string filePathIExAI;
    string filePathRM;

    //list of all coaches
    public List<clsCoach> allCoaches = new List<clsCoach>();

    //AI stadium used on import
    clsStadium thisStadium = new clsStadium();

	// Use this for initialization
	void Awake () 
    {
        filePathIExAI = Application.persistentDataPath + "/Resources/AITables";
        filePath = Application.persistentDataPath + "/Resources/Tables";
        filePathRM = Application.persistentDataPath + "/Resources/RMTables";
	}

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    //retrieves all coaches
    public void RetrieveCoaches()
    {

        // Coaches are appended without clearing allCoaches. A second call adds duplicates, and
        // name lookups keep hitting the first copy.
        string tblCoachesFile = File.ReadAllText(filePath + "/xmltblCoaches.xml");

        string descStr = decryptData(tblCoachesFile);


        // Descendants finds Coach elements at any depth, not only direct children of the root.
        XElement root;
        //create a StringReader to be passed to the XElement Load method
        using (StringReader sr = new StringReader(descStr))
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
            //add new object
            clsCoach thisCoach = new clsCoach();

            //we will need all of the attributes 
            thisCoach.coachName = element.Attribute("Name").Value;
            // A Coach element missing Name, Team or a Values child throws NullReferenceException
            // here. That stops the load, leaves earlier coaches in the list and skips the
            // CoachLoader notification.
            thisCoach.coachTeam = element.Attribute("Team").Value;
            thisCoach.coachValues = element.Element("Values").Value;

            Debug.Log("coach " + thisCoach.coachName);

            //init the AI
            thisCoach.coachAI.Init(thisCoach.coachName, thisCoach.coachName, filePathIExAI, filePathIExAI);

            //first we will get the facets and build our coaches mem
            float AIOrder = thisCoach.coachAI.CharSingleFacetTool("Order");
            float AIDiscipline = thisCoach.coachAI.CharSingleFacetTool("Self-Discipline");
            float AIDepression = thisCoach.coachAI.CharSingleFacetTool("Depression");
            float AITrust = thisCoach.coachAI.CharSingleFacetTool("Trust");
            float AICheer = thisCoach.coachAI.CharSingleFacetTool("Positive Emotions");
            float AICompetence = thisCoach.coachAI.CharSingleFacetTool("Competence");
            float AIAnxiety = thisCoach.coachAI.CharSingleFacetTool("Anxiety");

            // The seven facet values are passed by position in this order. Reordering either this
            // list or the Init parameters swaps facets between fields.
            thisCoach.coachMem.Init(thisCoach.coachName, thisCoach.coachName, false, AIOrder, AIDiscipline, AIDepression, 
                AITrust, 
                AICheer, 
                AICompetence,
                AIAnxiety,
                filePathRM, filePathRM);

            //then we will add the new object to the list
            allCoaches.Add(thisCoach);
        }

        //after we are done loading everything we will notify the CoachLoader about list of Coaches
        GetComponent<CoachLoader>().LoadAllCoachesList();


    }

    //change ai file path
    public void ChangeAIFilepath(string AIfilePath)
    {
        // Only the stadium is re-initialised with the new path. Coaches already in allCoaches get
        // it only from a later RetrieveCoaches.
        filePathIExAI = AIfilePath;
        thisStadium.stadiumAI.Init("Dots Stadium", "Dots Stadium", filePathIExAI, string.Empty);
    }

    public int CheckCoachAI(string coachName, string checking)
    {
        // -1 is returned when no coach has this exact, case-sensitive name.
        int coachReturn = -1;

        //first we will find the coach
        foreach (clsCoach thisCoach in allCoaches)
        {
            if (thisCoach.coachName == coachName)
            {
               coachReturn = thisCoach.coachAI.AIReturnResult("Player", checking, false, true);

               break;
            }
        }

        Debug.Log("coach return value: " + coachReturn);
        return coachReturn;
    }

    //change the coaches ai
    public void ChangeCoachAI(string coachName, string changing, bool posChange = true)
    {
        //first we will change the coach
        foreach (clsCoach thisCoach in allCoaches)
        {
            if (thisCoach.coachName == coachName)
            {
                thisCoach.coachAI.AINoResult("Player", changing, posChange);

                break;
            }
        }

        // This is logged even when no coach matched and nothing changed.
        Debug.Log("coach changed");
    }

    public float[] GetAllFacets(string coachName)
    {
        // Both arrays go by ref, so the caller gets whatever CharFacetsTool leaves in
        // AIFacetValArray. With no matching coach it stays 30 zeros.
        string[] AIFacetString = new string[30];
        float[] AIFacetValArray = new float[30];

        //first we will find the coach
        foreach (clsCoach thisCoach in allCoaches)
        {
            if (thisCoach.coachName == coachName)
            {
                thisCoach.coachAI.CharFacetsTool(ref AIFacetString, ref AIFacetValArray);
                break;
            }
        }

       return AIFacetValArray;
    }

    public float CheckRelations(string whichCoach, string whichFacet)
    {
        // An unknown coach yields 0, which cannot be told apart from a real result of 0.
        float retVal = 0;

        //first we will find the coach
        foreach (clsCoach thisCoach in allCoaches)
        {
            if (thisCoach.coachName == whichCoach)
            {
                retVal = thisCoach.coachAI.CharVsOnePlayerValTool("Player", whichFacet);
                break;
            }
        }

        return retVal;
    }

    public void ConvertCoaches()
    {
        //convert every coach
        foreach (clsCoach thisCoach in allCoaches)
        {
            thisCoach.coachAI.OldValuesTblConverter();
            // Each coach is logged at error level, even when conversion succeeds.
            Debug.LogError("converted " + thisCoach.coachName);
        }
    }     

    //decrypt incoming data
    public string decryptData(string toDecrypt)
    {
        // The key is the UTF-8 bytes of this literal, so its byte length sets the AES key size. It
        // must come to 16, 24 or 32 bytes, or setting Key throws.
        byte[] keyArray = UTF8Encoding.UTF8.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");

        //make a byte array
        byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

        RijndaelManaged rDel = new RijndaelManaged();
        rDel.Key = keyArray;

        // ECB with PKCS7 takes no IV. The input must be valid Base64 (else FormatException) and
        // decode to whole 16-byte blocks with valid padding, or TransformFinalBlock throws
        // CryptographicException.
        rDel.Mode = CipherMode.ECB;
        rDel.Padding = PaddingMode.PKCS7;

        ICryptoTransform cTransform = rDel.CreateDecryptor();
        byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);

        return UTF8Encoding.UTF8.GetString(resultArray);
    }



}
