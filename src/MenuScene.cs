/*
 * Plays the intro cutscene as one coroutine. Two blocks of text are typed out character by
 * character with a looping typewriter sound, separated by fade animations and a door-lock sound,
 * and then the Game scene loads. actualText accumulates the typed characters, while actualSpeed is
 * the delay between characters. Holding the mouse button on this object sets that delay to zero,
 * and releasing it restores the inspector speed. The cursor character comes from the
 * BlinkingCursor on the text box and is appended after each update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MenuScene : MonoBehaviour
{
    public Text textBox;
    public float speed;
    public int blinkCursor;
    public GameObject blackScreen;
    public GameObject image;
    private string[] completeText2 = new string[]
    {
        "Oh no...I'm locked in!",
        "The oxygen level in here",
        "is also quickly declining...",
        "", 
        "I must find a way to escape",
        "before it is too late!"
    };

    private string[] completeText = new string[]
    {
        "August 18, 2018",
        "",
        "I went deep sea diving in hopes",
        "of discovering a new species of fish.",
        "",
        "Wandering in the depths,",
        "I stumbled upon...",
        "",
        "...an ABANDONED SUBMARINE!",
    };

    private string actualText = "";
    private float actualSpeed;
    private AudioSource soundEffect;

    void Start() {
        soundEffect = GameObject.Find("SoundEffect").GetComponent<AudioSource>();
        StartCoroutine(AnimateText());
    }

    /// <summary>
    /// Typing starts after a one-second wait. For each line the sound is unmuted while characters
    /// are added and muted afterwards. An empty line adds a one-second pause and only the line
    /// break, so a blank entry in the text arrays acts as a beat in the narration.
    /// </summary>
    IEnumerator AnimateText() {
        yield return new WaitForSeconds(1f);
        int lines = completeText.Length;
        actualSpeed = speed;
        for(int i = 0; i < lines; i++) {
            int len = completeText[i].Length;
            soundEffect.mute = false;
            soundEffect.Play();
            for(int j = 0; j < len; j++) {
                actualText += completeText[i][j];
                textBox.text = actualText + textBox.GetComponent<BlinkingCursor>().cursorChar;
                yield return new WaitForSeconds(actualSpeed);
            }
            soundEffect.mute = true;
            if(len == 0) {
                yield return new WaitForSeconds(1f);
            }
            actualText += "\r\n";
        }
        // blinkCursor sets how many half-second redraws hold the finished text on screen; with 4,
        // the text stays for two seconds before fading.
        for(int i = 0; i < blinkCursor; i++) {
            textBox.text = actualText + textBox.GetComponent<BlinkingCursor>().cursorChar;
            yield return new WaitForSeconds(0.5f);
        }
        soundEffect.mute = false;
        soundEffect.Stop();
        image.SetActive(true);
        textBox.gameObject.GetComponent<Animator>().Play("FadeOutText");
        yield return new WaitForSeconds(1f);
        blackScreen.GetComponent<Animator>().Play("FadeOut");
        yield return new WaitForSeconds(1f);
        soundEffect.clip = Resources.Load<AudioClip>(@"Audio/DoorLock");
        // Loop is off while the door clip plays; it is set back on for the typewriter loop that
        // follows.
        soundEffect.loop = false;
        soundEffect.Play();
        yield return new WaitForSeconds(2f);
        soundEffect.loop = true;
        blackScreen.GetComponent<Animator>().Play("FadeIn");
        actualText = "";
        textBox.gameObject.GetComponent<Animator>().Play("FadeInText");  
        lines = completeText2.Length;
        for(int i = 0; i < lines; i++) {
            int len = completeText2[i].Length;
            // The clip is reloaded on every line because the door-lock clip replaced it before
            // this loop.
            soundEffect.clip = Resources.Load<AudioClip>(@"Audio/Typewriter");
            soundEffect.mute = false;
            soundEffect.Play();
            for(int j = 0; j < len; j++) {
                actualText += completeText2[i][j];
                textBox.text = actualText + textBox.GetComponent<BlinkingCursor>().cursorChar;
                yield return new WaitForSeconds(actualSpeed);
            }
            soundEffect.mute = true;
            if(len == 0) {
                yield return new WaitForSeconds(1f);
            }
            actualText += "\r\n";
        }
        
        for(int i = 0; i < blinkCursor; i++) {
            textBox.text = actualText + textBox.GetComponent<BlinkingCursor>().cursorChar;
            yield return new WaitForSeconds(0.5f);
        }
        textBox.gameObject.GetComponent<Animator>().Play("FadeOutText");
        yield return new WaitForSeconds(1f);
        blackScreen.GetComponent<Animator>().Play("FadeOut");
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Game");
    }

    /// <summary>
    /// OnMouseDown and OnMouseUp fire only for presses on this object's collider, so skipping works
    /// only while the press is on it.
    /// </summary>
    void OnMouseDown() {
        actualSpeed = 0f;
    }

    void OnMouseUp() {
        actualSpeed = speed;
    }
}
