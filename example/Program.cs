// The host's part, as Unity plays it: builds the first level from the game's own scripts, as its
// scene would, then plays it on lines typed at standard input. A line is the seconds to play, then
// the keys held for that long (KeyCode names) and any mouse movement (MouseX=n, MouseY=n), e.g.
// "1 Z LeftShift MouseX=10". It stops at the end of its input, on quitting, or on a scene load.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Each Host.Frame advances game time by this many seconds, so a line's seconds become a count
    /// of frames, rounded: 1 second runs 50 frames and 0.03 seconds runs 2 (1.5 rounds to even).
    /// </summary>
    const float FrameLength = 0.02f;

    /// <summary>An object of the scene at (x, 1, z), with a sphere collider when given a radius.</summary>
    static GameObject Place(string name, float x, float z, float radius = 0f, string tag = "Untagged", bool trigger = false, Transform parent = null)
    {
        var thing = new GameObject(name) { tag = tag };
        // Every object stands at height 1, so objects placed at the same x and z overlap exactly.
        thing.transform.position = new Vector3(x, 1f, z);
        // The parent is set after the position because the parent setter keeps the world position,
        // so a child placed at (0, 1, 0) under the player at (0, 1, 0) ends with a zero local
        // offset.
        thing.transform.parent = parent;
        // A radius of 0, the default, gives no collider at all, as for the cameras, the weapons
        // and the exit door.
        if (radius > 0f)
        {
            SphereCollider body = thing.AddComponent<SphereCollider>();
            body.radius = radius;
            body.isTrigger = trigger;
        }
        return thing;
    }

    /// <summary>Fills serialized fields, given as name, value, name, value...</summary>
    static T Fill<T>(T target, params object[] fields) where T : UnityEngine.Object
    {
        // Arguments go in name, value pairs, so an odd count throws when fields[i + 1] is read,
        // and a name that matches no field of the target fails inside Host.Set.
        for (int i = 0; i < fields.Length; i += 2)
        {
            Host.Set(target, (string)fields[i], fields[i + 1]);
        }
        return target;
    }

    static void Main()
    {
        Host.sceneNames = new[] { "Menu", "Options", "Level_Tuto", "Level_1", "Level_2", "Victoire", "Mort" };
        // LoadScene only schedules the load, and this zero-length frame applies it: the active
        // scene becomes 3 and every root object is removed. It must come before anything is built,
        // or that load would remove the level and the read loop below would never start, since it
        // runs only while scene 3 is active.
        SceneManager.LoadScene(3);
        Host.Frame(0f);

        // Nothing is awoken here: each script added below gets Awake and Start in the first frame
        // played, after Fill has set its fields.
        Image healthFill = new GameObject("Health bar").AddComponent<Image>();
        HealthBar healthBar = Fill(healthFill.gameObject.AddComponent<HealthBar>(), "healthbarSprite", healthFill);
        TextMeshProUGUI ammoText = new GameObject("Ammo text").AddComponent<TextMeshProUGUI>();
        TextMeshProUGUI keyText = new GameObject("Key counter").AddComponent<TextMeshProUGUI>();
        var pausePanel = new GameObject("Pause panel");
        pausePanel.SetActive(false);
        // The pause panel starts hidden, and its activeSelf is what the status line reports as
        // paused or playing.
        new GameObject("Canvas").AddComponent<PauseMenu>().pauseMenuUI = pausePanel;

        GameObject player = Place("Player", 0f, 0f, 0.5f, "Player");
        Fill(player.AddComponent<Movement>(), "movementSource", player.AddComponent<AudioSource>());
        PlayerAimCamera aim = player.AddComponent<PlayerAimCamera>();
        aim.mainCamera = Place("Main Camera", 0f, 0f, parent: player.transform);
        aim.aimCamera = Place("Aim Camera", 0f, 0f, parent: player.transform);
        aim.aimCamera.SetActive(false);
        // The aimCamera field of MouseLookAround is given the PlayerAimCamera component, not the
        // aim camera's GameObject.
        Fill(player.AddComponent<MouseLookAround>(), "aimCamera", aim);
        Fill(player.AddComponent<AnimationControll>(), "animator", player.AddComponent<Animator>());
        Fill(player.AddComponent<PlayerHealth>(), "healthbar", healthBar);
        player.AddComponent<KeyPickUpNew>().keyCounterText = keyText;
        // The player starts with 10 bullets and 5 shells. Each weapon looks up its own slot by
        // type, so both types need a slot here.
        Ammo ammo = Fill(player.AddComponent<Ammo>(), "ammoSlots", new[] {
            new Ammo.AmmoSlot { ammoType = AmmoType.Bullets, ammoAmount = 10 },
            new Ammo.AmmoSlot { ammoType = AmmoType.Shells, ammoAmount = 5 } });
        Camera weaponCamera = Place("Weapon Camera", 0f, 0f, parent: player.transform).AddComponent<Camera>();
        GameObject weapons = Place("Weapons", 0f, 0f, parent: player.transform);
        weapons.AddComponent<WeaponSwitcher>();
        // A prefab stays out of the scene and is only copied by Instantiate. Both weapons share
        // this one impact effect.
        GameObject impact = Host.Prefab("Impact");
        foreach (AmmoType type in new[] { AmmoType.Bullets, AmmoType.Shells })
        {
            // Bullets gives the rifle and Shells the shotgun. Each weapon gets its own two audio
            // sources but shares the player's Ammo component and the ammo text.
            GameObject weapon = Place(type == AmmoType.Bullets ? "Rifle" : "Shotgun", 0f, 0f, parent: weapons.transform);
            Fill(weapon.AddComponent<ShootingPoint>(), "WeaponCamera", weaponCamera, "hitEffect", impact, "ammoSlot", ammo,
                "ammoText", ammoText, "ammoType", type, "shootingSource", weapon.AddComponent<AudioSource>(), "NoAmmoSource", weapon.AddComponent<AudioSource>());
        }
        GameObject torch = Place("Torch", 0f, 0f, parent: player.transform);
        torch.AddComponent<Light>();
        torch.AddComponent<PlayerTorch>();

        Place("Key", 0f, 5f, 0.5f, "Key", true);
        GameObject enemy = Place("Enemy", 0f, 12f, 0.5f);
        enemy.AddComponent<NavMeshAgent>();
        // The enemy bullet is a prefab whose Rigidbody, collider and EnemyBullet are copied along
        // with it each time it is instantiated.
        GameObject bullet = Host.Prefab("Enemy bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<SphereCollider>().radius = 0.1f;
        bullet.AddComponent<EnemyBullet>();
        EnemyAI enemyAI = Fill(enemy.AddComponent<EnemyAI>(), "target", player.transform);
        enemyAI.enemyBullet = bullet;
        enemyAI.enemyBulletSpeed = 1000f;
        enemyAI.eyes = Place("Eyes", 0f, 12f, parent: enemy.transform);
        // This key prefab is tagged Key2 and carries a trigger collider. It is handed to
        // EnemyHealth as its item prefab.
        GameObject key2 = Host.Prefab("Key2");
        key2.tag = "Key2";
        key2.AddComponent<SphereCollider>().isTrigger = true;
        Fill(enemy.AddComponent<EnemyHealth>(), "itemPrefab", key2);
        GameObject ammoBox = Place("Ammo box", -5f, 0f, 0.5f, trigger: true);
        Fill(ammoBox.AddComponent<AmmoPickup>(), "ammoPickSource", ammoBox.AddComponent<AudioSource>());
        GameObject medkit = Place("Medkit", 5f, 0f, 0.5f, trigger: true);
        Fill(medkit.AddComponent<HealthPickup>(), "healthPickSource", medkit.AddComponent<AudioSource>());
        Place("Exit door", 0f, 15f, tag: "ExitDoor");
        // The finish area lies 2 units past the exit door and is a trigger with radius 1, holding
        // both the popup and the FinishArea that reads the player's KeyPickUpNew.
        GameObject finish = Place("Finish area", 0f, 17f, 1f, trigger: true);
        PPFinishLevel finishPopup = finish.AddComponent<PPFinishLevel>();
        finishPopup.popupPanel = new GameObject("Finish panel");
        finishPopup.popupPanel.SetActive(false);
        FinishArea finishArea = finish.AddComponent<FinishArea>();
        finishArea.playerKeyPickup = player.GetComponent<KeyPickUpNew>();
        finishArea.keyMissingpanel = finishPopup;

        // These are the keys held since the previous line, used to release those that the next
        // line no longer names.
        var held = new List<KeyCode>();
        string line;
        // The checks run before ReadLine, so no further line is read once the game quits or
        // another scene has loaded.
        while (!Host.quit && SceneManager.GetActiveScene().buildIndex == 3 && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // The invariant culture makes "0.5" parse the same in any locale. A bad first word
            // skips the line without changing the held keys.
            if (words.Length == 0 || !float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
            {
                Console.WriteLine("A line starts with the seconds to play.");
                continue;
            }
            var keys = new List<KeyCode>();
            var mouse = new Dictionary<string, float>();
            string unknown = null;
            foreach (string word in words.Skip(1))
            {
                string[] axis = word.Split('=');
                // Key names match without regard to case, so "z" and "Z" both give KeyCode.Z.
                string name = Enum.GetNames<KeyCode>().FirstOrDefault(n => n.Equals(word, StringComparison.OrdinalIgnoreCase));
                // A word is tried as mouse movement first. "MouseX=abc" fails the number parse,
                // matches no key and so counts as unknown.
                if (axis.Length == 2 && (axis[0] == "MouseX" || axis[0] == "MouseY") && float.TryParse(axis[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float move))
                {
                    mouse[axis[0] == "MouseX" ? "Mouse X" : "Mouse Y"] = move;
                }
                else if (name != null)
                {
                    keys.Add(Enum.Parse<KeyCode>(name));
                }
                else
                {
                    // Only the last unknown word is kept for the message, and any unknown word
                    // skips the whole line.
                    unknown = word;
                }
            }
            if (unknown != null)
            {
                Console.WriteLine($"Unknown key {unknown}: line skipped. Keys: {string.Join(' ', Enum.GetNames<KeyCode>())}");
                continue;
            }
            // Keys dropped from the previous line are released, which raises their key-up in the
            // next frame. Host.Press raises a key-down only for a key not already held, so a key
            // named on two lines in a row stays down without a second press.
            held.Except(keys).ToList().ForEach(Host.Release);
            keys.ForEach(Host.Press);
            held = keys;
            // Host.Frame clears the axes after each frame, so with "1 MouseX=10" the mouse moves
            // 10 in the first of the 50 frames only.
            foreach (KeyValuePair<string, float> move in mouse)
            {
                Host.SetAxis(move.Key, move.Value);
            }
            // A line of 0 seconds, or one under 0.01, runs no frame, so its key-downs are not
            // cleared and carry into the first frame of the next line.
            for (int frame = 0; frame < Math.Round(seconds / FrameLength) && !Host.quit && SceneManager.GetActiveScene().buildIndex == 3; frame++)
            {
                Host.Frame(FrameLength);
            }
            // Health is shown as the bar's fill amount, from 0 to 1.
            Console.WriteLine($"scene {SceneManager.GetActiveScene().name} | position {player.transform.position} | health {healthFill.fillAmount:F2} | ammo {ammoText.text} | keys {keyText.text} | {(pausePanel.activeSelf ? "paused" : "playing")}");
        }
        // Quitting is checked first, so a quit in the same frame as a scene load reports only the
        // quit.
        if (Host.quit)
        {
            Console.WriteLine("The game quit.");
        }
        else if (SceneManager.GetActiveScene().buildIndex != 3)
        {
            Console.WriteLine($"Scene {SceneManager.GetActiveScene().name} loaded: the level is over.");
        }
    }
}
