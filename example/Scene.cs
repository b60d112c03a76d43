/*
 * Builds the scene in code on each load: a named GameObject per script, plus the panels, Text
 * objects, material and sprites that the scripts' public fields need. The names matter, because
 * Program, the tests and SendMessage find objects by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code: one object for each script, the skins blank placeholders.
/// </summary>
public static class Scene
{
    public static void Build()
    {
        new GameObject("物体名字").AddComponent<AdManagero>();
        new GameObject("BannerCall").AddComponent<BannerCall>();
        new GameObject("CallDobber").AddComponent<CallDobber>();

        // The fields are set after AddComponent, so after Awake but before Start, which runs in
        // the next frame; Start's Score setter writes to scoreText.
        GameManager game = new GameObject("GameManager").AddComponent<GameManager>();
        game.startPanel = new GameObject("StartPanel");
        game.gameOverPanel = new GameObject("GameOverPanel");
        game.notCoinPanel = new GameObject("NotEnoughStarsPanel");
        game.scoreText = new GameObject("Stars").AddComponent<Text>();

        new GameObject("ShopManager").AddComponent<ShopManager>().moneyText = new GameObject("Money").AddComponent<Text>();

        // ScrollRect is added first, so it is already on the object when ScrollPanels' Awake runs,
        // since AddComponent calls Awake at once.
        GameObject panels = new GameObject("SkinPanels");
        panels.AddComponent<ScrollRect>();
        panels.AddComponent<ScrollPanels>();

        SelectSkins skins = new GameObject("SelectSkins").AddComponent<SelectSkins>();
        skins.playerMat = new Material { name = "PlayerMat" };
        // There are five sprites, skin0 to skin4, and each holds a texture of the same name, which
        // is the name the material prints when a skin is applied.
        skins.skin = Enumerable.Range(0, 5)
            .Select(i => new Sprite { name = "skin" + i, texture = new Texture2D { name = "skin" + i } })
            .ToArray();

        new GameObject("AdLock").AddComponent<AdLocks>();
    }
}
