/*
 * Plays stage scenes through the Play harness. It covers the controls that several stages share
 * and the puzzle chains of individual stages. Tests mix player commands (press, click, enter,
 * stay, exit, wait) with set and add commands, which put state in place directly, such as which
 * equipitem slot is on. Results are read from play.host.items, from object visibility and sprite
 * names, and from StageSaveFlag.
 */
using System.Linq;
using System.Net;
using UnityEngine;
using Xunit;

public class CommonStageTests
{
    [Theory]
    [InlineData("Stage_01", "window01", "窓から出られるかも", "１面")]
    [InlineData("Stage_04", "paper_pas", "廊下を走るな", "４面")]
    [InlineData("Stage_04a", "book03", "部員名簿ですね", "４面アナザー")]
    [InlineData("Stage_05", "teacherdesk_cls", "教卓ね", "５面")]
    [InlineData("Stage_06a", "chara_taromaru", "手紙をもらったんだけど", "６面アナザー")]
    [InlineData("Stage_07", "paper_1", "毒の煙", "７面")]
    [InlineData("Stage_08", "window01", "窓から出られるかも", "８面")]
    [InlineData("Stage_08a", "obj_kyatatu", "脚立やな", "８面アナザー")]
    public void ExamineGiveUpShareAndAnEmptyClick(string scene, string thing, string line, string stage)
    {
        Play play = new Play("scene " + scene);
        // A stage opens with its intro dialog up, and while clickstop is shown Stick is false.
        Assert.True(play.Shown("clickstop") && play.Shown("speak"));
        Assert.False(play.Stick);
        play.Do("press SpeakFalse", "click " + thing);
        Assert.Contains(line, play.Text());
        // Examining an object opens a dialog, so clickstop returns and Stick stays false until the
        // dialog is closed.
        Assert.True(play.Shown("clickstop"));
        Assert.False(play.Stick);
        play.Do("press SpeakFalse");
        Assert.False(play.Shown("clickstop") || play.Shown("speak"));
        Assert.True(play.Stick);
        // An empty click returns only its echo, so no dialog or other effect follows.
        Assert.Equal(new[] { "> click" }, play.Do("click"));
        play.Do("press GiveupSel");
        Assert.True(play.Shown("giveup") && play.Shown("clickstop"));
        play.Do("press GiveupNG");
        // Declining give-up hides both the prompt and clickstop, which returns control (Stick
        // true).
        Assert.False(play.Shown("giveup") || play.Shown("clickstop"));
        Assert.True(play.Stick);
        // The share text names the stage in play; for Stage_04a, the row's stage value is inserted
        // after the fixed prefix before the game title and encoding.
        string share = "text=" + WebUtility.UrlEncode("現在" + stage + "攻略中！ コスプレ系脱出ゲーム「れげぶ！」");
        Assert.Contains(play.Do("press TWT"), said => said.StartsWith("  opens http://twitter.com/share?url=") && said.EndsWith(share));
        // The flags are snapshotted before giving up; equality afterwards shows that giving up
        // loads stageselect without writing any save flag.
        string flags = Play.Flags();
        play.Do("press GiveupSel", "press GiveupOK");
        Assert.Equal("stageselect", play.host.level);
        Assert.Equal(flags, Play.Flags());
    }
}

public class Stage01Tests
{
    [Fact]
    public void TheTutorialFramesLeadToPlay()
    {
        Play play = new Play("scene Stage_01");
        Assert.True(play.Shown("flame_tuto1"));
        play.Do("press TUTO1");
        // Each tutorial button sets the memo picture and moves one frame on; after TUTO2 the
        // ordinary flame frame is shown.
        Assert.Equal("tutorial_01", play.host.Get<UISprite>("picturesprite_memo").spriteName);
        Assert.True(play.Shown("flame_tuto2") && !play.Shown("flame_tuto1"));
        play.Do("press TUTO2");
        Assert.Equal("tutorial_02", play.host.Get<UISprite>("picturesprite_memo").spriteName);
        Assert.True(play.Shown("flame") && !play.Shown("flame_tuto2"));
        play.Do("press SpeakFalse");
        Assert.True(play.Stick);
    }

    [Fact]
    public void TheBoxGivesTheOutfitOnce()
    {
        Play play = new Play("scene Stage_01", "press SpeakFalse", "click obj_box");
        Assert.Contains("巫女服を手に入れた！", play.Text());
        Assert.True(play.host.items.item[0]);
        play.Do("press SpeakFalse");
        // A second click on the box returns only its echo and opens no dialog, so the outfit is
        // given once.
        Assert.Equal(new[] { "> click obj_box" }, play.Do("click obj_box"));
        Assert.False(play.Shown("clickstop"));
    }

