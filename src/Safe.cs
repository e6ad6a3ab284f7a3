/*
 * Swaps the display to this safe's Locked or Unlocked sprite, chosen by the unlocked flag and
 * loaded from Sprites by spriteName plus suffix, then puts the display into VIEW state.
 */
using UnityEngine;

public class Safe : MonoBehaviour, IInteractable
{
    public string spriteName;
    public bool unlocked;
    public void Interact(DisplayImage currentDisplay) {
        if(unlocked) {
            currentDisplay.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/" + spriteName + "Unlocked");
        }
        else {
            currentDisplay.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/" + spriteName + "Locked");
        }
        currentDisplay.currentState = DisplayImage.State.VIEW;
    }
}
