/*
 * Each frame shows either the room-change arrows or the back arrow, depending on whether the
 * shared DisplayImage is in NORMAL state. The visible kind gets alpha 1 and an enabled Button; the
 * other gets alpha 0 and a disabled Button. The image's colour channels are kept.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonBehaviour : MonoBehaviour
{
	public enum ButtonType {ROOM_CHANGE, BACK}
	public ButtonType buttonType;
	private DisplayImage currentDisplay;

	void Start()
	{
		currentDisplay = GameObject.Find("DisplayImage").GetComponent<DisplayImage>();
	}

	void Update()
	{
		DisplayButton();
	}

	void DisplayButton()
	{
		// Any state other than NORMAL, such as VIEW or DRAWER, counts as a close-up in which only
		// BACK is shown and clickable.
		if (currentDisplay.currentState == DisplayImage.State.NORMAL) DisplayNormalButton();
		else DisplayBackButton();
	}

	void DisplayNormalButton()
	{
		Color temp = GetComponent<Image>().color;
		if (buttonType == ButtonType.BACK)
		{
			GetComponent<Image>().color = new Color(temp.r, temp.g, temp.b, 0f);
			GetComponent<Button>().enabled = false;
		}
		else if (buttonType == ButtonType.ROOM_CHANGE)
		{
			GetComponent<Image>().color = new Color(temp.r, temp.g, temp.b, 1f);
			GetComponent<Button>().enabled = true;
		}
	}

	void DisplayBackButton()
	{
		Color temp = GetComponent<Image>().color;
		if (buttonType == ButtonType.BACK)
		{
			GetComponent<Image>().color = new Color(temp.r, temp.g, temp.b, 1f);
			GetComponent<Button>().enabled = true;
		}
		else if (buttonType == ButtonType.ROOM_CHANGE)
		{
			GetComponent<Image>().color = new Color(temp.r, temp.g, temp.b, 0f);
			GetComponent<Button>().enabled = false;
		}
	}
}
