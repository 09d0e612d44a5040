/*
 * Shows the manager's side of a conversation on a uGUI canvas: DrawText receives each dialogue
 * step, and Update turns the stored state into screen content every frame. Update writes the NPC
 * line into the txtMngrTalk text. It then either sets up to three choice buttons whose clicks go
 * through ButtonConvoClicked or, when the only option is "Continue", waits for Space or a mouse
 * click. Both paths hand the chosen branch to mngrDialogue.ContinueBaking on the Main object and
 * clear doneCharPrinting, so no choices appear again until Update next writes an NPC line. Calling
 * DrawText with textYes false ends the display and clears the stored lines.
 */
using UnityEngine;
using UnityEngine.UI;

public class DrawDialogue : MonoBehaviour
{
    GameObject anyNPC;
    bool dialogueNPC;

    string textN = string.Empty;
    string moodN = string.Empty;
    string affectN = string.Empty;
    string voiceN = string.Empty;

    string textPHead;
    string textP = string.Empty;
    string textP1;
    string textP2;
    string textP3;
    /// <summary>
    /// These are the branch ids passed to ContinueBaking. The button listeners read these fields
    /// when clicked, not when the listener was added.
    /// </summary>
    int responseP1, responseP2, responseP3;
    string textPW = string.Empty;
    string textN2 = string.Empty;
    string textP3temp, textP2temp, textP1temp;
    string nameChar = string.Empty;

    string pConvTitle = string.Empty;
    string displayName = string.Empty;

    const int boxHeight = 200;
    const int boxWidth = 1024;
    const int button1Height = 40;
    const int button1Width = 700;
    const int button1HOffset = 170;
    const int button1WOffset = 380;

    const int button2Height = 40;
    const int button2Width = 700;
    const int button2HOffset = 120;
    const int button2WOffset = 380;

    const int button3Height = 40;
    const int button3Width = 700;
    const int button3HOffset = 70;
    const int button3WOffset = 380;

    float NPCBubblePos;

    public Texture2D dialogueBoxBG;
    public Texture2D dialogueNPCBubble1;
    public Texture2D dialogueNPCBubble2;
    public Texture2D dialogueNPCBubble3;
    public Texture2D dialogueNPCBubble4;
    Texture2D dialogueNPCBubbleToUse;
    public Texture2D dialoguePlayerBubble;
    public Texture2D dialogueArrow;
    public Texture2D dialogueDiamond;
    public GUIStyle dialogueStyle;
    public GUIStyle dialGreyStyle;
    public GUIStyle dialBoldStyle;
    public GUIStyle yourDialogueStyle;
    public GUISkin dialogueSkin;
    public GUISkin battleSkin;
    Color tempbgcolor;
    bool plTextBubble;
    /// <summary>
    /// DrawText sets these from whether each choice text was supplied; they decide which buttons
    /// Update shows.
    /// </summary>
    bool drawButton1, drawButton2, drawButton3;
    bool displayNameInput = false;

    int chooseResponse;
    float playerTextTimer;
    bool isRepeat;

    Text speech;

    public Texture2D eyelidUpper;
    public Texture2D eyelidLower;

    int blinkCount = 1;
    bool blinkEyes;
    float blinkPosition;

    /// <summary>
    /// Set at the end of Update and consumed at the top of the next one, so a Space press acts one
    /// frame later.
    /// </summary>
    bool spaceKeyPressed;
    int skcount;

    /// <summary>
    /// Stays true until the Continue path consumes it; a click is only recorded while
    /// startArrowFlash is set.
    /// </summary>
    bool clickedMouse;
    bool startArrowFlash;
    float timerArrowFlash;

    Color tempTextColor;

    int charCounter;
    float timerCharPrinting;
    string strTempChars = string.Empty;
    /// <summary>
    /// Gates the choices: it becomes true once Update has written the NPC line and is cleared after
    /// every choice.
    /// </summary>
    bool doneCharPrinting;

    int plyrCounter;
    float timerPlyrPrinting;
    bool donePlyrPrinting;
    string strTempPlyrChars = string.Empty;

    Rect rectButton1, rectButton2, rectButton3, backButton;

    float fadeTimer;
    float fadeAmount;
    bool plyrChoiceDisplayed;

    float plyrFadeAmount;
    bool plyrFade;

    bool showNPCText = true;

    private GameObject currentCam;
    private Camera cam;
    private Vector3 npcPosition;

    int lastSpace;

    GameObject btnChoice1, btnChoice2, btnChoice3;

    private GameObject whichEmoticon;
    private bool whichEmoticonOn;

    bool backPressed;

    /// <summary>
    /// All four objects are looked up by name; a missing one leaves a null that Update
    /// dereferences.
    /// </summary>
    void Start()
    {
        speech = GameObject.Find("txtMngrTalk").GetComponent<Text>();
        btnChoice1 = GameObject.Find("btnConvoChoice1");
        btnChoice2 = GameObject.Find("btnConvoChoice2");
        btnChoice3 = GameObject.Find("btnConvoChoice3");
    }

