/*
 * Builds end-of-season text about how each non-player character's personality and feelings toward
 * the player changed. FacetsEvaluator fills five side-by-side text columns with 30 facet names,
 * starting values, current values from the coach or manager AI components, their differences and
 * per-facet relation values. FeelingsEvaluator reads current kindness, distrust, helpfulness and
 * jealousy readings into ref averages. WriteCloseFeelings compares such averages with starting
 * values held in fields of this partial class and appends a prose summary to txtClosing. Calling
 * FacetsEvaluator for the coach overwrites the columns, while every other character appends to
 * them, so a coach call erases whatever earlier calls wrote.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Linq;

public partial class SeasonManager : MonoBehaviour 
{
	/// <summary>
	/// Writes one character's facet table into txtCol1 to txtCol5, one row per facet index from 1
	/// to 30 inclusive. facetList, the matching init array and the array returned by GetAllFacets
	/// therefore each need at least 31 entries, and index 0 is never read. A name with no case adds
	/// only the trailing blank lines.
	/// </summary>
	void FacetsEvaluator(string charName)
	{
		switch (charName)
		{
		case "Coach Uno":
			// Uses = rather than += on all five columns, so this case wipes text left by earlier
			// calls; every other case appends below what is already there.
			txtCol1.text = "<b>Coach Uno:</b>\n\n";
			// The AI lookup uses the full name "Coach Christine Uno" while the switch key is
			// "Coach Uno"; the two strings are independent, and changing one does not change the
			// other.
			float[] CoachFacets = gameObject.GetComponent<CoachXMLAIInterface>().GetAllFacets("Coach Christine Uno");
			txtCol1.text += "<b>Facet</b>\n";
			for (int i = 1; i <= 30; i++)
			{
				// facetList supplies the row labels, and the same entries are reused below as keys
				// for the Plyr column.
				txtCol1.text += facetList [i] + "\n";
			}
			// Each value column starts with two line breaks so its header lands on the third line,
			// level with Facet under the name line and blank line in txtCol1. Rows then line up
			// because every loop writes exactly one line per index.
			txtCol2.text = "\n\n<b>Init</b>\n";
			for (int j = 1; j <= 30; j++)
			{
				// ToString("0.00") rounds to two decimals, e.g. 3.456 shows as 3.46, using the
				// current culture's decimal separator.
				txtCol2.text += coachInitFacets[j].ToString ("0.00") + "\n";
			}
			txtCol3.text = "\n\n<b>Fin</b>\n";
			for (int k = 1; k <= 30; k++)
			{
				txtCol3.text += CoachFacets[k].ToString("0.00") + "\n";
			}
			txtCol4.text = "\n\n<b>Chng</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				// Change is final minus initial, e.g. 6.25 now against 5.00 at the start shows
				// 1.25; a drop shows with a minus sign.
				float MintC = CoachFacets[m] - coachInitFacets[m];
				txtCol4.text += MintC.ToString("0.00") + "\n";
			}
			txtCol5.text = "\n\n<b>Plyr</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				// The Plyr value is looked up by character name together with the facet's display
				// name from facetList, not by index.
				float MplyC = gameObject.GetComponent<CoachXMLAIInterface>().CheckRelations("Coach Christine Uno", 
				                                                             facetList[m]);
				txtCol5.text += MplyC.ToString("0.00") + "\n";
			}
			break;
		case "Alastair":
			// From here on the columns grow with +=, so several managers stack vertically in the
			// same five columns.
			txtCol1.text += "<b>Alastair:</b>\n\n";

			// Managers read their facets from MngrXMLAIInterface rather than the coach component.
			float[] Alastair = gameObject.GetComponent<MngrXMLAIInterface>().GetAllFacets("Alastair");
			txtCol1.text += "<b>Facet</b>\n";
			for (int i = 1; i <= 30; i++)
			{
				txtCol1.text += facetList [i] + "\n";
			}
			txtCol2.text += "\n\n<b>Init</b>\n";
			for (int j = 1; j <= 30; j++)
			{
				txtCol2.text +=  AlastairInitFacets[j].ToString ("0.00") + "\n";
			}
			txtCol3.text += "\n\n<b>Fin</b>\n";
			for (int k = 1; k <= 30; k++)
			{
				txtCol3.text += Alastair[k].ToString("0.00") + "\n";
			}
			txtCol4.text += "\n\n<b>Chng</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MintA = Alastair[m] - AlastairInitFacets[m];
				txtCol4.text += MintA.ToString ("0.00") + "\n";
			}
			txtCol5.text += "\n\n<b>Plyr</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MplyA = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations("Alastair", facetList [m]);
				txtCol5.text += MplyA.ToString ("0.00") + "\n";
			}
			break;
		case "Peoria":
			txtCol1.text += "<b>Peoria:</b>\n\n";

			float[] Peoria = gameObject.GetComponent<MngrXMLAIInterface>().GetAllFacets("Peoria");
			txtCol1.text += "<b>Facet</b>\n";
			for (int i = 1; i <= 30; i++)
			{
				txtCol1.text += facetList [i] + "\n";
			}
			txtCol2.text += "\n\n<b>Init</b>\n";
			for (int j = 1; j <= 30; j++)
			{
				txtCol2.text +=  PeoriaInitFacets[j].ToString ("0.00") + "\n";
			}
			txtCol3.text += "\n\n<b>Fin</b>\n";
			for (int k = 1; k <= 30; k++)
			{
				txtCol3.text += Peoria[k].ToString("0.00") + "\n";
			}
			txtCol4.text += "\n\n<b>Chng</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MintP = Peoria[m] - PeoriaInitFacets[m];
				txtCol4.text += MintP.ToString ("0.00") + "\n";
			}
			txtCol5.text += "\n\n<b>Plyr</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MplyP = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations("Peoria", facetList [m]);
				txtCol5.text += MplyP.ToString ("0.00") + "\n";
			}
			break;
		case "Anthony":
			txtCol1.text += "<b>Anthony:</b>\n\n";
			
			float[] Anthony = gameObject.GetComponent<MngrXMLAIInterface>().GetAllFacets("Anthony");
			txtCol1.text += "<b>Facet</b>\n";
			for (int i = 1; i <= 30; i++)
			{
				txtCol1.text += facetList [i] + "\n";
			}
			txtCol2.text += "\n\n<b>Init</b>\n";
			for (int j = 1; j <= 30; j++)
			{
				txtCol2.text +=  AnthonyInitFacets[j].ToString ("0.00") + "\n";
			}
			txtCol3.text += "\n\n<b>Fin</b>\n";
			for (int k = 1; k <= 30; k++)
			{
				txtCol3.text += Anthony[k].ToString("0.00") + "\n";
			}
			txtCol4.text += "\n\n<b>Chng</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MintAnt = Anthony[m] - AnthonyInitFacets[m];
				txtCol4.text += MintAnt.ToString ("0.00") + "\n";
			}
			txtCol5.text += "\n\n<b>Plyr</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MplyAnt = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations("Anthony", facetList [m]);
				txtCol5.text += MplyAnt.ToString ("0.00") + "\n";
			}
			break;
		case "Chester Cats":
			txtCol1.text += "<b>Chester Cats:</b>\n\n";
			
			float[] Cats = gameObject.GetComponent<MngrXMLAIInterface>().GetAllFacets("Chester Cats");
			txtCol1.text += "<b>Facet</b>\n";
			for (int i = 1; i <= 30; i++)
			{
				txtCol1.text += facetList [i] + "\n";
			}
			txtCol2.text += "\n\n<b>Init</b>\n";
			for (int j = 1; j <= 30; j++)
			{
				txtCol2.text +=  CatsInitFacets[j].ToString ("0.00") + "\n";
			}
			txtCol3.text += "\n\n<b>Fin</b>\n";
			for (int k = 1; k <= 30; k++)
			{
				txtCol3.text += Cats[k].ToString("0.00") + "\n";
			}
			txtCol4.text += "\n\n<b>Chng</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MintCa = Cats[m] - CatsInitFacets[m];
				txtCol4.text += MintCa.ToString ("0.00") + "\n";
			}
			txtCol5.text += "\n\n<b>Plyr</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MplyCa = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations("Chester Cats", 
				                                                             facetList [m]);
				txtCol5.text += MplyCa.ToString ("0.00") + "\n";
			}
			break;
		case "Jasmine Green":
			txtCol1.text += "<b>Jasmine Green:</b>\n\n";
			
			float[] Jasmine = gameObject.GetComponent<MngrXMLAIInterface>().GetAllFacets("Jasmine Green");
			txtCol1.text += "<b>Facet</b>\n";
			for (int i = 1; i <= 30; i++)
			{
				txtCol1.text += facetList [i] + "\n";
			}
			txtCol2.text += "\n\n<b>Init</b>\n";
			for (int j = 1; j <= 30; j++)
			{
				txtCol2.text +=  JasmineInitFacets[j].ToString ("0.00") + "\n";
			}
			txtCol3.text += "\n\n<b>Fin</b>\n";
			for (int k = 1; k <= 30; k++)
			{
				txtCol3.text += Jasmine[k].ToString("0.00") + "\n";
			}
			txtCol4.text += "\n\n<b>Chng</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MintCa = Jasmine[m] - JasmineInitFacets[m];
				txtCol4.text += MintCa.ToString ("0.00") + "\n";
			}
			txtCol5.text += "\n\n<b>Plyr</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MplyCa = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations("Jasmine Green", 
				                                                             facetList [m]);
				txtCol5.text += MplyCa.ToString ("0.00") + "\n";
			}
			break;
		case "Magda":
			txtCol1.text += "<b>Magda:</b>\n\n";
			
			float[] Magda = gameObject.GetComponent<MngrXMLAIInterface>().GetAllFacets("Magda");
			txtCol1.text += "<b>Facet</b>\n";
			for (int i = 1; i <= 30; i++)
			{
				txtCol1.text += facetList [i] + "\n";
			}
			txtCol2.text += "\n\n<b>Init</b>\n";
			for (int j = 1; j <= 30; j++)
			{
				txtCol2.text +=  MagdaInitFacets[j].ToString ("0.00") + "\n";
			}
			txtCol3.text += "\n\n<b>Fin</b>\n";
			for (int k = 1; k <= 30; k++)
			{
				txtCol3.text += Magda[k].ToString("0.00") + "\n";
			}
			txtCol4.text += "\n\n<b>Chng</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MintM = Magda[m] - MagdaInitFacets[m];
				txtCol4.text += MintM.ToString ("0.00") + "\n";
			}
			txtCol5.text += "\n\n<b>Plyr</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MplyM = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations("Magda", 
				                                                             facetList [m]);
				txtCol5.text += MplyM.ToString ("0.00") + "\n";
			}
			break;
		case "Ursula":
			txtCol1.text += "<b>Ursula:</b>\n\n";
			
			float[] Ursula = gameObject.GetComponent<MngrXMLAIInterface>().GetAllFacets("Ursula");
			txtCol1.text += "<b>Facet</b>\n";
			for (int i = 1; i <= 30; i++)
			{
				txtCol1.text += facetList [i] + "\n";
			}
			txtCol2.text += "\n\n<b>Init</b>\n";
			for (int j = 1; j <= 30; j++)
			{
				txtCol2.text +=  UrsulaInitFacets[j].ToString ("0.00") + "\n";
			}
			txtCol3.text += "\n\n<b>Fin</b>\n";
			for (int k = 1; k <= 30; k++)
			{
				txtCol3.text += Ursula[k].ToString("0.00") + "\n";
			}
			txtCol4.text += "\n\n<b>Chng</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MintU = Ursula[m] - UrsulaInitFacets[m];
				txtCol4.text += MintU.ToString ("0.00") + "\n";
			}
			txtCol5.text += "\n\n<b>Plyr</b>\n";
			for (int m = 1; m <= 30; m++)
			{
				float MplyU = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations("Ursula", 
				                                                             facetList [m]);
				txtCol5.text += MplyU.ToString ("0.00") + "\n";
			}
			break;
		}
		// Three line breaks per column separate this block from the next and keep the five columns
		// the same height. They are added even when charName matched no case.
		txtCol1.text += "\n\n\n";
		txtCol2.text += "\n\n\n";
		txtCol3.text += "\n\n\n";
		txtCol4.text += "\n\n\n";
		txtCol5.text += "\n\n\n";
	}

	/// <summary>
	/// Returns the number of non-whitespace characters plus the number of whitespace runs, counting
	/// each run once. For example, "ab  c" counts a, b, one run and c, giving 4. An empty string
	/// gives 0, and a null value throws once foreach starts.
	/// </summary>
	static int CountChars(string value)
	{
		// Get chunks of whitespace.  
		int whiteSpaceChunks = 0;  
		bool inWhiteSpace = false;

		foreach (char c in value)
		{
			if (char.IsWhiteSpace(c))
			{
				// Only the first whitespace character of a run adds to the count; inWhiteSpace
				// suppresses the rest of that run.
				if (!inWhiteSpace)
				{
					whiteSpaceChunks += 1;
				}
				inWhiteSpace = true;
			}
			else
			{
				// Every non-whitespace character counts, and clearing the flag lets the next
				// whitespace character start a new run.
				whiteSpaceChunks++;
				inWhiteSpace = false;
			}
		}  
		return whiteSpaceChunks; 
	}

	/// <summary>
	/// Fills the ref averages from the character's current AI readings. When runFeelings is true,
	/// or charJob is neither "Coach" nor "Manager", nothing is written and the caller's values stay
	/// as they were.
	/// </summary>
	void FeelingsEvaluator(string charName, string charJob, ref float kindAvg, 
	                       ref float distAvg, ref float helpAvg, ref float jealAvg)
	{
		//Get year-end feelings only
		if (runFeelings == false)
		{
			// charJob is compared case-sensitively, so "coach" would match neither branch.
			if (charJob == "Coach")
			{
				//We can also use the running averages
				int coachKindCurr = gameObject.GetComponent<CoachXMLAIInterface>().CheckCoachAI(charName, "kind");
				int coachBlunCurr = gameObject.GetComponent<CoachXMLAIInterface>().CheckCoachAI(charName, "kind");
				int coachDipluCurr = gameObject.GetComponent<CoachXMLAIInterface>().CheckCoachAI(charName, "kind");
				// Dividing by 3f keeps the fraction: readings of 4, 4 and 5 give 4.33, where
				// integer division would give 4.
				kindAvg = (coachKindCurr + coachBlunCurr + coachDipluCurr) / 3f;
				
				//We can also use the running averages
				int coachTruCurr = gameObject.GetComponent<CoachXMLAIInterface>().CheckCoachAI(charName, 
				                                                                                        "distrustful");
				int coachSusCurr = gameObject.GetComponent<CoachXMLAIInterface>().CheckCoachAI(charName, 
				                                                                                        "distrustful");
				int coachWaryCurr = gameObject.GetComponent<CoachXMLAIInterface>().CheckCoachAI(charName, 
				                                                                                         "distrustful");
				distAvg = (coachTruCurr + coachSusCurr + coachWaryCurr) / 3f;

				//We can also use the running averages
				int coachHelpCurr = gameObject.GetComponent<CoachXMLAIInterface>().CheckCoachAI(charName, 
				                                                                                 "helpfulness");
				int coachUnhelpCurr = gameObject.GetComponent<CoachXMLAIInterface>().CheckCoachAI(charName, 
				                                                                                   "helpfulness");
				int coachInside = gameObject.GetComponent<CoachXMLAIInterface>().CheckCoachAI(charName, 
				                                                                              "helpfulness");
				helpAvg = (coachHelpCurr + coachUnhelpCurr + coachInside) / 3f;

				//Not used for coaches
				jealAvg = -1f;
			}

			else if (charJob == "Manager")
			{
				//We can also use the running averages
				int mngrKindCurr = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, "kind");
				int mngrBlunCurr = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, "kind");
				int mngrDipluCurr = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, "kind");
				kindAvg = (mngrKindCurr + mngrBlunCurr + mngrDipluCurr) / 3f;
				
				//We can also use the running averages
				int mngrTruCurr = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, 
				                                                                                  "distrustful");
				int mngrSusCurr = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, 
				                                                                                  "distrustful");
				int mngrWaryCurr = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, 
				                                                                                   "distrustful");
				distAvg = (mngrTruCurr + mngrSusCurr + mngrWaryCurr) / 3f;

				//We can also use the running averages
				int mngrHelpCurr = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, 
				                                                                                 "helpfulness");
				int mngrUnhelpCurr = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, 
				                                                                                  "helpfulness");
				int mngrInside = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, 
				                                                                              "helpfulness");
				helpAvg = (mngrHelpCurr + mngrUnhelpCurr + mngrInside) / 3f;

				// Only these two managers get a jealousy reading. All other managers get -1, which
				// marks that there is no value.
				if (charName == "Chester Cats" || charName == "Jasmine Green")
				{
					//We can also use the running averages
					int mngrJealousyCurr = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, 
					                                                                                    "jealousy");
					int mngrJealousyCurr1 = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, 
					                                                                                     "jealousy");
					int mngrJealousyCurr2 = gameObject.GetComponent<MngrXMLAIInterface>().CheckManagerAI(charName, 
					                                                                                     "jealousy");
					Debug.LogError(charName + " jealousy " + mngrJealousyCurr);
					Debug.LogError(charName + " jealousy " + mngrJealousyCurr1);
					Debug.LogError(charName + " jealousy " + mngrJealousyCurr2);

					// Averaged the same way as the other traits, e.g. readings of 2, 3 and 3 give
					// 2.67.
					jealAvg = (mngrJealousyCurr + mngrJealousyCurr1 + mngrJealousyCurr2) / 3f;
				}
				else
				{
					jealAvg = -1f;
				}
			}
		}
	}

	/// <summary>
	/// Builds one paragraph on how charName's feelings changed, using the passed averages minus
	/// that character's stored starting values, and appends it to txtClosing. Positive KindDif and
	/// HelpDif mean more kindness and more willingness to help. Positive DistDif means more
	/// distrust, so it is worded as trusting less.
	/// </summary>
	void WriteCloseFeelings(string charName, string charJob, float kindAvg, float distAvg, float helpAvg)
	{
		//Die Differenz
		float KindDif = 0;
		float DistDif = 0;
		float HelpDif = 0;
		float JealDif = 0;

		//Sounds like 
		string Sounds = string.Empty;
		
		//Carrying on later
		string[] pronoun = {"she", "he", "they"};
		// gender holds one pronoun entry chosen per character. It is spliced directly into
		// sentences and later decides which pronoun rewrite runs. It stays empty for names with no
		// case.
		string gender = string.Empty;

		//Setting up this person's feelings
		Sounds += "<b>" + charName + ":</b>\n";

		//Here we have a lot of variation
		switch (charName)
		{
		// The keys here use the full coach name, unlike the "Coach Uno" key in FacetsEvaluator.
		case "Coach Christine Uno":
			Sounds += "Your head coach";
			// Index 0 is "she", 1 is "he" and 2 is "they".
			gender = pronoun [0];
			// For example, an average kindness of 4.5 against a starting 3.0 gives KindDif 1.5,
			// which later picks the "far more kindly" wording.
			KindDif = kindAvg - coachInitKind;
			DistDif = distAvg - coachInitDist;
			HelpDif = helpAvg - coachInitHelp;
			Debug.Log("Feelings:");
			Debug.Log("kindDif: " + KindDif);
			Debug.Log("distDif: " + DistDif);
			Debug.Log("helpDif: " + HelpDif);
			break;
		case "Alastair":
			Sounds += "The manager of the Terrapins";
			gender = pronoun [1];
			KindDif = kindAvg - AlastairInitKind;
			DistDif = distAvg - AlastairInitDist;
			HelpDif = helpAvg - AlastairInitHelp;
			Debug.Log("Feelings:");
			Debug.Log("kindDif: " + KindDif);
			Debug.Log("distDif: " + DistDif);
			Debug.Log("helpDif: " + HelpDif);
			break;
		case "Peoria":
			Sounds += "The Rabbits' manager";
			gender = pronoun [0];
			KindDif = kindAvg - PeoriaInitKind;
			DistDif = distAvg - PeoriaInitDist;
			HelpDif = helpAvg - PeoriaInitHelp;
			Debug.Log("Feelings:");
			Debug.Log("kindDif: " + KindDif);
			Debug.Log("distDif: " + DistDif);
			Debug.Log("helpDif: " + HelpDif);
			break;
		case "Anthony":
			Sounds += "Anthony";
			gender = pronoun [1];
			KindDif = kindAvg - AnthonyInitKind;
			DistDif = distAvg - AnthonyInitDist;
			HelpDif = helpAvg - AnthonyInitHelp;
			Debug.Log("Feelings:");
			Debug.Log("kindDif: " + KindDif);
			Debug.Log("distDif: " + DistDif);
			Debug.Log("helpDif: " + HelpDif);
			break;
		case "Jasmine Green":
			Sounds += "The Circles' manager";
			gender = pronoun [0];
			KindDif = kindAvg - JasmineInitKind;
			DistDif = distAvg - JasmineInitDist;
			HelpDif = helpAvg - JasmineInitHelp;
			// The jealousy change comes from the jealAvgFinalJa and jealAvgInitJa fields, not from
			// a parameter; it is only logged here.
			JealDif = jealAvgFinalJa - jealAvgInitJa;
			Debug.Log("Feelings:");
			Debug.Log("kindDif: " + KindDif);
			Debug.Log("distDif: " + DistDif);
			Debug.Log("helpDif: " + HelpDif);
			Debug.Log("jealDif: " + JealDif);
			break;
		case "Chester Cats":
			Sounds += "The manager of the Squares";
			gender = pronoun [1];
			KindDif = kindAvg - CatsInitKind;
			DistDif = distAvg - CatsInitDist;
			HelpDif = helpAvg - CatsInitHelp;
			JealDif = jealAvgFinalCa - jealAvgInitCa;
			Debug.Log("Feelings:");
			Debug.Log("kindDif: " + KindDif);
			Debug.Log("distDif: " + DistDif);
			Debug.Log("helpDif: " + HelpDif);
			Debug.Log("jealDif: " + JealDif);
			break;
		case "Magda":
			Sounds += "Dashes' manager Magda";
			gender = pronoun [2];
			KindDif = kindAvg - MagdaInitKind;
			DistDif = distAvg - MagdaInitDist;
			HelpDif = helpAvg - MagdaInitHelp;
			Debug.Log("Feelings:");
			Debug.Log("kindDif: " + KindDif);
			Debug.Log("distDif: " + DistDif);
			Debug.Log("helpDif: " + HelpDif);
			break;
		case "Ursula":
			Sounds += "Ursula";
			gender = pronoun [0];
			KindDif = kindAvg - UrsulaInitKind;
			DistDif = distAvg - UrsulaInitDist;
			HelpDif = helpAvg - UrsulaInitHelp;
			Debug.Log("Feelings:");
			Debug.Log("kindDif: " + KindDif);
			Debug.Log("distDif: " + DistDif);
			Debug.Log("helpDif: " + HelpDif);
			break;
		// An unknown name leaves all differences at 0 and gender empty, so the text falls through
		// to the "no differently" sentence with a blank where the pronoun would go.
		default:
			break;
		}
		
		//Showing an evolving attitude with a cooperative player
		if (KindDif > 1f)
		{
			Sounds += " feels far more kindly disposed toward you than " + gender + " did when you first met,";
		}
		else if (KindDif > 0f)
		{
			Sounds += " feels more kindly disposed toward you than " + gender + " did when you first met,";
		}
		else if (KindDif < 0f)
		{
			Sounds += " feels less kind toward you than " + gender + " did when you first met,";
		}

		//HelpDif and DistDif only
		if (KindDif == 0f && HelpDif == 0f && DistDif == 0f)
		{
			Sounds += " feels no differently toward you now than " + gender + " did when you met.";
		}
		else if (KindDif == 0f && HelpDif == 0f && DistDif > 0f)
		{
			// DistDif above 0 means distrust rose, hence "trusts you less".
			Sounds += " trusts you less than " + gender + " did when you met, but otherwise the same.";
		}
		else if (KindDif == 0f && HelpDif == 0f && DistDif < 0f)
		{
			Sounds += " feels more trusting of you than " + gender + " did when you met, but otherwise the same.";
		}
		else if (KindDif == 0f && HelpDif < 0f && DistDif == 0f)
		{
			Sounds += " feels less helpful toward you than " + gender + " did when you met, but otherwise the same.";
		}
		else if (KindDif == 0f && HelpDif < 0f && DistDif > 0f)
		{
			Sounds += " feels less helpful and less trusting of you than " + gender + " did when you met.";
		}
		else if (KindDif == 0f && HelpDif < 0f && DistDif < 0f)
		{
			Sounds += " feels more trusting of you than " + gender + " did when you met, but less willing to help.";
		}
		else if (KindDif == 0f && HelpDif > 0f && DistDif == 0f)
		{
			Sounds += " feels more helpful toward you than " + gender + " did when you met, but otherwise the same.";
		}
		else if (KindDif == 0f && HelpDif > 0f && DistDif > 0f)
		{
			Sounds += " feels more helpful toward you than " + gender + " did when you met, but less trusting.";
		}
		else if (KindDif == 0f && HelpDif > 0f && DistDif < 0f)
		{
			Sounds += " feels more helpful and more trusting of you than " + gender + " did when you met.";
		}

		//KindDif && HelpDif combination has changes of 0 already
		if (KindDif > 0f && HelpDif > 0f && DistDif < 0f)
		{
			// This block runs only when kindness rose, which is why its wording can say "as you
			// might expect" after the kindness clause.
			Sounds += " and as you might expect from that she" 
				+ " is more willing to help you and trusts you more than " + gender + " did.";
		}
		else if (KindDif > 0f && HelpDif > 0f && DistDif == 0f)
		{
			Sounds += " and as you might expect from that she is more willing to help you.";
		}
		else if (KindDif > 0f && HelpDif > 0f && DistDif > 0f)
		{
			Sounds += " and as you might expect from that she is more willing to help you, "
				+ "although she is less trusting of you.";
		}
		else if (KindDif > 0f && HelpDif == 0f && DistDif < 0f)
		{
			Sounds += " and as you might expect from that " + gender + " trusts you more than " + gender + " did.";
		}
		else if (KindDif > 0f && HelpDif == 0f && DistDif == 0f)
		{
			Sounds += " but otherwise there's no change in her attitude toward you.";
		}
		else if (KindDif > 0f && HelpDif == 0f && DistDif > 0f)
		{
			Sounds += " but she is less trusting of you generally.";
		}
		else if (KindDif > 0f && HelpDif < 0f && DistDif < 0f)
		{
			Sounds += " and as you might expect from that " + gender + " trusts you more than " + gender + " did, " 
				+ "but " + gender + " feels less willing to help you.";
		}
		else if (KindDif > 0f && HelpDif < 0f && DistDif == 0f)
		{
			Sounds += " but " + gender + " feels less willing to help you.";
		}
		else if (KindDif > 0f && HelpDif < 0f && DistDif > 0f)
		{
			Sounds += " but she is less trusting of you generally and less willing to help you.";
		}

		// Continues the "less kind" clause, joining any gains in help or trust with "although".
		if (KindDif < 0f && HelpDif > 0f && DistDif < 0f)
		{
			Sounds += " although she is more willing to help you and trusts you more than " 
				+ gender + " did.";
		}
		else if (KindDif < 0f && HelpDif > 0f && DistDif == 0f)
		{
			Sounds += " although she is more willing to help you.";
		}
		else if (KindDif < 0f && HelpDif > 0f && DistDif > 0f)
		{
			Sounds += " and " + gender + " trusts you less, but she is more willing to help you.";
		}
		else if (KindDif < 0f && HelpDif == 0f && DistDif < 0f)
		{
			Sounds += " although " + gender + " trusts you more than " + gender + " did.";
		}
		else if (KindDif < 0f && HelpDif == 0f && DistDif == 0f)
		{
			Sounds += " but otherwise there's no change in her attitude toward you.";
		}
		else if (KindDif < 0f && HelpDif == 0f && DistDif > 0f)
		{
			Sounds += " and she is less trusting of you generally.";
		}
		else if (KindDif < 0f && HelpDif < 0f && DistDif < 0f)
		{
			Sounds += " and " + gender + " feels less willing to help you, but " + gender 
				+ " trusts you more than " + gender + " did.";
		}
		else if (KindDif < 0f && HelpDif < 0f && DistDif == 0f)
		{
			Sounds += " and " + gender + " feels less willing to help you.";
		}
		else if (KindDif < 0f && HelpDif < 0f && DistDif > 0f)
		{
			Sounds += " and she is less trusting of you generally and less willing to help you.";
		}

		//Cumulative
		if (KindDif + HelpDif - DistDif > 1f)
		{
			Sounds += " Her respect for you is higher as well.";
		}
		else if (KindDif + HelpDif - DistDif > 0f)
		{
			Sounds += " Her respect for you is slightly higher as well.";
		}
		else if (KindDif + HelpDif - DistDif < 0f)
		{
			Sounds += " She does not respect you as much as " + gender + " did initially.";
		}

		//Last year noted an attitude by Cats. Have some fun with this
		//Except if the player is new. Then it will have little effect
		if (charName == "Chester Cats")
		{
			// These are the same CheckRelations lookups that fill the Plyr column in
			// FacetsEvaluator, keyed by facet name.
			float myModesty = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations(charName, "Modesty");
			float myVulnerability = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations(charName, 
			                                                                                     "Vulnerability");
			int myJealousy = 0;
			// The jealousy level comes from the gap between Vulnerability and Modesty: above 10 is
			// level 2, above 5 is level 1, and anything else is 0. For example, 18 and 6 differ by
			// 12, giving level 2.
			if (myVulnerability - myModesty > 10f)
			{
				myJealousy = 2;
			}
			else if (myVulnerability - myModesty > 5f)
			{
				myJealousy = 1;
			}

			Debug.LogError("Cats myJealousy: " + myJealousy);

			if (myJealousy == 2)
			{
				// When all three differences are 0, the text already says nothing changed, so the
				// jealousy note opens with "Except that".
				if (KindDif == 0f && HelpDif == 0f && DistDif == 0f)
				{
					Sounds += " Except that he has become fairly jealous of your relationship with Alastair.";
				}
				else
				{
					Sounds += " He has become fairly jealous of your relationship with Alastair.";
				}
			}
			else if (myJealousy == 1)
			{
				if (KindDif == 0f && HelpDif == 0f && DistDif == 0f)
				{
					Sounds += " Except that he has become a little jealous of your relationship with Alastair.";
				}
				else
				{
					Sounds += " He has become a little jealous of your relationship with Alastair.";
				}
			}
		}

		//Added Jasmine override
		if (charName == "Jasmine Green")
		{
			// Same thresholds and wording pattern as for Chester Cats, naming Peoria instead of
			// Alastair.
			float myModesty = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations(charName, "Modesty");
			float myVulnerability = gameObject.GetComponent<MngrXMLAIInterface>().CheckRelations(charName, 
			                                                                                     "Vulnerability");
			int myJealousy = 0;
			if (myVulnerability - myModesty > 10f)
			{
				myJealousy = 2;
			}
			else if (myVulnerability - myModesty > 5f)
			{
				myJealousy = 1;
			}

			Debug.LogError("Jasmine myJealousy: " + myJealousy);

			if (myJealousy == 2)
			{
				if (KindDif == 0f && HelpDif == 0f && DistDif == 0f)
				{
					Sounds += " Except that she has become fairly jealous of your relationship with Peoria.";
				}
				else
				{
					Sounds += " She has become fairly jealous of your relationship with Peoria.";
				}
			}
			else if (myJealousy == 1)
			{
				if (KindDif == 0f && HelpDif == 0f && DistDif == 0f)
				{
					Sounds += " Except that she has become a little jealous of your relationship with Peoria.";
				}
				else
				{
					Sounds += " She has become a little jealous of your relationship with Peoria.";
				}
			}
		}
		
		//Gives a general summation of our feelings toward this person
		switch (charName)
		{
		case "Coach Christine Uno":
			// A resignation overrides the score. Otherwise the respect score picks the summary:
			// above 1 or above 0 gives an ally sentence, below -1 gives a negative one, and scores
			// from -1 to 0 inclusive add nothing.
			if (coachResigned)
			{
				Sounds += " Ultimately, she was so disillusioned she quit.";
			}
			else if (KindDif + HelpDif - DistDif > 1f)
			{
				Sounds += " You have probably made a good ally " 
					+ "(or at least it seems this way).";
			}
			else if (KindDif + HelpDif - DistDif > 0f)
			{
				Sounds += " It's possible you have an ally here.";
			}
			else if (KindDif + HelpDif - DistDif < -1f)
			{
				Sounds += " She is unlikely to be an ally, and may even quit.";
			}
			break;
		case "Alastair":
			if (KindDif + HelpDif - DistDif > 1f)
			{
				Sounds += " You have probably made a good ally " 
					+ "(or at least it seems this way).";
			}
			else if (KindDif + HelpDif - DistDif > 0f)
			{
				Sounds += " It's possible you have an ally here.";
			}
			else if (KindDif + HelpDif - DistDif < -1f)
			{
				Sounds += " He is likely an enemy at this point.";
			}
			break;
		case "Peoria":
			if (KindDif + HelpDif - DistDif > 1f)
			{
				Sounds += " You have probably made a good ally " 
					+ "(or at least it seems this way).";
			}
			else if (KindDif + HelpDif - DistDif > 0f)
			{
				Sounds += " It's possible you have an ally here.";
			}
			else if (KindDif + HelpDif - DistDif < -1f)
			{
				Sounds += " She is likely an enemy, unless things change.";
			}
			break;
		case "Anthony":
			if (KindDif + HelpDif - DistDif > 1f)
			{
				Sounds += " You have probably made a good ally" 
					+ " (or at least it seems this way)--if you ever see him again.";
			}
			else if (KindDif + HelpDif - DistDif > 0f)
			{
				Sounds += " It's possible you have an ally here--if you ever see him again.";
			}
			else if (KindDif + HelpDif - DistDif < -1f)
			{
				Sounds += " He is unlikely to be an ally (if you ever see him again, that is).";
			}
			break;
		case "Jasmine Green":
			if (KindDif + HelpDif - DistDif > 1f)
			{
				// If Jasmine's jealousy average ended higher than it started, the positive
				// summaries are prefixed with "Still,".
				if (jealAvgFinalJa > jealAvgInitJa)
				{
					Sounds += " Still, you have probably made a good ally "
						+ "(or at least it seems this way).";
				}
				else
				{
					Sounds += " You have probably made a good ally "
						+ "(or at least it seems this way).";
				}
			}
			else if (KindDif + HelpDif - DistDif > 0f)
			{
				if (jealAvgFinalJa > jealAvgInitJa)
				{
					Sounds += " Still, it's possible you have an ally here.";
				}
				else
				{
					Sounds += " It's possible you have an ally here.";
				}
			}
			else if (KindDif + HelpDif - DistDif < -1f)
			{
				if (jealAvgFinalJa > jealAvgInitJa)
				{
					Sounds += " She is unlikely to be an ally, unless there's a change in the way you act.";
				}
				else
				{
					Sounds += " She is unlikely to be an ally, unless there's a change in the way you act.";
				}
			}
			break;
		case "Chester Cats":
			if (KindDif + HelpDif - DistDif > 1f)
			{
				// Same rule for Chester Cats, using the jealAvgFinalCa and jealAvgInitCa fields.
				if (jealAvgFinalCa > jealAvgInitCa)
				{
					Sounds += " Still, you have probably made a good ally "
						+ "(or at least it seems this way).";
				}
				else
				{
					Sounds += " You have probably made a good ally "
						+ "(or at least it seems this way).";
				}
			}
			else if (KindDif + HelpDif - DistDif > 0f)
			{
				if (jealAvgFinalCa > jealAvgInitCa)
				{
					Sounds += " Still, it's possible you have an ally here.";
				}
				else
				{
					Sounds += " It's possible you have an ally here.";
				}
			}
			else if (KindDif + HelpDif - DistDif < -1f)
			{
				if (jealAvgFinalCa > jealAvgInitCa)
				{
					Sounds += " He is unlikely to be an ally, and is more likely an enemy.";
				}
				else
				{
					Sounds += " He is unlikely to be an ally, and is more likely an enemy.";
				}
			}
			break;
		case "Magda":
			if (KindDif + HelpDif - DistDif > 1f)
			{
				Sounds += " You have probably made a good ally " 
					+ "(or at least it seems this way).";
			}
			else if (KindDif + HelpDif - DistDif > 0f)
			{
				Sounds += " It's possible you have an ally here.";
			}
			else if (KindDif + HelpDif - DistDif < -1f)
			{
				Sounds += " They are unlikely to be an ally, as things stand.";
			}
			break;
		case "Ursula":
			if (KindDif + HelpDif - DistDif > 1f)
			{
				Sounds += " You have probably made a good ally " 
					+ "(or at least it seems this way).";
			}
			else if (KindDif + HelpDif - DistDif > 0f)
			{
				Sounds += " It's possible you have an ally here.";
			}
			else if (KindDif + HelpDif - DistDif < -1f)
			{
				Sounds += " She is unlikely to be an ally.";
			}
			break;
		default:
			break;
		}

		//Corrections for gender
		string GenderSounds = string.Empty;
		
		// Rewrites the hard-coded feminine pronouns to match gender. Each Replace returns a new
		// string that is assigned back to Sounds before the next one runs, so order matters.
		// Matches include the surrounding spaces, so a pronoun directly followed by punctuation is
		// left as it is.
		switch (gender)
		{
		case "she":
			// For "she" the text is already in the right form, so these replacements leave it
			// unchanged.
			GenderSounds = Sounds.Replace(" she", " she"); Sounds = GenderSounds;
			GenderSounds = Sounds.Replace(" her", " her"); Sounds = GenderSounds;
			break;
		case "he":
			// For example, " but she is less trusting" becomes " but he is less trusting", and "
			// Her respect" becomes " His respect".
			GenderSounds = Sounds.Replace(" she ", " he "); Sounds = GenderSounds;
			GenderSounds = Sounds.Replace(" her ", " his "); Sounds = GenderSounds;
			GenderSounds = Sounds.Replace(" She ", " He "); Sounds = GenderSounds;
			GenderSounds = Sounds.Replace(" Her ", " His "); Sounds = GenderSounds;
			break;
		case "they":
			// " she is" is replaced before the plain " she " so that it becomes " they are" rather
			// than " they is".
			GenderSounds = Sounds.Replace(" she is", " they are"); Sounds = GenderSounds;
			GenderSounds = Sounds.Replace(" she ", " they ");      Sounds = GenderSounds;
			GenderSounds = Sounds.Replace(" her ", " their ");     Sounds = GenderSounds;

			// " She does not respect" becomes " They do not respect", and " Her respect" then
			// becomes " Their respect".
			GenderSounds = Sounds.Replace(" She does", " They do");   Sounds = GenderSounds;
			GenderSounds = Sounds.Replace(" Her ", " Their ");        Sounds = GenderSounds;
			GenderSounds = Sounds.Replace(" she feels ", " they feel "); Sounds = GenderSounds;
			break;
		default:
			break;
		}

		//GUI
		txtClosing.text += Sounds;
	}
}
