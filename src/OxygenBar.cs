/*
 * Each frame sets the slider to timeLeft over totalTime, shows the red screen at an eighth or less
 * remaining (75 of 600 seconds), and calls Lose at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class OxygenBar : MonoBehaviour
{
    public GameState gameState;
    public GameObject redScreen;
    private Slider slider;

    void Start()
    {
        redScreen.SetActive(false);
        slider = GetComponent<Slider>();
        slider.value = 1;
    }

    void Update()
    {
        if(GameState.timeLeft <= 0) {
            gameState.Lose();
        }
        else if(GameState.timeLeft <= GameState.totalTime / 8) {
            redScreen.SetActive(true);
        }
        slider.value = GameState.timeLeft / GameState.totalTime;
    }
}