    // Update is called once per frame
    void Update()
    {
        if (dialogueNPC == true)
        {
            // The line is written whole every frame, which also marks printing as done. With
            // showNPCText false the line is not written and doneCharPrinting keeps its value, so
            // after a choice the buttons stay hidden until text is shown again.
            if (textN != string.Empty && showNPCText == true)
            {
                speech.text = textN;
                doneCharPrinting = true;
            }

            // startArrowFlash turns on mouse-click capture at the bottom of Update for the
            // Continue path.
            if (textP1 == "Continue" && startArrowFlash == false)
            {
                startArrowFlash = true;
            }

            // A choice text stays from the previous DrawText when the new call leaves it empty;
            // only textYes false clears textP1.
            if (textP1 != string.Empty && doneCharPrinting == true)
            {
                if (textP1 != "Continue")
                {
                    plyrChoiceDisplayed = true;

                    // Button 1 is only faded in through its CanvasGroup and never SetActive, while
                    // buttons 2 and 3 are activated and deactivated as needed.
                    if (drawButton1 == true)
                    {
                        btnChoice1.GetComponent<CanvasGroup>().alpha = 1f;
                        btnChoice1.GetComponent<CanvasGroup>().interactable = true;
                        btnChoice1.GetComponent<CanvasGroup>().blocksRaycasts = true;

                        btnChoice1.GetComponentInChildren<Text>().text = textP1;

                        // This runs every frame while the choice is up. Clearing the listeners
                        // first keeps exactly one, so a click calls ContinueBaking once instead of
                        // once per elapsed frame.
                        btnChoice1.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnChoice1.GetComponent<Button>().onClick.AddListener(() => { ButtonConvoClicked(responseP1, 1);});
                    }

                    if (drawButton2 == true)
                    {
                        if (btnChoice2.activeSelf == false)
                        {
                            btnChoice2.SetActive(true);
                        }
                        btnChoice2.GetComponent<CanvasGroup>().alpha = 1f;
                        btnChoice2.GetComponent<CanvasGroup>().interactable = true;
                        btnChoice2.GetComponent<CanvasGroup>().blocksRaycasts = true;

                        btnChoice2.GetComponentInChildren<Text>().text = textP2;
                        btnChoice2.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnChoice2.GetComponent<Button>().onClick.AddListener(() => { ButtonConvoClicked(responseP2, 2); });
                    }
                    else if (btnChoice2.activeSelf == true)
                    {
                        // A choice not supplied this step is deactivated so an old label from an
                        // earlier step is not shown.
                        btnChoice2.SetActive(false);
                    }

                    if (drawButton3 == true)
                    {
                        if (btnChoice3.activeSelf == false)
                        {
                            btnChoice3.SetActive(true);
                        }
                        btnChoice3.GetComponent<CanvasGroup>().alpha = 1f;
                        btnChoice3.GetComponent<CanvasGroup>().interactable = true;
                        btnChoice3.GetComponent<CanvasGroup>().blocksRaycasts = true;

                        btnChoice3.GetComponentInChildren<Text>().text = textP3;
                        btnChoice3.GetComponent<Button>().onClick.RemoveAllListeners();
                        btnChoice3.GetComponent<Button>().onClick.AddListener(() => { ButtonConvoClicked(responseP3, 3); });
                    }
                    else if (btnChoice3.activeSelf == true)
                    {
                        btnChoice3.SetActive(false);
                    }

                }
                else
                {
                    plyrChoiceDisplayed = false;
                    if (drawButton1 == true)
                    {
                        // Advances only on a Space press from the previous frame or on a left
                        // click made while startArrowFlash was set.
                        if (clickedMouse == true || spaceKeyPressed == true)
                        {
                            spaceKeyPressed = false;
                            clickedMouse = false;
                            // Clearing the flags and startArrowFlash keeps the same input from
                            // advancing twice; the flash is re-armed on the next frame if the new
                            // step is also Continue.
                            startArrowFlash = false;

                            if (plTextBubble == true && textP1 != "Continue")
                            {
                                textP = textP1;
                            }
                            else
                            {
                                plTextBubble = false;
                                Debug.Log("text bubble false 837");
                                textP = string.Empty;
                            }

                            Debug.Log("choose branch: " + responseP1 + ", " + textP);

                            // The Continue path always passes responseP1 with bake type 1.
                            GameObject.Find("Main").GetComponent<ManagerLoader>().manager.mngrDialogue.ContinueBaking(responseP1, 1);

                            // Reset so the choice block stays closed until Update writes the next
                            // NPC line.
                            charCounter = 0;
                            timerCharPrinting = 0f;
                            strTempChars = string.Empty;
                            doneCharPrinting = false;
                        }
                    }
                }
            }
        }

        // GetKeyDown is true only on the press frame, so this flag lasts one frame; if dialogueNPC
        // is false on the following frame, the press is lost.
        if (Input.GetKeyDown(KeyCode.Space))
        {
            spaceKeyPressed = true;
        }
        else
        {
            spaceKeyPressed = false;
        }

        if (startArrowFlash == true)
        {
            if(Input.GetMouseButtonDown(0))
            {
                clickedMouse = true;
            }
        }

    }

