/*
 * Each test loads a stage scene, adds one component holder by name, drives it with host commands
 * such as set, stay, enter, exit, click, move and wait, and then checks what is shown, what labels
 * say, the items flags or component state. Play collects the lines the host prints for each
 * command, so some tests assert on those printed lines instead. The Texture helper reads a
 * holder's main texture name, so the texture-changer tests can compare it against expected names.
 */
using UnityEngine;
using Xunit;

public class ComponentTests
{
    /// <summary>
    /// Each case is a board, its word and the gameflag index the right word sets; the first attempt
    /// types the word with a trailing "!", so it differs by one character and must be refused.
    /// </summary>
    [Theory]
    [InlineData("Passward2", "メモリアル", 3)]
    [InlineData("Passward3", "ミッシング", 4)]
    [InlineData("Passward4", "カタルシス", 5)]
    public void APasswordBoardTakesItsWordAndRefusesAnyOther(string board, string word, int flag)
    {
        Play play = new Play("scene Stage_12", "add " + board, "type ward01 " + word + "!", "press PASS");
        Assert.Equal("\n[FFFF00]はずれです", play.Text());
        // A refused word empties the input and puts the placeholder prompt back into passlabel01,
        // and the flag stays false.
        Assert.Equal("", play.host.Get<UIInput>("ward01").value);
        Assert.Equal("タップして入力", play.Text("passlabel01"));
        Assert.False(play.host.items.gameflag[flag]);
        play.Do("type ward01 " + word, "press PASS");
        Assert.Equal("\n[FFFF00]正解です", play.Text());
        Assert.True(play.host.items.gameflag[flag]);
        // The right word also closes the board.
        Assert.False(play.Shown("passbord01"));
    }

    [Fact]
    public void TheWardrobeShowsThePrintOfTheOutfitWorn()
    {
        // Clearing equipitem 0 leaves no outfit worn, so standing in the wardrobe shows no print.
        Play play = new Play("scene Stage_05", "add Wardopen", "press SpeakFalse", "set equipitem 0 false", "stay chara_miko");
        Assert.False(play.Shown("itempic"));
        // Wearing outfit 3 shows the print, sets gameflag 5 and picks the dark_print02 sprite;
        // leaving hides the print again.
        play.Do("set equipitem 3 true", "stay chara_miko");
        Assert.True(play.Shown("itempic") && play.host.items.gameflag[5]);
        Assert.Equal("dark_print02", play.host.Get<UISprite>("picturesprite_item").spriteName);
        play.Do("exit chara_miko");
        Assert.False(play.Shown("itempic"));
    }

    [Fact]
    public void TheSmokeChokesMikoUnlessSheWearsTheNinjaOutfit()
    {
        // With outfit 7 worn, entering the smoke keeps the stick on UIcamera enabled; without it
        // the stick is turned off and the choking line is shown.
        Play play = new Play("scene Stage_07", "press SpeakFalse", "add WarpGameover", "set equipitem 7 true", "enter chara_miko WarpGameover");
        Assert.True(play.host.Get<puniCon>("UIcamera").enabled);
        play.Do("set equipitem 7 false", "enter chara_miko WarpGameover");
        Assert.False(play.host.Get<puniCon>("UIcamera").enabled);
        Assert.Equal("う！…なんか…苦しい\nも…もうダメ…", play.Text());
        // The game-over screen appears within 4.5 seconds while the level is still Stage_07, and
        // stage select follows 7.5 seconds after entering.
        play.Do("wait 4.5");
        Assert.True(play.Shown("gameover"));
        Assert.Equal("Stage_07", play.host.level);
        play.Do("wait 3");
        Assert.Equal("stageselect", play.host.level);
    }

    [Fact]
    public void TheTatamiOpensForTheMikoOutfitAndClosesOnLeaving()
    {
        // Without outfit 1 the door and box02 stand and box01 is hidden; with it the three swap,
        // and leaving swaps them back.
        Play play = new Play("scene Stage_12", "add Tatamiopen", "stay chara_miko");
        Assert.True(play.Shown("door") && play.Shown("box02") && !play.Shown("box01"));
        play.Do("set equipitem 1 true", "stay chara_miko");
        Assert.True(!play.Shown("door") && !play.Shown("box02") && play.Shown("box01"));
        play.Do("exit chara_miko");
        Assert.True(play.Shown("door") && play.Shown("box02") && !play.Shown("box01"));
    }

    [Fact]
    public void TheShineFollowsOnlyItsCharacter()
    {
        // Only chara toggles the shine: someone entering or leaving changes nothing.
        Play play = new Play("scene Stage_12", "add Shine_on", "enter someone");
        Assert.False(play.Shown("shine"));
        play.Do("enter chara");
        Assert.True(play.Shown("shine"));
        play.Do("exit someone");
        Assert.True(play.Shown("shine"));
        play.Do("exit chara");
        Assert.False(play.Shown("shine"));
    }

