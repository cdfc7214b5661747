using UnityEngine;

/// <summary>
/// A plain MonoBehaviour rather than a StateBase, so the enter and exit hooks do not apply to it.
/// </summary>
public class GameState_GameOver : MonoBehaviour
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
