/*
 * A serializable holder for the racing player's car component.
 */
using System;
using UnityEngine;

[Serializable]
public class RacePlayer
{
    public Component car;
}
