/*
 * Selects its own Button when Start runs, logs an error-level message whenever the pointer enters
 * this object, and ignores pointer exit.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class ConvoMouseOverNot : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

    void Start()
    {
        GetComponent<Button>().Select();
    }


    void Update()
    {

    }

    public void OnPointerEnter(PointerEventData eventData)
    {

        Debug.LogError("pointer is over GameObject.");
    }

    public void OnPointerExit(PointerEventData eventData)
    {

    }
}
