using UnityEngine;

public class desthis : MonoBehaviour
{
    /// <summary>
    /// Called by an animation event to remove one-shot effects.
    /// </summary>
    void des()
    {
        Destroy(gameObject);
    }
}
