using UnityEngine;

// Created by EscapeButtonHandler on its first Register.
public class EscapeButtonListener : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            EscapeButtonHandler.HandleEscape();
    }
}
