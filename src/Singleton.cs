using UnityEngine;

/// <summary>
/// The scene's component of type T, reached as Singleton&lt;T&gt;.Instance; the last to wake registers
/// itself, as in AdManagero.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    private static T _instance;
    public static T Instance => _instance;

    protected virtual void Awake()
    {
        _instance = (T)this;
    }
}
