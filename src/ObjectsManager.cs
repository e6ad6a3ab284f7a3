/*
 * Every frame, shows only the managed objects whose name equals the sprite name currently on the
 * DisplayImage and hides the rest, so objects tied to a view appear only while that view's sprite
 * is displayed. The display is looked up by name once, in Start.
 */
using UnityEngine;

public class ObjectsManager : MonoBehaviour
{
    DisplayImage currentDisplay;
    public GameObject[] ObjectsToManage;
    void Start() {
        currentDisplay = GameObject.Find("DisplayImage").GetComponent<DisplayImage>();
    }

    // Update is called once per frame
    void Update()
    {
        ManageObjects();
    }

    private void ManageObjects() {
        int objectsLen = ObjectsToManage.Length;
        for(int i = 0; i < objectsLen; i++) {
            GameObject o = ObjectsToManage[i];
            if(o.name == currentDisplay.GetComponent<SpriteRenderer>().sprite.name) {
                o.SetActive(true);
            }
            else {
                o.SetActive(false);
            }
        }
    }
}
