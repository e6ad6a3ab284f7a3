/*
 * The final door: with the item named Gold Key selected, it plays the unlock sound and tells
 * GameState the player has won; otherwise it shows two messages. All its references come from
 * inspector fields rather than lookups by name.
 */
using UnityEngine;
using UnityEngine.UI;

public class Exit : MonoBehaviour, IInteractable
{
    public GameObject winnerScreen;
    public Inventory inventory;
    public AudioSource soundEffect;
    public DisplayMessage displayMessage;
    public GameState gameState;

    public void Interact(DisplayImage currentDisplay)
    {
        if (inventory.currSelectedSlot && (inventory.currSelectedSlot.transform.GetChild(0).GetComponent<Image>().sprite).name == "Gold Key")
        {
            soundEffect.clip = Resources.Load<AudioClip>("Audio/DoorUnlock");
            soundEffect.Play();
            gameState.Win();
        }

        else
        {
            Debug.Log("Exit -> Else");
            displayMessage.Display("It's locked");
            // Shown second, so this becomes the newest message and the locked notice is shifted.
            displayMessage.Display("This looks like the only exit...");
        }
    }
}
