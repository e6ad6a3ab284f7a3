/*
 * On start, waits a second, plays the Loser clip once on the given music source, and loads the
 * Menu scene eight seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Lose : MonoBehaviour
{
	public AudioSource bgm;

	void Start()
	{
		StartCoroutine(ChangeMusic());
	}

	IEnumerator ChangeMusic()
	{
		yield return new WaitForSeconds(1f);
		bgm.clip = Resources.Load<AudioClip>("Audio/Loser");
		bgm.loop = false;
		bgm.Play();
		yield return new WaitForSeconds(8f);
		SceneManager.LoadScene("Menu");
	}
}
