using UnityEngine;

public class JumpEffectParent : MonoBehaviour
{
    /// <summary>
    /// Assigned from outside; nothing in this class reads it.
    /// </summary>
    public PlayerController player;
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
