/*
 * Holds the selected and previously selected slot objects for other scripts, and sets every slot
 * under Slots to the EmptySlot sprite at start. Any left click hides the item display panel.
 * DeleteItem returns a slot to the empty sprite, EMPTY type and an empty combine name; item checks
 * elsewhere compare sprite names, so EmptySlot marks a free slot.
 */
using UnityEngine;
using UnityEngine.UI;

public class Inventory : MonoBehaviour
{
    public GameObject currSelectedSlot;
    public GameObject prevSelectedSlot;
    public GameObject displayItem;
    private GameObject slots;

    void Start()
    {
        displayItem = GameObject.Find("DisplayItem");
        slots = GameObject.Find("Slots");
        InitializeInventory();
        displayItem.SetActive(false);
    }

    void Update()
    {
        HideDisplay();
    }

    void InitializeInventory()
    {
        foreach (Transform child in slots.transform)
        {
            child.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load <Sprite> ("Inventory/EmptySlot");
        }
    }

    void HideDisplay()
    {
        if (Input.GetMouseButtonDown(0)) displayItem.SetActive(false);
    }

    public void DeleteItem(GameObject slot)
    {
        slot.transform.GetChild(0).GetComponent<Image>().sprite = Resources.Load <Sprite> ("Inventory/EmptySlot");
        slot.GetComponent<Slot>().AssignType(Slot.ItemType.EMPTY);
        slot.GetComponent<Slot>().combineName = string.Empty;
    }
}
