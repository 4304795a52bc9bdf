/*
 * Runs a click-through, branching dialogue scene. Each public method advances its own step counter
 * by one and shows that step's text, portrait, camera and animation. speaknext ends by opening
 * select05. speak_runaru, at its 17th step, calls speaknext2, which ends by opening select02.
 * speaknext3 starts by closing select02 and ends by opening select06, which speak_runaru2 and
 * speak_miko close. Other picks run speak_taro, speak_bucyo, speak_miwa, speak_homare,
 * speak_runaru2 or gameover, each ending in a fade, the gameend panel and a return to the stage
 * select scene. Only speak_miko sets the clear flag.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Click_Stage10a : MonoBehaviour {
	/// <summary>
	/// Clips indexed by BGMplay. Nearly every step calls it, so the chosen clip restarts on each
	/// click. The indices passed below are 0, 1, 6, 7 and 8, and each must be within the array
	/// length set on the component.
	/// </summary>
	public AudioClip[] BGM = new AudioClip[6];
	/// <summary>
	/// One source is shared by all clips, so assigning a new clip in BGMplay replaces whatever was
	/// playing.
	/// </summary>
	public AudioSource audioSource;
	public bool[] gameflag = new bool[12];
	/// <summary>
	/// Dialogue label. The [ffff00] and [ffffff] codes in the strings are NGUI color tags, so the
	/// speaker name prints in yellow and the spoken line in white.
	/// </summary>
	public UILabel speaktext;
	/// <summary>
	/// Dialogue panel. Each ending hides it just before starting the fade.
	/// </summary>
	public GameObject speak;
	/// <summary>
	/// Hidden whenever a choice menu opens, and shown again by the first step after that choice.
	/// </summary>
	public GameObject cicon;
	/// <summary>
	/// Flame objects are toggled per phase: each branch's first step hides the flame01, flame02 or
	/// flame03 it came from and shows its own flame object.
	/// </summary>
	public GameObject flame01;
	public GameObject flame02;
	public GameObject flame03;
	public GameObject flame04;
	public GameObject flame05;
	public GameObject flame_taro;
	public GameObject flame_bucyo;
	public GameObject flame_runaru;
	public GameObject flame_miwa;
	public GameObject flame_homare;
	public GameObject flame_gameover;
	public GameObject flame_miko;
	public GameObject flame_runaru2;
	/// <summary>
	/// Animated model. Each step that changes its pose cross-fades a named clip over 0.3 seconds
	/// through the legacy animation property.
	/// </summary>
	public GameObject miko;
	public GameObject taromaru;
	public GameObject runaru;
	public GameObject miwa;
	public GameObject homare;
	public GameObject bucyo;
	/// <summary>
	/// Step counters. val is used by speaknext. val2 is shared by the four coroutines for wrong
	/// suspects. val3 is used by speak_runaru, val4 by speaknext2 and val5 by speaknext3. val6 is
	/// shared by speak_runaru2 and speak_miko, and val_gameover is used by gameover. Each method
	/// increments first, so the first call runs its step 1 branch.
	/// </summary>
	public int val;
	public int val2;
	public int val3;
	public int val4;
	public int val5;
	public int val6;
	public int val_gameover;
	/// <summary>
	/// Sprites whose spriteName is swapped per step: an item picture, a character body (the ...00
	/// names) and a separate face layer drawn with it.
	/// </summary>
	public UISprite picturesprite_item;
	public UISprite picturesprite_chara;
	public UISprite picturesprite_chara_face;
	/// <summary>
	/// Containers shown or hidden to reveal the sprites above. A step that shows a face turns on
	/// both charapic and charapic_face.
	/// </summary>
	public GameObject itempic;
	public GameObject charapic;
	public GameObject charapic_face;
	/// <summary>
	/// Holds the TweenAlpha used by every ending. Each ending reassigns ef2 from this object, so
	/// any value set on ef2 in the inspector is replaced.
	/// </summary>
	public GameObject fadein;
	public TweenAlpha ef2;
	/// <summary>
	/// stageclear is shown only in speak_miko's last step. gameend is shown in every failing
	/// ending.
	/// </summary>
	public GameObject stageclear;
	public GameObject gameend;
	/// <summary>
	/// Cameras are switched in pairs, turning one off and one on. Each switch relies on the one
	/// being turned off being the camera an earlier step left active.
	/// </summary>
	public GameObject camera0;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public GameObject camera4;
	public GameObject camera5;
	public GameObject camera6;
	public GameObject camera7;
	public GameObject camera8;
	public GameObject camera9;
	/// <summary>
	/// Choice menus. speaknext2 opens select02, speaknext opens select05 and speaknext3 opens
	/// select06.
	/// </summary>
	public GameObject select02;
	public GameObject select05;
	public GameObject select06;
	/// <summary>
	/// Confirm panels for each suspect. The select_ methods open them, and NO or the first step of
	/// the matching branch closes them.
	/// </summary>
	public GameObject sel_taro;
	public GameObject sel_runaru;
	public GameObject sel_bucyo;
	public GameObject sel_miwa;
	public GameObject sel_homare;
	public GameObject sel_miko;
	public GameObject sel_runaru2;
	/// <summary>
	/// Plays clip 0 and shows the stage goal before any counter moves. The first speaknext call
	/// then replaces this text with its step 1 line.
	/// </summary>
	public void Start () {
		BGMplay(0);
		speak.SetActive(true);
		speaktext.text="\n[FFFF00]ステージ10　クリア条件\n「異変の要因となった犯人を見つけろ」";
	}
	public void Update () {
	}
	/// <summary>
	/// Loads a scene by name, which only works if that scene is in the build settings.
	/// </summary>
	public void stageselect () {
		Application.LoadLevel("stageselect");
	}
	/// <summary>
	/// Each call advances val and shows one intro line. For example, the third call sets val to 3,
	/// swaps camera0 for camera1 and starts miko's speak clip. From the 19th call on, no branch
	/// matches and only the counter changes.
	/// </summary>
	public void speaknext () {
		val=val+1;
		// Logs the counter plus one, so step 1 prints 2.
		print((val+1));
		if(val==1){
			BGMplay(0);
			speaktext.text="　生徒会室にはミコの指示によって\n　今回呪いによって閉じ込められた\n　全員が集められていた";
		}
		if(val==2){
			BGMplay(0);
			charapic.SetActive(true);
			picturesprite_chara.spriteName="chara_bucyo00";
			speaktext.text="[ffff00]サギヤマ部長\n[ffffff]「よし準備ええで\n　ミコちゃん始めたってや」";
		}
		if(val==3){
			BGMplay(0);
			// Hides the portrait from step 2. Steps where only miko talks keep charapic off.
			charapic.SetActive(false);

			camera0.SetActive(false);camera1.SetActive(true);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「えっと…いざこうなると\n　ちょっと緊張するわね…」";
		}
		if(val==4){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「さっき入ってきた奥の部屋にも\n　不思議な紙があったんだけど…」";
		}
		if(val==5){
			// The paper item stays up through step 6 and is hidden at step 7, where the portrait
			// takes its place.
			BGMplay(0);
			itempic.SetActive(true);
			picturesprite_item.spriteName="Check_icon05";
			speaktext.text="[ffff00]ミコ\n[ffffff]「どうやらこれによれば\n　この呪いを長引かせてようとしてる\n　人がいるみたいなんだけど…」";
		}
		if(val==6){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「それとは別にこの呪いの\n　要因となった人がいるのよ…\n　それもはっきりさせなきゃ」";
		}
		if(val==7){
			BGMplay(0);
			itempic.SetActive(false);
			charapic.SetActive(true);
			charapic_face.SetActive(true);

			camera1.SetActive(false);camera3.SetActive(true);
			picturesprite_chara.spriteName="chara_taromaru00";
			picturesprite_chara_face.spriteName="chara_taromaru02";
			// When a portrait is shown, miko switches to the chara_miko@idel clip, and she
			// switches back to chara_miko@speak when she talks. Later methods repeat this pattern.
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			speaktext.text="[ffff00]タロウマル\n[ffffff]「ええっ！？犯人が二人いるってこと？」";
		}
		if(val==8){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「この呪いの世界を作りだした人と\n　この呪いを長引かせようとしてる人ね\n　ちなみに共犯ではないと思うわ」";
		}
		if(val==9){
			BGMplay(0);
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			picturesprite_chara.spriteName="chara_homare00";
			picturesprite_chara_face.spriteName="chara_homare03";
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「ふぅむ\n　ミコ君…続けてくれたまえ」";
		}
		if(val==10){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「そうねまずじゃあ先に\n　異変を長引かせようとした人を\n　はっきりさせておくわね」";
		}
		if(val==11){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「ずっと閉じてたあの最後の扉だけど\n　あれは部室で起動したゲームの\n　カセットがカギになってたの」";
		}
		if(val==12){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「でもそのカセットは誰かに\n　持ち出されてこの生徒会室の隅の\n　隠し通路に隠されてたのよ」";
		}
		if(val==13){
			BGMplay(0);
			charapic.SetActive(true);
			charapic_face.SetActive(true);

			picturesprite_chara.spriteName="chara_homare00";
			picturesprite_chara_face.spriteName="chara_homare04";
			miko.animation.CrossFade("chara_miko@idel",0.3f);

			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「そこの隠し通路にか！？\n　だがここには部外者は普段入れないぞ\n　今回も私が離れたのは数分くらい…」";
		}
		if(val==14){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「そ…だからあらかじめ生徒会室に\n　入ったことがあってそれを知ってないと\n　スムーズにいかないわよね」";
		}
		if(val==15){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「そして今回あの隠し通路に\n　他の人に気付かれずにカセットを\n　隠せることができた人こそが…」";
		}
		if(val==16){
			BGMplay(0);
			charapic.SetActive(true);
			picturesprite_chara.spriteName="chara_runaru00";
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「なるほど…\n　絞り込めそうではあるけど\n　ミコちゃん心当たりがあるの？」";
		}
		if(val==17){
			BGMplay(0);
			charapic.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「え…あ…まぁ…\n　じゃあ今からそっちの犯人を\n　はっきりさせるわね」";
		}
		// Last step: it switches to clip 7, opens select05 and hides cicon, so the next input
		// comes from that menu and not from this method.
		if(val==18){
			BGMplay(7);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="\n[ffff00]呪いを長引かせようとした人物は？[ffffff]";
			select05.SetActive(true);
			cicon.SetActive(false);
		}
	}
	/// <summary>
	/// Each select_ method plays clip 0 and opens only its own confirm panel. It does not close any
	/// other panel already open.
	/// </summary>
	public void select_taro () {
		BGMplay(0);
		sel_taro.SetActive(true);
	}
	public void select_bucyo () {
		BGMplay(0);
		sel_bucyo.SetActive(true);
	}
	public void select_runaru () {
		BGMplay(0);
		sel_runaru.SetActive(true);
	}
	public void select_miwa () {
		BGMplay(0);
		sel_miwa.SetActive(true);
	}
	public void select_homare () {
		BGMplay(0);
		sel_homare.SetActive(true);
	}
	public void select_miko () {
		BGMplay(0);
		sel_miko.SetActive(true);
	}
	public void select_runaru2 () {
		BGMplay(0);
		sel_runaru2.SetActive(true);
	}
	/// <summary>
	/// Closes all seven confirm panels at once, so it cancels whichever one is open.
	/// </summary>
	public void NO () {
		BGMplay(0);
		sel_taro.SetActive(false);
		sel_runaru.SetActive(false);
		sel_runaru2.SetActive(false);
		sel_bucyo.SetActive(false);
		sel_miwa.SetActive(false);
		sel_homare.SetActive(false);
		sel_miko.SetActive(false);
	}
	/// <summary>
	/// Branch for one wrong pick. As an iterator, its body, including the val2 increment, runs only
	/// when the enumerator is advanced, for example by StartCoroutine; a plain call runs nothing.
	/// val2 is shared with speak_bucyo, speak_miwa and speak_homare, so if one of them already
	/// advanced it, this branch starts partway through.
	/// </summary>
	public IEnumerator speak_taro () {
		val2=val2+1;
		print((val2+1));
		BGMplay(0);
		// Closes both menus this pick can come from (select05 and select06) and its confirm panel.
		// It also restores cicon and shows flame_taro in place of flame01 and flame03.
		if(val2==1){
			cicon.SetActive(true);
			flame_taro.SetActive(true);
			flame01.SetActive(false);
			flame03.SetActive(false);
			select05.SetActive(false);
			select06.SetActive(false);
			sel_taro.SetActive(false);

			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「犯人は…\n　タロウマル…あんたよ！」";
		}
		// Steps 2 to 6 alternate between a portrait of the accused or a defender and miko talking
		// with the portrait hidden.
		if(val2==2){
			charapic.SetActive(true);
			charapic_face.SetActive(true);

			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_taromaru00";
			picturesprite_chara_face.spriteName="chara_taromaru03";
			speaktext.text="[ffff00]タロウマル\n[ffffff]「ええッ！？僕ゥ！？\n　そ…そんなぁ…」";
		}
		if(val2==3){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「面白半分でどうせやったんでしょ！\n　さあ観念しなさい！」";
		}
		if(val2==4){
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_homare00";
			picturesprite_chara_face.spriteName="chara_homare04";
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「待ちたまえ！\n　決めつけはよくないぞミコ君\n　その条件では彼だとは言えないはずだ」";
		}
		// The portrait stays visible from step 4. This step only swaps the body and face sprites
		// to another character.
		if(val2==5){
			picturesprite_chara.spriteName="chara_runaru00";
			picturesprite_chara_face.spriteName="chara_runaru02";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「そうだよ…仲良いからって\n　あんまりいじめちゃダメだよ？」";
		}
		if(val2==6){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「そ…そんなんじゃないんだけど\n　でも間違ったみたいね…」";
		}
		// Ending: it hides the dialogue and plays the fade forward. After 0.8 s it shows gameend
		// with clip 6, and after 2 more seconds (2.8 s in all) it loads stageselect. Clip 0,
		// started at the top of this call, is replaced by clip 6.
		if(val2==7){
			speak.SetActive(false);
			// Reads the TweenAlpha from fadein again on every ending, rather than using the stored
			// ef2.
			ef2=(TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			yield return new WaitForSeconds(0.8f);
			gameend.SetActive(true);
			BGMplay(6);
			yield return new WaitForSeconds(2);
			Application.LoadLevel ("stageselect");
		}
	}
	/// <summary>
	/// Same structure and shared val2 counter as speak_taro. Step 1 shows flame_bucyo.
	/// </summary>
	public IEnumerator speak_bucyo () {
		val2=val2+1;
		print((val2+1));
		BGMplay(0);
		if(val2==1){
			cicon.SetActive(true);
			flame_bucyo.SetActive(true);
			flame01.SetActive(false);
			flame03.SetActive(false);
			select05.SetActive(false);
			select06.SetActive(false);
			sel_bucyo.SetActive(false);

			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「犯人は…\n　部長！部長でしょ！」";
		}
		if(val2==2){
			charapic.SetActive(true);
			charapic_face.SetActive(true);

			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_bucyo00";
			picturesprite_chara_face.spriteName="chara_bucyo04";
			speaktext.text="[ffff00]サギヤマ部長\n[ffffff]「な…なんやってーーー！\n　…てそうやないわ\n　俺ちゃうよ」";
		}
		if(val2==3){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「ほら部長はなんとなく\n　いつの間にか何かしてそうだから」";
		}
		if(val2==4){
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_bucyo00";
			picturesprite_chara_face.spriteName="chara_bucyo03";
			speaktext.text="[ffff00]サギヤマ部長\n[ffffff]「なんとなくてなんや…\n　いつの間にかてなんやねん…」";
		}
		if(val2==5){
			picturesprite_chara.spriteName="chara_homare00";
			picturesprite_chara_face.spriteName="chara_homare02";
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「まあ確かに彼の影は薄いが\n　彼はそれができる人間では無い\n　そういう状況でもなかったしな」";
		}
		if(val2==6){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「あ…ぐ…」";
		}
		// Same 0.8 s plus 2 s ending as speak_taro.
		if(val2==7){
			speak.SetActive(false);
			ef2=(TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			yield return new WaitForSeconds(0.8f);
			gameend.SetActive(true);
			BGMplay(6);
			yield return new WaitForSeconds(2);
			Application.LoadLevel ("stageselect");
		}
	}
	/// <summary>
	/// Same pattern on val2. Steps 2 and 3 set only charapic and leave charapic_face as an earlier
	/// step left it.
	/// </summary>
	public IEnumerator speak_miwa () {
		val2=val2+1;
		print((val2+1));
		BGMplay(0);
		if(val2==1){
			cicon.SetActive(true);
			flame_miwa.SetActive(true);
			flame01.SetActive(false);
			flame03.SetActive(false);
			select05.SetActive(false);
			select06.SetActive(false);
			sel_miwa.SetActive(false);

			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「犯人は…\n　ミワさん…あなたです！」";
		}
		if(val2==2){
			charapic.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_miwa00";
			speaktext.text="[ffff00]ミワさん\n[ffffff]「…ほほう…してその心は？」";
		}
		if(val2==3){
			charapic.SetActive(false);
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「なんとなくほら…\n　呪い得意そうじゃないですか」";
		}
		if(val2==4){
			charapic.SetActive(true);
			charapic_face.SetActive(true);

			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_bucyo00";
			picturesprite_chara_face.spriteName="chara_bucyo02";
			speaktext.text="[ffff00]サギヤマ部長\n[ffffff]「待った！\n　そんなん根拠が無いも同然やで！」";
		}
		if(val2==5){
			picturesprite_chara.spriteName="chara_miwa00";
			picturesprite_chara_face.spriteName="chara_miwa03";
			speaktext.text="[ffff00]ミワさん\n[ffffff]「ミコさんのお気持ちはわかりますが\n　私にはできないのですよ…\n　怪しむ気持ちはわかりますが」";
		}
		if(val2==6){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「うう…そ…そうなの…？」";
		}
		// Same 2.8 s ending as the other wrong-suspect branches.
		if(val2==7){
			speak.SetActive(false);
			ef2=(TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			yield return new WaitForSeconds(0.8f);
			gameend.SetActive(true);
			BGMplay(6);
			yield return new WaitForSeconds(2);
			Application.LoadLevel ("stageselect");
		}
	}
	/// <summary>
	/// Same pattern on val2. Unlike the other three, its last step also hides both portrait layers
	/// before the fade.
	/// </summary>
	public IEnumerator speak_homare () {
		val2=val2+1;
		print((val2+1));
		BGMplay(0);
		if(val2==1){
			cicon.SetActive(true);
			flame_homare.SetActive(true);
			flame01.SetActive(false);
			flame03.SetActive(false);
			select05.SetActive(false);
			select06.SetActive(false);
			sel_homare.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「犯人は…\n　ホマレ副会長…かなー」";
		}
		if(val2==2){
			charapic.SetActive(true);
			charapic_face.SetActive(true);

			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_homare00";
			picturesprite_chara_face.spriteName="chara_homare02";
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「かなーって…\n　根拠のない犯人よばわりは困るぞ\n　それに私には色々タイミングが無い」";
		}
		if(val2==3){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「で…ですよねー」";
		}
		if(val2==4){
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_runaru00";
			picturesprite_chara_face.spriteName="chara_runaru04";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「ミ…ミコちゃん…？」";
		}
		if(val2==5){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「怪しくない人が一番怪しいのかなって」";
		}
		if(val2==6){
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_runaru00";
			picturesprite_chara_face.spriteName="chara_runaru03";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「推理モノの読みすぎだよミコちゃん…」";
		}
		// Hides the portrait shown at step 6 so it does not stay over the fade.
		if(val2==7){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			speak.SetActive(false);
			ef2=(TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			yield return new WaitForSeconds(0.8f);
			gameend.SetActive(true);
			BGMplay(6);
			yield return new WaitForSeconds(2);
			Application.LoadLevel ("stageselect");
		}
	}
	/// <summary>
	/// Branch for the select05 pick that goes on to speaknext2. It counts on val3 and is a plain
	/// method, so it runs as soon as it is called. Steps 2 to 16 walk through the elimination. The
	/// 17th call shows nothing itself and calls speaknext2 instead. Only that one call forwards;
	/// from the 18th call on, nothing happens.
	/// </summary>
	public void speak_runaru () {
		val3=val3+1;
		print((val3+1));
		if(val3==1){
			// Step 1 plays clip 8 rather than clip 0. Later steps return to clip 0.
			BGMplay(8);
			cicon.SetActive(true);
			flame_runaru.SetActive(true);
			flame01.SetActive(false);
			select05.SetActive(false);
			sel_runaru.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「犯人は…\n　ルナール先輩でしょ？」";
		}
		if(val3==2){
			BGMplay(0);
			// Relies on camera3 being active, which speaknext left on at step 7.
			camera3.SetActive(false);camera4.SetActive(true);

			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_runaru00";
			picturesprite_chara_face.spriteName="chara_runaru04";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「…え？私？\n　ミコちゃんどういうことか\n　説明してもらえるかな？」";
		}
		if(val3==3){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「えっ…あっ…はい！」";
		}
		if(val3==4){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「消去法になっちゃうんですけど\n　あらかじめ生徒会室の秘密を知る\n　機会があったのは…」";
		}
		if(val3==5){
			BGMplay(0);
			// The reasoning steps 5 to 10 use camera1. Step 11 returns to camera4 and step 14
			// moves to camera0.
			camera4.SetActive(false);camera1.SetActive(true);
			speaktext.text="[ffff00]ミコ\n[ffffff]「生徒会関係者のホマレ副会長と\n　同好会の件で用事で呼ばれたことがある\n　オカ研のミワさんとルナールさん」";
		}
		if(val3==6){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「副会長は最初から廊下前にいたし\n　以降は生徒会室にぴったりで部室の\n　カセットに接触する機会が無かった」";
		}
		if(val3==7){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「少しの間離れたらしいけど\n　たぶん私が教室に閉じ込められてた時\n　くらいでしょ？」";
		}
		if(val3==8){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「そうなるとオカ研の二人だけど…\n　ミワさんは閉所恐怖症な上に\n　暗所恐怖症なのよね…」";
		}
		if(val3==9){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「たぶんあの隠し通路に入るのは\n　無理なんじゃないかしら…\n　昔からそうだったみたいだし」";
		}
		if(val3==10){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「となると先輩が一番可能性高いのよね\n　無理だっていう要素もないし\n　異変当初に割と部室にいたし…」";
		}
		if(val3==11){
			BGMplay(0);
			camera1.SetActive(false);camera4.SetActive(true);

			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_taromaru00";
			picturesprite_chara_face.spriteName="chara_taromaru03";
			speaktext.text="[ffff00]タロウマル\n[ffffff]「ルナールさん…？」";
		}
		if(val3==12){
			BGMplay(0);
			picturesprite_chara.spriteName="chara_runaru00";
			picturesprite_chara_face.spriteName="chara_runaru04";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「……」";
		}
		if(val3==13){
			BGMplay(0);
			picturesprite_chara.spriteName="chara_runaru00";
			picturesprite_chara_face.spriteName="chara_runaru03";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「そうだよ\n　すごいね…ミコちゃん」";
		}
		if(val3==14){
			BGMplay(0);
			camera4.SetActive(false);camera0.SetActive(true);

			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「先輩…またなんでこんなことを…？」";
		}
		if(val3==15){
			BGMplay(0);
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara_face.spriteName="chara_runaru03";
			picturesprite_chara.spriteName="chara_runaru00";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「…ごめんね\n　こういう非現実にちょっと憧れてたの」";
		}
		if(val3==16){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「……ふぅ\n　まあ…反省は後でしてもらうとして\n　ここからが本番ね…」";
		}
		// Hands over to the next phase. Each speaknext2 call then needs its own trigger, because
		// only this step calls it.
		if(val3==17){
			speaknext2();
		}
	}
	/// <summary>
	/// Counts on val4, and its first call comes from speak_runaru's step 17. Step 1 swaps
	/// flame_runaru for flame02 and camera0 for camera5, and step 6 moves on to camera2. Step 8
	/// plays clip 7, opens select02 and hides cicon, handing input to that menu. From the 9th call
	/// on, nothing happens.
	/// </summary>
	public void speaknext2 () {
		val4=val4+1;
		print((val4+1));
		if(val4==1){
			BGMplay(0);
			// camera0 was turned on at speak_runaru step 14.
			camera0.SetActive(false);camera5.SetActive(true);

			flame02.SetActive(true);
			flame_runaru.SetActive(false);
			cicon.SetActive(true);
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_taromaru00";
			picturesprite_chara_face.spriteName="chara_taromaru03";
			speaktext.text="[ffff00]タロウマル\n[ffffff]「そもそもの原因である\n　この呪いをかけた人がいた\n　…ってことだっけ？」";
		}
		if(val4==2){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「そうね…\n　ちなみにルナール先輩は真犯人を\n　知らないのよね？」";
		}
		if(val4==3){
			BGMplay(0);
			charapic.SetActive(true);
			charapic_face.SetActive(true);

			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_runaru00";
			picturesprite_chara_face.spriteName="chara_runaru04";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「うん…私はこの非日常の状況に\n　つい便乗しちゃっただけ…\n　もちろんそれも悪いことだけど」";
		}
		if(val4==4){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			speaktext.text="[ffff00]ミコ\n[ffffff]「確信的なこともないし\n　ここからは今ある情報を元に\n　犯人を推理するしかないけど…」";
		}
		if(val4==5){
			BGMplay(0);
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			picturesprite_chara.spriteName="chara_homare00";
			picturesprite_chara_face.spriteName="chara_homare03";
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「ふむ…ミコ君\n　何か手がかりになりそうなものは\n　無いのかね？」";
		}
		if(val4==6){
			BGMplay(0);
			camera5.SetActive(false);camera2.SetActive(true);
			picturesprite_chara.spriteName="chara_miwa00";
			picturesprite_chara_face.spriteName="chara_miwa03";
			speaktext.text="[ffff00]ミワさん\n[ffffff]「そうですね…たぶん\n　ミコさんが持ってるものが手がかりに\n　なるかと思うのですが…」";
		}
		if(val4==7){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			speaktext.text="[ffff00]ミコ\n[ffffff]「私が持ってるもので手がかりに\n　なりそうなもの…これのことよね？」";
		}
		if(val4==8){
			BGMplay(7);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			select02.SetActive(true);
			cicon.SetActive(false);
			speaktext.text="\n[ffff00]手がかりになりそうなものは？[ffffff]";
		}
	}
	/// <summary>
	/// Counts on val5. Step 1 closes select02, shows flame03 in place of flame02 and plays clip 8.
	/// Step 9 swaps camera2, which speaknext2 step 6 left on, for camera1. Step 10 opens select06
	/// with clip 7 and hides cicon.
	/// </summary>
	public void speaknext3 () {
		val5=val5+1;
		print((val5+1));
		if(val5==1){
			BGMplay(8);
			flame03.SetActive(true);
			flame02.SetActive(false);
			select02.SetActive(false);
			cicon.SetActive(true);

			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「…やっぱこれのことよね」";
		}
		if(val5==2){
			BGMplay(0);
			itempic.SetActive(true);
			picturesprite_item.spriteName="Check_icon05";
			// Item steps carry no speaker name, only the yellow tag, so the whole paper text shows
			// in yellow.
			speaktext.text="[ffff00]「これが最後の衣装にして力です\n　さあ生徒会室で今の状況を\n　作ってしまった人を暴いてください」";
		}
		if(val5==3){
			BGMplay(0);
			itempic.SetActive(false);
			speaktext.text="[ffff00]ミコ\n[ffffff]「んで二枚目の紙には」";
		}
		if(val5==4){
			BGMplay(0);
			itempic.SetActive(true);
			picturesprite_item.spriteName="Check_icon05";
			speaktext.text="[ffff00]「呪われた道具を起動した者の心の\n　奥に眠っていた想いが引き金となり\n　今回の異変は起きたのです\n　つまりは真の犯人というのは…」";
		}
		if(val5==5){
			BGMplay(0);
			itempic.SetActive(false);
			speaktext.text="[ffff00]ミコ\n[ffffff]「って書かれているわね…」";
		}
		if(val5==6){
			BGMplay(0);
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			picturesprite_chara.spriteName="chara_bucyo00";
			picturesprite_chara_face.spriteName="chara_bucyo04";
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			speaktext.text="[ffff00]サギヤマ部長\n[ffffff]「呪われた道具が何を指しているのか\n　そして…」";
		}
		if(val5==7){
			BGMplay(0);
			picturesprite_chara.spriteName="chara_taromaru00";
			picturesprite_chara_face.spriteName="chara_taromaru02";

			speaktext.text="[ffff00]タロウマル\n[ffffff]「その道具を誰が起動させたのか\n　が分かれば…！」";
		}
		if(val5==8){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「事の始まり…\n　今回の異変の最初の出来事を\n　思い起こしてみればわかるかもね」";
		}

		if(val5==9){
			BGMplay(0);
			camera2.SetActive(false);camera1.SetActive(true);
			speaktext.text="[ffff00]ミコ\n[ffffff]「…よし！覚悟決めるわよ！」";
		}

		if(val5==10){
			BGMplay(7);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			select06.SetActive(true);
			cicon.SetActive(false);
			speaktext.text="\n[ffff00]呪いを発動させた真犯人を指し示せ！[ffffff]";
		}
	}
	/// <summary>
	/// Branch for one select06 pick; it is an iterator on val6. speak_miko also counts on val6, so
	/// steps taken here change where speak_miko resumes, and steps taken there change where this
	/// resumes. Its ending is shorter: 0.6 s, then 1.4 s, 2 s in all.
	/// </summary>
	public IEnumerator speak_runaru2 () {
		val6=val6+1;
		print((val6+1));
		BGMplay(0);
		// Closes select06 and its confirm panel, and shows flame_runaru2 in place of flame03.
		if(val6==1){
			cicon.SetActive(true);
			flame_runaru2.SetActive(true);
			flame03.SetActive(false);
			select06.SetActive(false);
			sel_runaru2.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「犯人は…\n　ルナール先輩でしょ！」";
		}
		if(val6==2){
			charapic.SetActive(true);
			charapic_face.SetActive(true);

			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_runaru00";
			picturesprite_chara_face.spriteName="chara_runaru04";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「え…ち…違う…！\n　本当だよ！？」";
		}
		if(val6==3){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「えー」";
		}
		if(val6==4){
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_runaru00";
			picturesprite_chara_face.spriteName="chara_runaru03";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「本当に私は呪いなんて知らない…\n　でも…疑われるのも仕方がないか」";
		}
		if(val6==5){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「う…空気が最悪だわ…\n　こんな形じゃ私たちはもう…」";
		}
		// Same fade-and-return ending as the other failing branches, with the shorter 0.6 s and
		// 1.4 s waits.
		if(val6==6){
			speak.SetActive(false);
			ef2=(TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			yield return new WaitForSeconds(0.6f);
			gameend.SetActive(true);
			BGMplay(6);
			yield return new WaitForSeconds(1.4f);
			Application.LoadLevel ("stageselect");
		}
	}
	/// <summary>
	/// Branch for the select06 pick that clears the stage; it is the only branch that sets the
	/// clear flag. Each step calls BGMplay inside its own branch, so step 1 keeps clip 8 rather
	/// than being preceded by clip 0. Step 1 swaps camera1, which speaknext3 step 9 left on, for
	/// camera0. Later steps use camera1 from step 6, camera2 from step 18 and camera0 again from
	/// step 24.
	/// </summary>
	public IEnumerator speak_miko () {
		val6=val6+1;
		print((val6+1));
		if(val6==1){
			BGMplay(8);
			cicon.SetActive(true);
			flame_miko.SetActive(true);
			flame03.SetActive(false);
			select06.SetActive(false);
			sel_miko.SetActive(false);

			camera1.SetActive(false);camera0.SetActive(true);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「犯人は…\n　私…私よ！」";
		}
		if(val6==2){
			BGMplay(0);
			charapic.SetActive(true);
			charapic_face.SetActive(true);

			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_runaru00";
			picturesprite_chara_face.spriteName="chara_runaru04";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「え…？\n　ミコちゃんが…？」";
		}
		if(val6==3){
			BGMplay(0);
			picturesprite_chara.spriteName="chara_bucyo00";
			picturesprite_chara_face.spriteName="chara_bucyo04";
			speaktext.text="[ffff00]サギヤマ部長\n[ffffff]「な…なんやってーー！？\n　そ…それは自白っちゅーことか！？」";
		}
		if(val6==4){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「ちょっと待って！\n　確かに…いやおそらく私が犯人だけど\n　わざとじゃないのよ！？」";
		}
		if(val6==5){
			BGMplay(0);
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_homare00";
			picturesprite_chara_face.spriteName="chara_homare04";
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「それはどういうことかね？\n　ミコ君説明をしたまえ！説明を…」";
		}
		if(val6==6){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);

			camera0.SetActive(false);camera1.SetActive(true);
			miko.animation.CrossFade("chara_miko@down01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「くそぅ…完全に悪者状態じゃない…\n　まあ仕方がないんだけど…」";
		}
		if(val6==7){
			BGMplay(0);
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_taromaru00";
			picturesprite_chara_face.spriteName="chara_taromaru03";
			speaktext.text="[ffff00]タロウマル\n[ffffff]「大丈夫だよミコちゃん…\n　落ち着いて話してみて」";
		}
		if(val6==8){
			BGMplay(0);
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「タロマル…そうね\n　私はとっとと解決して皆で帰りたいのよ\n　んじゃ話すわね」";
		}
		if(val6==9){
			BGMplay(0);
			speaktext.text="[ffff00]ミコ\n[ffffff]「さっきの紙に書かれていた文の\n　この部分だけど…」";
		}
		if(val6==10){
			BGMplay(0);
			itempic.SetActive(true);
			picturesprite_item.spriteName="Check_icon05";
			speaktext.text="[ffff00]「呪われた道具を起動した者の心の\n　奥に眠っていた想いが引き金となり\n　今回の異変は起きたのです\n　つまりは真の犯人というのは…」";
		}
		if(val6==11){
			BGMplay(0);
			itempic.SetActive(false);
			speaktext.text="[ffff00]ミコ\n[ffffff]「呪われた道具…\n　これはゲーム機のことでしょ\n　うちの部の…」";
		}
		if(val6==12){
			BGMplay(0);
			charapic.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_taromaru00";
			speaktext.text="[ffff00]タロウマル\n[ffffff]「ああ…うん\n　あれの起動後に異変が起こったし\n　テレビ画面に指示が出たしそうだろうね」";
		}
		if(val6==13){
			BGMplay(0);
			itempic.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「それでもってゲームを起動…\n　スイッチを入れたのは」";
		}
		if(val6==14){
			BGMplay(0);
			charapic.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_runaru00";
			speaktext.text="[ffff00]ルナール先輩\n[ffffff]「そうか…\n　そういえばミコちゃんだったね\n　特別な力もその時にもらってるし」";
		}
		if(val6==15){
			BGMplay(0);
			picturesprite_chara.spriteName="chara_miwa00";
			speaktext.text="[ffff00]ミワさん\n[ffffff]「ふむふむ…なるほど\n　あのゲーム機が呪いの媒体でしたか\n　でミコさんは知らずに発動させたと…」";
		}
		if(val6==16){
			BGMplay(0);
			picturesprite_chara.spriteName="chara_homare00";
			speaktext.text="[ffff00]ホマレ副会長\n[ffffff]「しかしそんな物騒なものが\n　なんで部室にあるのかね…？」";
		}
		if(val6==17){
			BGMplay(0);
			charapic.SetActive(false);
			miko.animation.CrossFade("chara_miko@speak",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「それ実は私の家から持ってきたのよ\n　引っ越しの際に奥から出てきたから\n　誰かと遊べないかな…と思って」";
		}
		if(val6==18){
			BGMplay(0);
			charapic.SetActive(true);
			charapic_face.SetActive(true);

			camera1.SetActive(false);camera2.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_miwa00";
			picturesprite_chara_face.spriteName="chara_miwa03";
			speaktext.text="[ffff00]ミワさん\n[ffffff]「そのゲーム機にこめられた\n　何か強い思いのようなものを感じます」";
		}
		if(val6==19){
			BGMplay(0);
			charapic_face.SetActive(false);
			speaktext.text="[ffff00]ミワさん\n[ffffff]「それがミコさんの人と遊びたいという\n　思いと共鳴してしまって呪いという\n　形で表れてしまったのかと…」";
		}
		if(val6==20){
			BGMplay(0);
			charapic.SetActive(false);
			miko.animation.CrossFade("chara_miko@tere",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「その…なんかごめん…\n　私…」";
		}
		if(val6==21){
			BGMplay(0);
			charapic.SetActive(true);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			picturesprite_chara.spriteName="chara_miwa00";
			speaktext.text="[ffff00]ミワさん\n[ffffff]「いやミコさんは悪くないです」";
		}
		if(val6==22){
			BGMplay(0);
			picturesprite_chara.spriteName="chara_taromaru00";
			speaktext.text="[ffff00]タロウマル\n[ffffff]「そうだよ！それに無事解決できたし\n　ちゃんと言ってくれてありがとう」";
		}
		if(val6==23){
			BGMplay(0);
			picturesprite_chara.spriteName="chara_bucyo00";
			speaktext.text="[ffff00]サギヤマ部長\n[ffffff]「さて無意識とはいえ\n　真犯人を指名できたわけになるんかな\n　これで出られるんやろか…？」";
		}
		if(val6==24){
			BGMplay(0);
			// Camera2 was turned on at step 18 of this sequence.
			camera2.SetActive(false);camera0.SetActive(true);

			charapic.SetActive(false);
			miko.animation.CrossFade("chara_miko@idel",0.3f);
			speaktext.text="[ffff00]謎の電子音声\n「見事最後の謎がクリアされました\n　これより元の世界へ転送を開始します\n　アリガトウゴザイマシタ」";
		}
		// Ending: after the fade and 0.6 s, it shows stageclear with clip 1. It then sets the
		// static StageSaveFlag.stage10Aend to 1 before the 1.4 s wait, so the flag is already 1
		// when stageselect loads.
		if(val6==25){
			BGMplay(0);
			speak.SetActive(false);
			ef2=(TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);

			yield return new WaitForSeconds(0.6f);
			stageclear.SetActive(true);
			BGMplay(1);
			StageSaveFlag.stage10Aend=1;
			yield return new WaitForSeconds(1.4f);
			Application.LoadLevel ("stageselect");
		}
	}
	/// <summary>
	/// Failure path with its own counter, val_gameover. Step 1 closes select02, select05 and
	/// select06 and hides flame01 and flame02, whichever menu led here, then shows flame_gameover.
	/// Step 5 ends with the same 0.8 s plus 2 s fade as the wrong-suspect branches.
	/// </summary>
	public IEnumerator gameover () {
		val_gameover=val_gameover+1;
		print((val_gameover+1));
		BGMplay(0);
		if(val_gameover==1){
			cicon.SetActive(true);
			flame_gameover.SetActive(true);
			flame01.SetActive(false);
			flame02.SetActive(false);
			select02.SetActive(false);
			select05.SetActive(false);
			select06.SetActive(false);
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			picturesprite_chara.spriteName="chara_taromaru00";
			picturesprite_chara_face.spriteName="chara_taromaru03";
			speaktext.text="[ffff00]タロウマル\n[ffffff]「…あれ？\n　そうだっけ？なんか違うような気が…」";
		}
		if(val_gameover==2){
			// Which camera is active depends on the phase this came from, so this step leaves
			// camera1 as the only one of camera0 to camera5 that is on.
			camera0.SetActive(false);camera1.SetActive(true);
			camera2.SetActive(false);camera3.SetActive(false);camera4.SetActive(false);camera5.SetActive(false);

			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_taromaru@action01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「え…え！？\n　えっとそれは…あーっと…」";
		}
		if(val_gameover==3){
			charapic.SetActive(true);
			charapic_face.SetActive(true);
			picturesprite_chara.spriteName="chara_miwa00";
			picturesprite_chara_face.spriteName="chara_miwa03";
			speaktext.text="[ffff00]ミワさん\n[ffffff]「ミコさぁん…\n　そんな適当では答えには\n　辿り着けないと思いますよ？」";
		}
		if(val_gameover==4){
			charapic.SetActive(false);
			charapic_face.SetActive(false);
			miko.animation.CrossFade("chara_miko@down01",0.3f);
			speaktext.text="[ffff00]ミコ\n[ffffff]「くやしー！\n　考えがまとまわないわ！\n　んもー…」";
		}
		if(val_gameover==5){
			speak.SetActive(false);
			ef2=(TweenAlpha)fadein.GetComponent(typeof(TweenAlpha));
			ef2.Play(true);
			fadein.SetActive(true);
			yield return new WaitForSeconds(0.8f);
			gameend.SetActive(true);
			BGMplay(6);
			yield return new WaitForSeconds(2);
			Application.LoadLevel ("stageselect");
		}
	}

	public void TWT () {
		Application.OpenURL ("http://twitter.com/share?url=http://studio.example/regebu_app.htm&text=" + WWW.EscapeURL("現在１０面アナザー攻略中！ コスプレ系脱出ゲーム「れげぶ！」"));
	}
	/// <summary>
	/// Assigns the clip and calls Play, which restarts playback even if that clip was already
	/// playing. For example, two clicks in a row that both pass 0 each start clip 0 from the
	/// beginning.
	/// </summary>
	public void BGMplay (int BGMno){
		audioSource.clip = BGM[BGMno];
		audioSource.Play();
	}

	/// <summary>
	/// Sets every step counter back to 0, so the next call to each method runs its step 1 again.
	/// Panels, cameras, sprites and gameflag are left as they are.
	/// </summary>
	public void Main (){
		val=0;
		val2=0;
		val3=0;
		val4=0;
		val5=0;
		val6=0;
		val_gameover=0;
	}
}
