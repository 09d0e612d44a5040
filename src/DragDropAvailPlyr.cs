/*
 * Lets a player label be dragged and dropped into a slot in one of two columns. Start caches the
 * instruction text, the x positions of two images that define the columns, and seven AvailPlyrText
 * labels. While injury is "none", the drag handlers move the label with the mouse. OnEndDrag snaps
 * the drop to the nearer column and a 50-unit row, clamps the row, and keeps the drop only if no
 * other label is there; otherwise the label returns to its last accepted place. ChangeInjury sets
 * the status that blocks dragging and drives the hover message.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class DragDropAvailPlyr : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IBeginDragHandler, IDragHandler, IEndDragHandler {
  
	Texture2D cursorTexture;
	CursorMode cursorMode = CursorMode.Auto;
	Vector2 hotSpot = Vector2.zero;
	/// <summary>
	/// "none" means available. "angry" selects the refusal message, and any other value is shown as
	/// the injury.
	/// </summary>
	string injury = "none";
	
	GameObject myPlayer;
	Vector3 startPosition;
	Vector3 dragPosition;
	
	Vector2 endPosition;
	List<GameObject> AvailPlyrs = new List<GameObject>();
	double leftPos;
	double rightPos;
	
	Text instructText;
	
	GameObject AvailPlyrText1;
	GameObject AvailPlyrText2;
	GameObject AvailPlyrText3;
	GameObject AvailPlyrText4;
	GameObject AvailPlyrText5;
	GameObject AvailPlyrText6;
	GameObject AvailPlyrText7;
	
	/// <summary>
	/// Last accepted anchored position, restored when a drop is rejected.
	/// </summary>
	Vector2 origPos;
	
	void Start(){
		cursorTexture = Resources.Load<Texture2D>("grab flaticonwhite_small");
		myPlayer = this.gameObject;
		instructText = GameObject.Find("InstructText").GetComponent<Text>();
		
		// The midpoint of these two x values decides which column a drop snaps to.
		leftPos = GameObject.Find("Image1").GetComponent<RectTransform>().anchoredPosition.x;
		rightPos = GameObject.Find("Image").GetComponent<RectTransform>().anchoredPosition.x;
		
		AvailPlyrText1 = GameObject.Find ("AvailPlyrText1");
		AvailPlyrText2 = GameObject.Find ("AvailPlyrText2");
		AvailPlyrText3 = GameObject.Find ("AvailPlyrText3");
		AvailPlyrText4 = GameObject.Find ("AvailPlyrText4");
		AvailPlyrText5 = GameObject.Find ("AvailPlyrText5");
		AvailPlyrText6 = GameObject.Find ("AvailPlyrText6");
		AvailPlyrText7 = GameObject.Find ("AvailPlyrText7");
		
		AvailPlyrs.Add (AvailPlyrText1);
		AvailPlyrs.Add (AvailPlyrText2);
		AvailPlyrs.Add (AvailPlyrText3);
		AvailPlyrs.Add (AvailPlyrText4);
		AvailPlyrs.Add (AvailPlyrText5);
		AvailPlyrs.Add (AvailPlyrText6);
		AvailPlyrs.Add (AvailPlyrText7);
		
		origPos = myPlayer.GetComponent<RectTransform>().anchoredPosition;
	}
	void Update(){
		
	}
	public void OnPointerEnter(PointerEventData eventData){
		if(injury != "none"){
			// The message is moved to this label's row while keeping its own x.
			double yPos = myPlayer.GetComponent<RectTransform>().anchoredPosition.y;
			double xPos = instructText.GetComponent<RectTransform>().anchoredPosition.x;
			instructText.GetComponent<RectTransform>().anchoredPosition = new Vector2(
			(float)xPos, (float)yPos);
			if(injury != "angry"){
				instructText.text = "Player injured (" + injury + "). Not available for this game.";
			}
			else{
				instructText.text = "Player refuses to play for you. Not available for this game.";
			}
		}
	}
	
	public void OnPointerExit(PointerEventData eventData){
		if(injury != "none"){
			instructText.text = string.Empty;
		}
	}
	public void OnBeginDrag(PointerEventData eventData){
		if(injury == "none"){
			startPosition = transform.position;
			Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
		}
	}
	
	public void OnDrag(PointerEventData eventData){
		if(injury == "none"){
			transform.position = Input.mousePosition;
		}
	}
	public void OnEndDrag(PointerEventData eventData){
		Cursor.SetCursor(null, Vector2.zero, cursorMode);
		
		endPosition = myPlayer.GetComponent<RectTransform>().anchoredPosition;
		double xPos = 0;
		if(endPosition.x > (rightPos+leftPos)/2){
			xPos = rightPos;
		}
		else{
			xPos = leftPos;
		}
		Debug.LogError(endPosition.x + ", " + xPos);
		
		// Rounds y to the nearest multiple of 50. For example, 137 gives 2.74, rounded to 3, so
		// 150. Math.Round rounds halves to even, so 125 gives 2.5, rounded to 2, so 100.
		double tempYPos = System.Math.Round((double)(endPosition.y/100f*2f));
		tempYPos = tempYPos/2*100;
		// The right column (x > 10) is clamped to 0..250 and the left (x < -320) to -50..250;
		// columns in between are not clamped.
		if(xPos > 10){
			if(tempYPos > 250){
				tempYPos = 250;
			}
			else if(tempYPos < 0){
				tempYPos = 0;
			}
		}
		if (xPos < -320){
			if(tempYPos > 250){
				tempYPos = 250;
			}
			else if(tempYPos < -50){
				tempYPos = -50;
			}
		}
		bool posGood = CheckPosition(new Vector2((float)xPos, (float)tempYPos));
		Debug.LogError(endPosition.y + ", " + tempYPos);
		if(posGood){
			myPlayer.GetComponent<RectTransform>().anchoredPosition = new Vector2(
				(float)xPos, (float)tempYPos);
			origPos = myPlayer.GetComponent<RectTransform>().anchoredPosition;
		}
		else{
			myPlayer.GetComponent<RectTransform>().anchoredPosition = origPos;
		}
	}
	
	public void ChangeInjury(string injured){
		injury = injured;
	}
	
	/// <summary>
	/// Rejects a spot when a label with different text sits at newPos; labels with the same text as
	/// this one, including itself, are not counted. Every AvailPlyrs entry needs a Text component.
	/// </summary>
	bool CheckPosition(Vector2 newPos){
		bool posGood = true;
		foreach(GameObject plyr in AvailPlyrs){
			if(plyr.GetComponent<Text>().text != myPlayer.GetComponent<Text>().text && plyr.GetComponent<RectTransform>().anchoredPosition == newPos){				
				posGood = false;
				break;
			}
		}
		return posGood;
	}
}
