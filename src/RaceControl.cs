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

    static RaceControl instance;

    // Made on first use when no race set one, so a menu car reads a race that is Waiting.
    public static RaceControl Instance
    {
        get
        {
            if (!instance)
                instance = new GameObject("RaceControl").AddComponent<RaceControl>();
            return instance;
        }
    }

    public State state;
    public RacePlayer player;

    private void Awake()
    {
        instance = this;
    }
}
