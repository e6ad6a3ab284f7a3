/*
 * Drives the main menu through UI button callbacks. Starting the game swaps the menu background
 * for the intro screen and typewriter object, and settings and credits open as overlays. The
 * difficulty buttons write the oxygen time budget into the static GameState.totalTime, which the
 * oxygen bar later reads. Each difficulty button tints its own option black and the other two
 * white, so exactly one appears selected after each call. Awake sets the easy default, so a player
 * who never touches the difficulty buttons still gets a budget.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuButtonHandler: MonoBehaviour
{
    public GameObject startButton;
    public GameObject quitButton;
    public GameObject settingsButton;
    public GameObject creditsButton;
    public GameObject easyButton;
    public GameObject medButton;
    public GameObject hardButton;
    public GameObject backgroundImage;
    public GameObject screen;
    public GameObject typewriter;
    public GameObject settings;
    public GameObject credits;

    /// <summary>
    /// Runs before any button click, so the default budget of 600 seconds and the black easy
    /// highlight are in place before the player chooses. Hiding the typewriter and overlays keeps
    /// them off until their buttons turn them on.
    /// </summary>
    private void Awake() {
        GameState.totalTime = 600f;
        easyButton.GetComponent<Image>().color = new Color(0, 0, 0);
        typewriter.SetActive(false);
        settings.SetActive(false);
        credits.SetActive(false);
        Debug.Log("Got Here");
    }

    public void StartGame() {
        Debug.Log("Clicked Start");
        backgroundImage.SetActive(false);
        screen.SetActive(true);
        typewriter.SetActive(true);
        quitButton.SetActive(false);
        startButton.SetActive(false);
        settingsButton.SetActive(false);
        creditsButton.SetActive(false);
    }

    public void QuitGame() {
        Debug.Log("Clicked Quit");
        Application.Quit();
    }

    /// <summary>
    /// Turns off raycast targets on the other menu buttons so clicks cannot reach them through the
    /// settings overlay; CloseSettings restores the same three.
    /// </summary>
    public void OpenSettings() {
        startButton.GetComponent<Image>().raycastTarget = false;
        quitButton.GetComponent<Image>().raycastTarget = false;
        creditsButton.GetComponent<Image>().raycastTarget = false;
        settings.SetActive(true);
    }

    public void CloseSettings() {
        startButton.GetComponent<Image>().raycastTarget = true;
        quitButton.GetComponent<Image>().raycastTarget = true;
        creditsButton.GetComponent<Image>().raycastTarget = true;
        settings.SetActive(false);
    }

    public void OpenCredits() {
        startButton.GetComponent<Image>().raycastTarget = false;
        quitButton.GetComponent<Image>().raycastTarget = false;
        settingsButton.GetComponent<Image>().raycastTarget = false;
        credits.SetActive(true);
    }

    public void CloseCredits() {
        startButton.GetComponent<Image>().raycastTarget = true;
        quitButton.GetComponent<Image>().raycastTarget = true;
        settingsButton.GetComponent<Image>().raycastTarget = true;
        credits.SetActive(false);
    }

    public void OpenWebsite() {
        Application.OpenURL("https://portfolio.example/");
    }

    public void Easy() {
        GameState.totalTime = 600f;
        easyButton.GetComponent<Image>().color = new Color(0, 0, 0);
        medButton.GetComponent<Image>().color = new Color(1, 1, 1);
        hardButton.GetComponent<Image>().color = new Color(1, 1, 1);
    }

    public void Medium() {
        GameState.totalTime = 120f;
        easyButton.GetComponent<Image>().color = new Color(1, 1, 1);
        medButton.GetComponent<Image>().color = new Color(0, 0, 0);
        hardButton.GetComponent<Image>().color = new Color(1, 1, 1);
    }

    public void Hard() {
        GameState.totalTime = 23f;
        easyButton.GetComponent<Image>().color = new Color(1, 1, 1);
        medButton.GetComponent<Image>().color = new Color(1, 1, 1);
        hardButton.GetComponent<Image>().color = new Color(0, 0, 0);
    }

}
