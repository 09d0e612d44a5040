/*
 * Shows and refreshes the standings panel while the pointer is over this UI element, and hides it
 * again when the pointer leaves.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MouseOverText : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler {
	GameObject UIStandings;

	void Start () {
		// The panel is looked up once by name. GameObject.Find skips inactive objects, so the
		// panel must be active when Start runs.
		UIStandings = GameObject.Find ("UIStandings");
	}

	void Update () {
	
	}
    public void OnPointerEnter(PointerEventData eventData) {
		UIStandings.GetComponent<CanvasGroup>().alpha = 1f;
		UIStandings.GetComponent<CanvasGroup>().interactable = true;
		UIStandings.GetComponent<CanvasGroup>().blocksRaycasts = true;
        GameObject.Find ("Main").GetComponent<Standings> ().DisplayStandings ();

    }
	public void OnPointerExit(PointerEventData eventData) {
        UIStandings.GetComponent<CanvasGroup> ().alpha = 0.0f;
		UIStandings.GetComponent<CanvasGroup> ().interactable = false;
		UIStandings.GetComponent<CanvasGroup> ().blocksRaycasts = false;
	}
}
