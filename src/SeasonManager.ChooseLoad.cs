/*
 * Starts or restores a season, with typeGame choosing the path: 1 loads a saved game and any other
 * value starts a new one. Both paths copy three source folders over the working folders, then have
 * the player, manager, coach, game-text and player-thoughts components reload, yielding a frame
 * between steps. A loaded game then decrypts and parses the save-extras XML into the shared
 * SeasonManager fields and shows either the opening or the hospital screen depending on
 * atHospital. A new game instead computes starting feelings and facets, and music is started at
 * the end according to musicOn.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Security.Cryptography;
using System.IO;

public partial class SeasonManager : MonoBehaviour {
	
	/// <summary>
	/// Run as a Unity coroutine, so each yield return null suspends until the next frame and
	/// spreads the copying and reloading over several frames. It reads typeGame, the folder paths
	/// and musicOn, and it writes many shared fields, UI canvas groups and audio sources.
	/// </summary>
	private IEnumerator ChooseLoad() {
		// Defers all work by one frame, so nothing here runs in the same frame as the call that
		// started the coroutine.
		yield return  null;
		if (typeGame == 1) {
			// Save folders are copied over the working folders before any reload step, so the
			// Retrieve and Reload calls below and the save-extras read come after the copied files
			// are in place.
			this.GetComponent<CopyThese>().DirectoryCopy(filePathSExAI, filePathAI,false);
			this.GetComponent<CopyThese>().DirectoryCopy(filePathSSMG,filePath,false);
			this.GetComponent<CopyThese>().DirectoryCopy(filePathSRM,filePathRM,false);
			yield return null;
			// Both XML interfaces are given filePathAI before RetrievePlayers and RetrieveManagers
			// run, so this order must be kept if the calls are moved.
			this.GetComponent<PlyrXMLAIInterface>().ChangeAIFilepath(filePathAI);
			this.GetComponent<MngrXMLAIInterface>().ChangeAIFilepath(filePathAI);
			this.GetComponent<PlyrXMLAIInterface>().RetrievePlayers();
			yield return null;
			this.GetComponent<MngrXMLAIInterface>().RetrieveManagers();
			yield return null;
			this.GetComponent<CoachXMLAIInterface>().RetrieveCoaches();
			yield return null;
			this.GetComponent<GameTxtInterface>().RetrieveGameText();
			this.GetComponent<PlayersThink>().ReloadPlyrThoughts(true);
			yield return null;
			
			// mySaveExtras is constructed but not read again in this method.
			clsSaveFiles mySaveExtras = new clsSaveFiles();

			// The save table is read from filePath, which the copy from filePathSSMG has just
			// filled, and is decrypted before parsing because the file on disk is not plain XML.
			string mySaveTable = File.ReadAllText( filePath + "/xmltblSaveExtras.xml");
			mySaveTable = decryptData(mySaveTable);
			XElement xmlDoc;
			using (StringReader xmlStringReader = new StringReader(mySaveTable)) 
				xmlDoc = XElement.Load(xmlStringReader);

			// Every Extras element anywhere in the tree is matched. With several matches the loop
			// overwrites the fields each time, so the last one wins; with none, every field keeps
			// its previous value and the UI steps below use those.
			IEnumerable<XElement> tempIDString =
				from mySaves in xmlDoc.Descendants("Extras")
					select mySaves;

			foreach (XElement mySaves in tempIDString) {
				// Element returns null when a child is missing, so a save without any of these
				// names throws on .Value and ends the coroutine. Convert.ToBoolean accepts "True"
				// or "False" in any letter case.
				weekNumber = Convert.ToInt32(mySaves.Element("weekNum").Value);
				
				btnPractOn = Convert.ToBoolean(mySaves.Element("btnPractOn").Value);
				btnPlyrOn = Convert.ToBoolean(mySaves.Element("btnPlyrOn").Value);
				btnMngrOn = Convert.ToBoolean(mySaves.Element("btnMngrOn").Value);
				btnGameOn = Convert.ToBoolean(mySaves.Element("btnGameOn").Value);
				btnViewNBOn = Convert.ToBoolean(mySaves.Element("btnViewNBOn").Value);
				
				week2Groove = Convert.ToBoolean(mySaves.Element("week2Groove").Value);
				cabinetOpen = Convert.ToBoolean(mySaves.Element("cabinetOpen").Value);
				drawerOpen = Convert.ToBoolean(mySaves.Element("drawerOpen").Value);
				
				nbookOpen = Convert.ToBoolean(mySaves.Element("nbookOpen").Value);
				nbookLost = Convert.ToInt32(mySaves.Element("nbookLost").Value);
				nChangeEntries = Convert.ToBoolean(mySaves.Element("nChangeEntries").Value);
				
				mumsPapers = Convert.ToBoolean(mySaves.Element("mumsPapers").Value);
				mumNote = Convert.ToBoolean(mySaves.Element("mumNote").Value);
				
				coachResigned = Convert.ToBoolean(mySaves.Element("coachResigned").Value);
				drinksTaken = Convert.ToInt32(mySaves.Element("drinksTaken").Value);
				greyAnthony3 = Convert.ToBoolean(mySaves.Element("greyAnthony3").Value);
				atHospital = Convert.ToBoolean(mySaves.Element("atHospital").Value);
				
				txtCoach.text = mySaves.Element("txtCurrentCoach").Value;
				musicOn = Convert.ToBoolean(mySaves.Element("musicOn").Value);
				
				// float.Parse uses the current culture, so a value written with a decimal point
				// may parse differently where the comma is the decimal separator.
				AlastairInitKind = float.Parse(mySaves.Element("AlastairInitKind").Value);
				AlastairInitDist = float.Parse(mySaves.Element("AlastairInitDist").Value);
				AlastairInitHelp = float.Parse(mySaves.Element("AlastairInitHelp").Value);
				
				PeoriaInitKind = float.Parse(mySaves.Element("PeoriaInitKind").Value);
				PeoriaInitDist = float.Parse(mySaves.Element("PeoriaInitDist").Value);
				PeoriaInitHelp = float.Parse(mySaves.Element("PeoriaInitHelp").Value);
				
				AnthonyInitKind = float.Parse(mySaves.Element("AnthonyInitKind").Value);
				AnthonyInitDist = float.Parse(mySaves.Element("AnthonyInitDist").Value);
				AnthonyInitHelp = float.Parse(mySaves.Element("AnthonyInitHelp").Value);
				
				CatsInitKind = float.Parse(mySaves.Element("CatsInitKind").Value);
				CatsInitDist = float.Parse(mySaves.Element("CatsInitDist").Value);
				CatsInitHelp = float.Parse(mySaves.Element("CatsInitHelp").Value);
				
				JasmineInitKind = float.Parse(mySaves.Element("JasmineInitKind").Value);
				JasmineInitDist = float.Parse(mySaves.Element("JasmineInitDist").Value);
				JasmineInitHelp = float.Parse(mySaves.Element("JasmineInitHelp").Value);
				
				MagdaInitKind = float.Parse(mySaves.Element("MagdaInitKind").Value);
				MagdaInitDist = float.Parse(mySaves.Element("MagdaInitDist").Value);
				MagdaInitHelp = float.Parse(mySaves.Element("MagdaInitHelp").Value);
				
				UrsulaInitKind = float.Parse(mySaves.Element("UrsulaInitKind").Value);
				UrsulaInitDist = float.Parse(mySaves.Element("UrsulaInitDist").Value);
				UrsulaInitHelp = float.Parse(mySaves.Element("UrsulaInitHelp").Value);
				coachInitKind = float.Parse(mySaves.Element("coachInitKind").Value);
				coachInitDist = float.Parse(mySaves.Element("coachInitDist").Value);
				coachInitHelp = float.Parse(mySaves.Element("coachInitHelp").Value);

				jealAvgInitCa = float.Parse(mySaves.Element("jealAvgInitCa").Value);
				jealAvgInitJa = float.Parse(mySaves.Element("jealAvgInitJa").Value);
				
				// Final averages go into shared arrays by slot: 0 coach, 1 Alastair, 2 Peoria, 3
				// Anthony, 4 Jasmine, 5 Cats, 6 Magda, 7 Ursula. The reads below take Cats before
				// Jasmine, but the slots still follow this mapping, so each array needs at least 8
				// entries.
				kindAvgFinal[1] = float.Parse(mySaves.Element("AlastairFinalKind").Value);
				distAvgFinal[1] = float.Parse(mySaves.Element("AlastairFinalDist").Value);
				helpAvgFinal[1] = float.Parse(mySaves.Element("AlastairFinalHelp").Value);
				
				kindAvgFinal[2] = float.Parse(mySaves.Element("PeoriaFinalKind").Value);
				distAvgFinal[2] = float.Parse(mySaves.Element("PeoriaFinalDist").Value);
				helpAvgFinal[2] = float.Parse(mySaves.Element("PeoriaFinalHelp").Value);
				
				kindAvgFinal[3] = float.Parse(mySaves.Element("AnthonyFinalKind").Value);
				distAvgFinal[3] = float.Parse(mySaves.Element("AnthonyFinalDist").Value);
				helpAvgFinal[3] = float.Parse(mySaves.Element("AnthonyFinalHelp").Value);
				
				// Cats is stored in slot 5 and Jasmine, read next, in slot 4, so the read order
				// here does not match the slot order.
				kindAvgFinal[5] = float.Parse(mySaves.Element("CatsFinalKind").Value);
				distAvgFinal[5] = float.Parse(mySaves.Element("CatsFinalDist").Value);
				helpAvgFinal[5] = float.Parse(mySaves.Element("CatsFinalHelp").Value);
				
				kindAvgFinal[4] = float.Parse(mySaves.Element("JasmineFinalKind").Value);
				distAvgFinal[4] = float.Parse(mySaves.Element("JasmineFinalDist").Value);
				helpAvgFinal[4] = float.Parse(mySaves.Element("JasmineFinalHelp").Value);
				
				kindAvgFinal[6] = float.Parse(mySaves.Element("MagdaFinalKind").Value);
				distAvgFinal[6] = float.Parse(mySaves.Element("MagdaFinalDist").Value);
				helpAvgFinal[6] = float.Parse(mySaves.Element("MagdaFinalHelp").Value);
				
				kindAvgFinal[7] = float.Parse(mySaves.Element("UrsulaFinalKind").Value);
				distAvgFinal[7] = float.Parse(mySaves.Element("UrsulaFinalDist").Value);
				helpAvgFinal[7] = float.Parse(mySaves.Element("UrsulaFinalHelp").Value);
				
				kindAvgFinal[0] = float.Parse(mySaves.Element("coachFinalKind").Value);
				distAvgFinal[0] = float.Parse(mySaves.Element("coachFinalDist").Value);
				helpAvgFinal[0] = float.Parse(mySaves.Element("coachFinalHelp").Value);
				
				jealAvgFinalCa = float.Parse(mySaves.Element("jealAvgFinalCa").Value);
				jealAvgFinalJa = float.Parse(mySaves.Element("jealAvgFinalJa").Value);
				
				runFeelings = Convert.ToBoolean(mySaves.Element("runFeelings").Value);
			
				// Each AlastairInitFacets element below this Extras node gives one float from its
				// facet attribute, in document order. For example, three elements with facet
				// values 0.5, 0.2 and 0.9 produce the array [0.5, 0.2, 0.9]. An element without
				// that attribute throws.
				IEnumerable<XElement> facetsString1 =
					from facets in mySaves.Descendants("AlastairInitFacets")
						select facets;

				List<float> allFacets = new List<float>();
				foreach (XElement facets in facetsString1) {
					allFacets.Add(float.Parse(facets.Attribute("facet").Value));
				}
				// ToArray copies the list, so the Clear calls that reuse allFacets for the other
				// characters leave this array as it is.
				AlastairInitFacets = allFacets.ToArray();

				IEnumerable<XElement> facetsString2 =
					from facets in mySaves.Descendants("PeoriaInitFacets")
						select facets;

				// The list is emptied before each character so no facets carry over from the
				// previous one.
				allFacets.Clear();
				foreach (XElement facets in facetsString2) {
					allFacets.Add(float.Parse(facets.Attribute("facet").Value));
				}
				PeoriaInitFacets = allFacets.ToArray();

				IEnumerable<XElement> facetsString3 =
					from facets in mySaves.Descendants("AnthonyInitFacets")
						select facets;

				allFacets.Clear();
				foreach (XElement facets in facetsString3) {
					allFacets.Add(float.Parse(facets.Attribute("facet").Value));
				}
				AnthonyInitFacets = allFacets.ToArray();

				IEnumerable<XElement> facetsString4 =
					from facets in mySaves.Descendants("CatsInitFacets")
						select facets;

				allFacets.Clear();
				foreach (XElement facets in facetsString4) {
					allFacets.Add(float.Parse(facets.Attribute("facet").Value));
				}
				CatsInitFacets = allFacets.ToArray();

				IEnumerable<XElement> facetsString5 =
					from facets in mySaves.Descendants("JasmineInitFacets")
						select facets;

				allFacets.Clear();
				foreach (XElement facets in facetsString5) {
					allFacets.Add(float.Parse(facets.Attribute("facet").Value));
				}
				JasmineInitFacets = allFacets.ToArray();

				IEnumerable<XElement> facetsString6 =
					from facets in mySaves.Descendants("MagdaInitFacets")
						select facets;
				
				allFacets.Clear();
				foreach (XElement facets in facetsString6) {
					allFacets.Add(float.Parse(facets.Attribute("facet").Value));
				}
				MagdaInitFacets = allFacets.ToArray();

				IEnumerable<XElement> facetsString7 =
					from facets in mySaves.Descendants("UrsulaInitFacets")
						select facets;
				
				allFacets.Clear();
				foreach (XElement facets in facetsString7) {
					allFacets.Add(float.Parse(facets.Attribute("facet").Value));
				}
				UrsulaInitFacets = allFacets.ToArray();

				IEnumerable<XElement> facetsString8 =
					from facets in mySaves.Descendants("coachInitFacets")
						select facets;
				
				allFacets.Clear();
				foreach (XElement facets in facetsString8) {
					allFacets.Add(float.Parse(facets.Attribute("facet").Value));
				}
				// The coach facets use the coachInitFacets element name. After this, all eight
				// facet arrays have been rebuilt from this Extras node.
				coachInitFacets = allFacets.ToArray();
			
			
				Debug.Log("btnPlyrOn: " + btnPlyrOn);
				Debug.Log("nbookOpen: " + nbookOpen);
			}
			// These steps only ever turn buttons off, never back on, so a button that is already
			// disabled stays disabled. GameObject.Find looks the objects up by these exact names.
			if (!btnPractOn)
				GameObject.Find("btnPractice").GetComponent<Button>().interactable = false;
			if (!btnPlyrOn) 
				GameObject.Find("btnTalkToPlayers").GetComponent<Button>().interactable = false;
			if (!btnMngrOn) 
				GameObject.Find("btnTalkToMgrs").GetComponent<Button>().interactable = false;
			if (!btnGameOn) 
				GameObject.Find("btnPlayGame").GetComponent<Button>().interactable = false;
			// When the notebook is not open, its button is hidden entirely. Otherwise it stays
			// visible and btnViewNBOn only decides whether it can be clicked.
			if (!nbookOpen) {
				btnViewNotebook.SetActive(false);
			} else {
				if (!btnViewNBOn) {
					btnViewNotebook.GetComponent<Button>().interactable = false;
				}
			}
			
			// Without a hospital flag, play resumes at the opening screen. Setting alpha,
			// interactable and blocksRaycasts together fully shows one canvas group and hides
			// another, so the load/new panel stops catching clicks.
			if (!atHospital) {
				UIOpening.GetComponent<CanvasGroup>().alpha = 1;
				UIOpening.GetComponent<CanvasGroup>().interactable = true;
				UIOpening.GetComponent<CanvasGroup>().blocksRaycasts = true;
				txtOpeningTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("Opening");
				txtOpening.text = this.GetComponent<GameTxtInterface>().ReturnText("Opening");
				// A normalized vertical position of 1 scrolls the opening text back to the top.
				openingScroll.verticalNormalizedPosition = 1;
				
				UILoadNew.GetComponent<CanvasGroup>().alpha = 0;
				UILoadNew.GetComponent<CanvasGroup>().interactable = false;
				UILoadNew.GetComponent<CanvasGroup>().blocksRaycasts = false;
	
				// The clip is assigned before either branch below, so both the crossfade and the
				// silent start use it.
				audio1.clip = (AudioClip)Resources.Load("Audio/Cold Sober");
				// With music on, audioOpening crossfades into audio1 using the two float
				// arguments. With music off, audioOpening is stopped and audio1 is still started,
				// but at zero volume, so it is already playing if music is turned on later.
				if (musicOn) {
					Debug.LogError("calling CrossFade");
					StartCoroutine (this.CrossFadeAudio (this.audioOpening, audio1, 2.0f, 1.0f));
				} else {
					Debug.LogError("music off, but playing anyway");
					this.audioOpening.Stop();
					this.audioOpening.volume = 0.0f;
					audio1.volume = 0.0f;
					audio1.Play ();
				}
				
				// BeginGame is called only on this non-hospital path of a loaded game.
				BeginGame();
				
			} else {
				// The hospital state shows only the closing screen and the side panel, and hides
				// the opening, schedule, coach and load/new groups.
				UIClosing.GetComponent<CanvasGroup>().alpha = 1;
				UIClosing.GetComponent<CanvasGroup>().interactable = true;
				UIClosing.GetComponent<CanvasGroup>().blocksRaycasts = true;
				UIOpening.GetComponent<CanvasGroup>().alpha = 0;
				UIOpening.GetComponent<CanvasGroup>().interactable = false;
				UIOpening.GetComponent<CanvasGroup>().blocksRaycasts = false;
				UISchedule.GetComponent<CanvasGroup>().alpha = 0;
				UISchedule.GetComponent<CanvasGroup>().interactable = false;
				UISchedule.GetComponent<CanvasGroup>().blocksRaycasts = false;
				UICoach.GetComponent<CanvasGroup>().alpha = 0;
				UICoach.GetComponent<CanvasGroup>().interactable = false;
				UICoach.GetComponent<CanvasGroup>().blocksRaycasts = false;
				UILoadNew.GetComponent<CanvasGroup>().alpha = 0;
				UILoadNew.GetComponent<CanvasGroup>().interactable = false;
				UILoadNew.GetComponent<CanvasGroup>().blocksRaycasts = false;
				UI_Side.GetComponent<CanvasGroup>().alpha = 1;
				UI_Side.GetComponent<CanvasGroup>().interactable = true;
				UI_Side.GetComponent<CanvasGroup>().blocksRaycasts = true;
				MakeButtonsInteract(false);
				GameObject.Find("btnMusic").GetComponent<Button>().interactable = true;
				bgPanel.SetActive(false);
				pnlBottomOnly.SetActive(false);
				
				txtClosingTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("HospitalText");
				txtClosing.text = this.GetComponent<GameTxtInterface>().ReturnText("HospitalText");
				// The restart button on the closing screen starts out disabled.
				btnClRestart.GetComponent<Button>().interactable = false;
				
				// Speaker and speech text are cleared so no leftover dialogue shows on the closing
				// screen.
				whoSpeaks.text = string.Empty;
				speech.text = string.Empty;
				
				// This uses the same music-on or silent-start pattern as the opening path, but
				// with a different clip.
				audio1.clip = (AudioClip)Resources.Load("Audio/Leaving Home");
				if (musicOn) {
					Debug.LogError("calling CrossFade");
					StartCoroutine (this.CrossFadeAudio (this.audioOpening, audio1, 2.0f, 1.0f));
				} else {
					Debug.LogError("music off, but playing anyway");
					audioOpening.Stop();
					audioOpening.volume = 0.0f;
					audio1.volume = 0.0f;
					audio1.Play ();
				}
				
			}
		} else {
			// The new-game path copies the initial source folders into the same working folders,
			// then runs the same reload sequence as a loaded game.
			this.GetComponent<CopyThese>().DirectoryCopy(filePathIExAI, filePathAI,false);
			this.GetComponent<CopyThese>().DirectoryCopy(filePathISMG,filePath,false);
			this.GetComponent<CopyThese>().DirectoryCopy(filePathIRM,filePathRM,false);
			yield return null;
			this.GetComponent<PlyrXMLAIInterface>().ChangeAIFilepath(filePathAI);
			this.GetComponent<MngrXMLAIInterface>().ChangeAIFilepath(filePathAI);
			this.GetComponent<PlyrXMLAIInterface>().RetrievePlayers();
			yield return null;
			this.GetComponent<MngrXMLAIInterface>().RetrieveManagers();
			yield return null;
			this.GetComponent<CoachXMLAIInterface>().RetrieveCoaches();
			yield return null;
			this.GetComponent<GameTxtInterface>().RetrieveGameText();
			this.GetComponent<PlayersThink>().ReloadPlyrThoughts(true);
			yield return null;
			
			// get initial feelings
			float jealAvgDummy = -1f;
			// Each call fills the kind, distrust and helpfulness fields through ref. Only Jasmine
			// Green and Chester Cats pass real jealousy fields; the other calls pass jealAvgDummy,
			// and its value is not read afterwards. The names passed here must match what the
			// evaluator and the XML interfaces look up.
			FeelingsEvaluator("Coach Christine Uno", "Coach", ref coachInitKind, ref coachInitDist, ref coachInitHelp, ref jealAvgDummy);
			Debug.Log("Coach feelings init: kind " + coachInitKind + ", distrust " + coachInitDist + ", helpfulness " + coachInitHelp);
			FeelingsEvaluator("Alastair", "Manager", ref AlastairInitKind, ref AlastairInitDist, ref AlastairInitHelp, ref jealAvgDummy);
			Debug.Log("Alastair feelings init: kind " + AlastairInitKind + ", distrust " + AlastairInitDist + ", helpfulness " + AlastairInitHelp);
			FeelingsEvaluator("Peoria", "Manager", ref PeoriaInitKind, ref PeoriaInitDist, ref PeoriaInitHelp, ref jealAvgDummy);
			Debug.Log("Peoria feelings init: kind " + PeoriaInitKind + ", distrust " + PeoriaInitDist + ", helpfulness " + PeoriaInitHelp);
			FeelingsEvaluator("Anthony", "Manager", ref AnthonyInitKind, ref AnthonyInitDist, ref AnthonyInitHelp, ref jealAvgDummy);
			Debug.Log("Anthony feelings init: kind " + AnthonyInitKind + ", distrust " + AnthonyInitDist + ", helpfulness " + AnthonyInitHelp);
			FeelingsEvaluator("Jasmine Green", "Manager", ref JasmineInitKind, ref JasmineInitDist, ref JasmineInitHelp, ref jealAvgInitJa);
			Debug.Log("Jasmine feelings init: kind " + JasmineInitKind + ", distrust " + JasmineInitDist + ", helpfulness " + JasmineInitHelp);
			FeelingsEvaluator("Chester Cats", "Manager", ref CatsInitKind, ref CatsInitDist, ref CatsInitHelp, ref jealAvgInitCa);
			Debug.Log("Cats feelings init: kind " + CatsInitKind + ", distrust " + CatsInitDist + ", helpfulness " + CatsInitHelp);
			FeelingsEvaluator("Magda", "Manager", ref MagdaInitKind, ref MagdaInitDist, ref MagdaInitHelp, ref jealAvgDummy);
			Debug.Log("Magda feelings init: kind " + MagdaInitKind + ", distrust " + MagdaInitDist + ", helpfulness " + MagdaInitHelp);
			FeelingsEvaluator("Ursula", "Manager", ref UrsulaInitKind, ref UrsulaInitDist, ref UrsulaInitHelp, ref jealAvgDummy);
			Debug.Log("Ursula feelings init: kind " + UrsulaInitKind + ", distrust " + UrsulaInitDist + ", helpfulness " + UrsulaInitHelp);
			
			// get initial facets, which are required for all AIs
			AlastairInitFacets = new List<float>(this.GetComponent<MngrXMLAIInterface>().GetAllFacets("Alastair")).ToArray();
			PeoriaInitFacets = new List<float>(this.GetComponent<MngrXMLAIInterface>().GetAllFacets("Peoria")).ToArray();
			AnthonyInitFacets = new List<float>(this.GetComponent<MngrXMLAIInterface>().GetAllFacets("Anthony")).ToArray();
			CatsInitFacets = new List<float>(this.GetComponent<MngrXMLAIInterface>().GetAllFacets("Chester Cats")).ToArray();
			JasmineInitFacets = new List<float>(this.GetComponent<MngrXMLAIInterface>().GetAllFacets("Jasmine Green")).ToArray();
			MagdaInitFacets = new List<float>(this.GetComponent<MngrXMLAIInterface>().GetAllFacets("Magda")).ToArray();
			UrsulaInitFacets = new List<float>(this.GetComponent<MngrXMLAIInterface>().GetAllFacets("Ursula")).ToArray();
			coachInitFacets = new List<float>(this.GetComponent<CoachXMLAIInterface>().GetAllFacets("Coach Christine Uno")).ToArray();
			
			// A fresh season sets the coach's first message here, while a loaded game restores it
			// from txtCurrentCoach.
			txtCoach.text = "It's Week One of the new season! We’d better practice! You’re not allowed to watch, but you can certainly tell me what you want the players to focus on. Click the Practice button.\n\n";
			txtCoach.text += "Or see who's on the schedule, talk to players, skim the press for the week, or try calling other managers. I'd probably try all of those before playing your first game.";
			// The background panel is hidden and the opening screen is shown, the same way as in
			// the loaded, non-hospital path.
			bgPanel.SetActive(false);
			
			UIOpening.GetComponent<CanvasGroup>().alpha = 1;
			UIOpening.GetComponent<CanvasGroup>().interactable = true;
			UIOpening.GetComponent<CanvasGroup>().blocksRaycasts = true;
			txtOpeningTitle.text = this.GetComponent<GameTxtInterface>().ReturnTitle("Opening");
			txtOpening.text = this.GetComponent<GameTxtInterface>().ReturnText("Opening");
			openingScroll.verticalNormalizedPosition = 1;
			
			UILoadNew.GetComponent<CanvasGroup>().alpha = 0;
			UILoadNew.GetComponent<CanvasGroup>().interactable = false;
			UILoadNew.GetComponent<CanvasGroup>().blocksRaycasts = false;
			
			// A new game starts with the notebook button hidden.
			btnViewNotebook.SetActive(false);
			
			// The side panel is shown, but MakeButtonsInteract(false) leaves its game buttons off,
			// and no button is re-enabled on this path.
			UI_Side.GetComponent<CanvasGroup>().alpha = 1;
			UI_Side.GetComponent<CanvasGroup>().interactable = true;
			UI_Side.GetComponent<CanvasGroup>().blocksRaycasts = true;
			MakeButtonsInteract(false);	
		}
		
		// This block runs after either branch. For a loaded game it follows the music block
		// already run in that branch. On the new-game path audio1 gets no clip in this method, so
		// it plays whatever clip it already holds.
		if (musicOn) {
			Debug.LogError("calling CrossFade");
			StartCoroutine (this.CrossFadeAudio (this.audioOpening, audio1, 2.0f, 1.0f));
		} else {
			Debug.LogError("music off, but playing anyway");
			audioOpening.Stop();
			audioOpening.volume = 0.0f;
			audio1.volume = 0.0f;
			audio1.Play ();
		}
	}
}
