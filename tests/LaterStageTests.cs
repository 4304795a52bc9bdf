/*
 * Each class plays one stage scene through its puzzle from a fresh Play: clicks on objects,
 * presses on dialog buttons and timed waits, then checks of the gameflag, equipitem and item
 * arrays, of what is shown, of the StageSaveFlag statics and of the loaded level. press SpeakFalse
 * comes before most clicks. A stage counts as cleared through Play.Cleared, which asserts the
 * given flag equals 1 and that stage select is loaded. Stage10aTests share helpers that press
 * through the opening dialog to the accusation menus, so each of its tests starts from the same
 * point.
 */
using System.Linq;
using System.Net;
using Xunit;

public class Stage06aTests
{
    [Fact]
    public void DesksPickExactlyOneFlagAndOneOutfitAndTheNoDeskResets()
    {
        // Two desks are clicked, yet only gameflag 4 ends true: each desk click leaves a single
        // flag set, the last one's. The whole six-element array is compared.
        Play play = new Play("scene Stage_06a", "press SpeakFalse", "click desk02_cls", "click desk04_cls");
        Assert.Equal(new[] { false, false, false, false, true, false }, play.host.items.gameflag);
        play.Do("click desk07_cls", "click desk09_cls");
        // The outfit desks behave alike on equipitem; only its first six entries are compared.
        Assert.Equal(new[] { false, false, false, false, true, false }, play.host.items.equipitem.Take(6));
        // The no desk puts both arrays back to index 0 alone.
        play.Do("click desk_no_cls");
        Assert.Equal(new[] { true, false, false, false, false, false }, play.host.items.gameflag);
        Assert.Equal(new[] { true, false, false, false, false, false }, play.host.items.equipitem.Take(6));
    }

    [Fact]
    public void TheHintThenTheRightDesksAndTheLockerEndTheStage()
    {
        // Entering with chara_runaru and waiting 1.1 seconds brings up the hint line about the
        // desks.
        Play play = new Play("scene Stage_06a", "press SpeakFalse", "enter chara_runaru", "wait 1.1");
        Assert.Contains("机に妙な違和感", play.Text());
        play.Do("press SpeakFalse", "click chara_miko");
        Assert.Contains("ラブレター", play.Text());
        // desk03 and desk10 together change miko's answer.
        play.Do("press SpeakFalse", "click desk03_cls", "click desk10_cls", "click chara_miko");
        Assert.Contains("私の服が勝手に", play.Text());
        play.Do("press SpeakFalse", "click obj_locker");
        // The ending dialog appears one short wait after the locker click, not at once.
        Assert.False(play.Shown("speak_end"));
        play.Do("wait 0.02");
        Assert.True(play.Shown("speak_end"));
        play.Do("press END", "wait 2");
        play.Cleared(StageSaveFlag.stage06Aend);
    }
}

public class Stage07Tests
{
    [Fact]
    public void TheBoxGivesTheNinjaOutfitAndTakesItBack()
    {
        // With outfit 7 worn and outfit 0 off, the second box click takes item 6, the gate,
        // locker3 and outfit 7 back and puts outfit 0 on again.
        Play play = new Play("scene Stage_07", "press SpeakFalse", "click obj_box");
        Assert.True(play.host.items.item[6] && play.Shown("gate") && play.Shown("locker3"));
        play.Do("press SpeakFalse", "set equipitem 0 false", "set equipitem 7 true", "click obj_box");
        Assert.False(play.host.items.item[6] || play.Shown("gate") || play.Shown("locker3") || play.host.items.equipitem[7]);
        Assert.True(play.host.items.equipitem[0]);
    }

    [Fact]
    public void TheTvPullsAndPutsBackTheCassette()
    {
        // tv01 toggles: the first click sets gameflag 1 and shows locker2; the second clears both
        // and brings famicom and locker back.
        Play play = new Play("scene Stage_07", "press SpeakFalse", "click tv01");
        Assert.True(play.host.items.gameflag[1] && play.Shown("locker2"));
        play.Do("press SpeakFalse", "click tv01");
        Assert.False(play.host.items.gameflag[1] || play.Shown("locker2"));
        Assert.True(play.Shown("famicom") && play.Shown("locker"));
    }

    [Fact]
    public void TheMikoOutfitClearsTheSmoke()
    {
        // Outfit 1 worn together with outfit 0 only gets a line; only with outfit 0 off are poison
        // and poster hidden.
        Play play = new Play("scene Stage_07", "press SpeakFalse", "set equipitem 1 true", "click poster02");
        Assert.Contains("アレ", play.Text());
        play.Do("press SpeakFalse", "set equipitem 0 false", "click poster02");
        Assert.Equal("あっ…煙が消えた", play.Text());
        Assert.False(play.Shown("poison") || play.Shown("poster"));
    }

