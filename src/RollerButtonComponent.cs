/*
 * Keeps a Roller reference and an input flag; its press, drag and release handlers run no code.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RollerButtonComponent : MonoBehaviour
{
    public Roller roller;
    public bool isInputValid;
    public void Pressed()
    {
    }

    public void Dragged(Vector2 touchDelta)
    {
    }

    public void Released()
    {
    }
}
