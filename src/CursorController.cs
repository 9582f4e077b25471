/*
 * Applies the inspector's cursorVisible setting to the system cursor once, on Awake.
 */
using UnityEngine;

public class CursorController : MonoBehaviour
{
    public bool cursorVisible;

    private void Awake()
    {
        Cursor.visible = cursorVisible;
    }
}
