/*
 * Restarts a countdown from totalTime, 600 seconds, each time the scene starts, and lowers it by
 * frame time. Win and Lose block input and show the matching screen. Start also relocks the keypad
 * drawer flag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameState : MonoBehaviour
{
	public static float timeLeft;
	public static float totalTime = 600f;
	public GameObject winnerScreen;
	public GameObject loserScreen;

	void Start()
	{
		GameState.timeLeft = GameState.totalTime;
		KeypadDisplay.drawer_unlocked = false;
	}

	public void Win()
	{
		Interactor.acceptInput = false;
		winnerScreen.SetActive(true);
	}

	public void Lose()
	{
		Interactor.acceptInput = false;
		loserScreen.SetActive(true);
	}

	void Update()
	{
		GameState.timeLeft -= Time.deltaTime;
	}
}
