/*
 * Exercises enemy shooting, enemy and holder deaths, bullets and level portals by building
 * objects, advancing frames and reading what the frames changed: the player's health bar fill,
 * which objects still exist, where dropped items land and the active scene index. The player's
 * health is read only through the bar, so each amount of damage shows up as a fraction of a full
 * bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class EnemyTests : SceneTest
{
    /// <summary>
    /// Builds a shooting EnemyAI whose bullet prefab has a Rigidbody, a 0.1-radius sphere and an
    /// EnemyBullet. The physics stub needs these parts to move the bullet and report its overlaps.
    /// </summary>
    static EnemyAI Enemy(Vector3 position, Transform target)
    {
        EnemyAI enemy = Body("Enemy", position).gameObject.AddComponent<EnemyAI>();
        GameObject bullet = Host.Prefab("Enemy bullet");
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<SphereCollider>().radius = 0.1f;
        bullet.AddComponent<EnemyBullet>();
        enemy.enemyBullet = bullet;
        enemy.enemyBulletSpeed = 400f;
        enemy.eyes = new GameObject("Eyes");
        enemy.eyes.transform.parent = enemy.transform;
        enemy.eyes.transform.position = position;
        Host.Set(enemy, "target", target);
        return enemy;
    }

    [Fact]
    public void EnemyFacesThePlayerAndFiresEveryTwoSeconds()
    {
        Image fill = PlayerHealthBar(out PlayerHealth health);
        EnemyAI enemy = Enemy(new Vector3(0f, 1f, 4f), health.transform);
        // After eight frames the enemy at z 4 has turned toward the player, so its forward z is
        // -1. Exactly one bullet has landed, costing 0.05 of the bar. Four frames later a second
        // bullet has landed.
        Frames(8);
        Assert.Equal(-1f, enemy.transform.forward.z, 3);
        Assert.Equal(0.95f, fill.fillAmount, 3);
        Frames(4);
        Assert.Equal(0.9f, fill.fillAmount, 3);

        // With the player moved six units from the enemy, twelve more frames land no further hit,
        // so the bar stays at 0.9.
        health.transform.position = new Vector3(0f, 1f, -2f);
        Frames(12);
        Assert.Equal(0.9f, fill.fillAmount, 3);
    }

    [Fact]
    public void PlayerDiesAtZeroHealth()
    {
        Image fill = PlayerHealthBar(out PlayerHealth health);
        Host.Frame(0.25f);
        Cursor.lockState = CursorLockMode.Locked;
        // Taking 190 damage leaves the player alive in scene 0, and the next 10 empty the bar. A
        // full bar is therefore 200 points, so each 0.05 drop above is 10 points. At zero health
        // the player goes to scene 6 with the cursor unlocked.
        health.TakeDamage(190f);
        Host.Frame(0.25f);
        Assert.Equal(0, ActiveScene);
        health.TakeDamage(10f);
        Host.Frame(0.25f);
        Assert.Equal(0f, fill.fillAmount);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Equal(6, ActiveScene);
    }

    [Fact]
    public void EnemyBulletsEndOnAContainerOrAfterTheirTime()
    {
        Image fill = PlayerHealthBar(out PlayerHealth health);
        // The first enemy's bullets meet this Container-tagged crate at z 2 before they can reach
        // the player. The second enemy aims at an empty object ten units along x, so its bullets,
        // tagged Stray through the prefab, hit nothing.
        SphereCollider crate = Body("Crate", new Vector3(0f, 1f, 2f), "Container");
        Enemy(new Vector3(0f, 1f, 4f), health.transform);
        var nobody = new GameObject("Nobody");
        nobody.transform.position = new Vector3(10f, 1f, 0f);
        Enemy(new Vector3(10f, 1f, 4f), nobody.transform).enemyBullet.tag = "Stray";
        Host.Frame(0.25f);
        GameObject stray = GameObject.FindWithTag("Stray");
        Frames(13);
        // The crate is still there and the bar is still full, so the enemy bullet ends on the
        // container without breaking it. The stray bullet outlives these frames but is gone one
        // frame later.
        Assert.True(stray);
        Assert.True(crate);
        Assert.Equal(1f, fill.fillAmount);
        Host.Frame(0.25f);
        Assert.False(stray);
    }

    [Fact]
    public void EnemyDiesDroppingItsItemWithAPopupOnlyInTheTutorial()
    {
        // Runs in scene 3 and then scene 2. Only the scene 2 run expects the popup prefab to be
        // spawned when the enemy dies.
        foreach ((int scene, bool popup) in new[] { (3, false), (2, true) })
        {
            SceneManager.LoadScene(scene);
            Host.Frame(0.25f);
            EnemyHealth enemy = Add<EnemyHealth>("Enemy", new Vector3(0f, 1f, 4f));
            GameObject key = Host.Prefab("Key2");
            key.tag = "Key2";
            GameObject message = Host.Prefab("Popup");
            message.tag = "Popup";
            Host.Set(enemy, "itemPrefab", key);
            Host.Set(enemy, "popupPrefab", message);
            PPKey hint = Add<PPKey>("Hint");
            hint.enemyHealth = enemy;
            hint.popupPanel = new GameObject("Panel");
            hint.popupPanel.SetActive(false);
            Host.Frame(0.25f);
            // After 80 damage the hint stays hidden; after 90 it shows. The hint therefore appears
            // once 10 points remain but not at 20, and the third hit of 10 kills the enemy at 100
            // damage in all.
            enemy.TakeDamage(80f);
            Host.Frame(0.25f);
            Assert.False(hint.popupPanel.activeSelf);
            enemy.TakeDamage(10f);
            Host.Frame(0.25f);
            Assert.True(hint.popupPanel.activeSelf);

            enemy.TakeDamage(10f);
            Host.Frame(0.25f);
            Assert.False(enemy);
            // The dropped key lands at the enemy's own z of 4.
            Assert.Equal(4f, GameObject.FindWithTag("Key2").transform.position.z);
            Assert.Equal(popup, (bool)GameObject.FindWithTag("Popup"));
            // In both runs, any spawned popup is gone after twelve more frames.
            Frames(12);
            Assert.False(GameObject.FindWithTag("Popup"));
        }
    }

    [Fact]
    public void KeyDropDropsItsItemWhenItsHitPointsRunOut()
    {
        KeyDrop holder = Add<KeyDrop>("Holder", new Vector3(3f, 1f, 0f));
        GameObject key = Host.Prefab("Key");
        key.tag = "Key";
        Host.Set(holder, "itemPrefab", key);
        // A total of 60 damage leaves the holder standing with no key dropped. The next 40 destroy
        // it and drop the key at its x of 3.
        holder.TakeDamage(60f);
        Host.Frame(0.25f);
        Assert.True(holder);
        Assert.False(GameObject.FindWithTag("Key"));
        holder.TakeDamage(40f);
        Host.Frame(0.25f);
        Assert.False(holder);
        Assert.Equal(3f, GameObject.FindWithTag("Key").transform.position.x);
    }

    [Fact]
    public void BulletBreaksAContainerOrGoesAfterItsLife()
    {
        // Each bullet starts 0.5 from its target, so they overlap on the first frame. A
        // Container-tagged crate is destroyed along with the bullet. An untagged wall survives
        // while the bullet is destroyed. The lone bullet exists for twelve frames and is gone at
        // the thirteenth.
        Bullet bullet = Body("Bullet", new Vector3(0f, 1f, 0f)).gameObject.AddComponent<Bullet>();
        SphereCollider crate = Body("Crate", new Vector3(0f, 1f, 0.5f), "Container");
        Bullet stray = Body("Stray", new Vector3(10f, 1f, 0f)).gameObject.AddComponent<Bullet>();
        SphereCollider wall = Body("Wall", new Vector3(10f, 1f, 0.5f));
        Bullet lost = Body("Lost", new Vector3(20f, 1f, 0f)).gameObject.AddComponent<Bullet>();
        Host.Frame(0.25f);
        Assert.False(bullet);
        Assert.False(crate);
        Assert.False(stray);
        Assert.True(wall);
        Frames(11);
        Assert.True(lost);
        Frames(1);
        Assert.False(lost);
    }

    [Fact]
    public void TouchLoadsTheNextScene()
    {
        // A Player-tagged body touching a LoadLevel2 portal leads from scene 3 to scene 4, and one
        // touching GoToEndgame leads to scene 5.
        SceneManager.LoadScene(3);
        Host.Frame(0.25f);
        Body("Portal", new Vector3(0f, 1f, 0f)).gameObject.AddComponent<LoadLevel2>();
        Body("Player", new Vector3(0f, 1f, 0.5f), "Player");
        Host.Frame(0.25f);
        Assert.Equal(4, ActiveScene);
        Body("Portal", new Vector3(0f, 1f, 0f)).gameObject.AddComponent<GoToEndgame>();
        Body("Player", new Vector3(0f, 1f, 0.5f), "Player");
        Host.Frame(0.25f);
        Assert.Equal(5, ActiveScene);
    }
}
