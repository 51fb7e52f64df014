/*
 * Plays the game through the same word language as the console host and checks positions, texts,
 * time scale and which objects remain in Engine.objects. Each test resets the static clock, time
 * scale, quit flag and axes and reloads the menu, while scenes are registered once. Prefabs are
 * read from the solo scene's wiring and cloned at chosen spots to stage collisions. Every frame
 * lasts 1/64 s, so expected values are frame counts times speeds over 64.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the engine's state is static
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Scenes are registered once per run because Register appends to the shared list, and a second
    /// call would add duplicate entries.
    /// </summary>
    static GameTests() => Scenes.Register();

    /// <summary>
    /// Clock, time scale, quit flag and axes are static and would otherwise carry over from the
    /// previous test.
    /// </summary>
    public GameTests()
    {
        Time.time = 0;
        Time.timeScale = 1;
        Engine.quit = false;
        Input.axes.Clear();
        Engine.Load(0);
    }

    static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
    static GameObject[] All(string name) => Engine.objects.Where(o => o.name == name).ToArray();
    static string TextOf(string name) => Find(name).GetComponent<Text>().text;
    /// <summary>
    /// The clone joins the scene at once and gets Awake; its Start and Update run from the next
    /// played frame.
    /// </summary>
    static GameObject Clone(GameObject prefab, float x, float z) => UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity);
    static GameObject Asteroid => Find("AsteroidController").GetComponent<AsteroidController>().Asteroid_1;
    static GameObject Enemy => Find("EnemyController").GetComponent<EnemyController>().enemyShip;
    /// <summary>
    /// Only the solo scene has an EnemyBulletController on the enemy prefab; in the two-player
    /// scene GetComponent gives null here.
    /// </summary>
    static GameObject EnemyBullet => Enemy.GetComponent<EnemyBulletController>().enemyBullet;

    /// <summary>
    /// Destroy with no delay takes effect at the end of the next played frame, so the spawners
    /// still run for that one frame.
    /// </summary>
    static void Calm()
    {
        UnityEngine.Object.Destroy(Find("AsteroidController"));
        UnityEngine.Object.Destroy(Find("EnemyController"));
    }

    [Fact]
    public void MenuLoadsEachGameAndQuits()
    {
        Scenes.Play("ToSolo");
        Assert.Equal("Plane-Fight", Engine.scene);
        Engine.Load(0);
        Scenes.Play("ToDouble");
        Assert.Equal("Plane-Fight_two", Engine.scene);
        Engine.Load(0);
        Scenes.Play("OnExitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void ShipMovesAndFiresBulletsThatVanishPast18()
    {
        Scenes.Play("ToSolo");
        Calm();
        Scenes.Play("Vertical=1 16");
        // Frame moves bodies before Update runs, so a velocity chosen in Update moves the ship
        // from the next frame: 16 frames give 15 steps of 10/64.
        Assert.Equal(15 * 10 / 64f, Find("Player").transform.position.z);
        Scenes.Play("Vertical=0 Jump");
        var shot = Find("PlayerBullet(Clone)");
        Assert.Equal(2.5f, shot.transform.position.z);
        Scenes.Play("124");
        // 2.5 + 124 × 8/64 = 18, and one more frame removes the shot.
        Assert.Equal(18f, shot.transform.position.z);
        Scenes.Play("");
        Assert.DoesNotContain(shot, Engine.objects);
    }

    [Fact]
    public void FireRateAndBoundsHoldTheShip()
    {
        Scenes.Play("ToSolo");
        Calm();
        Scenes.Play("Jump");
        Scenes.Play("Jump");
        Scenes.Play("10");
        // Shots one frame and twelve frames after the first are refused; the Jump thirteen frames
        // after it fires.
        Scenes.Play("Jump");
        Assert.Single(All("PlayerBullet(Clone)"));
        Scenes.Play("Jump");
        Assert.Equal(2, All("PlayerBullet(Clone)").Length);
        Scenes.Play("Horizontal=1 Vertical=1 64");
        // 63 steps of 10/64 would pass both bounds, so the ship ends clamped at the corner x = 6,
        // z = 8.
        Assert.Equal(new Vector3(6, 0, 8), Find("Player").transform.position);
        Scenes.Play("Horizontal=-1 Vertical=-1 128");
        Assert.Equal(new Vector3(-6, 0, -4), Find("Player").transform.position);
    }

    [Fact]
    public void AsteroidsComeInWavesFlyAndSpin()
    {
        Scenes.Play("ToSolo");
        Find("Player").SetActive(false);
        Scenes.Play("128");
        // Nothing spawns in the first 128 frames, two seconds; the first asteroid appears on the
        // next frame at z = 16 and a whole x within ±6.
        Assert.Null(Find("Asteroid(Clone)"));
        Scenes.Play("");
        var first = Find("Asteroid(Clone)");
        float x = first.transform.position.x;
        Assert.Equal(16f, first.transform.position.z);
        Assert.True(x >= -6 && x <= 6 && x == MathF.Round(x));
        Scenes.Play("32");
        Assert.Equal(2, All("Asteroid(Clone)").Length);
        // Moving 4 in 32 frames is 8 units per second toward negative z.
        Assert.Equal(12f, first.transform.position.z);
        Assert.NotEqual(Quaternion.identity, first.transform.rotation);
        Scenes.Play("137");
        Assert.DoesNotContain(first, Engine.objects);
    }

    [Fact]
    public void EnemyShipsZigzagFireAndLeave()
    {
        Scenes.Play("ToSolo");
        Find("Player").SetActive(false);
        Scenes.Play("192");
        Assert.Null(Find("Enemy(Clone)"));
        Scenes.Play("");
        var enemy = Find("Enemy(Clone)");
        // The enemy appears after 192 frames, three seconds, at z = 14, turned so its forward
        // points along -z.
        Assert.Equal(14f, enemy.transform.position.z);
        Assert.Equal(-1f, enemy.transform.forward.z, 3);
        var shots = new HashSet<GameObject>();
        float minX = 6, maxX = -6;
        for (int i = 0; i < 640; i++)
        {
            Scenes.Play("");
            minX = Math.Min(minX, enemy.transform.position.x);
            maxX = Math.Max(maxX, enemy.transform.position.x);
            shots.UnionWith(All("EnemyBullet(Clone)"));
        }
        Assert.InRange(minX, -6.1f, -6f);
        Assert.InRange(maxX, 6f, 6.1f);
        Assert.InRange(shots.Count, 8, 22);
        Assert.Equal(2, All("Enemy(Clone)").Length);
        Scenes.Play("");
        Assert.DoesNotContain(enemy, Engine.objects);
    }

    [Fact]
    public void BulletsScoreOnAsteroidsAndEnemies()
    {
        Scenes.Play("ToSolo");
        Clone(Asteroid, 0, 4);
        // The shot meets the asteroid placed at z = 4 and scores 5; a bullet cloned onto the enemy
        // at (3, 10) then adds 10, giving 15.
        Scenes.Play("Jump 16");
        Assert.Equal("得分：5", TextOf("Score"));
        Assert.Null(Find("Asteroid(Clone)"));
        Assert.Single(All("Explosion(Clone)"));
        Clone(Enemy, 3, 10);
        Clone(Find("Player").GetComponent<PlayerShipController>().shoot_Prefab, 3, 10);
        Scenes.Play("");
        Assert.Equal("得分：15", TextOf("Score"));
        Assert.Null(Find("Enemy(Clone)"));
        Assert.Equal(2, All("Explosion(Clone)").Length);
    }

    [Fact]
    public void AsteroidsPassEnemiesAndBulletsCancelEnemyBullets()
    {
        Scenes.Play("ToSolo");
        // The enemy and asteroid overlap at (3, 10) yet both must survive, with no explosion and
        // no score.
        Clone(Enemy, 3, 10);
        Clone(Asteroid, 3, 10);
        Clone(EnemyBullet, 0, 4);
        Scenes.Play("Jump 16");
        Assert.NotNull(Find("Enemy(Clone)"));
        Assert.NotNull(Find("Asteroid(Clone)"));
        Assert.Null(Find("Explosion(Clone)"));
        Assert.Null(Find("PlayerBullet(Clone)"));
        Assert.Single(All("EnemyBullet(Clone)"));
        Assert.Equal("得分：0", TextOf("Score"));
    }

    [Fact]
    public void ThreeHitsEndTheSoloGameAndROnlyThenRestarts()
    {
        Scenes.Play("ToSolo");
        var player = Find("Player");
        Scenes.Play("R");
        Assert.Same(player, Find("Player"));
        Clone(Asteroid, 0, 0);
        Scenes.Play("");
        Clone(EnemyBullet, 0, 0);
        Scenes.Play("");
        Assert.Equal("", TextOf("GameOver"));
        // 0.9 apart is inside the 0.5 + 0.5 collider radii, so this third hit lands.
        Clone(Enemy, 0.9f, 0);
        Scenes.Play("");
        Assert.Equal("游戏结束\n最终得分：0", TextOf("GameOver"));
        Assert.Equal("按'R'重新开始", TextOf("Restart"));
        Assert.Null(Find("Player"));
        Assert.Null(Find("AsteroidController"));
        Assert.Null(Find("EnemyController"));
        Scenes.Play("R");
        Assert.Equal("Plane-Fight", Engine.scene);
        Assert.Equal("", TextOf("Restart"));
        Assert.NotNull(Find("Player"));
    }

    [Fact]
    public void ExplosionsVanishAfterTwoSeconds()
    {
        Scenes.Play("ToSolo");
        var boom = Clone(Asteroid.GetComponent<DestroyByCollision>().astExplosion, 0, 5);
        // The explosion is still there after exactly two seconds of frames and gone one frame
        // later.
        Scenes.Play("128");
        Assert.Contains(boom, Engine.objects);
        Scenes.Play("");
        Assert.DoesNotContain(boom, Engine.objects);
    }

    [Fact]
    public void PauseFreezesResumesRestartsAndLeaves()
    {
        Scenes.Play("ToSolo");
        Scenes.Play("Escape");
        Assert.Equal(0, Time.timeScale);
        Assert.True(Find("PausePanel").activeSelf);
        Assert.False(Find("FPS").activeSelf);
        // With time scale 0 each frame's deltaTime is 0, so a held axis moves nothing.
        Scenes.Play("Horizontal=1 10");
        Assert.Equal(0f, Find("Player").transform.position.x);
        Scenes.Play("Horizontal=0 OnResume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Find("PausePanel").activeSelf);
        Assert.True(Find("FPS").activeSelf);
        var player = Find("Player");
        Scenes.Play("Escape");
        Scenes.Play("OnRestart");
        Assert.NotSame(player, Find("Player"));
        Assert.Equal(1, Time.timeScale);
        Scenes.Play("Escape");
        Scenes.Play("ToMain");
        Assert.Equal("Start", Engine.scene);
        Assert.Equal(1, Time.timeScale);
        Scenes.Play("ToDouble");
        var player2 = Find("Player2");
        Scenes.Play("Escape");
        Scenes.Play("OnRestart");
        Assert.Equal("Plane-Fight_two", Engine.scene);
        Assert.NotSame(player2, Find("Player2"));
        Scenes.Play("Escape");
        Scenes.Play("OnExitGame");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void FpsTextShowsTheFrameRateEvery30Frames()
    {
        Scenes.Play("ToSolo");
        Scenes.Play("30");
        // Each frame lasts 1/64 s, so 30 frames measure 64 frames per second.
        Assert.Equal("64", TextOf("FPS"));
        Scenes.Play("30");
        Assert.Equal("64", TextOf("FPS"));
    }

    [Fact]
    public void TwoShipsLostEndTheTwoPlayerGame()
    {
        Scenes.Play("ToDouble");
        // Horizontal2 moves only Player2, 15 steps of 10/64 to the left, and its KeypadEnter shot
        // starts at x = 3, where Player2 stood before it moved.
        Scenes.Play("Horizontal2=-1 KeypadEnter 16");
        var player = Find("Player");
        var player2 = Find("Player2");
        Assert.Equal(-3f, player.transform.position.x);
        Assert.Equal(3 - 15 * 10 / 64f, player2.transform.position.x);
        Assert.Equal(3f, Find("PlayerBullet(Clone)").transform.position.x);
        Scenes.Play("Horizontal2=0");
        // The first asteroid removes only Player2 and the game goes on; the second, on Player at x
        // = -3, ends it.
        Clone(Asteroid, player2.transform.position.x, 0);
        Scenes.Play("");
        Assert.DoesNotContain(player2, Engine.objects);
        Assert.Equal("", TextOf("GameOver"));
        Clone(Asteroid, -3, 0);
        Scenes.Play("");
        Assert.DoesNotContain(player, Engine.objects);
        Assert.Equal("游戏结束\n最终得分：0", TextOf("GameOver"));
        Assert.Equal("按'R'重新开始", TextOf("Restart"));
        Scenes.Play("R");
        Assert.Equal("Plane-Fight_two", Engine.scene);
        Assert.NotNull(Find("Player2"));
    }
}
