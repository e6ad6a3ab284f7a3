/*
 * Handles clicks on an inventory slot, recording the previous and current selection in the shared
 * Inventory and resetting the previous slot to white. A useable item is greyed to show selection
 * and can merge with the previously selected slot when both share a non-empty combineName. A
 * displayable item opens its larger image in the inventory display, and an empty slot stays white.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class Slot: MonoBehaviour, IPointerClickHandler
{
    public enum ItemType {
        EMPTY,
        USEABLE,
        DISPLAYABLE, 
    }
    private Inventory inventory;

    public ItemType itemType;
    public string combineName;
    // Start is called before the first frame update
    void Start()
    {
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
    }

    public void OnPointerClick(PointerEventData eventData) {
        inventory.prevSelectedSlot = inventory.currSelectedSlot;
        inventory.currSelectedSlot = this.gameObject;
        if(inventory.prevSelectedSlot) {
            inventory.prevSelectedSlot.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
        if(itemType == ItemType.USEABLE) {
            this.GetComponent<Image>().color = new Color(0.6f, 0.6f, 0.6f, 1f);
            // Merging deletes the earlier slot's item, switches this icon to the sprite named by
            // combineName, and clears combineName so the result cannot combine again.
            if(combineName != string.Empty && inventory.prevSelectedSlot && 
                inventory.prevSelectedSlot != this.gameObject &&
                inventory.prevSelectedSlot.GetComponent<Slot>().combineName == combineName) {
                inventory.DeleteItem(inventory.prevSelectedSlot);
                this.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>("Inventory/" + combineName);
                combineName = string.Empty;
            }
        }
        else if (itemType == ItemType.DISPLAYABLE) {
            string spriteName = this.transform.GetChild(0).GetComponent<Image>().sprite.name;
            inventory.displayItem.GetComponent<Image>().sprite = Resources.Load<Sprite>("Display/" + spriteName);
            inventory.displayItem.SetActive(true);
        }
        else {
            this.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        }
    }

    public void AssignType(ItemType it) {
        this.itemType = it;
    }

}
