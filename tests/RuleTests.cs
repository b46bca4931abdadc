/*
 * Checks the finer game rules behind the job tests: what ItemSelect does in and out of a boss
 * fight, how much each hit costs the boss and the player, the HP thresholds of the boss's three
 * forms, the version and notice checks, and the registration messages, including those shown while
 * the server is stopped.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// the rules and error paths that the jobs rest on
public class RuleTests : GameTest
{
    [Fact]
    public void ItemRollCallsABossOutsideAFightAndPowersBulletsInOne()
    {
        Start();
        Run("click StartButton", "wait 0.2", "send Player ItemSelect 1");
        // The first roll summons one boss without powering bullets; a second roll during the fight
        // powers them and does not add a second boss.
        Assert.Single(GameObject.FindGameObjectsWithTag("BOSSSET"));
        Assert.False(CsPlayer._isBossAtteckBullet || CsPlayer._isBossAtteckBullet2);
        Run("wait 0.1", "send Player ItemSelect 1", "wait 0.1");
        Assert.True(CsPlayer._isBossAtteckBullet || CsPlayer._isBossAtteckBullet2);
        Assert.Single(GameObject.FindGameObjectsWithTag("BOSSSET"));
    }

    [Fact]
    public void BossTakesTenFromPoweredBulletsAndChangesFormByHp()
    {
        Start();
        CsPlayer._isBossAtteckBullet = true;
        // Set before play, powered bullets take 10 a hit, so after 8 s the HP is a multiple of 10
        // and at most 90.
        Run("click StartButton", "wait 0.2", "send Player ItemSelect 1", "wait 8");
        Assert.InRange(CsEnemyBoss._enemyBossHp, 0, 90);
        Assert.Equal(0, CsEnemyBoss._enemyBossHp % 10);
        var boss = GameObject.FindWithTag("BOSSSET");
        // Forms switch at HP thresholds: 61 shows Form1, 60 and 21 show Form2, and 20 and 1 show
        // Form3, each checked after a 0.02 s wait.
        foreach (var (hp, form) in new[] { (61, 1), (60, 2), (21, 2), (20, 3), (1, 3) })
        {
            CsEnemyBoss._enemyBossHp = hp;
            Run("wait 0.02");
            Assert.Equal(new[] { form == 1, form == 2, form == 3 },
                new[] { "Form1", "Form2", "Form3" }.Select(f => boss.transform.Find(f).gameObject.activeSelf));
        }
        // At 0 HP the boss is gone within 1.6 s, leaving exactly one BossDieEff, and CsGM._isBoss
        // is cleared.
        CsEnemyBoss._enemyBossHp = 0;
        Run("wait 1.6");
        Assert.Single(GameObject.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>(), g => g.name == "BossDieEff");
        Assert.True(boss == null);
        Assert.False(CsGM._isBoss);
    }

    [Fact]
    public void PlayerHpRules()
    {
        Start();
        Run("click StartButton", "wait 0.2", "send Player ItemSelect 1", "wait 3");
        var bullet = Reach("ENEMYBULLET");
        int hp = CsPlayer._hp;
        Hit(bullet);
        // An enemy bullet costs 2 HP; contact with the boss body costs 5 more and pushes the
        // player left of x 0.
        Assert.Equal(hp - 2, CsPlayer._hp);
        var player = Obj("Player");
        Hit(GameObject.FindGameObjectsWithTag("BOSS").Single());
        Assert.Equal(hp - 7, CsPlayer._hp);
        Assert.True(player.transform.localPosition.x < 0);
        // An undead player takes no damage from either kind of hit.
        player.GetComponent<CsPlayer>()._isUndead = true;
        Hit(Reach("ENEMYBULLET"));
        Hit(GameObject.FindGameObjectsWithTag("BOSS").Single());
        Assert.Equal(hp - 7, CsPlayer._hp);
        player.GetComponent<CsPlayer>()._isUndead = false;
        CsPlayer._hp = 95;
        // The boss-death repair adds up to 20 but caps at 100, so 95 becomes 100.
        Run("send Player BossDieHpRepairCall");
        Assert.Equal(100, CsPlayer._hp);
        CsPlayer._hp = 1;
        // At 1 HP an enemy bullet ends the game, just as a bomb does.
        Hit(Reach("ENEMYBULLET"));
        Assert.Equal("HP : 0", Text("HpNum"));
        Assert.NotNull(Obj("ResultUI"));
    }

    [Fact]
    public void SameVersionAndNoNoticeShowNoPanel()
    {
        Start("--GameVersion", "1_012");
        Assert.Null(Obj("UpdateButton"));
        Assert.Null(Obj("EventNews"));
    }

    [Fact]
    public void RegistrationMessages()
    {
        Start();
        Post("memberinsert.asp", "userName=lee&userID=x");
        Run("click StartButton", "wait 1", "send GM GameOver", "type UserInput k", "click RegisterButton");
        // A one-letter name is rejected at once, and a name already on the server is refused as a
        // duplicate.
        Assert.StartsWith("최소 2글자 이상 입력하셔야 합니다", Text("6_InputDescription"));
        Run("type UserInput lee", "click RegisterButton", "wait 0.1");
        Assert.StartsWith("동일한 별명이 있습니다", Text("6_InputDescription"));
        Run("type UserInput park", "click RegisterButton", "wait 0.1");
        // With the server stopped, both the event entry and the score post show a
        // communication-failure message.
        StopServer();
        Run("type EventNameInput 박철수", "type EventPhoneInput 01099998888", "click EventOkButton", "wait 0.1");
        Assert.StartsWith("통신 장애가 발생하여 등록되지 않았습니다", Text("7_2_LB"));
        Run("send GM GetMessage", "wait 0.1");
        Assert.StartsWith("통신 장애가 발생하여 점수가 등록되지 않았습니다", Text("6_InputDescription"));
    }
}