    [Fact]
    public void RunaruPointsToTheBoxThenToTaromaru()
    {
        Play play = new Play("scene Stage_01", "press SpeakFalse", "click chara_runaru");
        Assert.Contains("段ボールの中", play.Text());
        // Runaru's hint changes once the box has been opened.
        play.Do("press SpeakFalse", "click obj_box", "press SpeakFalse", "click chara_runaru");
        Assert.Contains("タロウマル君", play.Text());
    }

    [Fact]
    public void FourTalksWithTaromaruInTheUniformOpenTheHiddenStage()
    {
        Play play = new Play("scene Stage_01", "press SpeakFalse");
        for (int talk = 0; talk < 3; talk++)
        {
            play.Do("click chara_taromaru", "press SpeakFalse");
            // After talk n, gameflag holds six entries with only index n true; for example, after
            // the second talk it is false, true, false, false, false, false, so each talk clears
            // the previous flag.
            Assert.Equal(Enumerable.Range(0, 6).Select(i => i == talk), play.host.items.gameflag);
        }
        Assert.Equal(0, StageSaveFlag.stage02A);
        play.Do("click chara_taromaru");
        Assert.True(play.host.items.gameflag[3]);
        // The fourth talk sets stage02A and shows anotheropen, which is gone after 3 seconds.
        Assert.Equal(1, StageSaveFlag.stage02A);
        Assert.True(play.Shown("anotheropen"));
        play.Do("wait 3");
        Assert.False(play.Shown("anotheropen"));
    }
}

public class Stage04Tests
{
    [Fact]
    public void TheChainOfTalksOpensTheWindowAndClears()
    {
        Play play = new Play("scene Stage_04", "press SpeakFalse", "click chara_taromaru");
        play.Do(Play.Times(9, "press speaknext"));
        Assert.True(play.host.items.gameflag[0]);
        // Moving equipment from slot 0 to slot 1 before talking to Homare opens her chain of
        // lines.
        play.Do("press SpeakFalse", "set equipitem 0 false", "set equipitem 1 true", "click chara_homare");
        play.Do(Play.Times(9, "press speaknext2"));
        // The asserts follow a 0.5 second wait, so they see effects that land after the last
        // press.
        play.Do("wait 0.5");
        Assert.True(play.host.items.item[3] && play.host.items.gameflag[1]);
        // Position is compared through Vector3.ToString, which shows one decimal per axis.
        Assert.Equal("(58.7, 0, 2.1)", play.host.Find("chara_homare").transform.position.ToString());
        play.Do("press SpeakFalse", "click window_pas");
        Assert.True(play.host.items.gameflag[2]);
        play.Do("press SpeakFalse", "click obj_kyatatu");
        play.Do(Play.Times(5, "press speaknext4"));
        play.Do("wait 0.5");
        Assert.True(play.host.items.gameflag[3]);
        // After the stepladder talk, chara_homare2 takes the place of chara_homare.
        Assert.True(play.Shown("chara_homare2") && !play.Shown("chara_homare"));
        play.Do("press SpeakFalse", "click obj_kyatatu2");
        play.Do(Play.Times(5, "press speaknext3"));
        play.Do("wait 2");
        play.Cleared(StageSaveFlag.stage05);
    }

    [Fact]
    public void TheBoardShowsAWordForEachOutfit()
    {
        Play play = new Play("scene Stage_04", "press SpeakFalse");
        string[] words = { "エノコマ", "ラク", "ドガヒ", "ニシノド", "アウ" };
        for (int outfit = 0; outfit < words.Length; outfit++)
        {
            // Each pass turns off the previous slot and turns on this one. For outfit 0, slot 0 is
            // set false and then true. For outfit 3, slot 2 is turned off and slot 3 on.
            play.Do("set equipitem " + (outfit == 0 ? 0 : outfit - 1) + " false", "set equipitem " + outfit + " true", "click bord_stu");
            Assert.EndsWith("「" + words[outfit] + "」", play.Text());
            play.Do("press SpeakFalse");
        }
    }
}