    /// <summary>
    /// Update binds this handler to each choice button; bakeType is the button index, 1 to 3. All
    /// three buttons are hidden through their CanvasGroups, not deactivated, so Update can show
    /// them again by alpha alone. doneCharPrinting is cleared so they stay hidden until the next
    /// NPC line is written.
    /// </summary>
    private void ButtonConvoClicked(int responseText, int bakeType)
    {
        Debug.Log("choose branch: " + responseP1 + ", " + textP1 + ", printbubble: " + plTextBubble);
        GameObject.Find("Main").GetComponent<ManagerLoader>().manager.mngrDialogue.ContinueBaking(responseText, bakeType);

        btnChoice1.GetComponent<CanvasGroup>().alpha = 0f;
        btnChoice1.GetComponent<CanvasGroup>().interactable = false;
        btnChoice1.GetComponent<CanvasGroup>().blocksRaycasts = false;

        btnChoice2.GetComponent<CanvasGroup>().alpha = 0f;
        btnChoice2.GetComponent<CanvasGroup>().interactable = false;
        btnChoice2.GetComponent<CanvasGroup>().blocksRaycasts = false;

        btnChoice3.GetComponent<CanvasGroup>().alpha = 0f;
        btnChoice3.GetComponent<CanvasGroup>().interactable = false;
        btnChoice3.GetComponent<CanvasGroup>().blocksRaycasts = false;

        charCounter = 0;
        timerCharPrinting = 0f;
        strTempChars = string.Empty;
        doneCharPrinting = false;

    }


    /// <summary>
    /// Called once per dialogue step to store what Update displays. An empty choice string turns
    /// its button off but leaves the old text and branch in place.
    /// </summary>
    public void DrawText(bool textYes, string textNPC, string textNPCMood, string textNPCAffect, string textNPCIVoice, string textPlayerHead, string textPlayer1, int responseBranch1, string textPlayer2,  int responseBranch2, 
                         string textPlayer3,  int responseBranch3, string nameNPC, bool pTextBubble, string pTitle)
    {
        dialogueNPC = textYes;
        // A new line replaces textN; a call with no line keeps it and updates only textN2.
        // Both are cleared only when textYes is false.
        if (textN == string.Empty || textNPC != string.Empty)
        {
            textN = textNPC;
            moodN = textNPCMood;
            affectN = textNPCAffect;
            voiceN = textNPCIVoice;
        }
        else { textN2 = textNPC; }
        textPHead = textPlayerHead;

        pConvTitle = pTitle;

        // backPressed is kept only across steps whose heading is "AfterSG"; any other heading
        // clears it.
        if (textPHead != "AfterSG")
        {
            backPressed = false;
        }

        Debug.Log("title is " + pConvTitle);

        Debug.Log("heading is " + textPHead);

        if (textPlayer1 != string.Empty)
        {
            textP1 = textPlayer1;
            responseP1 = responseBranch1;
            drawButton1 = true;
        }
        else
        {
            drawButton1 = false;
        }

        if (textPlayer2 != string.Empty)
        {
            textP2 = textPlayer2;
            responseP2 = responseBranch2;
            drawButton2 = true;
        }
        else
        {
            drawButton2 = false;
        }

        Debug.Log("943 textP3: " + textPlayer3);

        // Choice 3 also needs a non-zero branch; branch 0 hides it even when it has text.
        if (textPlayer3 != string.Empty && responseBranch3 != 0)
        {
            textP3 = textPlayer3;
            responseP3 = responseBranch3;
            drawButton3 = true;
        }
        else
        {
            drawButton3 = false;
        }

        nameChar = nameNPC;

        plTextBubble = pTextBubble;
        if (plTextBubble == false)
        {
            Debug.Log("text bubble false 1016");
        }

        // Ends the dialogue: clearing textP1 keeps the choice block closed until a later DrawText
        // supplies choice 1 again.
        if (textYes == false)
        {
            textN = string.Empty;
            textN2 = string.Empty;
            Debug.Log("textP: " + textP);
            
            // textP is cleared only when it holds one of these two literal strings; any other
            // value survives.
            if (textP == "Continue ..." || textP == "OK.")
            {
                textP = string.Empty;
            }
                
            textP1 = string.Empty;
            plyrChoiceDisplayed = false;
            fadeAmount = 0f;
        }
    }

    public void WhichCharacter(string myTag)
    {
        // GameObject.FindWithTag returns null when no object has the tag, and throws if the tag is
        // not defined.
        anyNPC = GameObject.FindWithTag(myTag);
    }

    public void ChangeRepeat(bool myRepeat)
    {
        isRepeat = myRepeat;
    }

    public void ChangeEyelids(bool yesBlink)
    {
        blinkEyes = yesBlink;
    }

    /// <summary>
    /// When false, Update stops writing the NPC line and so never sets doneCharPrinting, which
    /// holds back the choice buttons.
    /// </summary>
    public void ChangeShowNPCText(bool toShow)
    {
        showNPCText = toShow;
    }

}
