using UnityEngine;

/// <summary>
/// The lock over an item that a reward ad unlocks (AdVideo 3).
/// </summary>
public class AdLocks : MonoBehaviour
{
    public static AdLocks instances;
    private void Awake()
    {
        instances = this;
    }
    public void AdLockReward()
    {
        gameObject.SetActive(false);
    }
}
