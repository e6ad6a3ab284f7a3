/*
 * A keypad whose children are digit slots showing sprites from folderName. Add writes a digit into
 * the current slot and advances, Remove steps back and blanks a slot, and Verify joins the first
 * max slot sprite names and compares them with solution. A match runs Correct, which lights green
 * for a second and then opens the safe if one is set, or else sets the shared drawer_unlocked
 * flag. A mismatch runs Incorrect, which shows the red light and blanks the slots. Both block
 * Interactor input while they run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class KeypadDisplay : MonoBehaviour
{
    public string folderName;
    /// <summary>
    /// Static, so it outlives the scene; GameState resets it when a game starts.
    /// </summary>
    public static bool drawer_unlocked = false;
    /// <summary>
    /// Number of slots Verify reads and the point where CurrentDigit wraps to 0.
    /// </summary>
    public int max;
    public string solution;
    private int currentDigit;
    public GameObject greenLight;
    public GameObject redLight;
    public GameObject safe;
    public GameObject inputs;
    private GameObject displayImage;
    private AudioSource soundEffect;

    public int CurrentDigit
    {
        get
        {
            return currentDigit;
        }
        set
        {
            // Wraps only on reaching exactly max: with max 4, the fourth digit moves the index
            // from 3 to 4, which becomes 0, so a fifth digit overwrites the first slot.
            if (value == max) currentDigit = 0;
            else currentDigit = value;
        }
    }

    void Start()
    {
        foreach (Transform child in transform)
        {
            child.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(folderName + "/EmptySlot");
        }

        greenLight.SetActive(false);
        redLight.SetActive(false);
        displayImage = GameObject.Find("DisplayImage");
        soundEffect = GameObject.Find("SoundEffect").GetComponent<AudioSource>();
    }

    public void Add(int digit)
    {
        transform.GetChild(CurrentDigit).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(folderName + "/" + digit.ToString());
        CurrentDigit++;
    }

    public void Remove()
    {
        // At index 0 the index stays put and slot 0 is blanked; otherwise it steps back and blanks
        // the last digit, e.g. after two digits index 2 becomes 1 and slot 1 is cleared.
        if (CurrentDigit != 0) CurrentDigit--;
        transform.GetChild(CurrentDigit).GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(folderName + "/EmptySlot");
    }

    public void Verify()
    {
        string answer = string.Empty;
        for (int i = 0; i < max; i++)
        {
            // Sprite names serve as the digits: entering 1, 2, 3, 4 gives "1234", while an
            // unfilled slot adds EmptySlot to the answer.
            answer += transform.GetChild(i).GetComponent<SpriteRenderer>().sprite.name;
        }
        Debug.Log(answer);

        if (answer == solution)
            StartCoroutine(Correct());

        else
            StartCoroutine(Incorrect());

        // Resets the entry position at once, before the coroutine runs; the slots themselves are
        // blanked only on a wrong answer.
        CurrentDigit = 0;
    }

    IEnumerator Correct()
    {
        Interactor.acceptInput = false;
        soundEffect.clip = Resources.Load<AudioClip>("Audio/CorrectBeep");
        soundEffect.Play();
        greenLight.SetActive(true);
        yield return new WaitForSeconds(1f);
        greenLight.SetActive(false);
        // With no safe assigned, a correct code unlocks the drawers instead.
        if(safe)
        {
            Debug.Log("SAFE");
            safe.GetComponent<Safe>().unlocked = true;
            displayImage.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Sprites/SafeUnlocked");
        }

        else
        {
            soundEffect.clip = Resources.Load<AudioClip>("Audio/Magical");
            soundEffect.Play();
            Debug.Log("DRAWER");
            drawer_unlocked = true;
            displayImage.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("Drawers/LDrawerInside");
        }
        Interactor.acceptInput = true;
    }

    IEnumerator Incorrect()
    {
        Interactor.acceptInput = false;
        soundEffect.clip = Resources.Load<AudioClip>("Audio/IncorrectBeep");
        soundEffect.Play();
        // The short pause lets the beep start before the red light appears and the slots are
        // blanked.
        yield return new WaitForSeconds(0.2f);
        redLight.SetActive(true);
        foreach (Transform child in transform)
        {
            child.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(folderName + "/EmptySlot");
        }
        
        yield return new WaitForSeconds(1f);
        redLight.SetActive(false);
        Interactor.acceptInput = true;
    }
}
