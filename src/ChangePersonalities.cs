/*
 * Looks up manager data and passes attribute queries to each manager's AI. It reads the manager
 * and player lists from the MngrXMLAIInterface and PlyrXMLAIInterface components on the same
 * GameObject. Each public method re-reads these lists on every call, so it sees whatever those
 * components hold at that moment. Matching uses exact, case-sensitive string equality in a linear
 * scan that stops at the first hit.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml.Linq;

public class ChangePersonalities : MonoBehaviour {

    private string filePath;
    private string myTblManagerInfo;
    private string myTblPlayerInfo;

    private XElement xmlMngrDoc = null;
    private XElement xmlPlyrDoc = null;

    private List<clsManager> lstManagers = new List<clsManager>();
    private List<clsPlayer> lstPlayers = new List<clsPlayer>();

    // Use this for initialization
    void Awake () {
        filePath = Application.persistentDataPath + "/Resources/Tables";
    }

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
    /// <summary>
    /// Finds the first player with this name, then the first manager whose mngrTeam equals that
    /// player's plyrTeam. Returns an empty string when no player has the name or no manager has
    /// that team.
    /// </summary>
    public string GetPlayerManager(string playerName)
    {
        lstManagers = GetComponent<MngrXMLAIInterface>().allManagers;
        lstPlayers = GetComponent<PlyrXMLAIInterface>().allPlayers;
        string currMgrName = string.Empty;

        foreach (clsPlayer currPlyr in lstPlayers)
        {
            if (currPlyr.plyrName == playerName)
            {
                foreach (clsManager currMngr in lstManagers)
                {
                    if (currMngr.mngrTeam == currPlyr.plyrTeam)
                    {
                        currMgrName = currMngr.mngrName;
                        break;
                    }
                }
                break;
            }
        }

        return currMgrName;
    }

    /// <summary>
    /// Returns the name of the first manager of teamName, or an empty string when no manager has
    /// that team.
    /// </summary>
    public string GetTeamManager(string teamName)
    {
        lstManagers = GetComponent<MngrXMLAIInterface>().allManagers;
        string currMgrName = string.Empty;

        foreach (clsManager currMngr in lstManagers)
        {
            if (currMngr.mngrTeam == teamName)
            {
                currMgrName = currMngr.mngrName;
                    break;
            }
        }

        Debug.Log("returning manager name: " + currMgrName);
        return currMgrName;
    }

    /// <summary>
    /// Returns the mngrValues string of the first manager with this name, or an empty string when
    /// none matches.
    /// </summary>
    public string GetManagerValues(string mngrName)
    {
        lstManagers = GetComponent<MngrXMLAIInterface>().allManagers;
        string managerValues = string.Empty;

        foreach (clsManager currMngr in lstManagers)
        {
            if (currMngr.mngrName == mngrName)
            {
                managerValues = currMngr.mngrValues;
                break;
            }
        }

        return managerValues;
    }

    /// <summary>
    /// Forwards the call to the AI of the first manager named character; when no name matches,
    /// nothing is forwarded.
    /// </summary>
    public void NoResultMngrAttribute(string character, string vsCharacter, string attributeName, bool posChg)
    {
        Debug.Log ("NoResultMngrAtt: " + character + vsCharacter + attributeName + posChg);
        lstManagers = GetComponent<MngrXMLAIInterface>().allManagers;
        foreach (clsManager currMngr in lstManagers)
        {
            Debug.Log ("name " + currMngr.mngrName);
            if (currMngr.mngrName == character)
            {
                Debug.Log ("here");
                currMngr.managerAI.AINoResult(vsCharacter, attributeName, posChg);
                break;
            }
            
        }
    }

    public int ResultMngrAttribute(string character, string vsCharacter, string attributeName, bool toChange = false, bool posChg = true)
    {
        lstManagers = GetComponent<MngrXMLAIInterface>().allManagers;
        // 2 is returned unchanged when no manager has the given name, so an unknown character
        // yields 2 rather than an error.
        int outputResult = 2;
        foreach (clsManager currMngr in lstManagers)
        {
            if (currMngr.mngrName == character)
            {
                outputResult = currMngr.managerAI.AIReturnResult(vsCharacter, attributeName, toChange, posChg);
                break;
            }
        }

        return outputResult;
    }

    public void SaveTables()
    {
    }
}
