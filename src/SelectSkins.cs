/*
 * Applies the skin sprite matching the scroll panel's current page index to the player material's
 * main texture.
 */
using UnityEngine;

public class SelectSkins : MonoBehaviour
{
    public static SelectSkins Instances;
    public Material playerMat;
    public Sprite[] skin;
    private void Awake()
    {
        Instances = this;
    }
    public void SetSkin()
    {
        int index = ScrollPanels.Instances.pageIndex;
        playerMat.mainTexture = skin[index].texture;
    }

}
