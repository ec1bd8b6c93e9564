/*
 * Declares an empty Pickup class and the ItemType enum.
 */
using UnityEngine;

internal class Pickup
{
    public Pickup()
    {
    }
}

public enum ItemType
{
    None,
    /// <summary>
    /// Nothing shares None's value 0, so both compare equal.
    /// </summary>
    Nothing = None,
    Train,
    SlantTrain,
    Barigade,

}
