/*
 * Wraps an xmlDBInterface so that callers read and write character facet values, player values,
 * response types and character records through one object. Init must run before any call that
 * touches the database, because it creates the xmlDBInterface that nearly every method forwards
 * to, mostly with its arguments unchanged. The only state kept here is that inner database object
 * and two change factors, which callers can set and one of which they can read back. AIdbConstants
 * stands apart: it holds fixed dictionaries that map facet numbers to names, and character or
 * player names back to their IDs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace TaiPE_Lib_SA_v2 { 
internal class AIClientInterface
{
    private FacetObjects[] facetObject;

    /// <summary>
    /// Null until Init runs, so any forwarding method called before Init throws a
    /// NullReferenceException.
    /// </summary>
    private xmlDBInterface myXMLDB;

    private int aLength;
    private bool flagNoResult;
    private string responseType;

    private const float wMod = 0.5f;
    private const float wModHigh = 0.75f;
    private const float wHigh = 1.0f;
    private const float fScale = 100.0f;

    private const float elastH = 1.0f;
    private const float elastMH = 0.65f;
    private const float elastM = 0.5f;
    private const float elastL = 0.15f;

    /// <summary>
    /// Kept only in this object: written by ChangeBaseChange and read back through GetBaseChange,
    /// never passed to the database.
    /// </summary>
    private float baseChange = 5f;
    /// <summary>
    /// Written only by ChangeBkgrndChange; no method here reads it.
    /// </summary>
    private float bkgrndChangeFactor = 0.1f;

    public AIClientInterface()
    {
    }
    /// <summary>
    /// Each call builds a new xmlDBInterface and replaces the previous one, so calling Init again
    /// starts from a fresh database object. Both paths default to empty strings and are passed
    /// through as given.
    /// </summary>
    public void Init(string myNameIs, string myFirstPathIs = "", string mySavePathIs = "")
    {
        myXMLDB = new xmlDBInterface();
        myXMLDB.Init(myNameIs, myFirstPathIs, mySavePathIs);
    }

    public void ConvertValuesTable(float[] myFacets, int myCharID)
    {
        myXMLDB.ConvertValuesTable(myFacets, myCharID);
    }

    public void SaveTables()
    {
        myXMLDB.SaveTables();
    }

    /// <summary>
    /// Passes a fixed false to the inner SaveTablesAndInit; callers cannot choose that argument.
    /// </summary>
    public void SaveTablesAndInit()
    {
        myXMLDB.SaveTablesAndInit(false);
    }

    public void SaveBulk(string copyPath = "")
    {
        myXMLDB.SaveBulk(copyPath);
    }

    public void SaveOnlyPVals(string copyPath = "")
    {
        myXMLDB.SaveOnlyPVals(copyPath);
    }

    public void SaveOnlyCVals(float[] myFacets, string copyPath = "")
    {
        myXMLDB.SaveOnlyCVals(myFacets, copyPath);
    }

    public void CopyOtherTables(string copyPath = "")
    {
        myXMLDB.CopyOtherTables(copyPath);
    }

    public void ChangeBaseChange(float amount)
    {
        baseChange = amount;
    }

    public void ChangeBkgrndChange(float amount)
    {
        bkgrndChangeFactor = amount;
    }

    public float GetBaseChange()
    {
        return baseChange;
    }

    public void SetPlayerNameXML(string playerName)
    {
        bool flag = myXMLDB.SetPlayerName(playerName);
    }

    /// <summary>
    /// Single-value form: queries tblValues for the row matching idChar and idFacet and returns its
    /// value column as a float.
    /// </summary>
    public float GetFacetValueXML(int facetID, int charID)
    {
        float fv = myXMLDB.DoQueryValues("tblValues", "idChar", charID, "idFacet", facetID, "value");
        return fv;
    }

    /// <summary>
    /// Array form of the same tblValues query by idChar; the array is passed by ref, so the callee
    /// may fill it or replace it with a new one.
    /// </summary>
    public void GetFacetValueXML(ref float[] facetValues, int charID)
    {
        myXMLDB.DoQueryValues("tblValues", "idChar", charID, "idFacet", ref facetValues);
    }

    public void ReloadValuesTable()
    {
        myXMLDB.ReloadValuesTable();
    }

    /// <summary>
    /// This class keeps no bulk state of its own; SetDocBulk, ChangeTableValueBulk and SaveDocBulk
    /// each forward straight through, one call at a time.
    /// </summary>
    public void SetDocBulk()
    {
        myXMLDB.SetDocBulk();
    }

    public void ChangeTableValueBulk(clsValueInfo oneToChange)
    {
        myXMLDB.ChangeTableValueBulk(oneToChange);
    }

    public void SaveDocBulk()
    {
        myXMLDB.SaveDocBulk();
    }

    public void ChangeTableValue(int charID, int facetID, float newValue)
    {
        myXMLDB.ChangeTableValue(charID, facetID, newValue);
    }

    public void ChangePlayerValue(int thisPlayerID, int TargetPlayerID, int facetID, float newValue)
    {
        myXMLDB.ChangePlayerValue(thisPlayerID, TargetPlayerID, facetID, newValue);
    }

    public int GetCharacterIDXML(string charName)
    {
        int cID = myXMLDB.GetCharacterID(charName);
        return cID;
    }

    public int GetPlayerIDXML(string charName)
    {
        int pID = myXMLDB.GetPlayerID(charName);
        return pID;
    }

    /// <summary>
    /// Both arrays are passed by ref, so the caller's variables receive whatever arrays the inner
    /// call leaves in them.
    /// </summary>
    public void GetAllPlayerInfoXML(ref int[] playerIDs, ref string[] playerNames)
    {
        myXMLDB.GetAllPlayerInfo(ref playerIDs, ref playerNames);
    }

    /// <summary>
    /// Returns the int from GetPlayerValues unchanged, and hands the three ref arrays through for
    /// the callee to fill.
    /// </summary>
    public int GetPlayerValueXML(int charID, ref int[] idFacet, ref int[] PlayerID, ref float[] value)
    {
        int res = myXMLDB.GetPlayerValues(charID, ref idFacet, ref PlayerID, ref value);
        return res;
    }

    public int FindCharAttVals(int charID, ref int[] barArray, ref string[] rNameArray)
    {
        // Always passes false and string.Empty as the last two arguments, so this wrapper exposes
        // only the character ID and the two output arrays.
        int rLen = myXMLDB.FindCharacter(charID, ref barArray, ref rNameArray, false, string.Empty);
        return rLen;
    }

    public int FindCharAttValSingle(int charID, string attName)
    {
        int rLen = myXMLDB.FindCharacterSingle(charID, attName);
        return rLen;
    }

    public int FindNumResponseTypes()
    {
        int rLen = myXMLDB.NumResponseTypes();
        return rLen;
    }
    public int NameSingleResponseType(string attributeName)
    {
        int rLen = myXMLDB.NameSingleResponseType(attributeName);
        return rLen;
    }

    public void FindResponseNames(ref string[] rNameArray)
    {
        myXMLDB.NameResponseTypes(ref rNameArray);
    }

    public void FindResponseNames(ref string[] rNameArray, ref int[] rIDArray)
    {
        myXMLDB.NameResponseTypes(ref rNameArray, ref rIDArray);
    }

    public void NameTypesFacets(ref int[] rIDArray, ref int[] rRType, ref int[] rOCEAN,
        ref float[] rCorMod, ref float[] rElas, ref bool[] rIsPos)
    {
        myXMLDB.NameTypesFacets(ref rIDArray, ref rRType, ref rOCEAN,
        ref rCorMod, ref rElas, ref rIsPos);
    }

    public void GetCharFacets(string charName, ref string[] charFacetNames, ref float[] charFacets) 
    {
        myXMLDB.GetCharFacets(charName, ref charFacetNames, ref charFacets);
    }

    public float GetOneCharFacet(string charName, string facetName)
    {
        float cfVal = myXMLDB.GetOneCharFacet(charName, facetName);
        return cfVal;
    }

    public int GetPlayerValuesNE(int playerID, ref string[] playerNames, ref string[] facetNames, ref float[] facetValues)
    {
        int res = myXMLDB.GetPlayerValuesNE(playerID, ref playerNames, ref facetNames, ref facetValues);
        return res;
    }

    public float GetOnePlayerValueNE(int playerID, string playerName, string facetName)
    {
        float pVal = myXMLDB.GetOnePlayerValueNE(playerID, playerName, facetName);
        return pVal;
    }

    public string[] GetCharNames()
    {
        string[] charArray = myXMLDB.GetCharNames();
        return charArray;
    }

    public string[] GetPlayerNames()
    {
        string[] playerArray  = myXMLDB.GetPlayerNames();
        return playerArray;
    }

    /// <summary>
    /// With the defaults, usePreset is false and presetName is empty; the returned string is
    /// whatever the inner CreateCharacter produces, not the input name.
    /// </summary>
    public string CreateCharacter(string characterName, float[] facetArray, 
        bool usePreset=false, string presetName="")
    {
        string namePlus = myXMLDB.CreateCharacter(characterName, facetArray, usePreset, presetName);
        return namePlus;
    }

    public int DeleteCharacter(string characterName)
    {
        int num2Del = myXMLDB.DeleteCharacter(characterName);
        return num2Del;
    }
}
}

/// <summary>
/// Fixed ID tables. Nothing here reads from or writes to the XML database, so these mappings do not
/// change at run time.
/// </summary>
internal class AIdbConstants
{
    //facet numbers
    private Dictionary<int, string> facetList;

    //character ids
    private Dictionary<int, string> charIDList;
    //player ids
    private Dictionary<int, string> playerIDList;

    public AIdbConstants()
    {
        // Thirty entries keyed 1 to 30; any other number has no facet name.
        facetList = new Dictionary<int, string>
        {
            { 1, "Fantasy" },
            { 2, "Aesthetics" },
            { 3, "Feelings" },
            { 4, "Actions" },
            { 5, "Ideas" },
            { 6, "Values" },
            { 7, "Competence" },
            { 8, "Order" },
            { 9, "Dutifulness" },
            { 10, "Achievement Striving" },
            { 11, "Self-Discipline" },
            { 12, "Deliberation" },
            { 13, "Warmth" },
            { 14, "Gregariousness" },
            { 15, "Assertiveness" },
            { 16, "Activity" },
            { 17, "Excitement Seeking" },
            { 18, "Positive Emotions" },
            { 19, "Trust" },
            { 20, "Straightforwardness" },
            { 21, "Altruism" },
            { 22, "Compliance" },
            { 23, "Modesty" },
            { 24, "Tender-Mindedness" },
            { 25, "Anxiety" },
            { 26, "Angry Hostility" },
            { 27, "Depression" },
            { 28, "Self-Consciousness" },
            { 29, "Impulsiveness" },
            { 30, "Vulnerability" }
        };

        // Character IDs run from 74 to 84; each name appears once, so a reverse lookup by name has
        // one match.
        charIDList = new Dictionary<int, string>
        {
          { 74, "Evadne" },
          { 75, "The Blank 2" },
          { 76, "Healer" },
          { 77, "Benny the Blank" },
          { 78, "Fighter" },
          { 79, "Bard" },
          { 80, "Thief" },
          { 81, "The Blank" },
          { 82, "Wolf3" },
          { 83, "Wolf2" },
          { 84, "Wolf1" }
        };

        // Same names as charIDList plus "Player", but with different numbers: "Evadne" is 74 as a
        // character and 27 as a player, so the two lookups are not interchangeable.
        playerIDList = new Dictionary<int, string>
        {
            { 27, "Evadne" },
            { 23, "The Blank 2" },
            { 31, "Healer" },
            { 35, "Benny the Blank" },
            { 32, "Fighter" },
            { 36, "Bard" },
            { 34, "Thief" },
            { 21, "The Blank" },
            { 40, "Wolf3" },
            { 39, "Wolf2" },
            { 38, "Wolf1" },
            { 28, "Player" }
        };
    }

    /// <summary>
    /// Uses the dictionary indexer, so an ID outside 1 to 30 throws KeyNotFoundException instead of
    /// returning a default.
    /// </summary>
    public string GetFacet(int facetID)
    {
        string fName = facetList[facetID];
        return fName;
    }

    public int GetIDNum(string charIDKey)
    {
        // Reverse lookup by exact, case-sensitive value comparison over all entries. A name with
        // no match yields the default pair, whose Key is 0: GetIDNum("Healer") returns 76, while
        // GetIDNum("healer") returns 0.
        int charIDNum = charIDList.FirstOrDefault(x => x.Value == charIDKey).Key;
        return charIDNum;
    }

    public int GetPlyrIDNum(string plyrIDKey)
    {
        // Same scan over playerIDList: GetPlyrIDNum("Healer") returns 31, GetPlyrIDNum("Player")
        // returns 28, and an unknown name returns 0.
        int charIDNum = playerIDList.FirstOrDefault(x => x.Value == plyrIDKey).Key;
        return charIDNum;
    }
}
