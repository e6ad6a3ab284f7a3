/*
 * Picking up places this item's inventory sprite into the first slot whose icon is named
 * EmptySlot. It copies the item's type and combine name to that slot, shows a found message, and
 * destroys this object and the optional linked one.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickUpItem : MonoBehaviour, IInteractable
{
    public GameObject other;
    private GameObject slots;
    private DisplayMessage displayMessage;
    public string spriteName;
    public Slot.ItemType itemType;
    public string combineName;
    void Start() {
        slots = GameObject.Find("Slots");
        displayMessage = GameObject.Find("DisplayMessage").GetComponent<DisplayMessage>();
    }
    public void Interact(DisplayImage currentDisplay) {        
        // When every slot is filled, the loop finds no match, so nothing happens and the item
        // stays in the scene.
        foreach(Transform slot in slots.transform) {
            if(slot.transform.GetChild(0).GetComponent<Image>().sprite.name == @"EmptySlot") {
                slot.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Inventory/" + spriteName);
                slot.GetComponent<Slot>().AssignType(itemType);
                slot.GetComponent<Slot>().combineName = combineName;
                displayMessage.Display(@"I found a " + spriteName + "!");
                if(other) {
                    Destroy(other);
                }
                Destroy(this.gameObject);
                break;
            }
        }
    }
}
