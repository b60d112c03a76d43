using UnityEngine;

/// <summary>
/// Kept across scenes as a single copy so CallDobber runs only once per session.
/// </summary>
public class CallDobber : MonoBehaviour
{
    private static CallDobber _Instances;

    private void Awake()
    {
        // A duplicate from reloading the scene is destroyed before Start, so AdManagero.CallDobber
        // is not called again.
        if (_Instances != null)
        {
            Destroy(gameObject);
            return;
        }
        _Instances = this;
        DontDestroyOnLoad(gameObject);// 切换场景不销毁这个对象使下次进入场景后能继续处理
    }

    // Start is called before the first frame update
    void Start()
    {
        AdManagero.instance.CallDobber();
    }
}
