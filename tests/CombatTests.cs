/*
 * Drives the scenes frame by frame to pin down the combat rules: how enemies spawn, turn and fire,
 * how the player's gun kills and removes an enemy, how bullets skip their early frames and their
 * own side, and what hits on the player's plane do. Most tests first disable the scene's "Spawn"
 * spawner, so only the enemies a test places exist and the counts stay exact. Kill counts, enemy
 * counts and the Plane damage flags are static, so the assertions read them directly after
 * stepping frames.
 */
using UnityEngine;
using Xunit;

// Enemies, guns, bullets, crashes and fires.
public class CombatTests : GameTest
{
    [Fact]
    public void TheSpawnerFollowsTheHeroAtItsOffsetAndReleasesAnEnemyEveryTimeToSpawnFrames()
    {
        Load("Midway");
        Find<EnemySpawn>("Spawn").enabled = false;
        GameObject hero = Find("P51");
        // This spawner is built by hand, so its timer starts on the test's first frame. It borrows
        // the enemy prefab from the disabled spawner.
        var spawner = new GameObject("Spawn2").AddComponent<EnemySpawn>();
        spawner.transform.position = hero.transform.position + new Vector3(100, 0, 200);
        spawner.heroi = hero;
        spawner.enemy = Find<EnemySpawn>("Spawn").enemy;
        spawner.timeToSpawn = 60;
        // With timeToSpawn set to 60, frames 1 to 59 release nothing and frame 60 releases the
        // first enemy.
        Frames(59);
        Assert.Equal(0, Count("Inimigo(Clone)"));
        Frames(1);
        Assert.Equal(1, Count("Inimigo(Clone)"));
        // The hero keeps flying meanwhile, moving 60 to 80 units along z. The offset checked below
        // therefore shows that the spawner moved with the hero.
        Assert.InRange(hero.transform.position.z, 60, 80);
        Vector3 offset = spawner.transform.position - hero.transform.position;
        Assert.Equal(100, offset.x, 0);
        Assert.Equal(200, offset.z, 0);

        Frames(1);
        // With the static enemy counter raised to 14, a full further period releases nothing, so
        // the clone count stays at 1.
        EnemySpawn.qtdeInimigos = 14;
        Frames(60);
        Assert.Equal(1, Count("Inimigo(Clone)"));
    }

    [Fact]
    public void AnEnemyTurnsTowardThePlayerFiresInReachAndItsBulletsTakeThePlayersLife()
    {
        Load("Midway");
        Find<EnemySpawn>("Spawn").enabled = false;
        Transform hero = Find("P51").transform;
        GameObject aside = Enemy(hero.position + new Vector3(-300, 0, 0), Quaternion.identity);
        Enemy(hero.position + new Vector3(0, 0, 200), Quaternion.LookRotation(-Vector3.forward));
        Frames(30);

        // The enemy 300 units to the side starts facing +z and must turn to within 80° of the
        // hero. The enemy ahead, facing back at the player, fires and takes the player's life from
        // 10 to 9 or lower.
        Assert.InRange(Vector3.Angle(aside.transform.forward, hero.position - aside.transform.position), 0, 80);
        Assert.InRange(Find<LifeManager>("P51").life, 0, 9);
    }

    [Fact]
    public void ThePlayersGunDownsAnEnemyWhichIsCountedOnceAndLeaves()
    {
        Load("Midway");
        Find<EnemySpawn>("Spawn").enabled = false;
        GameObject enemy = Enemy(Find("P51").transform.position + new Vector3(0, 0, 400), Quaternion.identity);
        var life = enemy.GetComponent<LifeManager>();
        Frames(90);
        // After 90 frames of player fire, the enemy's life is at or below zero and smoke has
        // spawned. It then falls more than 5 units and turns within 30 frames.
        Assert.InRange(life.life, -30, 0);
        Assert.NotEqual(0, Count("Fumaca(Clone)"));

        float height = enemy.transform.position.y, turn = enemy.transform.eulerAngles.y;
        Frames(30);
        Assert.True(enemy.transform.position.y < height - 5);
        Assert.NotEqual(turn, enemy.transform.eulerAngles.y);

        Frames(90);
        // The kill is counted after the fall and is still 1 sixty frames later. By then the enemy
        // counter is back to 0 and the enemy and its collider tag are gone.
        Assert.Equal(1, KillsCount.enemiesDestroyed);
        Assert.True(enemy.GetComponent<AudioSource>().isPlaying);
        Frames(60);
        Assert.Equal(1, KillsCount.enemiesDestroyed);
        Assert.Equal(0, EnemySpawn.qtdeInimigos);
        Assert.True(enemy == null);
        Assert.Empty(GameObject.FindGameObjectsWithTag("EnemyColider"));
    }

