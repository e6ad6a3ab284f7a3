/*
 * Each drawer piece carries one of three actions and sits under a drawer parent whose children 0,
 * 1 and 2 are toggled as a set. Closing activates child 0 and hides child 2; opening activates
 * children 1 and 2; in both cases the clicked piece hides itself. Inspecting shows the drawer's
 * inside sprite. A drawer whose parent isn't named RDrawer stays locked until the keypad sets
 * KeypadDisplay.drawer_unlocked; until then a click shows its locked sprite.
 */
using UnityEngine;

public class Drawer : MonoBehaviour, IInteractable
{
    public enum Action { CLOSE, OPEN, INSPECT }
    public Action action;
    private AudioSource soundEffect;

    void Start()
    {
        // Only OPEN pieces start active; CLOSE and INSPECT pieces appear when a drawer is opened.
        if (action != Action.OPEN) gameObject.SetActive(false);
        soundEffect = GameObject.Find("SoundEffect").GetComponent<AudioSource>();
    }

    public void Interact(DisplayImage currentDisplay)
    {
        if (transform.parent.gameObject.name == "RDrawer" || KeypadDisplay.drawer_unlocked)
        {
            if (action == Action.CLOSE)
            {
                soundEffect.clip = Resources.Load<AudioClip>("Audio/DrawerClose");
                soundEffect.Play();
                transform.parent.gameObject.transform.GetChild(0).gameObject.SetActive(true);
                transform.parent.gameObject.transform.GetChild(2).gameObject.SetActive(false);
                gameObject.SetActive(false);
            }

            else if (action == Action.INSPECT)
            {
                // The sprite path comes from the parent's name: a parent named RDrawer loads
                // Drawers/RDrawerInside.
                currentDisplay.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Drawers/" + transform.parent.gameObject.name + "Inside");
                currentDisplay.currentState = DisplayImage.State.DRAWER;
            }

            else
            {
                soundEffect.clip = Resources.Load<AudioClip>("Audio/DrawerOpen");
                soundEffect.Play();
                transform.parent.gameObject.transform.GetChild(1).gameObject.SetActive(true);
                transform.parent.gameObject.transform.GetChild(2).gameObject.SetActive(true);
                gameObject.SetActive(false);
            }
        }

        else
        {
            currentDisplay.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Drawers/" + transform.parent.gameObject.name + "Locked");
            currentDisplay.currentState = DisplayImage.State.DRAWER;
        }
    }
}
