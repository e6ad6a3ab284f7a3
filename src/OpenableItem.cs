/*
 * Keeps a closed container hidden until it is opened. Start hides its sprite and the optional
 * linked object's sprite, and disables the ChangeView or GiveItem behaviour chosen by action.
 * Interact opens it when no item is required, or when the selected inventory slot holds a sprite
 * named requiredItem, which is then consumed. Opening plays a creak, reveals the sprites, enables
 * the chosen behaviour and removes this component, so the opening cannot run twice.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenableItem: MonoBehaviour, IInteractable
{
    public GameObject other;
    private Inventory inventory;
    private DisplayMessage displayMessage;
    private AudioSource soundEffect;
    public Action action;

    public enum Action {
        CHANGE_VIEW,
        GIVE_ITEM,
    }
    public string requiredItem;

    private void Start() {
        this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        if(other) {
            other.GetComponent<SpriteRenderer>().enabled =  false;
        }
        if(action == Action.CHANGE_VIEW) {
            this.gameObject.GetComponent<ChangeView>().enabled = false;
        }
        else {
            this.gameObject.GetComponent<GiveItem>().enabled = false;
        }
        inventory = GameObject.Find("Inventory").GetComponent<Inventory>();
        displayMessage = GameObject.Find("DisplayMessage").GetComponent<DisplayMessage>();
        soundEffect = GameObject.Find("SoundEffect").GetComponent<AudioSource>();
    }

    public void Interact(DisplayImage currentDisplay) {
        Debug.Log("OPENABLEITEM SCRIPT");
        bool willOpen = false;
        // An empty requiredItem means the item opens by hand. Otherwise a missing or wrong
        // selection only shows the stuck message and nothing changes.
        if(requiredItem != string.Empty) {
            GameObject sel = inventory.currSelectedSlot;
            if(sel && sel.transform.GetChild(0).GetComponent<Image>().sprite.name  == requiredItem) {
                willOpen = true;
                // The slot's highlight is reset to white before the item is deleted.
                sel.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
                inventory.DeleteItem(sel);
            }
            else {
                displayMessage.Display("It's stuck! I can't open it with my hand");
            }
        }
        else {
            willOpen = true;
        }

        if(willOpen) {
            soundEffect.clip = Resources.Load<AudioClip>(@"Audio/WoodCreak");
            soundEffect.Play();
            this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            if(other) {
                other.GetComponent<SpriteRenderer>().enabled = true;
            }
            if(action == Action.CHANGE_VIEW) {
                this.gameObject.GetComponent<ChangeView>().enabled = true;
            }
            else {
                this.gameObject.GetComponent<GiveItem>().enabled = true;
            }
            Destroy(this);
        }
    }
}
