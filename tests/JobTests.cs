/*
 * Each test calls Start, sometimes with command-line style options, then gives Run a script of
 * commands such as click, wait, key, touch, axis, send, type and mouse. It checks the outcome
 * through object lookups, label text, PlayerPrefs, static fields of the game classes, replies from
 * Post or the run log. Static fields such as CsPlayer._hp are also set directly to jump to a
 * state, for example a nearly dead player. Checks like item == null rely on the stub's Object
 * equality, under which a destroyed object equals null.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// one test a job, driven through the start's commands
public class JobTests : GameTest
{
    [Fact]
    public void SoundSettingIsSavedAndFollowedByCameraAndMusic()
    {
        Start();
        Run("click SoundOffButton");
        // A saved 1 means sound off; the later click on SoundOnButton sets it back to 0, and the
        // two buttons swap places each time.
        Assert.Equal(1, PlayerPrefs.GetInt("ELDAVEX_SOUND"));
        Assert.Null(Obj("SoundOffButton"));
        Assert.NotNull(Obj("SoundOnButton"));
        Run("click StartButton", "wait 0.2");
        // Once the play scene loads, both the game manager and the camera are expected to report
        // their audio as off, following the saved setting.
        Assert.Contains("GM: audio off", Show());
        Assert.Contains("Main Camera: audio off", Show());
        // Going back through MenuButton rebuilds the start screen, where the sound buttons work
        // again.
        Run("click MenuButton", "wait 0.2", "click SoundOnButton");
        Assert.Equal(0, PlayerPrefs.GetInt("ELDAVEX_SOUND"));
        Assert.NotNull(Obj("SoundOffButton"));
    }

    [Fact]
    public void NewerServerVersionShowsUpdateThatOpensStoreAndQuits()
    {
        // 1_013 counts as newer than the game's version, since 1_012 shows no update button in
        // RuleTests.
        Start("--GameVersion", "1_013");
        Assert.NotNull(Obj("UpdateButton"));
        Run("click UpdateButton");
        // The update button is expected to log an open of the store page and then quit.
        Assert.Contains("open https://play.google.com/store/apps/details?id=", log.ToString());
        Assert.True(Engine.quit);
    }

    [Fact]
    public void NoticeIsShownAndStaysClosedOnReturn()
    {
        Start("--Notice", "점검 안내");
        // The --Notice text lands in the EventNewsLB label.
        Assert.Equal("점검 안내", Text("EventNewsLB"));
        Run("click NoticeCloseButton");
        Assert.Null(Obj("EventNews"));
        // After a round trip to the play scene and back, the start screen is rebuilt, yet a notice
        // that was closed must not reopen.
        Run("click StartButton", "wait 0.2", "click MenuButton", "wait 0.2");
        Assert.NotNull(Obj("StartGM"));
        Assert.Null(Obj("EventNews"));
    }

    [Fact]
    public void RankViewAndManualHideTheBannerWhileOpen()
    {
        Start();
        // The banner is shown on the start screen and hidden while either the rank view or the
        // manual is open.
        Assert.Equal("banner shown", Last());
        Run("click RankButton");
        Assert.Equal("banner hidden", Last());
        Run("click RankCloseButton");
        Assert.Equal("banner shown", Last());
        Run("click ManualButton");
        Assert.Equal("banner hidden", Last());
        Assert.NotNull(Obj("Manual"));
        Run("click ManualCloseButton");
        Assert.Equal("banner shown", Last());
        Assert.Null(Obj("Manual"));
    }

    [Fact]
    public void RankingListFillsTheGridFromTheServer()
    {
        Start();
        // Two players are registered straight through the server, one with 12,345 and one with 99,
        // so the higher score takes grade 1.
        Post("memberinsert.asp", "userName=kim&userID=a1");
        Post("gamescoreinsert.asp", "userID=a1&userScore=12,345");
        Post("memberinsert.asp", "userName=lee&userID=b2");
        Post("gamescoreinsert.asp", "userID=b2&userScore=99");
        Run("click RankButton", "wait 0.1");
        Assert.Equal(new[] { "1", "2" }, Labels("GradeLB"));
        // The name and score share one label, separated by spaces, and the score keeps its
        // thousands comma.
        Assert.Matches("kim +12,345", Labels("NameScoreLB")[0]);
        // Add appends a third row, Remove then drops the top row and leaves grades 2 and 3, and
        // Clear empties the grid.
        Run("click RankAddButton", "wait 0.1");
        Assert.Equal(new[] { "1", "2", "3" }, Labels("GradeLB"));
        Run("click RankRemoveButton", "wait 0.1");
        Assert.Equal(new[] { "2", "3" }, Labels("GradeLB"));
        Run("click RankClearButton", "wait 0.1");
        Assert.Empty(Labels("GradeLB"));
    }

    [Fact]
    public void ShipChoiceByCellOrMessageButton()
    {
        Start();
        // The attribute panel has 12 labels, and the fourth reads speed 16.
        Assert.Equal(12, Labels("02_PlayerAtt").Length);
        Assert.StartsWith("Player 속도 (Speed) : 16", Labels("02_PlayerAtt")[3]);
        Run("click PlayerKind 3");
        Assert.Equal("ship3", Obj("14_PlayerSelectView").GetComponent<UITexture>().mainTexture.name);
        // Ship 3 sets a speed of 1.6 and 110 HP; ship 9, picked through its message button, sets
        // 2.8 and 80.
        Assert.Equal((1.6f, 110), (CsPlayer._playerSpeed, CsPlayer._playerHP));
        Run("click PlayerMessage 9");
        Assert.Equal("ship9", Obj("14_PlayerSelectView").GetComponent<UITexture>().mainTexture.name);
        Assert.Equal((2.8f, 80), (CsPlayer._playerSpeed, CsPlayer._playerHP));
    }

    [Fact]
    public void ControlTypeOnAPhone()
    {
        Start("--platform", "Android");
        Run("click StartButton", "wait 0.2", "touch 1100 600", "wait 0.2", "touch off");
        Assert.Null(Obj("UpButton"));
        // With the default control type, a touch at 1100,600 moves the player right of x -300 and
        // above y 0, and no on-screen arrows are shown.
        Assert.True(Obj("Player").transform.localPosition.x > -300 && Obj("Player").transform.localPosition.y > 0);
        Run("click MenuButton", "wait 0.2", "click TypeToggle");
        // The toggle switches to control type 2, which brings up the arrow buttons in the next
        // game.
        Assert.Equal(2, CsGM._typeSelect);
        Run("click StartButton", "wait 0.2", "send Player MobileUpOnPress", "wait 0.2", "send Player MobileUpOnRelease");
        Assert.NotNull(Obj("DownButton"));
        // Holding Up moves the player upward; after release, its y must stay the same over a
        // further 0.2 s.
        float y = Obj("Player").transform.localPosition.y;
        Assert.True(y > 0);
        Run("wait 0.2");
        Assert.Equal(y, Obj("Player").transform.localPosition.y);
    }

    [Fact]
    public void StartGameLoadsThePlaySceneAndHidesTheBanner()
    {
        Start();
        Run("click StartButton");
        // The banner hides at the click, GameLoading appears first, and GM appears only after a
        // short wait.
        Assert.Equal("banner hidden", Last());
        Assert.NotNull(Obj("GameLoading"));
        Run("wait 0.1");
        Assert.NotNull(Obj("GM"));
    }

    [Theory]
    [InlineData("click ExitButton")]
    [InlineData("key Escape")]
    public void ExitAndEscapeQuitTheStartScreen(string command)
    {
        Start();
        Run(command);
        Assert.True(Engine.quit);
    }

    [Fact]
    public void PlayStartSpawnsTheShipAndSendsTheStartTime()
    {
        Start();
        Run("click PlayerKind 3", "click StartButton", "wait 0.2");
        // The chosen ship's texture and HP carry over into the play scene.
        Assert.Equal("ship3", Obj("Player").GetComponentInChildren<UITexture>().mainTexture.name);
        Assert.Equal("HP : 110", Text("HpNum"));
        Assert.Contains("GM: audio on", Show());
        // The test's own post is expected to get gti_num 2, one past the insert made when play
        // began.
        Assert.Contains("\"gti_num\":2", Post("gamestarttimeinsert.asp", ""));
    }

    [Fact]
    public void ScrollingWavesScoreAndSpeedUp()
    {
        Start();
        Run("click StartButton", "wait 5");
        // About 100 points a second: 5 s of play must give a score between 490 and 530.
        Assert.InRange(int.Parse(Text("ScoreText")), 490, 530);
        var bomb = Obj("Bomb");
        float x = bomb.transform.position.x;
        Run("wait 0.02");
        Assert.True(bomb.transform.position.x < x);
        // After 56 s in all, both the near background and the enemies move at -2.2, the background
        // stays within -2560 to -1280, and between 1 and 20 bombs are present.
        Run("wait 51");
        Assert.Equal(-2.2f, CsNearBGMove._nearBGSpeed, 3);
        Assert.Equal(-2.2f, CsEnemy._enemyBaseSpeed, 3);
        Assert.InRange(Obj("NearBg").transform.localPosition.x, -2560, -1280);
        Assert.InRange(GameObject.FindGameObjectsWithTag("BOMB").Length, 1, 20);
        // The level timer limit is cut to 0.1 s and the player is made undead so the game keeps
        // running; the timer must then stay within 0 to 0.1.
        var gm = Obj("GM").GetComponent<CsGM>();
        gm._TimerForLevelLim = 0.1f;
        Obj("Player").GetComponent<CsPlayer>()._isUndead = true;
        Run("wait 3");
        Assert.InRange(gm._TimerForLevel, 0f, 0.1f);
    }

    [Fact]
    public void KeyboardMovesThePlayerWithinTheField()
    {
        Start();
        Run("click StartButton", "wait 0.2", "axis Horizontal 1", "wait 0.2");
        Assert.True(Obj("Player").transform.localPosition.x > -300);
        Run("wait 2", "axis Horizontal 0", "axis Vertical -1", "wait 2");
        // Two seconds of full right and then two of full down push the player into a corner, so it
        // stops at 450,-290, the edges of the field.
        Assert.Contains("Player: audio on at 450,-290", Show());
    }

    [Fact]
    public void PickingUpAnItemGivesAnEffect()
    {
        Start();
        Run("click StartButton");
        var item = Reach("ITEM");
        // The item is destroyed on contact, which item == null detects, and one of the item
        // outcomes must show: an effect object, protection, a smaller ship or a summoned boss.
        Hit(item);
        Assert.True(item == null);
        Assert.True(Obj("Effect6") != null || Obj("Protect") != null || Obj("Effect2") != null
            || Obj("Player").transform.localScale.x < 1 || GameObject.FindWithTag("BOSSSET") != null);
    }

    [Fact]
    public void BombHitsCostHpAndZeroEndsTheGame()
    {
        Start();
        Run("click StartButton");
        Hit(Reach("BOMB"));
        // A bomb takes 1 HP: 100 becomes 99, and the slider shows 99/100 = 0.99.
        Assert.Equal("HP : 99", Text("HpNum"));
        Assert.Equal(0.99f, Obj("HpSlider").GetComponent<UISlider>().value, 3);
        CsPlayer._hp = 1;
        Hit(Reach("BOMB"));
        Assert.Equal("HP : 0", Text("HpNum"));
        // With HP set to 1, the next bomb brings it to 0, opens the result screen and stops time.
        Assert.NotNull(Obj("ResultUI"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void BossFightUntilTheBossDies()
    {
        Start();
        // ItemSelect 1 outside a fight summons the boss, which must come in past x -500 within 4 s
        // while the music stops.
        Run("click StartButton", "wait 0.2", "send Player ItemSelect 1", "wait 4");
        var boss = GameObject.FindWithTag("BOSSSET");
        Assert.True(boss.transform.localPosition.x < -500);
        Assert.Contains("GM: audio off", Show());
        Assert.NotNull(Reach("ENEMYBULLET"));
        // Player bullets take 2 a hit, so after at least one hit the boss HP is even and at most
        // 98, and its label matches.
        Assert.InRange(CsEnemyBoss._enemyBossHp, 0, 98);
        Assert.Equal(0, CsEnemyBoss._enemyBossHp % 2);
        Assert.Equal("HP : " + CsEnemyBoss._enemyBossHp, Text("EnemyBossHpNum"));
        // At 2 HP the boss dies within the next 4 s and heals the undead player by 20, from 50 to
        // 70; the music returns, FarBg1 is present and the boss HP bar is gone.
        Obj("Player").GetComponent<CsPlayer>()._isUndead = true;
        CsPlayer._hp = 50;
        CsEnemyBoss._enemyBossHp = 2;
        Run("wait 4");
        Assert.True(boss == null);
        Assert.Equal(70, CsPlayer._hp);
        Assert.Contains("GM: audio on", Show());
        Assert.NotNull(Obj("FarBg1"));
        Assert.Null(Obj("EnemyBossHpSlider"));
    }

    [Fact]
    public void PauseStopsTimeAndMusicUntilResumed()
    {
        Start();
        Run("click StartButton", "wait 1", "click PauseButton");
        // While paused, the score stays the same and the music is off; resuming restarts both.
        string score = Text("ScoreText");
        Run("wait 1");
        Assert.Equal(score, Text("ScoreText"));
        Assert.Contains("GM: audio off", Show());
        Run("click PauseButton", "wait 1");
        Assert.NotEqual(score, Text("ScoreText"));
        Assert.Contains("GM: audio on", Show());
    }

    [Fact]
    public void GameOverRegistersANewPlayerAndSavesAReturningOnesScore()
    {
        Start();
        Run("click StartButton", "wait 2", "send GM GameOver");
        // The result text repeats the score from ScoreText.
        Assert.StartsWith("현재 점수 : " + Text("ScoreText") + "점 입니다", Text("ScoreText2"));
        Run("type UserInput kim", "click RegisterButton", "wait 0.1");
        // A new name registers at rank 1, saves a user ID and swaps the register button for the
        // rank button.
        Assert.StartsWith("현재 게임 점수 등수 : 1등", Text("6_InputDescription"));
        Assert.NotNull(Obj("RankButton"));
        Assert.Null(Obj("RegisterButton"));
        Assert.NotEqual("", PlayerPrefs.GetString("ELDAVEX_USERID"));
        // mouse 1200 650 hits the regame button, as the last test shows; a shorter second game by
        // the same player ranks 2nd without registering, and the server then lists the name twice.
        Run("mouse 1200 650", "wait 1", "send GM GameOver", "wait 0.1");
        Assert.Null(Obj("RegisterButton"));
        Assert.StartsWith("현재 게임 점수 등수 : 2등", Text("6_InputDescription"));
        Assert.Equal(2, Regex.Matches(Post("gameinfoselect.asp", ""), "kim").Count);
    }

    [Fact]
    public void EventEntryWindowChecksAndSavesTheEntry()
    {
        Start();
        // A phone already entered on the server sets up the duplicate check below.
        Post("membereventinfoinsert.asp", "userName=lee&userPhone=01012345678&userID=x");
        Run("click StartButton", "wait 1", "send GM GameOver", "type UserInput choi", "click RegisterButton", "wait 0.1");
        // Closing the event window once does not keep it away, and it opens again after the next
        // game over.
        Run("click EventCloseButton");
        Assert.Null(Obj("UserEventInput"));
        Run("mouse 1200 650", "wait 1", "send GM GameOver", "wait 0.1");
        // A one-letter name and a six-digit phone are each rejected, and then the phone already on
        // the server is refused as a duplicate.
        Run("type EventNameInput c", "click EventOkButton");
        Assert.Equal("이름을 정확히 입력해 주세요", Text("7_2_LB"));
        Run("type EventNameInput 최민수", "type EventPhoneInput 010123", "click EventOkButton");
        Assert.Equal("핸드폰 번호를 정확히 입력해 주세요", Text("7_2_LB"));
        Run("type EventPhoneInput 01012345678", "click EventOkButton", "wait 0.1");
        Assert.StartsWith("동일한 전화번호가 있습니다", Text("7_2_LB"));
        // A new phone is accepted, closes the window and is stored once, and the window stays away
        // after later games.
        Run("type EventPhoneInput 01055556666", "click EventOkButton", "wait 0.1");
        Assert.Null(Obj("UserEventInput"));
        Assert.Contains("\"phoneCnt\":1", Post("memberuserphonesearch.asp", "userPhone=01055556666"));
        Run("mouse 1200 650", "wait 1", "send GM GameOver", "wait 0.1");
        Assert.Null(Obj("UserEventInput"));
    }

    [Fact]
    public void PlaySceneButtonsRegameMenuExitAndEscape()
    {
        Start();
        Run("click StartButton", "wait 1", "mouse 1200 650", "wait 0.1");
        // Regame loads the play scene a second time, so the log holds two loads.
        Assert.Equal(2, Regex.Matches(log.ToString(), "load 2_PlayScene").Count);
        Run("click MenuButton", "wait 0.1");
        Assert.NotNull(Obj("StartGM"));
        Assert.False(CsStartGM._isOpenNotice);
        // Escape while paused returns to the start screen with time running again at scale 1.
        Run("click StartButton", "wait 0.1", "click PauseButton", "key Escape", "wait 0.1");
        Assert.NotNull(Obj("StartGM"));
        Assert.Equal(1f, Time.timeScale);
        // ExitButton in the play scene also quits.
        Run("click StartButton", "wait 0.1", "click ExitButton");
        Assert.True(Engine.quit);
    }
}
