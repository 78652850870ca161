/*
 * Checks the Customization component's outfit buttons, the outfits it applies from PlayerPrefs
 * when the scene is built, and its panel tweens. Each button saves an index under the first
 * player's key, such as "blue1shirt", and shows the sprite at that index on both players and the
 * team's customize dummy. Dressed compares sprite names through SceneTest's Shown, so a wearer
 * passes when it shows a sprite of the same name.
 */
using UnityEngine;
using Xunit;

/// <summary>The outfit buttons, the saved outfits at start, and the menu panels.</summary>
public class OutfitTests : SceneTest
{
    static Customization Outfits { get { return Get<Customization>("Customization"); } }

    /// <summary>
    /// Every shoe renderer a team's shoe choice has to reach: two per player plus two on the dummy.
    /// </summary>
    static readonly string[] RedShoes = { "red1Shoes1", "red1Shoes2", "red2Shoes1", "red2Shoes2", "REDCustomizeDummyShoes1", "REDCustomizeDummyShoes2" };
    static readonly string[] BlueShoes = { "blue1Shoes1", "blue1Shoes2", "blue2Shoes1", "blue2Shoes2", "BLUECustomizeDummyShoes1", "BLUECustomizeDummyShoes2" };

    static void Dressed(Sprite sprite, params string[] wearers)
    {
        foreach (string wearer in wearers) Assert.Equal(sprite.name, Shown(wearer));
    }

    [Fact]
    public void OutfitButtonsSaveAndDressBothPlayersAndTheDummy()
    {
        // From index 0 the left button wraps to the last shirt. The shirt and its outline use the
        // same index.
        Outfits.blueShirtChangeLeftButton();
        int shirt = Outfits.shirts.Length - 1;
        Assert.Equal(shirt, PlayerPrefs.GetInt("blue1shirt"));
        Dressed(Outfits.shirts[shirt], "blue1Shirt", "blue2Shirt", "BLUECustomizeDummy");
        Dressed(Outfits.shirts_outlines[shirt], "blue1ShirtOutline", "blue2ShirtOutline", "BLUECustomizeDummyShirtOutline");
        Outfits.redShoesChangeRightButton();
        // The right button from 0 gives 1, and the left button brings it back to 0 on all six
        // renderers.
        Assert.Equal(1, PlayerPrefs.GetInt("red1shoes"));
        Dressed(Outfits.shoes[1], RedShoes);
        Outfits.redShoesChangeLeftButton();
        Dressed(Outfits.shoes[0], RedShoes);
        Outfits.blueShoesChangeRightButton();
        Assert.Equal(1, PlayerPrefs.GetInt("blue1shoes"));
        Dressed(Outfits.shoes[1], BlueShoes);
        Outfits.blueShoesChangeLeftButton();
        Dressed(Outfits.shoes[0], BlueShoes);
    }

    [Fact]
    public void OutfitButtonsWrapAtBothEnds()
    {
        int last = Outfits.shoes.Length - 1;
        // Left from 0 gives the last index, and right from the last gives 0. Two lefts on the
        // shirt land at Length − 2.
        Outfits.redShoesChangeLeftButton();
        Assert.Equal(last, PlayerPrefs.GetInt("red1shoes"));
        Outfits.redShoesChangeRightButton();
        Assert.Equal(0, PlayerPrefs.GetInt("red1shoes"));
        Outfits.blueShoesChangeLeftButton();
        Assert.Equal(last, PlayerPrefs.GetInt("blue1shoes"));
        Outfits.blueShoesChangeRightButton();
        Assert.Equal(0, PlayerPrefs.GetInt("blue1shoes"));
        Outfits.blueShirtChangeLeftButton();
        Outfits.blueShirtChangeLeftButton();
        Assert.Equal(Outfits.shirts.Length - 2, PlayerPrefs.GetInt("blue1shirt"));
    }