    [Fact]
    public void TheGymOutfitOpensTheMirrorDoor()
    {
        // The mirror door follows the same rule for outfit 2: it opens only once outfit 0 is off.
        Play play = new Play("scene Stage_07", "press SpeakFalse", "set equipitem 2 true", "click door_mirror");
        Assert.Contains("木製のドア", play.Text());
        play.Do("press SpeakFalse", "set equipitem 0 false", "click door_mirror");
        Assert.Equal("やったわ！\nほらほらっ…", play.Text());
        Assert.False(play.Shown("door2"));
        // Half a second on the player stands at (75, 0, 10); 4.1 seconds more, 4.6 in all, give
        // back the stick and hide clickstop.
        play.Do("wait 0.5");
        Assert.Equal("(75, 0, 10)", play.host.Find("mainchara").transform.position.ToString());
        play.Do("wait 4.1");
        Assert.True(play.Stick && !play.Shown("clickstop"));
    }

    [Fact]
    public void TheGymOutfitBreaksTheMirrorForTheOtherEnding()
    {
        // Breaking the mirror sets gameflag 5 later than 3.9 seconds but by 5.5, together with the
        // second ending dialog.
        Play play = new Play("scene Stage_07", "press SpeakFalse", "set equipitem 0 false", "set equipitem 2 true", "click mir_col2", "wait 3.9");
        Assert.False(play.host.items.gameflag[5]);
        play.Do("wait 1.6");
        Assert.True(play.host.items.gameflag[5] && play.Shown("speak_end2"));
        // This ending saves stage07end but leaves stage08 at 0.
        play.Do("press END2", "wait 2");
        Assert.Equal(1, StageSaveFlag.stage07end);
        Assert.Equal(0, StageSaveFlag.stage08);
        Assert.Equal("stageselect", play.host.level);
    }

    [Fact]
    public void TheExitClearsOrWithTheCassettePulledTakesTheHiddenRoute()
    {
        // Without the cassette pulled, entering the exit clears after the wait: stage08 is set,
        // stage08A not.
        Play play = new Play("scene Stage_07", "press SpeakFalse", "enter chara_miko", "wait 2");
        Assert.Equal(new[] { 1, 0 }, new[] { StageSaveFlag.stage08, StageSaveFlag.stage08A });
        Assert.Equal("stageselect", play.host.level);
        // stage08 is reset so the second run starts from the same progress; with the cassette
        // pulled by tv01 the exit shows the ending with anotheropen, which sets both flags.
        play.Do("flag stage08 0", "scene Stage_07", "press SpeakFalse", "click tv01", "press SpeakFalse", "enter chara_miko");
        Assert.True(play.Shown("speak_end") && play.Shown("anotheropen"));
        play.Do("press END", "wait 2");
        Assert.Equal(new[] { 1, 1 }, new[] { StageSaveFlag.stage08, StageSaveFlag.stage08A });
        Assert.Equal("stageselect", play.host.level);
    }
}

public class Stage08Tests
{
    [Fact]
    public void TheCassetteOpensTheLastDoorAndTheExitClears()
    {
        Play play = new Play("scene Stage_08", "press SpeakFalse", "click obj_box");
        Assert.True(play.host.items.item[7]);
        // Until software02 sets gameflag 0 the tv only gives the hint line.
        play.Do("press SpeakFalse", "click tv01");
        Assert.Contains("違和感", play.Text());
        play.Do("press SpeakFalse", "click software02");
        Assert.True(play.host.items.gameflag[0]);
        play.Do("press SpeakFalse", "click tv01");
        // The tv dialog takes seven speaknext presses; gameflag 1 and locker2 come only with the
        // seventh.
        play.Do(Play.Times(6, "press speaknext"));
        Assert.False(play.host.items.gameflag[1]);
        play.Do("press speaknext");
        Assert.True(play.host.items.gameflag[1] && play.Shown("locker2"));
        Assert.False(play.Shown("door"));
        play.Do("press SpeakFalse", "enter chara_miko", "wait 2");
        play.Cleared(StageSaveFlag.stage09);
    }

    [Fact]
    public void CharactersAnswerPerOutfit()
    {
        // The default outfit's answer is kept to compare with outfit 8's.
        Play play = new Play("scene Stage_08", "press SpeakFalse", "click chara_runaru");
        string uniform = play.Text();
        play.Do("press SpeakFalse", "set equipitem 0 false", "set equipitem 8 true", "click chara_runaru");
        Assert.Contains("ナイト", play.Text());
        Assert.NotEqual(uniform, play.Text());
    }
}

public class Stage08aTests
{
    [Fact]
    public void WinningTheDebateWritesOnTheBoardAndClears()
    {
        Play play = new Play("scene Stage_08a", "press SpeakFalse", "click chara_homare");
        // Twelve speaknext presses bring up face_col, and ten speaknext2 presses after it win,
        // setting the gameflag 1 that the board needs.
        play.Do(Play.Times(12, "press speaknext"));
        Assert.True(play.Shown("face_col"));
        play.Do(Play.Times(10, "press speaknext2"));
        Assert.True(play.host.items.gameflag[1]);
        play.Do("press SpeakFalse", "click bord_stu");
        Assert.True(play.Shown("speak_end"));
        play.Do("press END", "wait 2");
        play.Cleared(StageSaveFlag.stage08Aend);
    }