    [Fact]
    public void ABulletHitsNothingInItsFirstFramesAndNeverItsOwnSide()
    {
        Load("Midway");
        Find<EnemySpawn>("Spawn").enabled = false;
        Find<Metralhadora>("Arma").enabled = false;
        // With the player's gun disabled and the speed at zero, only the three hand-placed bullets
        // can hit anything.
        moveairplane.speed = 0;
        Vector3 hero = Find("P51").transform.position;
        GameObject enemy = Enemy(hero + new Vector3(0, 0, 500), Quaternion.identity);
        Shot(enemy.transform.position - new Vector3(0, 0, 20), Quaternion.identity, false);
        GameObject enemys = Shot(enemy.transform.position - new Vector3(0, 0, 40), Quaternion.identity, true);
        GameObject players = Shot(hero + new Vector3(0, 0, 40), Quaternion.LookRotation(-Vector3.forward), false);
        Frames(10);

        // Over 10 frames, neither a nearby bullet nor an opposite-side bullet costs any life: the
        // enemy keeps 5 and the player keeps 10. Both bullets still exist afterwards.
        Assert.Equal(5, enemy.GetComponent<LifeManager>().life);
        Assert.Equal(10, Find<LifeManager>("P51").life);
        Assert.True(enemys != null && players != null);
    }

    [Fact]
    public void AHitOnTheFuselageDestroysThePlaneWhichExplodesOnceAndShowsTheMenu()
    {
        Fly(1);
        Frames(60);
        Block(Find("Fuselagem").transform.position, 2);
        Frames(1);
        // A fuselage hit kills the player on the next frame. One explosion follows within 40
        // frames, and the menu comes back only after 15 more.
        Assert.True(Plane.playerIsDead);
        Frames(40);
        Assert.Equal(1, Count("Explosao(Clone)"));
        Assert.True(Find<AudioSource>("Boeing").isPlaying);
        Assert.False(ClickPlay.isOnMenu);
        Frames(15);
        Assert.True(ClickPlay.isOnMenu);
        Assert.Equal(1, Count("Explosao(Clone)"));
    }

    [Fact]
    public void TouchingTheGroundInTheFirstFramesLandsThePlaneWithoutDestroyingIt()
    {
        Fly(1);
        moveairplane.speed = 0;
        Find("Boeing").transform.position = new Vector3(-355.6f, 2, -2300);
        Frames(5);

        // A ground touch in the first frames sets the landing flag, not death.
        Assert.True(Plane.pouso);
        Assert.False(Plane.playerIsDead);
        Assert.Equal(0, Count("Explosao(Clone)"));
    }

    [Fact]
    public void AHitOnAWingSetsItsEngineOnFireUntilTheFireIsOut()
    {
        Fly(1);
        Block(Find("AsaEsquerda").transform.position, 1);
        Frames(1);
        // A left-wing hit raises only the left engine flag, for one frame. On the next frame a
        // fire is spawned and the flag is cleared.
        Assert.True(Plane.turbinaLeftDamage);
        Assert.False(Plane.turbinaRightDamage);
        Frames(1);
        Assert.Equal(1, Count("Fogo(Clone)"));
        Assert.False(Plane.turbinaLeftDamage);
    }

    [Fact]
    public void InMissionThreeTheLeftEngineBurnsAllAlongAndPullsThePlaneAside()
    {
        Fly(3);
        Frames(60);

        Assert.True(Plane.turbinaLeftDamage);
        Assert.False(Plane.turbinaRightDamage);
        // In mission 3 a fire is spawned about once per frame, giving 60 to 70 in 60 frames. The
        // heading drifts from its starting 180° to between 150° and 170°.
        Assert.InRange(Count("Fogo(Clone)"), 60, 70);
        Assert.InRange(Find("Boeing").transform.eulerAngles.y, 150, 170);
    }
}
