/*
 * Moves the player from the first opening panel to the continued one: hides and disables the first
 * CanvasGroup, shows and enables the second, scrolls it to the top, switches the background track
 * and fills its title and body text by key.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class SeasonManager : MonoBehaviour 
{
    public void OpContinue1()
    {
        // Close first Opening
        UIOpening.GetComponent<CanvasGroup>().alpha = 0;
        // Zero alpha only hides the panel, so interactable and blocksRaycasts are also cleared to
        // stop it catching clicks meant for the second panel.
        UIOpening.GetComponent<CanvasGroup>().interactable = false;
        UIOpening.GetComponent<CanvasGroup>().blocksRaycasts = false;
        
        // Open second Opening
        UIOpeningC.GetComponent<CanvasGroup>().alpha = 1;
        UIOpeningC.GetComponent<CanvasGroup>().interactable = true;
        UIOpeningC.GetComponent<CanvasGroup>().blocksRaycasts = true;
        
        //Reset Scroll Bar to the top
        openingScroll.verticalNormalizedPosition = 1;

        // Background Audio
        Debug.LogError ("calling ChangeAudio");
        ChangeAudio("Cold Sober");

        // Title and body use the same key, so they change together.
        txtOpeningCTitle.text = GetComponent<GameTxtInterface>().ReturnTitle("OpeningCont");
        txtOpeningC.text = GetComponent<GameTxtInterface>().ReturnText("OpeningCont");
    }
}
