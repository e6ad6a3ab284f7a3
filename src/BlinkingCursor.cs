/*
 * Toggles a trailing underscore on cursorChar every half second, appending it on one tick and
 * removing the last character on the next, so text that shows cursorChar blinks.
 */
using UnityEngine;

public class BlinkingCursor : MonoBehaviour
{
    private float m_TimeStamp;
    private bool cursor;
    public string cursorChar = string.Empty;

    void Update()
    {
        if (Time.time - m_TimeStamp >= 0.5f)
        {
            m_TimeStamp = Time.time;
            if (!cursor)
            {
                cursor = true;
                cursorChar += '_';
            } else
            {
                cursor = false;
                // The length check keeps Substring from being called with a length of -1 on an
                // empty string.
                if (cursorChar.Length != 0) { cursorChar = cursorChar.Substring(0, cursorChar.Length - 1); }
            }
        }
    }
}
