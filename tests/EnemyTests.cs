/*
 * Drives the melee enemy (Enemy1) and the ranged enemy (Enemy2) of level "a" with host commands
 * and checks their clips, positions and facing, the hero's hp, and the sounds and objects they
 * print. Each test starts from Level(), so both enemies and the hero are fresh. The hero starts at
 * 10 hp: a melee strike takes it to 8, a thrown dao to 9, and a dao that lands on ground leaves it
 * at 10.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    [Fact]
    public void TheMeleeEnemyWakesWhenSeenRunsInAndStrikesTheHero()
    {
        Level();
        Enemy1Control enemy = Find<Enemy1Control>("Enemy1");
        Run("wait 0.5");
        // Until the enemy is seen it holds its starting x of 3.
        Assert.Equal(3, enemy.transform.position.x);
        Run("see Enemy1", "wait 0.5");
        Assert.Equal("run", enemy._ani.clip);
        // Once seen it runs toward lower x, so it must have left 3.
        Assert.True(enemy.transform.position.x < 3);
        Run("wait 2");
        Assert.Equal("attack", enemy._ani.clip);
        Assert.Contains("sound Enemy1_attack", Run("send Enemy1 CheckAtaack"));
        Assert.Equal(8, PlayerControl.Instance.hp);
        Run("unsee Enemy1");
        Assert.Equal("idle", enemy._ani.clip);
    }

    [Fact]
    public void AfterAHitOrAnAttackTheMeleeEnemyRunsAtTheHeroAgain()
    {
        Level();
        Enemy1Control enemy = Find<Enemy1Control>("Enemy1");
        Run("see Enemy1", "send Enemy1 hit 1");
        // Facing it right (yaw 0) first means the later 180 shows it turned back toward the hero
        // by itself.
        enemy.transform.eulerAngles = Vector2.zero;
        Run("send Enemy1 OutHit", "wait 1.1");
        Assert.Equal("run", enemy._ani.clip);
        Assert.Equal(180, enemy.transform.eulerAngles.y);
        // Puts it back at its start so the second run has the same ground as the first.
        enemy.transform.position = new Vector3(3, 0, 0);
        Run("send Enemy1 OutAttack", "wait 1.1");
        Assert.Equal("run", enemy._ani.clip);
    }

    [Fact]
    public void TheMeleeEnemyTurnsAtAMarker()
    {
        Level();
        Enemy1Control enemy = Find<Enemy1Control>("Enemy1");
        // From x 5.8, facing right, one 0.02 wait is enough for the turn to yaw 180.
        enemy.transform.position = new Vector3(5.8f, 0, 0);
        Run("see Enemy1");
        enemy.transform.eulerAngles = Vector2.zero;
        Run("wait 0.02");
        Assert.Equal(180, enemy.transform.eulerAngles.y);
    }

    [Fact]
    public void HitsHurtThenKillOnceAndTheBodyIsRemoved()
    {
        Level();
        string hurt = Run("send Enemy1 hit 1");
        Assert.Contains("sound Ehit", hurt);
        Assert.Contains("effHit(Clone) made", hurt);
        Assert.Contains("sound EDie", Run("send Enemy1 hit 1"));
        // The second hit kills, and the body moves to layer 11, the same layer a dead hero gets.
        Assert.Equal(11, Find("Enemy1").layer);
        Run("send Enemy1 hit 1");
        // A third hit on the dead body leaves the kill count at 1.
        Assert.Equal(1, Find<GameManager>("GameManager").CountEnemy);
        Assert.Contains("Enemy1 destroyed", Run("send Enemy1 destroythis"));
        Assert.Null(Find("Enemy1"));
    }

    [Fact]
    public void TheRangedEnemyThrowsADaoThatHitsTheHero()
    {
        Level();
        Enemy2Control enemy = Find<Enemy2Control>("Enemy2");
        Run("see Enemy2", "wait 1.6");
        Assert.Equal("attack", enemy._ani.clip);
        Assert.Equal(180, enemy.transform.eulerAngles.y);
        Run("send Enemy2 CheckAtaack");
        GameObject dao = Find("dao(Clone)");
        // The dao appears at x 0.7 and flies left at 3.
        Assert.Equal(0.7f, dao.transform.position.x, 3);
        Assert.Equal(-3, dao.GetComponent<Rigidbody2D>().velocity.x, 3);
        string hit = Run("trigger dao(Clone) Player");
        Assert.Equal(9, PlayerControl.Instance.hp);
        Assert.Contains("dao(Clone) destroyed", hit);
        Assert.Contains("effdao(Clone) made", hit);
        Assert.Contains("effdao(Clone) destroyed", Run("send effdao(Clone) des"));
    }

    [Fact]
    public void ADaoBreaksOnGroundAndGoesOffScreen()
    {
        Level();
        // Two throws, but after a ground trigger no dao(Clone) is left to find.
        Run("send Enemy2 CheckAtaack", "send Enemy2 CheckAtaack");
        string broken = Run("trigger dao(Clone) Ground");
        Assert.Contains("effdao(Clone) made", broken);
        // A dao that breaks on ground costs the hero nothing, so hp stays at its starting 10.
        Assert.Equal(10, PlayerControl.Instance.hp);
        Assert.Contains("dao(Clone) destroyed", Run("unsee dao(Clone)"));
        Assert.Null(Find("dao(Clone)"));
    }
}
