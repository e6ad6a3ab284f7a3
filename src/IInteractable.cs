/*
 * Contract for objects that react to a player interaction on the current display.
 */
using UnityEngine;

public interface IInteractable
{
    void Interact(DisplayImage currentDisplay);
}
