/*
 * Component holding only a public PlayerCar reference, with no behaviour.
 */
using UnityEngine;
using System.Xml.Serialization;

public class PlayerCarViewer : MonoBehaviour {
    public PlayerCar playerCar;
}