    [Fact]
    public void TheWornOutfitPicksThePlayerTextureAndTheHighestWins()
    {
        // Outfits are put on one after another and never taken off, so step k has outfits 0 to k
        // all worn and the highest index decides, e.g. with 0 and 1 worn the texture is
        // playerTexture5, not playerTexture3.
        Play play = new Play("scene Stage_12", "add Texchange");
        string[] textures = { "playerTexture3", "playerTexture5", "playerTexture4", "playerTexture1", "playerTexture2" };
        for (int outfit = 0; outfit < textures.Length; outfit++)
        {
            // The short wait lets the changer update before the texture is read.
            play.Do("set equipitem " + outfit + " true", "wait 0.02");
            Assert.Equal(textures[outfit], Texture(play, "Texchange"));
        }
    }

    [Fact]
    public void TheOtherTextureChangersFollowTheirFlags()
    {
        Play play = new Play("scene Stage_12", "add Texchange_06a", "add Texchange_07", "add Texchange_mir");
        Assert.Equal("playerTexture1", Texture(play, "Texchange_mir"));
        // Flags likewise stay set, so with flags 0 to k set Texchange_06a shows
        // playerTexture(k+1), e.g. flags 0 to 2 give playerTexture3.
        for (int flag = 0; flag < 5; flag++)
        {
            play.Do("set gameflag " + flag + " true", "wait 0.02");
            Assert.Equal("playerTexture" + (flag + 1), Texture(play, "Texchange_06a"));
        }
        // Texchange_07 holds no Renderer until gameflag 5 is set; after that its texture reads
        // playerTexture.
        Assert.Null(play.host.Find("Texchange_07").GetComponent<Renderer>());
        play.Do("set gameflag 5 true", "wait 0.02");
        Assert.Equal("playerTexture", Texture(play, "Texchange_07"));
    }

    [Fact]
    public void TheBoyishOutfitLetsTheBodySlide()
    {
        Play play = new Play("scene Stage_08", "add Rididbody_on");
        RigidbodyConstraints all = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ
            | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
        Assert.Equal(all, play.host.Get<Rigidbody>("Rididbody_on").constraints);
        play.Do("set equipitem 8 true", "wait 0.02");
        // Outfit 8 frees only the X and Z positions; Y and all three rotations stay frozen.
        Assert.Equal(all & ~RigidbodyConstraints.FreezePositionX & ~RigidbodyConstraints.FreezePositionZ, play.host.Get<Rigidbody>("Rididbody_on").constraints);
    }

    [Fact]
    public void TheCamerasFollowTheirPointAtTheirOffsets()
    {
        // With chaPnt at (10, 0, 20) the expected positions mean offsets of (0, 3.5, -6.7) for
        // CharaCamera and (-4.2, 1.7, -6) for CharaCamera1; Vector3.ToString rounds to one
        // decimal.
        Play play = new Play("scene Stage_12", "add CharaCamera", "add CharaCamera1", "move chaPnt 10 0 20", "wait 0.02");
        Assert.Equal("(10, 3.5, 13.3)", play.host.Find("CharaCamera").transform.position.ToString());
        Assert.Equal("(5.8, 1.7, 14)", play.host.Find("CharaCamera1").transform.position.ToString());
    }

    [Fact]
    public void ATapLeavesAShortLivedEffectWhereItLands()
    {
        Play play = new Play("scene Stage_12", "add TAP", "move TAP 3 4 0");
        // The clone is made at the TAP holder's position; it is still shown after 0.38 seconds and
        // gone after 0.42, so its life ends between the two.
        Assert.Contains("  objEF(Clone) made at (3, 4, 0)", play.Do("click"));
        play.Do("wait 0.38");
        Assert.True(play.Shown("objEF(Clone)"));
        play.Do("wait 0.04");
        Assert.Null(play.host.Find("objEF(Clone)"));
    }

    [Fact]
    public void TheMusicBoxFollowsTheSoundSetting()
    {
        Play play = new Play("scene Stage_12");
        Assert.Contains("  BGMBOX plays", play.Do("add BGMBOX"));
        Assert.True(play.Shown("BGMBOX"));
        // The sound setting is switched off in stage select and outlasts the scene loads that
        // follow, so a music box added on Stage_05 stops, hides and mutes, printed in exactly that
        // order.
        play.Do("scene stageselect", "press SoundONOFF", "scene Stage_05");
        Assert.Equal(new[] { "> add BGMBOX", "  BGMBOX stops", "  BGMBOX hidden", "  BGMBOX muted" }, play.Do("add BGMBOX"));
        // The music box has its own source: the stage's sound effects still sound.
        Assert.Contains("  audioSource plays BGM[0]", play.Do("press SpeakFalse", "click chara_taromaru"));
    }

    /// <summary>
    /// Reads the name of the main texture on the holder's Renderer material.
    /// </summary>
    static string Texture(Play play, string holder)
    {
        return play.host.Get<Renderer>(holder).material.mainTexture.name;
    }
}