    [Fact]
    public void LosingTheDebateLetsItStartAgain()
    {
        Play play = new Play("scene Stage_08a", "press SpeakFalse", "click chara_homare");
        // Keeping to speaknext past the twelve presses loses the debate: gameflag 1 stays false,
        // the board stays blank and talking again starts the debate over.
        play.Do(Play.Times(16, "press speaknext"));
        Assert.Contains("頭どついたろか", play.Text());
        Assert.False(play.host.items.gameflag[1]);
        play.Do("press SpeakFalse", "click bord_stu");
        Assert.Contains("真っ白なホワイトボード", play.Text());
        play.Do("press SpeakFalse", "click chara_homare");
        Assert.Equal("来たかね…", play.Text());
    }
}

public class Stage10aTests
{
    /// <summary>
    /// Eighteen speaknext presses reach the first accusation menu, select05.
    /// </summary>
    static Play ToTheFirstAccusation()
    {
        Play play = new Play("scene Stage_10a");
        play.Do(Play.Times(18, "press speaknext"));
        Assert.True(play.Shown("select05"));
        return play;
    }

    /// <summary>
    /// From select05 the route is the runaru choice, 17 speak_runaru, 7 speaknext2 up to select02
    /// and 10 speaknext3 up to select06.
    /// </summary>
    static Play ToTheFinalAccusation()
    {
        Play play = ToTheFirstAccusation();
        play.Do("press select_runaru");
        play.Do(Play.Times(17, "press speak_runaru"));
        play.Do(Play.Times(7, "press speaknext2"));
        Assert.True(play.Shown("select02"));
        play.Do(Play.Times(10, "press speaknext3"));
        Assert.True(play.Shown("select06"));
        return play;
    }

    [Fact]
    public void AWrongCulpritEndsTheGame()
    {
        Play play = ToTheFirstAccusation();
        play.Do("press select_taro");
        Assert.True(play.Shown("sel_taro"));
        // Seven lines after choosing taro lead into the game-over fade.
        play.Do(Play.Times(7, "press speak_taro"));
        EndsTheGame(play, "0.8", "2");
    }

    [Fact]
    public void TheRightCulpritsClearWithEveryLineShownOnce()
    {
        Play play = ToTheFinalAccusation();
        play.Do("press select_miko");
        // Each of the 24 presses is read right after it, so lines[11] is the twelfth; Distinct
        // proves no line repeats.
        string[] lines = Enumerable.Range(0, 24).Select(i => { play.Do("press speak_miko"); return play.Text(); }).ToArray();
        Assert.Equal(24, lines.Distinct().Count());
        Assert.StartsWith("[ffff00]タロウマル\n[ffffff]「ああ…うん", lines[11]);
        Assert.StartsWith("[ffff00]ミコ\n[ffffff]「それでもってゲームを起動", lines[12]);
        Assert.StartsWith("[ffff00]謎の電子音声", lines[23]);
        // The clear flag stays 0 through all 24 lines; the 25th press sets it within 0.6 seconds,
        // and stage select follows 2 seconds in all.
        Assert.Equal(0, StageSaveFlag.stage10Aend);
        play.Do("press speak_miko", "wait 0.6");
        Assert.True(play.Shown("stageclear"));
        Assert.Equal(1, StageSaveFlag.stage10Aend);
        play.Do("wait 1.4");
        Assert.Equal("stageselect", play.host.level);
    }

    [Fact]
    public void AWrongClueOrAWrongFinalAnswerEndsTheGameAndNoClosesAConfirmation()
    {
        Play play = ToTheFirstAccusation();
        // Five presses of the gameover button end the game on the same timing as a wrong culprit.
        play.Do(Play.Times(5, "press gameover"));
        EndsTheGame(play, "0.8", "2");
        play = ToTheFinalAccusation();
        play.Do("press select_runaru2");
        Assert.True(play.Shown("sel_runaru2"));
        // NO closes the final confirmation, yet the speak_runaru2 lines still end the game, on the
        // shorter timings of 0.6 and 1.4 seconds.
        play.Do("press NO");
        Assert.False(play.Shown("sel_runaru2"));
        play.Do(Play.Times(6, "press speak_runaru2"));
        EndsTheGame(play, "0.6", "1.4");
    }

    // The wrong answer's last line fades to the game-over screen, then to stage select, no clear.
    static void EndsTheGame(Play play, string untilGameOver, string untilStageSelect)
    {
        // The waits add up: the stage-select check comes untilGameOver plus untilStageSelect
        // seconds after the last line.
        play.Do("wait " + untilGameOver);
        Assert.True(play.Shown("gameend"));
        play.Do("wait " + untilStageSelect);
        Assert.Equal("stageselect", play.host.level);
        Assert.Equal(0, StageSaveFlag.stage10Aend);
    }

    [Fact]
    public void SharesTheStageText()
    {
        Play play = new Play("scene Stage_10a");
        // One printed line must end with the share text in URL-encoded form.
        Assert.Contains(play.Do("press TWT"), said => said.EndsWith(WebUtility.UrlEncode("現在１０面アナザー攻略中！ コスプレ系脱出ゲーム「れげぶ！」")));
    }
}
