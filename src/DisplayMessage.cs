/*
 * Spawns a new text object from the prefab under this object for each message. It links the new
 * object to the previous one and tells that one to shift, so messages stack.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayMessage : MonoBehaviour
{
    public GameObject messagePrefab;
    private GameObject prevMessage;

    public void Display(string message)
    {
        GameObject go = Instantiate(messagePrefab, gameObject.transform, false);
        go.GetComponent<Text>().text = message;

        if (prevMessage)
        {
            go.GetComponent<Message>().prevMessage = prevMessage;
            prevMessage.GetComponent<Message>().Shift();
        }

        prevMessage = go;
    }
}
