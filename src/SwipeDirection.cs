/*
 * The four swipe directions, numbered 0 to 3 in declared order.
 */
using UnityEngine;

public enum SwipeDirection
{
    Up,
    Left,
    Right,
    Down
}
