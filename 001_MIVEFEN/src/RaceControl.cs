using UnityEngine;

public class RaceControl : MonoBehaviour
{
    public enum State
    {
        Waiting,
        Countdown,
        Started,
        Finished
    }

    public static RaceControl Instance { get; private set; }

    public State state;
    public RacePlayer player;

    private void Awake()
    {
        Instance = this;
    }
}
