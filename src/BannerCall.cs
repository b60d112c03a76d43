using UnityEngine;

public class BannerCall : MonoBehaviour
{
    private float t1;
    private float t2;
    // Start is called before the first frame update
    void Start()
    {
        // Delayed 0.3 s so AdManagero.Awake has set the instance first.
        Invoke("callBanner",0.3f);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void callBanner()
    {
        AdManagero.instance.Banner(AdManagero.BANNER_AD_POSTION);
    }
}
