/*
 * Scores how one character reacts to a named stimulus from a player, and moves both that player's
 * standing and the character's own personality as it goes. Init loads, through the client
 * interface, 30 facet values (1-based), the list of players and a per-player adjustment table; it
 * must run before anything else, because every other method reads the arrays it builds.
 * LookUpStimulus maps a stimulus name to a fixed set of weighted, signed facets.
 * CheckFuzzyResponse may first shift the player table and the facets. It then blends facet plus
 * player adjustment into positive and negative averages, runs them through five fuzzy sets and
 * draws a weighted random result from 0 to 4. SortItOut and SortItOutSingle reuse the same facet
 * sets with player id -5, which skips all changes, to compute a fixed 0..100 score per response
 * type for the tool methods.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AICharInfo { 

	private bool alreadyRun;

	private System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
	AIdbConstants myConstants = new AIdbConstants();
	 
	//Base values for the intensity of change from stimuli's inputs
	private float baseChange = 5; 
	/// <summary>
	/// Fraction of each stimulus change that reaches the character's own facets. With baseChange 5
	/// and factor 0.1, a facet with elasticity 1.0 and weight 1.0 moves the player value by 5 but
	/// the character facet by only 0.5.
	/// </summary>
	private float bkgrndChangeFactor = 0.1f;
	
	private const float wMod = 0.5f; 					// General, average weight
	private const float wModHigh = 0.75f; 				// Higher Weight, General, used for optomization purposes. 
	private const float wHigh = 1.0f; 					// Higher Weight, usually used to set a significant facet value
	private const float fScale = 100.0f; 					// Scaling up to maximum 100 points for facet
	private const float elastH = 1.0f;					// Elasticity is defined on the affect change of a facet for a given stimuli
	private const float elastMH = 0.65f;					// The higher, and value of the elasticity, the higher potential for change in value for a given stimuli
	private const float elastM = 0.5f;
	/// <summary>
	/// Elasticity multiplies baseChange before the weight is applied. With baseChange 5, elastL
	/// moves a weight-1.0 facet by 0.75 per stimulus, while elastH moves it by 5.
	/// </summary>
	private const float elastL = 0.15f;
	
	/// <summary>
	/// Index 0 is set to 0 and never scored. Indices 1..30 line up with facetNames and with the
	/// fNumber values used in LookUpStimulus. ChangeValues and ChangeSingleFacetTool keep each
	/// entry within 0..fScale.
	/// </summary>
	private float[] myFacets = new float[31]; 
	private int myCharacterID;
	private string myName;
	
	/// <summary>
	/// Owner id for the character-versus-player table. It is passed to GetPlayerValueXML when
	/// loading and to ChangePlayerValue on every adjustment.
	/// </summary>
	private int myPlayerID;
	
	//Temporary storage for Player Information
	private int numPlayers;
	/// <summary>
	/// Filled by GetAllPlayerInfoXML in Init together with playerNames. AIReturnResult, AINoResult,
	/// GetPlayerID and GetAllPlayerValues all assume that index i of playerIDs and index i of
	/// playerNames describe the same player.
	/// </summary>
	private int[] playerIDs;
	private string[] playerNames;
	/// <summary>
	/// Parallel arrays from GetPlayerValueXML. Record i says that the player with id
	/// plyrValueIDs[i] has the adjustment plyrValues[i] on facet facetIDs[i].
	/// </summary>
	private int[] facetIDs;
	private int[] plyrValueIDs;
	private float[] plyrValues;
	
	/// <summary>
	/// Row 0 holds each player's id, stored as a float. Rows 1..30 hold that player's adjustment
	/// for the facet with the same number. Columns are looked up by scanning row 0 for the id.
	/// ChangePlayerValues keeps each value within -fScale..fScale.
	/// </summary>
	private float[,] myPlayerValues;
	
	private string responseType;

	/// <summary>
	/// Index 0 is a placeholder, so each name sits at the same index as its facet in myFacets and
	/// myPlayerValues. GetFacetID compares these exact strings with ==, so callers must pass
	/// "Warmth", not the lower-case labels used for fName below.
	/// </summary>
	private string[] facetNames = {"placeholder", "Fantasy", "Aesthetics", "Feelings", "Actions", "Ideas", "Values", "Competence", 
		"Order", "Dutifulness", "Achievement Striving", "Self-Discipline", "Deliberation", "Warmth", "Gregariousness", "Assertiveness", 
		"Activity", "Excitement Seeking", "Positive Emotions", "Trust", "Straightforwardness", "Altruism", "Compliance", "Modesty", 
		"Tender-Mindedness", "Anxiety", "Angry Hostility", "Depression", "Self-Consciousness", "Impulsiveness", "Vulnerability"};
	private string[] responseTypes = new string[38];
	
	private bool myStimReportOn;
	private bool memoryExists;
	
	/// <summary>
	/// LookUpStimulus rebuilds this array, and sets aLength, on every recognised stimulus.
	/// SortItOut and SortItOutSingle read both back straight after the call, so the array length
	/// and aLength must always be set together.
	/// </summary>
	private FacetObjects[] facetObject;
	
	private int aLength;

	/// <summary>
	/// When true, CheckFuzzyResponse still applies the facet and player changes but skips all
	/// scoring and returns 0. AINoResult sets it; AIReturnResult clears it.
	/// </summary>
	private bool flagNoResult = false;

	/// <summary>
	/// Every load, save, lookup and persistence call in this class goes through this instance. Its
	/// Init must run before the name and id queries in Init.
	/// </summary>
	TaiPE_Lib_SA_v2.AIClientInterface myAICI = new TaiPE_Lib_SA_v2.AIClientInterface();

	private static Dictionary<string, int> fo;
	/// <summary>
	/// Builds all per-character state in a fixed order: interface init, ids by name, facets, player
	/// list, the player table's id row, then the stored adjustments. Each step depends on the one
	/// before; for example, the table cannot be sized until the player list has set numPlayers.
	/// Calling Init again replaces everything with what the interface returns at that moment.
	/// </summary>
	public void Init(string myTag, string myNameIs, string initialPath = "", string savePath = ""){ 
		// Must come first; GetCharacterIDXML and GetPlayerIDXML below look the name up through the
		// interface this call prepares.
		myAICI.Init(myNameIs, initialPath, savePath);

		myName = myNameIs;
		myCharacterID = myAICI.GetCharacterIDXML(myName); 
		myPlayerID = myAICI.GetPlayerIDXML(myName);
		
		//TEMPORARY FACET loading routines 
		float[] temporaryFacetStorage = new float[30];
		// The interface fills a 0-based array of 30 values. The loop below shifts them up by one
		// so that they match the 1-based facet numbering.
		myAICI.GetFacetValueXML(ref temporaryFacetStorage,  myCharacterID); 
		// Runs over all 31 slots. For i = 13 it copies temporaryFacetStorage[12], so stored slot k
		// becomes facet k+1, and slot 0 is forced to 0.
		for(int i = 0 ; i < myFacets.Length; i ++){ 
			if(i == 0)
			{
				myFacets[i] = 0;
			} 
			else 
			{
				myFacets[i] = temporaryFacetStorage[i-1]; 
			}
			// Logs every facet, including the unused slot 0, as a warning each time Init runs.
			Debug.LogWarning("CharID " + myCharacterID + " Facet " +  i + ": "  + myFacets[i]);
		}
		
		//TEMPORARY PLAYER info loading routines 
		myAICI.GetAllPlayerInfoXML(ref playerIDs, ref playerNames); 
		// The number of columns in myPlayerValues. The id scans in ChangePlayerValues and
		// GetPlayerValues loop this many times.
		numPlayers = playerIDs.Length;


		//  ARRAY SETUP ( positionNumber, number corresponding to rows(we have 11 for facetIDs) 
		myPlayerValues = new float[31, numPlayers];
		
		// Writes each player id into row 0 of its column, giving the lookup key the scans match
		// against. Rows 1..30 start at 0, meaning no adjustment.
		for(int j = 0 ; j < 31; j ++)  
		{
			for(int i = 0 ; i < numPlayers; i ++) 
			{
				if(j == 0) 
				{
					myPlayerValues[j, i] = playerIDs[i]; 
				} 
				else 
				{
					myPlayerValues[j, i] = 0;  
				}
			} 
		}
		
		//TEMPORARY CHARACTER VS PLAYER PERSONALITY load; 
		int numVsPlayers = myAICI.GetPlayerValueXML(myPlayerID, ref facetIDs, ref plyrValueIDs, ref plyrValues);
		
		// Only a return of exactly 1 loads stored adjustments. Any other value leaves every
		// player's rows at 0.
		if(numVsPlayers == 1)
		{
			// Places each stored record in the column whose row-0 id equals the record's player
			// id. If several columns match, the last one wins.
			for(int i = 0 ; i < facetIDs.Length; i ++) 
			{
				// Starts at column 0, so a record whose player id matches no column is written
				// into the first player's column.
				int p = 0;
				for(int j = 0 ; j < numPlayers; j ++)   
				{
					if(myPlayerValues[0, j] == plyrValueIDs[i]) 
					{
						p = j;
					}
				}
				
				// facetIDs[i] is used directly as the row, so stored facet ids are expected to be
				// the 1-based numbers 1..30.
				myPlayerValues[facetIDs[i], p] = plyrValues[i];
			}
		}

	} 
	
	/// <summary>
	/// Pushes the current in-memory facets into the interface's values table for this character.
	/// Nothing is written to storage here.
	/// </summary>
	public void OldValuesTblConverter(){
		myAICI.ConvertValuesTable(myFacets, myCharacterID);
	}
	
	
	
	/// <summary>
	/// The convert step must come before SaveTables, so that facet changes made since Init are in
	/// the tables when they are written.
	/// </summary>
	public void SavePersonality(){
		myAICI.ConvertValuesTable(myFacets, myCharacterID);
		myAICI.SaveTables();
	}
	
	/// <summary>
	/// Same as SavePersonality, except that the interface's save call also reinitialises it
	/// afterwards.
	/// </summary>
	public void SavePersonalityAndInit(){
		myAICI.ConvertValuesTable(myFacets, myCharacterID);
		myAICI.SaveTablesAndInit();
	}
	
	/// <summary>
	/// Persists only through the interface. Player adjustments already reach it one at a time
	/// through ChangePlayerValue in ChangePlayerValues.
	/// </summary>
	public void SaveOnlyPVals(string copyPath = ""){
		myAICI.SaveOnlyPVals(copyPath);
	}
	
	/// <summary>
	/// Hands the current myFacets to the interface, so facet changes made in memory are included in
	/// what it saves.
	/// </summary>
	public void SaveOnlyCVals(string copyPath = ""){
		myAICI.SaveOnlyCVals(myFacets, copyPath);
	}
	
	public void CopyOtherTables(string copyPath = ""){
		myAICI.CopyOtherTables(copyPath);
	}
	
	/// <summary>
	/// Scales every later change made by CheckFuzzyResponse. The value is not range-checked; a
	/// negative amount reverses the direction of every change.
	/// </summary>
	public void ChangeBaseChange(float amount){
		baseChange = amount;
	}
	/// <summary>
	/// Only the character-facet share of a change uses this factor; player adjustments are
	/// unaffected. With 0, stimuli stop moving myFacets altogether.
	/// </summary>
	public void ChangeBkgrndChange(float amount){
		bkgrndChangeFactor = amount;
	}

	//===============================================//
	// Interface for AI Characters for responses     //
	//===============================================//
	//-----------------------------------------------//
	// OLD RESPONSE TYPES
	// 		anticipation
	// 		anticipations
	// 		happy          CHECKED
	// 		incredible      NEGATIVES of the following: OK
	// 		fearful        NEGATIVE
	// 		annoyed        CHECKED **
	// 		contempt       Rejection?
	// 		DISGUST        NEGATIVE OF:
	// 		greeting       
	// 		love
	// 		neutral
	// 		NOresponse
	// 		really
	// 		revulsion
	// 		yes
	
	// PLAYER:
	// Final response types
	// 		happiness
	// 		sadness 
	// 		anger
	// 		anxiety
	// 		sternness
	// 		impulsive
	// 		jealousy
	// 		stubborn
	// 		guilt
	// 		standoffish
	// 		reluctance 
	// 		conformity
	// 		distrustful
	// 		deceitfulness
	//		condescension
	// 		quarrelsome
	// 		selfishness
	// 		helpfulness
	//		ambitious
	// 		productive
	// 		wittiness
	// 		orderly
	// 		excitability
	// 		moodiness
	// 		imaginative
	// 		talkative
	// 		assertiveness
	// 		humour
	// 		intellectual
	// 		demanding
	// 		affectionate
	// 		dependability
	// 		efficiency 
	// 		willVote
	// 		voteType
	
	// CHAR:
	//       kind + counterpart
	//	 	gregarious + counterpart
	//	 	annoying + counterpart
	//	 	annoyedWith + counterpart
	//	 	intimidating + counterpart 
	
	//------------------------------------------------//	
	
	public int AIReturnResult(string playerName, string stimulus, bool toChange = true, bool posChange = true)
	{
		// Cleared first so this call gets a scored result even if the previous call came from
		// AINoResult.
		flagNoResult = false; 
		// Both stay -1 if the name lookup below fails. That value is passed on as the player id.
		int iMod = -1;
		int playerID = -1;

		try
		{
			// Array.IndexOf returns -1 for an unknown name, and playerIDs[-1] then throws. The
			// catch turns that throw into the error log and leaves playerID at -1.
			iMod = Array.IndexOf(playerNames, playerName);
			playerID = playerIDs[iMod];
		}
		catch
		{
			Debug.LogError("Player name does not exist! Check spelling, or add/register player in Editor");
		}
		
		// The result is -1 when the stimulus matches no case. Otherwise it is 0..4 from
		// CheckFuzzyResponse, where 4 is the band for a strong match.
		int returnVal = LookUpStimulus(myCharacterID, playerID, stimulus, toChange, posChange);
		
		return returnVal;
	}
 
	public void AINoResult(string playerName, string stimulus, bool posChange = true)
	{
		// Makes CheckFuzzyResponse apply changes only and skip the random scoring.
		flagNoResult = true; 
		// Unlike AIReturnResult, there is no try/catch here, so an unknown player name throws out
		// of this method.
		int iMod = Array.IndexOf(playerNames, playerName);
		int playerID = playerIDs[iMod];
		// toChange is forced to true, so the call always applies changes. The returned value is
		// always 0 when the flag is set, and it is not used.
		int retVal = LookUpStimulus(myCharacterID, playerID, stimulus, true, posChange);

	}
	
	//
	//===========================//
	//     Logic Engine Code     //
	//   (AND'ing the Facet      //
	//    Stimulus Analyzers)    //
	//===========================//
	//  
	
	private int LookUpStimulus(int PersonalityNumber , int playerID, string stimulus, bool toChange = true, bool posChange = true)
	{
		// Kept as the name of the most recent stimulus, including names that no case matches.
		responseType = stimulus;
		// Stays -1 for an unrecognised stimulus and for the -5 player id, which builds the facet
		// set but skips CheckFuzzyResponse.
		int returnVal = -1;

		// Matching is exact and case-sensitive. Each case sets aLength, allocates new FacetObjects
		// and fills one entry per facet: fNumber selects the slot in myFacets, fValue snapshots
		// it, and the weight, elasticity and sign drive both the changes and the scoring.
		switch(stimulus){
	//--------------------------------------------------//
		case "kind":
			// Five facets: warmth, feelings, trust and altruism are positive, and angry hostility
			// is negative. Positive memberships are therefore scaled by 4/5 and negative ones by
			// 1/5 during scoring.
			aLength = 5;
			facetObject = new FacetObjects[aLength];
			// Fresh objects on every call, so a facet set built for one stimulus is never shared
			// with the next.
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "warmth";
			facetObject[0].fNumber = 13;
			// fValue is a snapshot taken now. Changes that CheckFuzzyResponse makes to myFacets
			// during this same call do not reach it, so scoring uses the pre-stimulus character
			// value.
			facetObject[0].fValue = myFacets[facetObject[0].fNumber];
			// Weight used three ways: it multiplies the change amount, it weights this facet in
			// the scoring average, and it weights it again in SortItOut's fixed score.
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastH; 
			// A positive facet moves in the same direction as posChange and feeds the positive
			// average. Only fNumber selects the facet; fName is not read anywhere in this class.
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "feelings";
			facetObject[1].fNumber = 3;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "trust";
			facetObject[2].fNumber = 19;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastMH;
			facetObject[2].fPosNeg = true;

			facetObject[3].fName = "altruism";
			facetObject[3].fNumber = 21;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastMH;
			facetObject[3].fPosNeg = true;

			facetObject[4].fName = "angryhost";
			facetObject[4].fNumber = 26;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wHigh;
			facetObject[4].fElasticity = elastM;
			// A negative facet moves against posChange. With posChange true and baseChange 5, it
			// falls by 5 × 0.5 × 1.0 = 2.5 on the player's row and by 0.25 on the character.
			facetObject[4].fPosNeg = false;

			// -5 is the id used by SortItOut and SortItOutSingle to get only facetObject and
			// aLength, with no changes and no scoring.
			if(playerID != -5)
			{
				// The entries are passed one by one. A facet added to this case must also be added
				// to this argument list, or SortItOut will count it while CheckFuzzyResponse
				// ignores it.
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange,  facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4]);
			}
		break;
		
		// Seven facets, four positive and three negative. This is the only case that uses
		// wModHigh, here for the self-consciousness and assertiveness entries.
		case "gregarious": 
			aLength = 7;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "warmth";
			facetObject[0].fNumber = 13;
			facetObject[0].fValue = myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastH; 
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "anxiety";
			facetObject[1].fNumber = 25;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = false;
			
			facetObject[2].fName = "scons";
			facetObject[2].fNumber = 28;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wModHigh;
			facetObject[2].fElasticity = elastM;
			facetObject[2].fPosNeg = false;
			
			facetObject[3].fName = "assert";
			facetObject[3].fNumber = 15;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wModHigh;
			facetObject[3].fElasticity = elastL;
			facetObject[3].fPosNeg = true;
			
			facetObject[4].fName = "depression";
			facetObject[4].fNumber = 27;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastM;
			facetObject[4].fPosNeg = false;

			facetObject[5].fName = "pos-emo";
			facetObject[5].fNumber = 18;
			facetObject[5].fValue =	myFacets[facetObject[5].fNumber];
			facetObject[5].fCorrelationModifier = wMod;
			facetObject[5].fElasticity = elastL;
			facetObject[5].fPosNeg = true;

			facetObject[6].fName = "greg";
			facetObject[6].fNumber = 14;
			facetObject[6].fValue =	myFacets[facetObject[6].fNumber];
			facetObject[6].fCorrelationModifier = wHigh;
			facetObject[6].fElasticity = elastH;
			facetObject[6].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4], facetObject[5], facetObject[6]);
			}
		break;
		
		
		case "annoying":
			// Seven facets. Warmth, anxiety and gregariousness are negative; the other four are
			// positive. The result is 4/7 positive side and 3/7 negative side.
			aLength = 7;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "warmth";
			facetObject[0].fNumber = 13;
			facetObject[0].fValue = myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastH; 
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "anxiety";
			facetObject[1].fNumber = 25;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = false;
			
			facetObject[2].fName = "scons";
			facetObject[2].fNumber = 28;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastM;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "assert";
			facetObject[3].fNumber = 15;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastL;
			facetObject[3].fPosNeg =  true;

			facetObject[4].fName = "angryhost";
			facetObject[4].fNumber = 26;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wHigh;
			facetObject[4].fElasticity = elastM;
			facetObject[4].fPosNeg = true;

			facetObject[5].fName = "straightfwd";
			facetObject[5].fNumber = 20;
			facetObject[5].fValue =	myFacets[facetObject[5].fNumber];
			facetObject[5].fCorrelationModifier = wMod;
			facetObject[5].fElasticity = elastMH;
			facetObject[5].fPosNeg = true;

			facetObject[6].fName = "greg";
			facetObject[6].fNumber = 14;
			facetObject[6].fValue =	myFacets[facetObject[6].fNumber];
			facetObject[6].fCorrelationModifier = wMod;
			facetObject[6].fElasticity = elastH;
			facetObject[6].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4], facetObject[5], facetObject[6]);
			}
		break;
		
		case "annoyedWith":
			// Six facets, four positive and two negative. Warmth and gregariousness carry the
			// negative side.
			aLength = 6;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "warmth";
			facetObject[0].fNumber = 13;
			facetObject[0].fValue = myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastH; 
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "anxiety";
			facetObject[1].fNumber = 25;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "modesty";
			facetObject[2].fNumber = 23;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastMH;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "angryhost";
			facetObject[3].fNumber = 26;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastM;
			facetObject[3].fPosNeg =  true;

			facetObject[4].fName = "tender-mind";
			facetObject[4].fNumber = 24;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastMH;
			facetObject[4].fPosNeg = true;

			facetObject[5].fName = "greg";
			facetObject[5].fNumber = 14;
			facetObject[5].fValue =	myFacets[facetObject[5].fNumber];
			facetObject[5].fCorrelationModifier = wMod;
			facetObject[5].fElasticity = elastH;
			facetObject[5].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4], facetObject[5]);
			}
		break;
		

		case "intimidating":
			// The largest set, with ten facets. Only three are positive (entries 2, 4 and 7), so
			// the negative side carries 7/10 of the fuzzy weight.
			aLength = 10;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "warmth";
			facetObject[0].fNumber = 13;
			facetObject[0].fValue = myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastH; 
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "anxiety";
			facetObject[1].fNumber = 25;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = false;
			
			facetObject[2].fName = "scons";
			facetObject[2].fNumber = 28;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastM;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "depression";
			facetObject[3].fNumber = 27;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastM;
			facetObject[3].fPosNeg = false;

			facetObject[4].fName = "angryhost";
			facetObject[4].fNumber = 26;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wHigh;
			facetObject[4].fElasticity = elastM;
			facetObject[4].fPosNeg = true;

			facetObject[5].fName = "vulner";
			facetObject[5].fNumber = 30;
			facetObject[5].fValue =	myFacets[facetObject[5].fNumber];
			facetObject[5].fCorrelationModifier = wMod;
			facetObject[5].fElasticity = elastM;
			facetObject[5].fPosNeg = false;

			facetObject[6].fName = "greg";
			facetObject[6].fNumber = 14;
			facetObject[6].fValue =	myFacets[facetObject[6].fNumber];
			facetObject[6].fCorrelationModifier = wMod;
			facetObject[6].fElasticity = elastH;
			facetObject[6].fPosNeg = false;

			facetObject[7].fName = "assert";
			facetObject[7].fNumber = 15;
			facetObject[7].fValue =	myFacets[facetObject[7].fNumber];
			facetObject[7].fCorrelationModifier = wHigh;
			facetObject[7].fElasticity = elastL;
			facetObject[7].fPosNeg = true;

			facetObject[8].fName = "trust";
			facetObject[8].fNumber = 19;
			facetObject[8].fValue =	myFacets[facetObject[8].fNumber];
			facetObject[8].fCorrelationModifier = wMod;
			facetObject[8].fElasticity = elastMH;
			facetObject[8].fPosNeg = false;

			facetObject[9].fName = "compliance";
			facetObject[9].fNumber = 22;
			facetObject[9].fValue =	myFacets[facetObject[9].fNumber];
			facetObject[9].fCorrelationModifier = wMod;
			facetObject[9].fElasticity = elastMH;
			facetObject[9].fPosNeg = false;


			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4], facetObject[5], facetObject[6], facetObject[7], facetObject[8], facetObject[9]);
			}
		break;
		
		case "sadness":
			// Six facets split evenly, with depression, impulsiveness and vulnerability positive.
			// Each side's memberships are scaled by one half.
			aLength = 6;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "depression";
			facetObject[0].fNumber = 27;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "impulsive";
			facetObject[1].fNumber = 29;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "vulner";
			facetObject[2].fNumber = 30;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastM;
			facetObject[2].fPosNeg = true;			

			facetObject[3].fName = "activity";
			facetObject[3].fNumber = 16;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wMod;
			facetObject[3].fElasticity = elastL;
			facetObject[3].fPosNeg = false;

			facetObject[4].fName = "pos-emo";
			facetObject[4].fNumber = 18;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastL;
			facetObject[4].fPosNeg =  false;

			facetObject[5].fName = "feelings";
			facetObject[5].fNumber = 3;
			facetObject[5].fValue =	myFacets[facetObject[5].fNumber];
			facetObject[5].fCorrelationModifier = wMod;
			facetObject[5].fElasticity = elastM;
			facetObject[5].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4], facetObject[5]);
			}
		break;
	
	
		case "happiness":
			// Five facets. Angry hostility is the only negative one, and gregariousness and
			// feelings carry the highest weight.
			aLength = 5;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "angryhost";
			facetObject[0].fNumber = 26;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "greg";
			facetObject[1].fNumber = 14;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastH;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "pos-emo";
			facetObject[2].fNumber = 18;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastL;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "feelings";
			facetObject[3].fNumber = 3;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastM;
			facetObject[3].fPosNeg = true;
			
			facetObject[4].fName = "trust";
			facetObject[4].fNumber = 19;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastMH;
			facetObject[4].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4]);
			}
		break;
		
		case "anger":
			// Seven facets, three positive and four negative. Assertiveness uses elastH, so each
			// positive stimulus moves it by the full baseChange.
			aLength = 7;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "angryhost";
			facetObject[0].fNumber = 26;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "scons";
			facetObject[1].fNumber = 28;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "warmth";
			facetObject[2].fNumber = 13;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wHigh;
			facetObject[2].fElasticity = elastL;
			facetObject[2].fPosNeg = false;
			
			facetObject[3].fName = "assert";
			facetObject[3].fNumber = 15;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastH;
			facetObject[3].fPosNeg = true;

			facetObject[4].fName = "pos-emo";
			facetObject[4].fNumber = 18;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastL;
			facetObject[4].fPosNeg = false;

			facetObject[5].fName = "trust";
			facetObject[5].fNumber = 19;
			facetObject[5].fValue =	myFacets[facetObject[5].fNumber];
			facetObject[5].fCorrelationModifier = wMod;
			facetObject[5].fElasticity = elastMH;
			facetObject[5].fPosNeg = false;

			facetObject[6].fName = "compliance";
			facetObject[6].fNumber = 22;
			facetObject[6].fValue =	myFacets[facetObject[6].fNumber];
			facetObject[6].fCorrelationModifier = wMod;
			facetObject[6].fElasticity = elastMH;
			facetObject[6].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4], facetObject[5], facetObject[6]);
			}
		break;
	
		
		case "sternness":
			// A single negative facet. posCount stays 0, so the positive average is 0/0, and the
			// result comes from the negative side alone.
			aLength = 1;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "greg";
			facetObject[0].fNumber = 14;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastH;
			facetObject[0].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0]);
			}
		break;
		
		case "jealousy":
			// One facet of each sign, both at full weight, so each side's memberships are halved.
			aLength = 2;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "vulner";
			facetObject[0].fNumber = 30;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "modesty";
			facetObject[1].fNumber = 23;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastMH;
			facetObject[1].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1]);
			}
		break;
		
		case "anxiety":
			// Four facets. Assertiveness is the only negative one and carries full weight with
			// elastH.
			aLength = 4;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "anxiety";
			facetObject[0].fNumber = 25;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "depression";
			facetObject[1].fNumber = 27;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "vulner";
			facetObject[2].fNumber = 30;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastM;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "assert";
			facetObject[3].fNumber = 15;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastH;
			facetObject[3].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3]);
			}
		break;
		
		case "impulsive":
			// Six facets. Assertiveness and activity are positive; the four conscientiousness-type
			// entries (numbers 8, 9, 11 and 12) are negative.
			aLength = 6;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "assert";
			facetObject[0].fNumber = 15;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastH;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "activity";
			facetObject[1].fNumber = 16;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastL;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "order";
			facetObject[2].fNumber = 8;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastH;
			facetObject[2].fPosNeg = false;
			
			facetObject[3].fName = "dutifulness";
			facetObject[3].fNumber = 9;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastH;
			facetObject[3].fPosNeg = false;

			facetObject[4].fName = "self-discipline";
			facetObject[4].fNumber = 11;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastH;
			facetObject[4].fPosNeg = false;

			facetObject[5].fName = "deliberation";
			facetObject[5].fNumber = 12;
			facetObject[5].fValue =	myFacets[facetObject[5].fNumber];
			facetObject[5].fCorrelationModifier = wMod;
			facetObject[5].fElasticity = elastH;
			facetObject[5].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4], facetObject[5]);
			}
		break;
		
		case "stubborn":
			// Four facets. Compliance is the only negative one.
			aLength = 4;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "vulner";
			facetObject[0].fNumber = 30;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "assert";
			facetObject[1].fNumber = 15;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastH;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "compliance";
			facetObject[2].fNumber = 22;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastMH;
			facetObject[2].fPosNeg = false;
			
			facetObject[3].fName = "achievement";
			facetObject[3].fNumber = 10;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wMod;
			facetObject[3].fElasticity = elastH;
			facetObject[3].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3]);
			}
		break;
		
		case "guilt":
			// Three positive facets and no negative one, so only the positive average takes part
			// in scoring.
			aLength = 3;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "anxiety";
			facetObject[0].fNumber = 25;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "depression";
			facetObject[1].fNumber = 27;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "scons";
			facetObject[2].fNumber = 28;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastM;
			facetObject[2].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2]);
			}
		break;
		case "standoffish":
			// Six facets, all negative. A positive stimulus lowers every one of them, and scoring
			// rests entirely on the negative average.
			aLength = 6;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "warmth";
			facetObject[0].fNumber = 13;
			facetObject[0].fValue = myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastL; 
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "greg";
			facetObject[1].fNumber = 14;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastH;
			facetObject[1].fPosNeg = false;
			
			facetObject[2].fName = "pos-emo";
			facetObject[2].fNumber = 18;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastL;
			facetObject[2].fPosNeg = false;
			
			facetObject[3].fName = "trust";
			facetObject[3].fNumber = 19;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wMod;
			facetObject[3].fElasticity = elastMH;
			facetObject[3].fPosNeg = false;

			facetObject[4].fName = "altruism";
			facetObject[4].fNumber = 21;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastMH;
			facetObject[4].fPosNeg = false;

			facetObject[5].fName = "tender-mind";
			facetObject[5].fNumber = 24;
			facetObject[5].fValue =	myFacets[facetObject[5].fNumber];
			facetObject[5].fCorrelationModifier = wMod;
			facetObject[5].fElasticity = elastMH;
			facetObject[5].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4], facetObject[5]);
			}
		break;
		
		case "reluctance":
			// Five facets. Assertiveness and impulsiveness are negative; anxiety,
			// self-consciousness and vulnerability are positive.
			aLength = 5;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "assert";
			facetObject[0].fNumber = 15;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastH;
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "anxiety";
			facetObject[1].fNumber = 25;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "scons";
			facetObject[2].fNumber = 28;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastM;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "impulsive";
			facetObject[3].fNumber = 29;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wMod;
			facetObject[3].fElasticity = elastM;
			facetObject[3].fPosNeg = false;
			
			facetObject[4].fName = "vulner";
			facetObject[4].fNumber = 30;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastM;
			facetObject[4].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4]);
			}
		break;
		
		case "conformity":
			// Five facets. Feelings and assertiveness are negative; values, compliance and
			// dutifulness are positive.
			aLength = 5;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "feelings";
			facetObject[0].fNumber = 3;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "values";
			facetObject[1].fNumber = 6;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "compliance";
			facetObject[2].fNumber = 22;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wHigh;
			facetObject[2].fElasticity = elastMH;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "dutifulness";
			facetObject[3].fNumber = 9;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastH;
			facetObject[3].fPosNeg = true;

			facetObject[4].fName = "assert";
			facetObject[4].fNumber = 15;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastH;
			facetObject[4].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4]);
			}
		break;
		
		case "distrustful":
			// Four facets. Only the self-consciousness entry is positive, so the negative side
			// carries 3/4 of the weight.
			aLength = 4;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "scons";
			facetObject[0].fNumber = 28;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "trust";
			facetObject[1].fNumber = 19;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastMH;
			facetObject[1].fPosNeg = false;
			
			facetObject[2].fName = "altruism";
			facetObject[2].fNumber = 21;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastMH;
			facetObject[2].fPosNeg = false;
			
			facetObject[3].fName = "tender-mind";
			facetObject[3].fNumber = 24;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wMod;
			facetObject[3].fElasticity = elastMH;
			facetObject[3].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3]);
			}
		break; 
		 
		case "deceitfulness":
			// Two negative facets, so scoring uses the negative average alone. Straightforwardness
			// weighs twice as much as dutifulness.
			aLength = 2;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "straightfwd";
			facetObject[0].fNumber = 20;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastMH;
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "dutifulness";
			facetObject[1].fNumber = 9;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastH;
			facetObject[1].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1]);
			}
		break;
		
		case "condescension":
			// Two negative facets. Modesty carries full weight and gregariousness half.
			aLength = 2;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "greg";
			facetObject[0].fNumber = 14;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastH;
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "modesty";
			facetObject[1].fNumber = 23;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastMH;
			facetObject[1].fPosNeg = false;
			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1]);
			}
		break;
		
		case "quarrelsome":
			// Five facets. Angry hostility and impulsiveness are positive; gregariousness, warmth
			// and tender-mindedness are negative.
			aLength = 5;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "angryhost";
			facetObject[0].fNumber = 26;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "impulsive";
			facetObject[1].fNumber = 29;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "greg";
			facetObject[2].fNumber = 14;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastH;
			facetObject[2].fPosNeg = false;
			
			facetObject[3].fName = "warmth";
			facetObject[3].fNumber = 13;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wMod;
			facetObject[3].fElasticity = elastL;
			facetObject[3].fPosNeg = false;

			facetObject[4].fName = "tender-mind";
			facetObject[4].fNumber = 24;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wHigh;
			facetObject[4].fElasticity = elastMH;
			facetObject[4].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4]);
			}
		break;
		
		case "helpfulness":
			// Three positive facets, so only the positive average is scored.
			aLength = 3;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "altruism";
			facetObject[0].fNumber = 21;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastMH;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "tender-mind";
			facetObject[1].fNumber = 24;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastMH;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "trust";
			facetObject[2].fNumber = 19;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastMH;
			facetObject[2].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2]);
			}
		break;
		
		case "selfishness":
			// The negative mirror of the first two entries of "helpfulness": the same facets,
			// weights and elasticities, with the sign flipped.
			aLength = 2;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "altruism";
			facetObject[0].fNumber = 21;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastMH;
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "tender-mind";
			facetObject[1].fNumber = 24;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastMH;
			facetObject[1].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1]);
			}
		break;
		
		case "affectionate":
			// Two positive facets. Warmth uses elastL here, unlike most other cases, so it moves
			// only 0.75 per stimulus at baseChange 5.
			aLength = 2;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "warmth";
			facetObject[0].fNumber = 13;
			facetObject[0].fValue = myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastL;
			facetObject[0].fPosNeg = true;
			facetObject[1].fName = "feelings";
			facetObject[1].fNumber = 3;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1]);
			}
		break;
    
		case "dependability":
			// Six facets. Fantasy and vulnerability are negative, and the four
			// conscientiousness-type entries are positive.
			aLength = 6;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "competence";
			facetObject[0].fNumber = 7;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastH;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "dutifulness";
			facetObject[1].fNumber = 9;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastH;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "achievement";
			facetObject[2].fNumber = 10;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastH;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "self-discipline";
			facetObject[3].fNumber = 11;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastH;
			facetObject[3].fPosNeg = true;
			
			facetObject[4].fName = "fantasy";
			facetObject[4].fNumber = 1;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastM;
			facetObject[4].fPosNeg = false;

			facetObject[5].fName = "vulner";
			facetObject[5].fNumber = 30;
			facetObject[5].fValue =	myFacets[facetObject[5].fNumber];
			facetObject[5].fCorrelationModifier = wMod;
			facetObject[5].fElasticity = elastM;
			facetObject[5].fPosNeg = false;
			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4], facetObject[5]);
			}
		break;
		
		case "efficiency":
			// Three positive facets, all with elastH. Achievement carries full weight.
			aLength = 3;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "assert";
			facetObject[0].fNumber = 15;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastH;
			facetObject[0].fPosNeg = true;

			facetObject[1].fName = "competence";
			facetObject[1].fNumber = 7;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastH;
			facetObject[1].fPosNeg = true;

			facetObject[2].fName = "achievement";
			facetObject[2].fNumber = 10;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wHigh;
			facetObject[2].fElasticity = elastH;
			facetObject[2].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2]);
			}
		break;
		
		case "moodiness":
			// Five facets. Angry hostility and depression are positive; activity, positive
			// emotions and feelings are negative.
			aLength = 5;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "angryhost";
			facetObject[0].fNumber = 26;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "depression";
			facetObject[1].fNumber = 27;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "activity";
			facetObject[2].fNumber = 16;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastL;
			facetObject[2].fPosNeg = false;
			
			facetObject[3].fName = "pos-emo";
			facetObject[3].fNumber = 18;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wMod;
			facetObject[3].fElasticity = elastL;
			facetObject[3].fPosNeg = false;

			facetObject[4].fName = "feelings";
			facetObject[4].fNumber = 3;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastM;
			facetObject[4].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4]);
			}
		break;
		
		case "wittiness":
			// Two positive facets at full weight. They are scored as a plain average of their
			// combined values.
			aLength = 2;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "fantasy";
			facetObject[0].fNumber = 1;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "ideas";
			facetObject[1].fNumber = 5;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1]);
			}
		break;
		
		case "excitability":
			// Four facets. Anxiety is the only positive one; activity, deliberation and
			// self-discipline are negative.
			aLength = 4;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "anxiety";
			facetObject[0].fNumber = 25;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "activity";
			facetObject[1].fNumber = 16;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastL;
			facetObject[1].fPosNeg = false;
			
			facetObject[2].fName = "deliberation";
			facetObject[2].fNumber = 12;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastH;
			facetObject[2].fPosNeg = false;
			
			facetObject[3].fName = "self-discipline";
			facetObject[3].fNumber = 11;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wMod;
			facetObject[3].fElasticity = elastH;
			facetObject[3].fPosNeg = false;
			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3]);
			}
		break;
		
		case "imaginative":
			// One positive facet, so the positive average equals that facet's clamped value plus
			// the player's adjustment.
			aLength = 1;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "fantasy";
			facetObject[0].fNumber = 1;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0]);
			}
		break;
		
		case "talkative":
			// Five facets. Deliberation is the only negative one.
			aLength = 5;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "warmth";
			facetObject[0].fNumber = 13;
			facetObject[0].fValue = myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastL;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "greg";
			facetObject[1].fNumber = 14;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastH;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "assert";
			facetObject[2].fNumber = 15;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastH;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "pos-emo";
			facetObject[3].fNumber = 18;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wMod;
			facetObject[3].fElasticity = elastL;
			facetObject[3].fPosNeg = true;

			facetObject[4].fName = "deliberation";
			facetObject[4].fNumber = 12;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastH;
			facetObject[4].fPosNeg = false;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4]);
			}
		break;
		
		case "assertiveness":
			// Three facets. Vulnerability is negative; assertiveness, at full weight, and activity
			// are positive.
			aLength = 3;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "vulner";
			facetObject[0].fNumber = 30;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = false;
			
			facetObject[1].fName = "assert";
			facetObject[1].fNumber = 15;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastH;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "activity";
			facetObject[2].fNumber = 16;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastL;
			facetObject[2].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2]);
			}
		break;
		
		case "humour":
			// Three positive facets. Warmth has the highest weight but the lowest elasticity.
			aLength = 3;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "fantasy";
			facetObject[0].fNumber = 1;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "aesthetics";
			facetObject[1].fNumber = 2;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "warmth";
			facetObject[2].fNumber = 13;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wHigh;
			facetObject[2].fElasticity = elastL;
			facetObject[2].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2]);
			}
		break;
		
		case "intellectual":
			// Two positive facets. Ideas weighs twice as much as values.
			aLength = 2;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "ideas";
			facetObject[0].fNumber = 5;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "values";
			facetObject[1].fNumber = 6;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = true;
			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1]);
			}
		break;
		
		case "demanding":
			// Three facets. Modesty is the only negative one.
			aLength = 3;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "angryhost";
			facetObject[0].fNumber = 26;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "modesty";
			facetObject[1].fNumber = 23;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastMH;
			facetObject[1].fPosNeg = false;
			
			facetObject[2].fName = "order";
			facetObject[2].fNumber = 8;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastH;
			facetObject[2].fPosNeg = true;
			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2]);
			}
		break;
		
		case "productive":
			// Five positive facets covering facet numbers 7 to 11.
			aLength = 5;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "competence";
			facetObject[0].fNumber = 7;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastH;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "order";
			facetObject[1].fNumber = 8;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastH;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "dutifulness";
			facetObject[2].fNumber = 9;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastH;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "achievement";
			facetObject[3].fNumber = 10;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastH;
			facetObject[3].fPosNeg = true;
			
			facetObject[4].fName = "self-discipline";
			facetObject[4].fNumber = 11;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wHigh;
			facetObject[4].fElasticity = elastH;
			facetObject[4].fPosNeg = true;
			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4]);
			}
		break;
		
		case "ambitious":
			// One positive facet, achievement striving, at full weight with elastH.
			aLength = 1;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "achievement";
			facetObject[0].fNumber = 10;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastH;
			facetObject[0].fPosNeg = true;
			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0]);
			}
		break;
		
		case "orderly":
			// Four positive facets. Order and self-discipline carry full weight.
			aLength = 4;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "competence";
			facetObject[0].fNumber = 7;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wMod;
			facetObject[0].fElasticity = elastH;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "order";
			facetObject[1].fNumber = 8;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastH;
			facetObject[1].fPosNeg = true;
			
			facetObject[2].fName = "achievement";
			facetObject[2].fNumber = 10;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastH;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "self-discipline";
			facetObject[3].fNumber = 11;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wHigh;
			facetObject[3].fElasticity = elastH;
			facetObject[3].fPosNeg = true;
			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3]);
			}
		break;
		
		case "voteType":
			// Five facets. Anxiety is the only negative one, and values carries full weight.
			aLength = 5;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "values";
			facetObject[0].fNumber = 6;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastM;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "anxiety";
			facetObject[1].fNumber = 25;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wMod;
			facetObject[1].fElasticity = elastM;
			facetObject[1].fPosNeg = false;
			
			facetObject[2].fName = "ideas";
			facetObject[2].fNumber = 5;
			facetObject[2].fValue =	myFacets[facetObject[2].fNumber];
			facetObject[2].fCorrelationModifier = wMod;
			facetObject[2].fElasticity = elastM;
			facetObject[2].fPosNeg = true;
			
			facetObject[3].fName = "aesthetics";
			facetObject[3].fNumber = 2;
			facetObject[3].fValue =	myFacets[facetObject[3].fNumber];
			facetObject[3].fCorrelationModifier = wMod;
			facetObject[3].fElasticity = elastM;
			facetObject[3].fPosNeg = true;
			
			facetObject[4].fName = "fantasy";
			facetObject[4].fNumber = 1;
			facetObject[4].fValue =	myFacets[facetObject[4].fNumber];
			facetObject[4].fCorrelationModifier = wMod;
			facetObject[4].fElasticity = elastM;
			facetObject[4].fPosNeg = true;
			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1], facetObject[2], facetObject[3], facetObject[4]);
			}
		break;
		
		case "willVote":
			// Two positive facets at full weight. Assertiveness uses elastH, and positive emotions
			// uses elastL.
			aLength = 2;
			facetObject = new FacetObjects[aLength];
			for(int i = 0; i < facetObject.Length; i++)
			{
				facetObject[i] = new FacetObjects();
			}
			facetObject[0].fName = "assert";
			facetObject[0].fNumber = 15;
			facetObject[0].fValue =	myFacets[facetObject[0].fNumber];
			facetObject[0].fCorrelationModifier = wHigh;
			facetObject[0].fElasticity = elastH;
			facetObject[0].fPosNeg = true;
			
			facetObject[1].fName = "pos-emo";
			facetObject[1].fNumber = 18;
			facetObject[1].fValue =	myFacets[facetObject[1].fNumber];
			facetObject[1].fCorrelationModifier = wHigh;
			facetObject[1].fElasticity = elastL;
			facetObject[1].fPosNeg = true;

			if(playerID != -5)
			{
				returnVal = CheckFuzzyResponse(PersonalityNumber, playerID, toChange, posChange, facetObject[0], facetObject[1]);
			}
		break;

		// Unrecognised names change nothing. facetObject and aLength keep whatever the previous
		// stimulus left in them, and -1 is returned.
		default:
		break;
		}
		return returnVal;
	}

	
	/// <summary>
	/// Two stages per call. First, if toChange is set, each facet's player adjustment and character
	/// value are moved. Then, unless flagNoResult is set, weighted positive and negative averages
	/// are built, fuzzified, paired, normalised and sampled into a result of 0..4. With
	/// flagNoResult set, the method returns 0.
	/// </summary>
	private int CheckFuzzyResponse(int charID, int playerID, bool toChange, bool posChange, params FacetObjects[] facet)
	{
		int facetLength;
		float playerVal;
		float sumPos = 0;
		float sumNeg = 0;
		float corrMod = 0;
		float corrModNeg = 0;

		int posCount = 0;
		int negCount = 0;
		
		int returnVal = 0;
		
		facetLength = facet.Length;

		// Each facet goes into exactly one of the two blocks below, chosen by fPosNeg. Its change
		// is applied before its value is read, so the score already includes this stimulus's
		// player adjustment.
		for (int j = 0; j < facetLength; j++)
		{
			if(facet[j].fPosNeg == true) 
			{		
				// Example for warmth in "kind" with posChange true: 5 × 1.0 × 1.0 = 5 is added to
				// the player's warmth row, and 5 × 0.1 = 0.5 to the character's warmth.
				if(toChange == true) 						//if toChange true, changePlayer and Character Value(s) , otherwise just return
				{
					if(posChange == true) 					//if posChange true set to Positive, otherwise set to Negative amount 
					{
						//CHANGE PLAYER DATA
						ChangePlayerValues(facet[j].fNumber, playerID, (baseChange * facet[j].fElasticity) * facet[j].fCorrelationModifier);
						//CHANGE CHARACTER DATA
						ChangeValues(facet[j].fNumber, ((baseChange * facet[j].fElasticity) * facet[j].fCorrelationModifier) * bkgrndChangeFactor);
					}
					else 
					{
						//CHANGE PLAYER DATA
						ChangePlayerValues(facet[j].fNumber, playerID, (-baseChange * facet[j].fElasticity) * facet[j].fCorrelationModifier);
						//CHANGE CHARACTER DATA
						ChangeValues(facet[j].fNumber, ((-baseChange * facet[j].fElasticity) * facet[j].fCorrelationModifier) * bkgrndChangeFactor); 
					}
				}
				// Scoring uses the character's snapshot fValue plus the player's current
				// adjustment for the same facet.
				if(flagNoResult == false) //only calculate results if there's expecting results 
				{
	
				 	// The adjustment may be negative, down to -fScale, so the sum can fall below
				 	// 0. The clamp below keeps it within 0..fScale.
				 	playerVal = facet[j].fValue + GetPlayerValues(facet[j].fNumber, playerID);
					
					if(playerVal > fScale)
					{
						playerVal = fScale; 
					}
					else if (playerVal < 0 ) 
					{
						playerVal = 0;
					}
					
					// Example: two positive facets with blended values 90 at weight 1.0 and 60 at
					// weight 0.5 give sumPos 90 + 30 = 120 and corrMod 1.5. The division below
					// then yields 80.
					sumPos = sumPos + (playerVal * facet[j].fCorrelationModifier); //adds player facet value TIMES NORMALIZED
					corrMod = corrMod + facet[j].fCorrelationModifier; 		//KEEPS track of cumulative correlation weights
					posCount++;
				}
			}//end of positives 
			
			// Mirror of the positive block. A positive stimulus lowers these facets, and their
			// values feed a separate negative average.
			if(facet[j].fPosNeg == false) 
			{
				if(toChange == true)
				{
					if(posChange == true) 
					{
						//CHANGE PLAYER DATA
						ChangePlayerValues(facet[j].fNumber, playerID, (-baseChange * facet[j].fElasticity) * facet[j].fCorrelationModifier);
						//CHANGE CHARACTER DATA
						ChangeValues(facet[j].fNumber, ((-baseChange * facet[j].fElasticity) * facet[j].fCorrelationModifier) * bkgrndChangeFactor);
					}
					else 
					{
						//CHANGE PLAYER DATA
						ChangePlayerValues(facet[j].fNumber, playerID, (baseChange * facet[j].fElasticity) * facet[j].fCorrelationModifier);
						//CHANGE CHARACTER DATA
						ChangeValues(facet[j].fNumber, ((baseChange * facet[j].fElasticity) * facet[j].fCorrelationModifier) * bkgrndChangeFactor);
					}
				}
				if(flagNoResult == false) //only calculate results if there's expecting results 
				{
					// Same blending and clamping as the positive side. A high value here counts
					// against a strong result in the rules below.
					playerVal = facet[j].fValue + GetPlayerValues(facet[j].fNumber, playerID);
					
					if(playerVal > fScale)
					{
						playerVal = fScale; 
					}
					else if (playerVal < 0 ) 
					{
						playerVal = 0;
					}

					sumNeg = sumNeg + (playerVal * facet[j].fCorrelationModifier); //adds player facet value TIMES NORMALIZED
					corrModNeg = corrModNeg + facet[j].fCorrelationModifier; 		//KEEPS track of cumulative correlation weights
					negCount++;
				}
			}//end of negatives
			
		}//end of for loop
		
		if(flagNoResult == false) //only calculate results if there's expecting results 
		{
			// Turns the weighted sums into weighted averages within 0..fScale. When a set has no
			// facet of one sign, the divisor is 0 and that average is NaN. Every comparison in the
			// fuzzy functions is then false, so they return 0 and that side drops out.
			sumPos = sumPos / corrMod; 									// TRANSLATES all the properly weighted and correlated facets into one main sum.
			sumNeg = sumNeg / corrModNeg;
			// Converted to float so that the proportions below do not use integer division. For
			// "kind", 4/5 = 0.8 on the positive side and 1/5 = 0.2 on the negative side.
			float posConvert = posCount;
			float negConvert = negCount;
			float facetConvert = facetLength;
			
			//=================//
			//  FUZZY LOGIC    //
			//=================//
			//converts the data (from the correlated facets sum)into appropriate fuzzy subsets by proportion weightage
			float eP = FuzzyRightShoulder(sumPos, 84, 67) * (posConvert / facetConvert);
			// The five sets cover 0..100 and, at any point, their memberships add up to 1. For
			// example, 25 gives 8/17 in the lowest set and 9/17 in the next set up. For the 80
			// above, this set gives 4/17 and the top set 13/17, before the proportion is applied.
			float pP = FuzzyTriangle(sumPos, 67, 50, 84) * (posConvert / facetConvert);
			float nP = FuzzyTriangle(sumPos, 50, 33, 67) * (posConvert / facetConvert);
			float pN = FuzzyTriangle(sumPos, 33, 16, 50) * (posConvert / facetConvert);
			float eN = FuzzyLeftShoulder(sumPos, 16, 33) * (posConvert / facetConvert);
			float eP2 = FuzzyRightShoulder(sumNeg, 84, 67) * (negConvert / facetConvert);
			float pP2 = FuzzyTriangle(sumNeg, 67, 50, 84) * (negConvert / facetConvert);
			float nP2 = FuzzyTriangle(sumNeg, 50, 33, 67) * (negConvert / facetConvert);
			float pN2 = FuzzyTriangle(sumNeg, 33, 16, 50) * (negConvert / facetConvert);
			float eN2 = FuzzyLeftShoulder(sumNeg, 16, 33) * (negConvert / facetConvert); 
			//applies the AND's or OR's of the data to form firing rule
			float fired1 = ApplyFired(eP, eN2);
			// Each rule pairs a level of the positive average with the opposite level of the
			// negative average. Rule 1 is a high positive with a low negative, and rule 5 is a low
			// positive with a high negative.
			float fired2 = ApplyFired(pP, pN2);
			float fired3 = ApplyFired(nP, nP2);
			float fired4 = ApplyFired(pN, pP2);
			float fired5 = ApplyFired(eN, eP2);
			//sums up the firing rules and normalizes it with fScale 
			float fireSum = 0;
			// Always greater than 0 when at least one facet is present, because the side that has
			// facets contributes total membership equal to its proportion.
			fireSum = fired1 + fired2 + fired3 + fired4 + fired5;
			// Rescales the five rule strengths to add up to fScale, so each one becomes its share,
			// in points, of the 0..100 draw below.
			float fired1_norm = (fired1 * fScale) / fireSum;
			float fired2_norm = (fired2 * fScale) / fireSum;
			float fired3_norm = (fired3 * fScale) / fireSum;
			float fired4_norm = (fired4 * fScale) / fireSum;
			float fired5_norm = (fired5 * fScale) / fireSum;

			//if report on, collects the normalized fuzzy output.
			if(myStimReportOn == true)
			{
				float[] values = new float[] {fired5_norm, fired4_norm, fired3_norm, fired2_norm, fired1_norm};
			}
				
			//Determine probability of return response type
			System.Random rand = new System.Random();
			// Next's upper bound is exclusive, so with fScale 100 the draw is 0..98.
			int loopProb = rand.Next(0, (int)fScale - 1);
			
			returnVal = 0;
			
			// The bands are laid out from rule 5 (result 0) to rule 1 (result 4). With norms of
			// 10, 20, 30, 25 and 15 for rules 5 to 1, a draw of 35 is at least 30 and below 60, so
			// the result is 2.
			if(loopProb < fired5_norm) 						// GOES THROUGH the range of n5
			{
				//no increase in var
			}
			else if((loopProb >= fired5_norm) && (loopProb < (fired5_norm + fired4_norm))) // IF not n5, checks for n4
			{
				returnVal = returnVal + 1;
			} 
			else if((loopProb >= (fired5_norm + fired4_norm)) && (loopProb < (fired5_norm + fired4_norm + fired3_norm))) // IF not n4, checks for n3
			{
				returnVal = returnVal + 2;
			} 
			else if((loopProb >= (fired5_norm + fired4_norm + fired3_norm)) && (loopProb < (fired5_norm + fired4_norm + fired3_norm + fired2_norm))) // IF not n3, checks for n2
			{
				returnVal = returnVal + 3;
			} 
			else if(loopProb >= (fired5_norm + fired4_norm + fired3_norm + fired2_norm))  // IF not n2, checks for n1
			{
				returnVal = returnVal + 4;
			} 
		}
		
		return returnVal;
	}
	
	/// <summary>
	/// Membership rising from 0 at lRange to 1 at peak, and staying 1 above it. With peak 84 and
	/// lRange 67, a value of 80 gives 13/17 ≈ 0.76. Values at or below lRange, and NaN, give 0.
	/// </summary>
	private float FuzzyRightShoulder(float value, int peak, int lRange)
	{
		if(value > lRange)
		{
			if(value < peak) 
			{
				float y = (1.0f/(peak - lRange))*(value - lRange);
				return y;
			}
			else 
			{
				return 1;
			}
		}
		else 
		{
			return 0.0f;
		}
	}
	
	/// <summary>
	/// Mirror of the right shoulder: 1 at or below peak, falling to 0 at rRange. With peak 16 and
	/// rRange 33, a value of 25 gives -9/17 + 1 = 8/17 ≈ 0.47. Values at or above rRange, and NaN,
	/// give 0.
	/// </summary>
	private float FuzzyLeftShoulder(float value, int peak, int rRange)
	{
		if(value < rRange)
		{
			if(value > peak) 
			{
				float y = (1.0f/(peak - rRange))*(value-peak)+1.0f;
				return y;
			}
			else 
			{
				return 1;
			}
		}
		else 
		{
			return 0.0f;
		}
	}
	
	/// <summary>
	/// A triangle with its apex at peak and zero at both ends. Both ends are exclusive, so a value
	/// exactly on lRange or rRange gives 0. With peak 67, lRange 50 and rRange 84, a value of 80
	/// gives -13/17 + 1 = 4/17.
	/// </summary>
	private float FuzzyTriangle(float value, int peak, int lRange, int rRange)
	{
		if(value > lRange && value < rRange) 
		{
			if(value <= peak) 
			{
				float y = (1.0f/((float)peak - (float)lRange))*(value-(float)lRange);
				return y;
			} 
			else 
			{
				// peak - rRange is negative, so the slope falls. At value = peak this gives 1, and
				// it reaches 0 at rRange.
				float y = (1.0f/((float)peak - (float)rRange))*(value-(float)peak)+1.0f;
				return y;
			}
		} 
		else 
		{
			return 0.0f;
		}
	}
	
	/// <summary>
	/// Returns the larger of the two memberships, so each rule fires as strongly as its stronger
	/// side.
	/// </summary>
	private float ApplyFired(float antecedent1, float antecedent2)
	{
		if(antecedent1 > antecedent2)
		{
			return antecedent1; 
		}
		else 
		{
			return antecedent2;
		}
	}
		//-------------------CHANGE/GET ALGORITHM CODE (AKA FACET CHANGE POTENTIALS)----------------------------
	private void ChangePlayerValues(int idFacet, int idPlayer, float amount)
	{
		int idP = -1;
		
		for(int i = 0; i < numPlayers; i++)
		{
			if(myPlayerValues[0, i] == idPlayer)
			{
				idP = i;
			}
		}
		
		// Each adjustment is clamped to -fScale..fScale, unlike character facets, which stay
		// within 0..fScale. A player can therefore pull a facet all the way down as well as up.
		myPlayerValues[idFacet, idP] = myPlayerValues[idFacet, idP] + amount; 	

		if(myPlayerValues[idFacet, idP] > fScale) 
		{
			myPlayerValues[idFacet, idP] = fScale; 
		}
		else if(myPlayerValues[idFacet, idP] < fScale * (-1)) 
		{
			myPlayerValues[idFacet, idP] = fScale * (-1); 
		}
		// Every change is sent to the interface immediately, keyed by this character's owner id,
		// the player id and the facet.
		myAICI.ChangePlayerValue(myPlayerID, idPlayer, idFacet, myPlayerValues[idFacet, idP]);
	}
	
	/// <summary>
	/// Updates only the in-memory facet, clamped to 0..fScale. It reaches the interface's tables
	/// only when a convert or save method passes myFacets along.
	/// </summary>
	private void ChangeValues(int idFacet, float amount)
	{
		myFacets[idFacet] = myFacets[idFacet] + amount; 	

		if(myFacets[idFacet] > fScale) 
		{
			myFacets[idFacet] = fScale; 
		}
		else if(myFacets[idFacet] < 0) 
		{
			myFacets[idFacet] = 0; 
		}
	}
	
	/// <summary>
	/// Takes a player id, not a column index, and scans row 0 for it as ChangePlayerValues does.
	/// The id must be present, or the lookup uses column -1.
	/// </summary>
	private float GetPlayerValues(int idFacet, int PlayerID)
	{
 		float returnValue; 
		int idPlayer = -1;	
		for(int i = 0; i < numPlayers; i++)
		{
			if(myPlayerValues[0, i] == PlayerID)
			{
				idPlayer = i;
			}
		}
		
 		returnValue = myPlayerValues[idFacet, idPlayer];
			
		return returnValue;
	}
	
	/// <summary>
	/// Two passes over every player column and facet rows 1..30. The first counts non-zero
	/// adjustments to size the output arrays; the second fills them in player-major, facet-number
	/// order. Zero entries are left out.
	/// </summary>
	private int GetAllPlayerValues(ref float[] playerValue, ref string[] facetName, ref string[] playerName)
	{
		int success = 0;
 		float[] returnValue;  
		string[] returnName; 
		string[] returnPName;
		string pName = System.String.Empty;  
		string fName = System.String.Empty;
		int count = 0;
		
		for(int i = 0; i < numPlayers; i++)
		{
			for(int j = 1; j < 31; j++)
			{
				if(myPlayerValues[j, i] != 0)
				{
					count++;	
				}
			}
		}  
		
		returnValue = new float[count];
		returnName = new string[count]; 
		returnPName = new string[count];
		
		// Returns 1 if at least one non-zero adjustment exists, and 0 otherwise. In the 0 case the
		// three outputs are empty arrays rather than null.
		if(count != 0) 
		{
			success = 1; 
		}
		// Reset so it can serve as the write position in the second pass. Example: two players
		// with three non-zero facets each fill positions 0..5, first player first.
		count = 0;
		
		for(int i = 0; i < numPlayers; i++)
		{
			pName = playerNames[i];
			for(int j = 1; j < 31; j++)
			{
				if(myPlayerValues[j, i] != 0)
				{
					// Looked up by row number, so the names match the capitalised entries in
					// facetNames.
					fName = facetNames[j]; 
					returnValue[count] = myPlayerValues[j, i];
					returnName[count] = fName;
					returnPName[count] = pName;
					count++;
				}
			}
		} 

		playerValue = returnValue;
		facetName = returnName;
		playerName = returnPName; 
		
		return success; 
	}
	
	public void CharAttValueTool(ref int[] atrArray, ref string[] nmArray)
	{
		int[] barArray;  
		string[] rNameArray;  
		// SortItOut loops this many times over rNameArray, so the interface's count and the names
		// it fills in must agree.
		int count = myAICI.FindNumResponseTypes();
		barArray = new int[count]; 
		rNameArray = new string[count];
		myAICI.FindResponseNames(ref rNameArray);
		// Scores are computed from the character's facets alone. Player adjustments are not read,
		// and no state is changed.
		SortItOut(myCharacterID, ref barArray, ref rNameArray);
		//sorts by response name, keeping each value aligned with its name
		Array.Sort(rNameArray, barArray);
		atrArray = barArray; 
		nmArray = rNameArray; 
	}
	
	/// <summary>
	/// Returns 0..100 for a response type the interface recognises, and -2 otherwise.
	/// </summary>
	public int CharAttSingleValueTool(string attributeName){
		int returnVal = SortItOutSingle(attributeName); 
		return returnVal; 
	}
	
	/// <summary>
	/// Hands out the field arrays themselves, not copies. Writing into charFacets changes this
	/// character's facets directly, without the 0..fScale clamp.
	/// </summary>
	public void CharFacetsTool(ref string[] charFacetNames, ref float[] charFacets) {
		charFacetNames = facetNames;
		charFacets = myFacets; 
	}
	
	public float CharSingleFacetTool(string facetName) {
		// GetFacetID returns -1 for a name that is not in facetNames exactly, and the index below
		// then throws.
		int getIfacet = GetFacetID(facetName);
		float fullList = myFacets[getIfacet]; 
		
		return fullList;
	}
	
	public void ChangeSingleFacetTool(string facetName, float facetValue)
	{
		// Clamped to 0..fScale first, the same range ChangeValues keeps. The new value stays in
		// memory until a save or convert method passes myFacets to the interface.
		if(facetValue < 0) 
		{
			facetValue = 0; 
		}
		else if(facetValue > fScale){ 
			facetValue = fScale;
		}
		int getIfacet = GetFacetID(facetName);
		myFacets[getIfacet] = facetValue; 
	}
	
	
	private int GetFacetID(string facetName)
	{
		int iFacet = -1; 
		
		// Starts at 1, so "placeholder" can never be matched. The first exact, case-sensitive
		// match wins.
		for(int i = 1; i < 31; i++)
		{
			if(facetName == facetNames[i])
			{
				iFacet = i;
				break;
			}
		}
		
		return iFacet; 
	}
	
	/// <summary>
	/// The ref parameters shadow the playerNames and facetNames fields inside this method. The
	/// fields themselves are not replaced.
	/// </summary>
	public int CharVsPlayerValuesTool(ref string[] playerNames, ref string[] facetNames, ref float[] facetValues) {
		int success; 
		
		// Argument order differs from this method's own: values, then facet names, then player
		// names.
		success = GetAllPlayerValues(ref facetValues, ref facetNames, ref playerNames); 

		return success;
	}
	
	public float CharVsOnePlayerValTool(string playerName, string facetName) {
		// GetPlayerID returns the player's id, not a column index, which is what GetPlayerValues
		// expects.
		int getIplayer = GetPlayerID(playerName);
		int getIfacet = GetFacetID(facetName); 
 		float pValue;
		Debug.Log("playerID " + getIplayer);
		Debug.Log("facetID " + getIfacet);
		
 		// Returns only the stored player adjustment for the facet. The character's own facet value
 		// is not added.
 		pValue = GetPlayerValues(getIfacet, getIplayer); 
		return pValue;
	}
	
	private int GetPlayerID(string playerName)
	{
		int iPlayer = -1; 
		
		// Returns the id from playerIDs at the first matching name, or -1 when the name was not
		// loaded at Init.
		for(int i = 0; i < playerIDs.Length; i++)
		{
			if(playerName == playerNames[i])
			{
				iPlayer = playerIDs[i];
				break;
			}
		}
		
		return iPlayer; 
	}
	
	public string[] GetCharNames(){ 
		// Reads the names from the interface each time, not from the arrays cached by Init.
		string[] charNames = myAICI.GetCharNames();
		return charNames;
	}
	
	public string[] GetPlayerNames() {
		// The local variable shadows the playerNames field. The field is neither read nor updated
		// here.
		string[] playerNames = myAICI.GetPlayerNames();
		return playerNames;
	}
	   
	   // Creates a character with the given facet values (or a preset) and returns its id
	   public string CreateCharacter(string characterName, float[] facetArray, bool usePreset = false, string presetName = "") 
	   {
		   string charID = myAICI.CreateCharacter(characterName, facetArray, usePreset, presetName);
		   return charID;
	   }
	   
	   public int DeleteCharacter(string characterName)
	   {
		   // Returns whatever result code the interface produces. This object's cached ids, facets
		   // and player table are not updated.
		   return myAICI.DeleteCharacter(characterName);
	   }
	// END

	private void SortItOut (int charFound, ref int[] barArray, ref string[] rNameArray, bool setPreset = false)
	{
		int numOfResponses = myAICI.FindNumResponseTypes();
		// -5 makes LookUpStimulus fill facetObject and aLength without calling CheckFuzzyResponse,
		// so nothing changes and nothing random is drawn.
		int playerID = -5;	
		
		for (int i = 0; i < numOfResponses; i++)
		{
			 
			float sumVal = 0.0f; 
			float sumFc = 0.0f;
			// If a name matches no case, facetObject and aLength still hold the previous
			// response's set, and this slot repeats that response's score.
			LookUpStimulus(charFound, playerID, rNameArray[i]);
			
			for (int j = 0; j < aLength; j++)
			{
				if(facetObject[j].fPosNeg == true) 
				{		
					// Positive facets count their value directly, and negative facets count fScale
					// minus their value. A low value on a negative facet therefore raises the
					// score.
					sumVal = sumVal + (facetObject[j].fValue * facetObject[j].fCorrelationModifier);
				}
				else 
				{
					sumVal = sumVal + ((fScale - facetObject[j].fValue) * facetObject[j].fCorrelationModifier);
				}
  
			 	sumFc = sumFc + facetObject[j].fCorrelationModifier; 
			}
		
		// Example for "deceitfulness" with straightforwardness 30 and dutifulness 40, both
		// negative: (70 × 1.0 + 60 × 0.5) / 1.5 ≈ 66.7, stored as 66. sumFc is above 0 because
		// every case has at least one facet.
		float relVal = sumVal / sumFc;   
		
			barArray[i] = (int) relVal; 
		} 
	}

	/// <summary>
	/// Same fixed score as SortItOut, but for one name and for this character only. The interface
	/// call is checked first, and only a return of 1 leads to scoring.
	/// </summary>
	private int SortItOutSingle(string attributeName) {
		int returnVal = -4;
		int resID = myAICI.NameSingleResponseType(attributeName);  
		
		if(resID == 1)
		{
			int playerID = -5;	

			float sumVal = 0.0f; 
			float sumFc = 0.0f;

			// The name is checked against the interface, not against the switch cases. A name the
			// interface accepts but no case handles reuses the previous facetObject and aLength.
			LookUpStimulus(myCharacterID, playerID, attributeName);
			
			for (int i = 0; i < aLength; i++)
			{
				if(facetObject[i].fPosNeg == true) 
				{		
					sumVal = sumVal + facetObject[i].fValue * facetObject[i].fCorrelationModifier;
				}
				else 
				{
					sumVal = sumVal + (fScale - facetObject[i].fValue) * facetObject[i].fCorrelationModifier;
				}
				
				sumFc = sumFc + facetObject[i].fCorrelationModifier; 
			}
		
			float relVal = sumVal / sumFc;  

			// The cast truncates toward zero, so 66.7 becomes 66.
			returnVal = (int) relVal;
		}
		else {
			// Signals that the interface did not return 1 for this name. The initial -4 is
			// overwritten on both paths.
			returnVal = -2; 
		}
		return returnVal; 
	}       
}
