/*
 * Shows the player side of a Unity UI conversation. DrawText stores an NPC line and up to three
 * choice labels with branch numbers, and Update writes them into the txtPlyrTalk Text and the
 * choice buttons found in Start. Unlike DrawDialogueC, Update has no once-per-call gate, so while
 * dialogueNPC is set it rewrites the text, labels and listeners every frame. A lone "Continue"
 * choice instead waits for space or a left click. Both paths end in ContinueBaking on the player
 * dialogue under the Main object, then clear doneCharPrinting.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrawDialogueP : MonoBehaviour {

	private GameObject anyNPC;
	private bool dialogueNPC = false;
	private string textN = string.Empty;
	private string moodN = string.Empty;
	private string affectN = string.Empty;
	private string voiceN = string.Empty;
	private string textPHead;
	private string textP = string.Empty;
	private string textN2 = string.Empty;
	private string textPW = string.Empty;
	/// <summary>
	/// First choice label; "Continue" switches Update to the space-or-click path. It starts null
	/// and keeps its old value when DrawText gets an empty first label.
	/// </summary>
	private string textP1;
	private string textP2;
	private string textP3;
	/// <summary>
	/// Branch numbers handed to ContinueBaking; the listeners read these fields when clicked.
	/// </summary>
	private int responseP1 = 0;
	private int responseP2 = 0;
	private int responseP3 = 0;
	private bool plTextBubble = false;
	private string nameChar = string.Empty;
	private int chooseResponse = 0;
	private string pConvTitle = string.Empty;
	private string displayName = string.Empty;

	//Text Box Sizing
	private const int boxHeight = 200;
	private const int boxWidth = 1024;
	
	//Player Response Rect 1
	private const int button1Height = 40;
	private const int button1Width = 700;
	private const int button1HOffset = 170;
	private const int button1WOffset = 380;
	
	//Player Response Rect 2
	private const int button2Height = 40;
	private const int button2Width = 700;
	private const int button2HOffset = 120;
	private const int button2WOffset = 380;
	
	//Player Response Rect 3
	private const int button3Height = 40;
	private const int button3Width = 700;
	private const int button3HOffset = 70;
	private const int button3WOffset = 380;
	
	private float NPCBubblePos;
	
	public Texture2D dialogueBoxBG;					//Background of text box texture
	
	public Texture2D dialogueNPCBubble1;			//Texture of dialogue bubble - long
	public Texture2D dialogueNPCBubble2;			//Texture of dialogue bubble - medium
	public Texture2D dialogueNPCBubble3;			//Texture of dialogue bubble - short
	public Texture2D dialogueNPCBubble4;			//Texture of dialogue bubble - shorter
	private Texture2D dialogueNPCBubbleToUse;
	public Texture2D dialoguePlayerBubble;			//Texture for player dialogue bubble
	
	public Texture2D dialogueArrow;					//Texture for arrow "pointer" - press Enter to continue
	public Texture2D dialogueDiamond;				//Texture for diamond bullet
	
	public GUIStyle dialogueStyle;					//Dialogue that appears for NPC
	public GUIStyle dialGreyStyle;					//Player dialogue that appears gray by default
	public GUIStyle dialBoldStyle;
	public GUIStyle yourDialogueStyle;				//Default dialogue font
	public GUISkin dialogueSkin;
	public GUISkin battleSkin;
	private Color tempbgcolor;
	
	/// <summary>
	/// Set by DrawText from which labels are non-empty (button 3 also needs a non-zero branch);
	/// Update refreshes only flagged buttons.
	/// </summary>
	private bool drawButton1 = false;
	private bool drawButton2 = false;
	private bool drawButton3 = false;
	
	private bool displayNameInput = false;
	private float playerTextTimer = 0f;
	/// <summary>
	/// While false, Update neither writes textN nor sets doneCharPrinting, so no choice appears
	/// once an advance has cleared that flag.
	/// </summary>
	private bool showNPCText = true;
	
	private bool isRepeat = false;
	
	public Texture2D eyelidUpper;
	public Texture2D eyelidLower;
	private bool blinkEyes = false;
	private int blinkCount = 1;
	private float blinkPosition = -50f;
	
	/// <summary>
	/// True only during the frame after space went down, since the end of every Update reassigns
	/// it.
	/// </summary>
	private bool spaceKeyPressed = false;
	private int skcount = 0;
	
	private bool clickedMouse = false;
	/// <summary>
	/// On while a lone "Continue" choice waits; it lets the mouse check record a click.
	/// </summary>
	private bool startArrowFlash = false;
	private float timerArrowFlash = 0f;
	
	private int charCounter = 0;
	private float timerCharPrinting = 0f;
	/// <summary>
	/// Gate for the choice block, set when the line is written and cleared after each advance.
	/// </summary>
	private bool doneCharPrinting = false;
	
	private int plyrCounter = 0;
	private float timerPlyrPrinting = 0f;
	private bool donePlyrPrinting = false;
	
	private Color tempTextColor;
	
	private Rect rectButton1;
	private Rect rectButton2;
	private Rect rectButton3;
	private Rect backButton;
	
	private string strTempChars = string.Empty;
	private string strTempPlyrChars = string.Empty;
	private float fadeTimer = 0f;
	private float fadeAmount = 0f;
	
	private bool plyrChoiceDisplayed = false;
	private float plyrFadeAmount = 0f;
	private bool plyrFade = false;
	
	private GameObject currentCam;
	private Camera cam;
	private Vector3 npcPosition;
	
	string textP3temp;
	string textP2temp;
	string textP1temp;
	
	private int lastSpace = 0;
	
	GameObject whichEmoticon;
	bool whichEmoticonOn = false;
	
	bool backPressed = false;

	private Text speech;
	private GameObject btnChoice1;
	private GameObject btnChoice2;
	private GameObject btnChoice3;
	private GameObject imgPlyrTalk;


	// Use this for initialization
	void Start () {
		// GameObject.Find returns only active objects, so these must be active when Start runs or
		// the fields stay null.
		speech = GameObject.Find("txtPlyrTalk").GetComponent<Text>();
		imgPlyrTalk = GameObject.Find("imgPlyrTalk");
		// These are the same names DrawDialogueC looks up; if both scripts reach the same buttons,
		// whichever last replaced the listeners decides which dialogue a click advances.
		btnChoice1 = GameObject.Find("btnConvoChoice1");
		btnChoice2 = GameObject.Find("btnConvoChoice2");
		btnChoice3 = GameObject.Find("btnConvoChoice3");
	}
	
	// Update is called once per frame
	void Update () {
		// Runs every frame while the dialogue is open, so the line and, below, each shown button's
		// listener are rewritten every frame.
		if(dialogueNPC){
			if(textN != string.Empty){
				if(showNPCText == true){
					speech.text = textN;
					doneCharPrinting = true;
				}
			}
			
			// Setting this before the end of the frame lets a click in this same frame be
			// recorded.
			if(textP1 == "Continue" && startArrowFlash == false){
				startArrowFlash = true;
			}
			
			if(textP1 != string.Empty){//if player response isn't blank do the responses
				if(doneCharPrinting == true){
					
					if(textP1 != "Continue"){ //show buttons so they display w/ NPCs dialogue
						
						plyrChoiceDisplayed = true;
						
						if(drawButton1){
							// Visibility is set again because ButtonConvoClicked zeroes it after a
							// choice; button 1 is only faded, never deactivated.
							btnChoice1.GetComponent<CanvasGroup>().alpha = 1;
							btnChoice1.GetComponent<CanvasGroup>().interactable = true;
							btnChoice1.GetComponent<CanvasGroup>().blocksRaycasts = true;
							btnChoice1.GetComponentInChildren<Text>().text = textP1;
							// Clearing before adding keeps one runtime listener even though this
							// runs every frame.
							btnChoice1.GetComponent<Button>().onClick.RemoveAllListeners();
							btnChoice1.GetComponent<Button>().onClick.AddListener(() => ButtonConvoClicked(responseP1,1));
						}
						
						if(drawButton2){
							// Buttons 2 and 3 are also activated or deactivated, so an unused one
							// does not keep a stale label.
							if(btnChoice2.activeSelf == false)
								btnChoice2.SetActive(true);
							
							btnChoice2.GetComponent<CanvasGroup>().alpha = 1;
							btnChoice2.GetComponent<CanvasGroup>().interactable = true;
							btnChoice2.GetComponent<CanvasGroup>().blocksRaycasts = true;
							btnChoice2.GetComponentInChildren<Text>().text = textP2;
							btnChoice2.GetComponent<Button>().onClick.RemoveAllListeners();
							btnChoice2.GetComponent<Button>().onClick.AddListener(() => ButtonConvoClicked(responseP2,2));
						} else {
							if(btnChoice2.activeSelf == true)
								btnChoice2.SetActive(false);
						}
						
						if(drawButton3){
							if(btnChoice3.activeSelf == false)
								btnChoice3.SetActive(true);
							
							btnChoice3.GetComponent<CanvasGroup>().alpha = 1;
							btnChoice3.GetComponent<CanvasGroup>().interactable = true;
							btnChoice3.GetComponent<CanvasGroup>().blocksRaycasts = true;
							btnChoice3.GetComponentInChildren<Text>().text = textP3;
							btnChoice3.GetComponent<Button>().onClick.RemoveAllListeners();
							btnChoice3.GetComponent<Button>().onClick.AddListener(() => ButtonConvoClicked(responseP3,3));
						} else {
							if(btnChoice3.activeSelf == true)
								btnChoice3.SetActive(false);
						}
						
					} else {
						plyrChoiceDisplayed = false;
						
						if(drawButton1){ //choice to just click ok.
							
							if(clickedMouse == true || spaceKeyPressed == true){
								
								spaceKeyPressed = false;
								clickedMouse = false;
								startArrowFlash = false;
								
								// Inside this branch textP1 equals "Continue", so textP is emptied
								// and plTextBubble cleared.
								if(plTextBubble == true && textP1 != "Continue"){
									textP = textP1;
								} else {
									plTextBubble = false;
									Debug.Log("text bubble false 837");
									textP = string.Empty;
								}
								
								Debug.Log("choose branch: " + responseP1 + ", " + textP);
								
								// Bake type 1 matches what button 1 sends, so Continue and a
								// first-choice click advance alike.
								GameObject.Find("Main").GetComponent<PlayerLoader>().player.plyrDialogue.ContinueBaking(responseP1,1);
								
								charCounter = 0;
								timerCharPrinting = 0f;
								strTempChars = string.Empty;
								doneCharPrinting = false;
							}
						}
					}
				}
			}
		}
		
		// Read after the block above, so a press is acted on in the next frame and dropped if not
		// used then.
		if(Input.GetKeyDown(KeyCode.Space))
			spaceKeyPressed = true;
		else
			spaceKeyPressed = false;
		
		// Clicks count only while a Continue step waits.
		if(startArrowFlash == true){
			if(Input.GetMouseButtonDown(0))
				clickedMouse = true;
		}
		
	}
	
	//puts info from NPC fills into file to visual stuff -- this is the big one!
	public void DrawText(bool textYes,
	                     string textNPC,
	                     string textNPCMood,
	                     string textNPCAffect,
	                     string textNPCIVoice,
	                     string textPlayerHead,
	                     string textPlayer1, int responseBranch1,
	                     string textPlayer2, int responseBranch2,
	                     string textPlayer3, int responseBranch3,
	                     string nameNPC, bool pTextBubble, string pTitle){
		
		// Stores one step for Update to show; Update re-reads these fields every frame, so no flag
		// is needed to re-arm it.
		dialogueNPC = textYes;
		
		// A new line replaces the stored one with its mood, affect and voice; a call with no line
		// keeps the stored one and updates only textN2.
		if(textN == string.Empty || textNPC != string.Empty){
			textN = textNPC;
			moodN = textNPCMood;
			affectN = textNPCAffect;
			voiceN = textNPCIVoice;
		} else {
			textN2 = textNPC;
		}
		
		textPHead = textPlayerHead;
		pConvTitle = pTitle;
		
		if(textPHead != "AfterSG"){
			backPressed = false;
		}

		Debug.Log ("title is " + pConvTitle);
		Debug.Log ("heading is " + textPHead);
		
		// An empty label turns the flag off but keeps the previous textP1 and responseP1, which
		// Update still compares against "Continue".
		if(textPlayer1 != string.Empty){
			textP1 = textPlayer1;
			responseP1 = responseBranch1;
			drawButton1 = true;
		} else {
			drawButton1 = false;
		}
		
		if(textPlayer2 != string.Empty){
			textP2 = textPlayer2;
			responseP2 = responseBranch2;
			drawButton2 = true;
		} else {
			drawButton2 = false;
		}
		
		Debug.Log("943 textP3: "+textPlayer3);
		
		// The third choice also needs a non-zero branch; with 0, Update deactivates button 3.
		if(textPlayer3 != string.Empty && responseBranch3 != 0){
			textP3 = textPlayer3;
			responseP3 = responseBranch3;
			drawButton3 = true;
		} else {
			drawButton3 = false;
		}
		
		nameChar = nameNPC;
		
		plTextBubble = pTextBubble;
		if(plTextBubble == false){
			Debug.Log("text bubble false 1016");
		}
		
		// Clears the line and first choice; speech.text keeps its last content, and with
		// dialogueNPC false Update stops changing the UI.
		if(!textYes){
			textN = string.Empty;
			textN2 = string.Empty;
			Debug.Log("textP: " + textP);
			if(textP == "Continue ..." || textP == "OK.")
				textP = string.Empty;
			textP1 = string.Empty;
			plyrChoiceDisplayed = false;
			fadeAmount = 0f;
		}
	}
	
	public void WhichCharacter(string myTag){
		anyNPC = GameObject.FindWithTag(myTag);
	}
	
	public void ChangeRepeat(bool myRepeat){
		isRepeat = myRepeat;
	}
	
	public void ChangeEyelids(bool yesBlink){
		blinkEyes = yesBlink;
	}
	
	public void ChangeShowNPCText(bool toShow){
		showNPCText = toShow;
	}
	
	/// <summary>
	/// Runs from a button's listener with its branch and number 1 to 3. The fading follows
	/// ContinueBaking, so all three buttons end faded and click-through whatever that call did;
	/// they stay active until Update shows them again.
	/// </summary>
	private void ButtonConvoClicked(int responseText, int bakeType){
		Debug.Log("choose branch: " + responseP1 + ", " + textP1 + ", printbubble: " + plTextBubble);
		
		GameObject.Find("Main").GetComponent<PlayerLoader>().player.plyrDialogue.ContinueBaking(responseText,bakeType);
		
		btnChoice1.GetComponent<CanvasGroup>().alpha = 0;
		btnChoice1.GetComponent<CanvasGroup>().interactable = false;
		btnChoice1.GetComponent<CanvasGroup>().blocksRaycasts = false;
		btnChoice2.GetComponent<CanvasGroup>().alpha = 0;
		btnChoice2.GetComponent<CanvasGroup>().interactable = false;
		btnChoice2.GetComponent<CanvasGroup>().blocksRaycasts = false;
		btnChoice3.GetComponent<CanvasGroup>().alpha = 0;
		btnChoice3.GetComponent<CanvasGroup>().interactable = false;
		btnChoice3.GetComponent<CanvasGroup>().blocksRaycasts = false;
		
		// Cleared last so choices wait until Update writes a line again.
		charCounter = 0;
		timerCharPrinting = 0f;
		strTempChars = string.Empty;
		doneCharPrinting = false;
	}
}