public class Stage04aTests
{
    [Fact]
    public void TidyingTheBoxDoorAndPosterShowsThePaperAndTheStageClears()
    {
        // Reaching chara_miwa and waiting 1.1 seconds gives the warning that tidying is needed
        // first.
        Play play = new Play("scene Stage_04a", "press SpeakFalse", "enter chara_miwa", "wait 1.1");
        Assert.Contains("片付けてから行った方が", play.Text());
        play.Do("press SpeakFalse");
        // Each entry names the object to click, the button pressed three times, and the object
        // expected to be hidden afterwards.
        foreach (string[] mess in new[] { new[] { "obj_box2", "speaknext", "box" }, new[] { "door_oka1", "speaknext2", "door1" }, new[] { "poster06", "speaknext3", "poster" } })
        {
            // paper stays hidden until all three are tidied; only after the third does it show,
            // along with gameflag 5.
            Assert.False(play.Shown("paper"));
            play.Do("click " + mess[0]);
            play.Do(Play.Times(3, "press " + mess[1]));
            play.Do("wait 0.5", "press SpeakFalse");
            Assert.False(play.Shown(mess[2]));
        }
        Assert.True(play.Shown("paper") && play.host.items.gameflag[5]);
        play.Do("enter chara_miwa", "wait 1.1");
        Assert.Contains("何か部屋に変化が起きた", play.Text());
        play.Do("press SpeakFalse", "click END");
        // Clicking END shows speak_end; pressing it and waiting 2 seconds clears the stage and
        // sets stage04Aend.
        Assert.True(play.Shown("speak_end"));
        play.Do("press END", "wait 2");
        play.Cleared(StageSaveFlag.stage04Aend);
    }
}

public class Stage05Tests
{
    [Fact]
    public void ThePrintLeadsToTheSwitchAndTheLockerClears()
    {
        Play play = new Play("scene Stage_05", "add Wardopen", "press SpeakFalse", "stay chara_miko");
        // Staying at chara_miko shows the first print and sets gameflag 4, which the point click
        // then builds on.
        Assert.Equal("dark_print01", play.host.Get<UISprite>("picturesprite_item").spriteName);
        Assert.True(play.host.items.gameflag[4]);
        play.Do("exit chara_miko", "click point");
        Assert.True(play.host.items.gameflag[2]);
        play.Do("press SpeakFalse", "click obj_locker", "wait 3.1");
        // After the locker click and 3.1 seconds, the main character stands at the locker
        // position.
        Assert.Equal("(77.5, 0, -0.7)", play.host.Find("mainchara").transform.position.ToString());
        play.Do("press speaknext", "press speaknext");
        Assert.True(play.host.items.item[4]);
        // The switch lights the room: the scene's dark, hidden by nothing before, is told hidden.
        Assert.Contains("  dark hidden", play.Do(Play.Times(7, "press speaknext")));
        play.Do("wait 2");
        play.Cleared(StageSaveFlag.stage06);
    }

    [Fact]
    public void TheLabCoatRevealsTheLockerThatOpensTheOtherStage()
    {
        Play play = new Play("scene Stage_05", "add Wardopen", "press SpeakFalse", "set equipitem 0 false", "set equipitem 3 true", "click locker02_cls");
        // Before the print has been seen, clicking this locker with slot 3 on opens no dialog.
        Assert.False(play.Shown("clickstop"));
        play.Do("stay chara_miko");
        Assert.Equal("dark_print02", play.host.Get<UISprite>("picturesprite_item").spriteName);
        play.Do("exit chara_miko", "click locker02_cls");
        Assert.Contains("ラブレター", play.Text());
        // The love letter both sets stage06A and shows anotheropen.
        Assert.Equal(1, StageSaveFlag.stage06A);
        Assert.True(play.Shown("anotheropen"));
    }

    [Fact]
    public void TaromaruInTheCostumeStepsThroughHisLines()
    {
        Play play = new Play("scene Stage_05", "add Wardopen", "press SpeakFalse", "set equipitem 0 false", "set equipitem 4 true", "click chara_taromaru");
        Assert.Contains("蛍光塗料", play.Text());
        Assert.True(play.host.items.gameflag[0]);
        play.Do("press SpeakFalse", "click chara_taromaru");
        Assert.Contains("出られなくなっちゃう", play.Text());
        // The love letter in the locker that the lab coat reveals sets gameflag 1.
        play.Do("press SpeakFalse", "set equipitem 4 false", "set equipitem 3 true", "stay chara_miko", "exit chara_miko", "click locker02_cls");
        Assert.True(play.host.items.gameflag[1]);
        // Once gameflag 1 is set, Taromaru's line in the costume changes.
        play.Do("press SpeakFalse", "set equipitem 3 false", "set equipitem 4 true", "click chara_taromaru");
        Assert.Contains("怖い顔", play.Text());
    }
}