    [Fact]
    public void SavedOutfitsAreAppliedWhenTheSceneStarts()
    {
        // The scene is cleared and rebuilt so the saved values are read at start, and one step
        // applies them. Keys named for player 1 dress player 2 and the dummy too.
        Host.Clear();
        PlayerPrefs.SetInt("red1hair", 2);
        PlayerPrefs.SetInt("red1shirt", 3);
        PlayerPrefs.SetInt("red1shoes", 1);
        PlayerPrefs.SetInt("blue1hair", 1);
        PlayerPrefs.SetInt("blue1shirt", 4);
        PlayerPrefs.SetInt("blue1shoes", 2);
        GameScene.Build();
        Host.Step();
        Dressed(Outfits.hairs[2], "red1Hair", "red2Hair", "DummyRedHair");
        Dressed(Outfits.hairs_outlines[2], "red1HairOutline", "red2HairOutline", "DummyRedHairOutline");
        Dressed(Outfits.shirts[3], "red1Shirt", "red2Shirt", "REDCustomizeDummy");
        Dressed(Outfits.shirts_outlines[3], "red1ShirtOutline", "red2ShirtOutline", "REDCustomizeDummyShirtOutline");
        Dressed(Outfits.shoes[1], RedShoes);
        Dressed(Outfits.hairs[1], "blue1Hair", "blue2Hair", "DummyBlueHair");
        Dressed(Outfits.hairs_outlines[1], "blue1HairOutline", "blue2HairOutline", "DummyBlueHairOutline");
        Dressed(Outfits.shirts[4], "blue1Shirt", "blue2Shirt", "BLUECustomizeDummy");
        Dressed(Outfits.shirts_outlines[4], "blue1ShirtOutline", "blue2ShirtOutline", "BLUECustomizeDummyShirtOutline");
        Dressed(Outfits.shoes[2], BlueShoes);
    }

    /// <summary>
    /// Coming in sets the menu flag and activates the panel, which settles at local (0, 10, 0)
    /// within 0.4 s. Going out clears the flag at once. At 0.2 s the panel is mid-fade and above
    /// its resting y, and by 0.32 s it is inactive.
    /// </summary>
    [Fact]
    public void PanelsComeInAndGoOutThenHide()
    {
        Outfits.RedCustomPanelIn();
        Assert.True(Main.redCostimizeEnable && Outfits.RedCustomizePanelObj.activeSelf);
        Transform red = GameObject.Find("RedCustomizePanel").transform;
        Host.Run(0.4f);
        Assert.Equal(new Vector3(0f, 10f, 0f), red.localPosition);
        Outfits.RedCustomPanelOut();
        Assert.False(Main.redCostimizeEnable);
        Host.Run(0.2f);
        Assert.InRange(red.GetComponent<TweenAlpha>().value, 0.01f, 0.99f);
        Assert.InRange(red.localPosition.y, 11f, 1199f);
        Host.Run(0.12f);
        Assert.False(Outfits.RedCustomizePanelObj.activeSelf);

        // The blue and match-settings panels run in and out together, and both are hidden 0.32 s
        // after going out.
        Outfits.BlueCustomPanelIn();
        Outfits.MatchSettingsPanelPanelIn();
        Assert.True(Main.blueCostimizeEnable && Main.matchSettingsEnable);
        Assert.True(Outfits.BlueCustomizePanelObj.activeSelf && Outfits.MatchSettingsPanel.activeSelf);
        Host.Run(0.4f);
        Outfits.BlueCustomPanelOut();
        Outfits.MatchSettingsPanelPanelOut();
        Assert.False(Main.blueCostimizeEnable || Main.matchSettingsEnable);
        Host.Run(0.32f);
        Assert.False(Outfits.BlueCustomizePanelObj.activeSelf || Outfits.MatchSettingsPanel.activeSelf);
        Assert.True(Outfits.MatchSettingsPanel.GetComponent<TweenAlpha>().value < 0.5f);
    }
}
