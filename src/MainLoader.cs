using UnityEngine;

/// <summary>
/// Declares no behaviour of its own. It only marks an object on the main screen.
/// </summary>
public class MainLoader : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
