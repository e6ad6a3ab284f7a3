/*
 * Each left click while acceptInput is true casts a 2D ray at the cursor's world position. If the
 * hit object is tagged Interactable, it calls that object's IInteractable.Interact with the shared
 * DisplayImage. Other scripts clear acceptInput to pause clicks.
 */
using UnityEngine;

public class Interactor : MonoBehaviour
{
    public static bool acceptInput;
    private DisplayImage currentDisplay;

    void Start()
    {
        acceptInput = true;
        currentDisplay = GameObject.Find("DisplayImage").GetComponent<DisplayImage>();
    }

    void Update()
    {
        if (acceptInput && Input.GetMouseButtonDown(0))
        {
            Vector2 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A zero direction makes the raycast act as a point test at the cursor.
            RaycastHit2D hit = Physics2D.Raycast(position, Vector2.zero, 100f);

            if(hit && hit.transform.tag == "Interactable")
            {
                hit.transform.GetComponent<IInteractable>().Interact(currentDisplay);
            }
        }
    }
}
