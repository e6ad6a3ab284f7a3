/*
 * Click handlers for the on-screen arrows, the settings panel and the return to the menu. Arrow
 * clicks change DisplayImage's wall or view only while Interactor.acceptInput is set. Opening
 * settings clears that flag, so clicks on the room are ignored until the panel is closed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonHandler : MonoBehaviour
{
	public GameObject settings;
	private DisplayImage currentDisplay;

	void Start()
	{
		currentDisplay = GameObject.Find("DisplayImage").GetComponent<DisplayImage>();
		settings.SetActive(false);
	}

	public void RightArrowOnClick()
	{
		if (Interactor.acceptInput)
		{
			currentDisplay.CurrentWall++;
		}
	}

	public void LeftArrowOnClick()
	{
		if (Interactor.acceptInput)
		{
			currentDisplay.CurrentWall--;
		}
	}

	public void BackArrowOnClick()
	{
		if (Interactor.acceptInput)
		{
			// From a VIEW close-up, back restores the current wall's sprite and NORMAL state; from
			// any other state, including DRAWER, it shows the PilotRoom sprite in VIEW state.
			if (currentDisplay.currentState == DisplayImage.State.VIEW)
			{
				currentDisplay.GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite>("Sprites/wall" + currentDisplay.CurrentWall.ToString());
				currentDisplay.currentState = DisplayImage.State.NORMAL;
			}

			else 
			{
				currentDisplay.GetComponent<SpriteRenderer>().sprite = Resources.Load <Sprite>("Sprites/PilotRoom");
				currentDisplay.currentState = DisplayImage.State.VIEW;
			}

		}
	}

	public void OpenSettings()
	{
		Interactor.acceptInput = false;
		settings.SetActive(true);
	}

	public void CloseSettings()
	{
		Interactor.acceptInput = true;
		settings.SetActive(false);
	}

	public void BackToMenu()
	{
		SceneManager.LoadScene("Menu");
	}
}
