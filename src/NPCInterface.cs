using UnityEngine;
using UnityEngine.UI;
using System.Xml.XPath;
using System.Linq.Expressions;
using System.Security.Cryptography;

/// <summary>
/// The object's tag is used as the character id for the AI, the draw order and the dialogue. All
/// three must agree.
/// </summary>
public class NPCInterface : MonoBehaviour {
	public Dialogue myDialogue;
	public string myName;
	public string myTextObjectName;
	public AICharInfo myAIChar = new AICharInfo ();

	// Use this for initialization
	void Start () {
		// initialise AICharInfo with proper values
		myAIChar.Init (tag, myName, string.Empty, string.Empty);
        // The AI is set up before the dialogue is created, so the dialogue finds the character
        // ready.
        myAIChar.ChangeBaseChange(10f);
		// get the proper draw order to pass with facets
		GetComponent<DrawDialogue> ().WhichCharacter(tag);
		// now initialise dialogue object, ready to output content if needed
		myDialogue = new Dialogue ();
		// tell the dialogue object this is the character using this
        TestDialogue();
	}
	
	// Update is called once per frame
	void Update () {

	}

    // test dialogue object with AICharInfo
    public void TestDialogue()
    {
        // Initialise with "tag" for what this will control.  This way the pathfinding
        // can be connected to the AI conversation
        // like look at the speaker if it is close enough when they talk to it
        myDialogue.Init(1, tag, tag, string.Empty);
    }
}
