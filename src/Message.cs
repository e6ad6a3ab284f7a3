/*
 * A transient on-screen message that deletes itself three seconds after it appears. Shift moves it
 * 17 units up and first shifts the older message it links to, so the whole stack moves together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Message : MonoBehaviour
{
    private Vector3 offset = new Vector3(0, 17, 0);
    public GameObject prevMessage;

    private void Start() {
        StartCoroutine(Delete());
    }

    public void Shift() {
        if(prevMessage) {
            prevMessage.GetComponent<Message>().Shift();
        }
        RectTransform rt = this.gameObject.GetComponent<RectTransform>();
        rt.localPosition = rt.localPosition + offset;
    }

    IEnumerator Delete() {
        yield return new WaitForSeconds(3);
        Destroy(this.gameObject);
    }
}
