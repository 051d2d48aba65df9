/*
 * Component holding only a public GameData reference, with no behaviour.
 */
using UnityEngine;

public class GameDataViewer : MonoBehaviour {
    public GameData data;
}
