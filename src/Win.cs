/*
 * After one second, replaces the background music with the non-looping winner clip, then returns
 * to the Menu scene eight seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Win : MonoBehaviour
{
    public AudioSource bgm;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(ChangeMusic());
    }

    IEnumerator ChangeMusic() {
        yield return new WaitForSeconds(1f);
        bgm.clip = Resources.Load<AudioClip>("Audio/Winner");
        bgm.loop = false;
        bgm.Play();
        yield return new WaitForSeconds(8f);
        SceneManager.LoadScene("Menu");
    }
}
