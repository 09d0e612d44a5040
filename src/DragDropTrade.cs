/*
 * Lets a trade-screen text entry be dragged with the mouse and, on release, snaps it to a grid
 * slot in one of two columns on its side, keeping the move only if no other tracked entry already
 * sits there. Start caches the column x-positions from named scene objects, picks the side once
 * from the starting x, and gathers the fourteen named text entries that CheckPosition compares
 * against. The drag callbacks ask TradeScript on the Main object whether dragging is blocked.
 * OnEndDrag snaps the entry, calls CheckPosition, and then either commits the slot as the new
 * origPos or returns the entry to the last committed one.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DragDropTrade : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    private Texture2D cursorTexture;
    private CursorMode cursorMode = CursorMode.Auto;

    private GameObject myPlayer;
    private GameObject mainObject;
    private Vector2 hotSpot = Vector2.zero;

    /// <summary>
    /// Column x-positions are read once in Start; the midpoint of each pair decides which column a
    /// release snaps to.
    /// </summary>
    double leftPos, rightPos, rightOppPos, leftOppPos;
    /// <summary>
    /// Holds either "Dots" or "Opp"; it is set once in Start and selects which pair of columns and
    /// which clamps OnEndDrag uses.
    /// </summary>
    string whichSide;

    private Vector3 startPosition;
    Vector3 dragPosition;
    /// <summary>
    /// origPos is the last committed slot and the position restored when a drop is rejected.
    /// </summary>
    Vector2 origPos, endPosition;

    private string injury = "none";

    private GameObject trdAvailPlyrText1, trdAvailPlyrText2, trdAvailPlyrText3, trdAvailPlyrText4, trdAvailPlyrText5, trdAvailPlyrText6, trdAvailPlyrText7, 
                       trdOppPlyrText1, trdOppPlyrText2, trdOppPlyrText3, trdOppPlyrText4, trdOppPlyrText5, trdOppPlyrText6, trdOppPlyrText7;
    /// <summary>
    /// Holds all fourteen entries from both sides; CheckPosition tests a drop against every one
    /// whose text differs from this entry's.
    /// </summary>
    List<GameObject> AvailPlyrs = new List<GameObject>();

    void Start()
    {
        cursorTexture = Resources.Load("grab flaticonwhite_small") as Texture2D;
        myPlayer = gameObject;
        mainObject = GameObject.Find("Main");

        // Captured before any drag, so a rejected first drop returns here.
        origPos = myPlayer.GetComponent<RectTransform>().anchoredPosition;
        leftPos = GameObject.Find("trdImage1").GetComponent<RectTransform>().anchoredPosition.x;
        rightPos = GameObject.Find("trdPoolImage1").GetComponent<RectTransform>().anchoredPosition.x;

        leftOppPos = GameObject.Find("trdPoolImage1 (1)").GetComponent<RectTransform>().anchoredPosition.x;
        rightOppPos = GameObject.Find("trdOppImg1").GetComponent<RectTransform>().anchoredPosition.x;

        // Exact float comparison: only an entry starting exactly on the left column's x counts as
        // "Dots"; any other start, including one on another column, becomes "Opp".
        if (myPlayer.GetComponent<RectTransform>().anchoredPosition.x == leftPos)
        {
            whichSide = "Dots";
        }
        else
        {
            whichSide = "Opp";
        }

        // GameObject.Find returns null for a missing name, and a null in AvailPlyrs throws when
        // CheckPosition reads its components.
        trdAvailPlyrText1 = GameObject.Find("trdAvailPlyrText1");
        trdAvailPlyrText2 = GameObject.Find("trdAvailPlyrText2");
        trdAvailPlyrText3 = GameObject.Find("trdAvailPlyrText3");
        trdAvailPlyrText4 = GameObject.Find("trdAvailPlyrText4");
        trdAvailPlyrText5 = GameObject.Find("trdAvailPlyrText5");
        trdAvailPlyrText6 = GameObject.Find("trdAvailPlyrText6");
        trdAvailPlyrText7 = GameObject.Find("trdAvailPlyrText7");
        
        trdOppPlyrText1 = GameObject.Find("trdOppPlyrText1");
        trdOppPlyrText2 = GameObject.Find("trdOppPlyrText2");
        trdOppPlyrText3 = GameObject.Find("trdOppPlyrText3");
        trdOppPlyrText4 = GameObject.Find("trdOppPlyrText4");
        trdOppPlyrText5 = GameObject.Find("trdOppPlyrText5");
        trdOppPlyrText6 = GameObject.Find("trdOppPlyrText6");
        trdOppPlyrText7 = GameObject.Find("trdOppPlyrText7");

		AvailPlyrs.Add (trdAvailPlyrText1);
		AvailPlyrs.Add (trdAvailPlyrText2);
		AvailPlyrs.Add (trdAvailPlyrText3);
		AvailPlyrs.Add (trdAvailPlyrText4);
		AvailPlyrs.Add (trdAvailPlyrText5);
		AvailPlyrs.Add (trdAvailPlyrText6);
		AvailPlyrs.Add (trdAvailPlyrText7);

		AvailPlyrs.Add (trdOppPlyrText1);
		AvailPlyrs.Add (trdOppPlyrText2);
		AvailPlyrs.Add (trdOppPlyrText3);
		AvailPlyrs.Add (trdOppPlyrText4);
		AvailPlyrs.Add (trdOppPlyrText5);
		AvailPlyrs.Add (trdOppPlyrText6);
		AvailPlyrs.Add (trdOppPlyrText7);
    }

    void Update()
    {
  
    }

    public void OnPointerEnter(PointerEventData eventData)
    {

    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // When CheckDrags reports true the entry does not follow the mouse, but OnEndDrag still
        // runs and re-snaps the unchanged position.
        if (!mainObject.GetComponent<TradeScript>().CheckDrags())
        {
            startPosition = transform.position;
            Cursor.SetCursor(cursorTexture, hotSpot, cursorMode);
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!mainObject.GetComponent<TradeScript>().CheckDrags())
        {
            transform.position = Input.mousePosition;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        // The cursor is restored unconditionally, even when the drag was blocked and the grab
        // cursor was never set.
        Cursor.SetCursor(null, Vector2.zero, cursorMode);

        endPosition = myPlayer.GetComponent<RectTransform>().anchoredPosition;
        double xCor = 0;
        double yCor = 0;

        if (whichSide == "Dots")
        {
            // Snaps to whichever column is nearer; with columns at -600 and -200 the split is
            // -400, so a release at -350 lands on -200.
            if (endPosition.x > (rightPos + leftPos) / 2)
            {
                xCor = rightPos;
            }
            else
            {
                xCor = leftPos;
            }

            if (xCor == rightPos)
            {
                // Rounds y to the nearest 50 offset by 25: y 130 gives 105/100*2 = 2.1, which
                // rounds to 2, then 2/2*100+25 = 125. Math.Round defaults to banker's rounding, so
                // an exact half goes to the even step.
                yCor = Math.Round((endPosition.y - 25) / 100 * 2);
                yCor = yCor / 2 * 100 + 25;
            }
            else if (xCor == leftPos)
            {
                // Rounds y to the nearest plain 50: y 130 gives 2.6, which rounds to 3, so the
                // slot is 150; y 25 gives 0.5, which rounds to the even 0, so the slot is 0.
                yCor = Math.Round((endPosition.y) / 100 * 2);
                yCor = yCor / 2 * 100;
            }
            // Any column whose x is greater than -300 has a single row, so every drop there is
            // forced to y 175.
            if (xCor > -300 && yCor != 175)
            {
                yCor = 175;
            }
            // Columns left of -520 are clamped to rows between -50 and 250.
            if (xCor < -520)
            {
                if (yCor > 250)
                {
                    yCor = 250;
                }
                else if (yCor < -50)
                {
                    yCor = -50;
                }
            }
        }
        else
        {
            // Uses the same scheme mirrored for the opposing side: here the left column takes the
            // 25-offset rows, a column with x below 0 is pinned to 175, and one beyond 210 is
            // clamped to -50..250.
            if (endPosition.x > (rightOppPos + leftOppPos) / 2)
            {
                xCor = rightOppPos;
            }
            else
            {
                xCor = leftOppPos;
            }

            if (xCor == leftOppPos)
            {
                yCor = Math.Round((endPosition.y - 25) / 100 * 2);
                yCor = yCor / 2 * 100 + 25;
            }
            else if (xCor == rightOppPos)
            {
                yCor = Math.Round((endPosition.y) / 100 * 2);
                yCor = yCor / 2 * 100;
            }
            if (xCor < 0 && yCor != 175)
            {
                yCor = 175;
            }
            if (xCor > 210)
            {
                if (yCor > 250)
                {
                    yCor = 250;
                }
                else if (yCor < -50)
                {
                    yCor = -50;
                }
            }
        }

        // The snapped slot, not the raw release point, is what gets tested for collision.
        bool legalPos = CheckPosition(new Vector2((float)xCor, (float)yCor));

        if (legalPos == true)
        {
            myPlayer.GetComponent<RectTransform>().anchoredPosition = new Vector2((float)xCor, (float)yCor);
            // Commits the move: later rejected drops return to this slot.
            origPos = myPlayer.GetComponent<RectTransform>().anchoredPosition;
        }
        else
        {
            myPlayer.GetComponent<RectTransform>().anchoredPosition = origPos;
        }
    }

    public void ChangeInjury(string injured)
    {
        injury = injured;
    }

    /// <summary>
    /// Returns false when any other tracked entry lies within 5 units of newPos on both axes.
    /// Entries are skipped by comparing displayed text, so this entry, and any with identical text,
    /// never blocks itself. This object and every tracked one must carry a Text component. Slots
    /// are 50 apart, so the 5-unit window matches only an entry in the same slot.
    /// </summary>
    private bool CheckPosition(Vector2 newPos)
    {
        Debug.LogError("NewPos: " + newPos.x + " " + newPos.y);

        bool yesMove = true;
        foreach (GameObject AvailPlyr in AvailPlyrs)
        {
            if (AvailPlyr.GetComponent<Text>().text != myPlayer.GetComponent<Text>().text)
            {
                Debug.LogError("Aplyr: " + AvailPlyr.GetComponent<Text>().text);
                Debug.LogError("Aplyr pos: " + AvailPlyr.GetComponent<RectTransform>().anchoredPosition.x + " " + AvailPlyr.GetComponent<RectTransform>().anchoredPosition.y);

                if (Math.Abs(AvailPlyr.GetComponent<RectTransform>().anchoredPosition.y - newPos.y) < 5)
                {
                    Debug.LogError("got here y");
                    if (Math.Abs(AvailPlyr.GetComponent<RectTransform>().anchoredPosition.x - newPos.x) < 5)
                    {
                        Debug.LogError("got here x");
                        yesMove = false;
                        break;
                    }
                }
            }
        }

        return yesMove;

    }
}
