// The host's part: the build settings, the scenes with their inspector values, and a typed line played.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Index follows the order added: index 0, the menu, is what Program and the tests load, and
    /// LoadScene by name takes the first matching entry.
    /// </summary>
    public static void Register()
    {
        Engine.scenes.Add(("Start", () => new GameObject("Menu").AddComponent<GameStart>()));
        Engine.scenes.Add(("Plane-Fight", () => Game(false)));
        Engine.scenes.Add(("Plane-Fight_two", () => Game(true)));
    }

    // NAME=VALUE holds an axis, a number plays that many frames, a script's public method is a button, any other word a key
    public static void Play(string line)
    {
        // One frame is the default, so a line of keys alone still advances time; a later number
        // replaces an earlier one.
        int frames = 1;
        // Buttons run at once while the line is read, before any frame plays; keys wait in
        // Input.down, which the first played frame clears at its end.
        foreach (var word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Only a word with exactly one '=' sets an axis; axes then stay held across lines, as
            // the engine never clears them.
            var axis = word.Split('=');
            if (axis.Length == 2)
                Input.axes[axis[0]] = float.Parse(axis[1], CultureInfo.InvariantCulture);
            else if (int.TryParse(word, out var n))
                frames = n;
            else if (!Click(word))
                Input.down.Add(word);
        }
        for (int i = 0; i < frames && !Engine.quit; i++)
            Engine.Frame(1 / 64f);
    }

    /// <summary>
    /// Only public methods declared on the script's own class count, so inherited ones are not
    /// buttons; active objects are searched in scene order and the first match runs without
    /// arguments.
    /// </summary>
    static bool Click(string method)
    {
        foreach (var script in Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()))
        {
            var button = script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
            if (button != null)
            {
                button.Invoke(script, null);
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// body adds the Rigidbody that Frame moves and the Collider that Touch checks for contact.
    /// </summary>
    static GameObject Make(string name, string tag = "Untagged", bool body = false)
    {
        var go = new GameObject(name) { tag = tag };
        if (body)
        {
            go.AddComponent<Rigidbody>();
            go.AddComponent<Collider>();
        }
        return go;
    }

    // a prefab is kept out of the scene: only its clones play
    static GameObject Prefab(string name, string tag = "Untagged", bool body = true)
    {
        // Body defaults to true here, so every prefab but the explosion can move and collide once
        // cloned.
        var go = Make(name, tag, body);
        Engine.objects.Remove(go);
        return go;
    }

    static T Label<T>(string name, string text) where T : MonoBehaviour, new()
    {
        var go = Make(name);
        // The Text goes on first because AddComponent sends Awake at once, so the script can
        // already find its Text.
        go.AddComponent<Text>().text = text;
        return go.AddComponent<T>();
    }

    static void Ship<T>(GameObject ship, GameObject bullet) where T : MonoBehaviour, new()
    {
        // Fields are bound by name at runtime, after the script's Awake; the bounds test expects
        // the ship held within these, x from -6 to 6 and z from -4 to 8.
        dynamic control = ship.AddComponent<T>();
        control.shoot_Prefab = bullet;
        control.minX = -6f;
        control.maxX = 6f;
        control.minZ = -4f;
        control.maxZ = 8f;
    }

    static void Game(bool two)
    {
        var explosion = Prefab("Explosion", body: false);
        explosion.AddComponent<DestroyExplosion>();
        var bullet = Prefab("PlayerBullet", "PlayerBullet");
        bullet.AddComponent<BulletMove>();
        var enemyBullet = Prefab("EnemyBullet", "Enemy");
        enemyBullet.AddComponent<AsteroidMove>();
        // With two set, the _2 variants are added instead, and each must expose by name the fields
        // assigned to it below.
        dynamic hit = two ? enemyBullet.AddComponent<DestroyByEnemy_2>() : enemyBullet.AddComponent<DestroyByEnemy>();
        hit.shipExplosion = explosion;
        var asteroid = Prefab("Asteroid");
        asteroid.AddComponent<AsteroidMove>();
        asteroid.AddComponent<RandRotation>();
        dynamic crash = two ? asteroid.AddComponent<DestroyByCollision_2>() : asteroid.AddComponent<DestroyByCollision>();
        crash.astExplosion = crash.ShipExplosion = explosion;
        var enemy = Prefab("Enemy", "Enemy");
        enemy.AddComponent<EnemyShipMove>();
        dynamic gun = two ? enemy.AddComponent<EnemyBulletController_2>() : enemy.AddComponent<EnemyBulletController>();
        gun.enemyExplosion = gun.shipExplosion = explosion;
        gun.enemyBullet = enemyBullet;

        // The solo ship stays at the origin; with two players it moves to x = -3 and Player2
        // starts at x = 3.
        var player = Make("Player", "Player", true);
        Ship<PlayerShipController>(player, bullet);
        if (two)
        {
            player.transform.position = new Vector3(-3, 0, 0);
            var player2 = Make("Player2", "Player", true);
            player2.transform.position = new Vector3(3, 0, 0);
            Ship<PlayerDoubleShipController>(player2, bullet);
        }
        var asteroids = Make("AsteroidController");
        var spawner = asteroids.AddComponent<AsteroidController>();
        spawner.Asteroid_1 = spawner.Asteroid_2 = spawner.Asteroid_3 = asteroid;
        var enemies = Make("EnemyController");
        enemies.AddComponent<EnemyController>().enemyShip = enemy;
        Label<AddScore>("Score", "得分：0");
        var gameOver = Label<DisplayText>("GameOver", "");
        gameOver.asteroidCtrl = asteroids;
        gameOver.enemyCtrl = enemies;
        if (two)
            Label<Restart_2>("Restart", "");
        else
            Label<Restart>("Restart", "").Player = player;
        var fps = Label<FpsUpdater>("FPS", "");
        fps.fpsText = fps.GetComponent<Text>();
        var panel = Make("PausePanel");
        // The panel starts inactive, so Engine leaves it out of its active objects until a script
        // turns it on.
        panel.SetActive(false);
        dynamic pause = two ? Make("Pause").AddComponent<Pause_2>() : Make("Pause").AddComponent<Pause>();
        pause.Pauser = panel;
        pause.FPS = fps.gameObject;
    }
}
