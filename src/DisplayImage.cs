using UnityEngine;

/// <summary>
/// The room's main view: which of the four walls is up, and whether it shows a wall, a close-up
/// view or a drawer.
/// </summary>
public class DisplayImage : MonoBehaviour
{
    public enum State { NORMAL, VIEW, DRAWER }
    public State currentState;
    public bool lightsOff;
    private int currentWall;

    public int CurrentWall
    {
        get
        {
            return currentWall;
        }
        set
        {
            // The walls go round: past 4 gives 1 and below 1 gives 4.
            if (value > 4) currentWall = 1;
            else if (value < 1) currentWall = 4;
            else currentWall = value;
            string path = "Sprites/wall";
            if (lightsOff) path = "Sprites/LightsOff/LoWall";
            GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>(path + currentWall.ToString());
        }
    }

    void Start()
    {
        currentState = State.NORMAL;
        CurrentWall = 1;
    }
}
