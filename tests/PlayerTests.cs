/*
 * Checks the player's input-driven scripts: walking and running, mouse look and aiming, animator
 * flags, shooting from ammo slots, weapon switching, ammo and health pickups, and the torch. Keys
 * are held across frames with Host.Press and Host.Release, and mouse axes are set with
 * Host.SetAxis. Positions, counts and bar fills after a known number of frames then pin the speeds
 * and amounts. Player and Gun wire one Ammo holder to several ShootingPoint weapons through
 * Host.Set.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerTests : SceneTest
{
    /// <summary>
    /// Gives the player two ammo slots, bullets then shells, holding the given amounts.
    /// </summary>
    static Ammo Player(int bullets, int shells)
    {
        Ammo ammo = Body("Player", new Vector3(0f, 1f, 0f), "Player").gameObject.AddComponent<Ammo>();
        Host.Set(ammo, "ammoSlots", new[] {
            new Ammo.AmmoSlot { ammoType = AmmoType.Bullets, ammoAmount = bullets },
            new Ammo.AmmoSlot { ammoType = AmmoType.Shells, ammoAmount = shells } });
        return ammo;
    }

    static ShootingPoint Gun(Ammo ammo, AmmoType type, TextMeshProUGUI text, AudioSource empty)
    {
        // Each weapon is a child placed at the player's position, named after its ammo type. All
        // weapons share the player's ammo, the counter text and the empty-click source, so the
        // ammo type set here decides which slot a shot spends.
        var weapon = new GameObject(type.ToString());
        weapon.transform.parent = ammo.transform;
        weapon.transform.position = ammo.transform.position;
        GameObject impact = Host.Prefab("Impact");
        impact.tag = "Effect";
        ShootingPoint gun = weapon.AddComponent<ShootingPoint>();
        Host.Set(gun, "WeaponCamera", weapon.AddComponent<Camera>());
        Host.Set(gun, "hitEffect", impact);
        Host.Set(gun, "ammoSlot", ammo);
        Host.Set(gun, "ammoText", text);
        Host.Set(gun, "ammoType", type);
        Host.Set(gun, "shootingSource", weapon.AddComponent<AudioSource>());
        Host.Set(gun, "NoAmmoSource", empty);
        return gun;
    }

    [Fact]
    public void KeysWalkAndShiftRuns()
    {
        Movement player = Add<Movement>("Player");
        AudioSource steps = player.gameObject.AddComponent<AudioSource>();
        Host.Set(player, "movementSource", steps);
        Host.Press(KeyCode.Z);
        // Walking forward covers 1.25 per frame, for z 5 after four frames. With shift held it
        // covers 5 per frame, so four frames add 20.
        Frames(4);
        Assert.Equal(5f, player.transform.position.z, 3);
        Assert.True(steps.isPlaying);
        Host.Press(KeyCode.LeftShift);
        Frames(4);
        Assert.Equal(25f, player.transform.position.z, 3);

        Host.Release(KeyCode.Z);
        Host.Press(KeyCode.Q);
        // Strafing left while running moves 1.25 per frame with no footstep sound. Running back
        // then covers 5 per frame, taking z from 25 to 15.
        Frames(2);
        Assert.False(steps.isPlaying);
        Assert.Equal(-2.5f, player.transform.position.x, 3);
        Assert.Equal(25f, player.transform.position.z, 3);
        Host.Release(KeyCode.Q);
        Host.Press(KeyCode.S);
        Frames(2);
        Assert.Equal(15f, player.transform.position.z, 3);
        Host.Release(KeyCode.S);
        Host.Release(KeyCode.LeftShift);
    }

    [Fact]
    public void MouseTurnsAndRightButtonAims()
    {
        PlayerAimCamera aim = Add<PlayerAimCamera>("Player");
        aim.mainCamera = new GameObject("Main Camera");
        aim.aimCamera = new GameObject("Aim Camera");
        aim.aimCamera.SetActive(false);
        MouseLookAround look = aim.gameObject.AddComponent<MouseLookAround>();
        Host.Set(look, "aimCamera", aim);
        Cursor.lockState = CursorLockMode.None;
        Host.SetAxis("Mouse X", 30f);
        Host.SetAxis("Mouse Y", 10f);
        // In one frame, 30 of Mouse X turns the body to face +x, and the cursor gets locked. The
        // 10 of Mouse Y leaves the forward direction level while not aiming.
        Host.Frame(0.25f);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Equal(1f, aim.transform.forward.x, 3);
        Assert.Equal(0f, aim.transform.forward.y, 3);

        Host.Press(KeyCode.Mouse1);
        Host.SetAxis("Mouse Y", -10f);
        // While Mouse1 is held, the aim camera replaces the main one. The -10 of Mouse Y over two
        // frames tilts the forward direction down by 15 degrees, since sin 15 is 0.2588. Releasing
        // Mouse1 levels the view again.
        Frames(2);
        Assert.True(aim.aimCamera.activeSelf);
        Assert.False(aim.mainCamera.activeSelf);
        Assert.Equal(-0.2588f, aim.transform.forward.y, 3);

        Host.Release(KeyCode.Mouse1);
        Host.Frame(0.25f);
        Assert.True(aim.mainCamera.activeSelf);
        Assert.Equal(0f, aim.transform.forward.y, 3);
    }

    [Fact]
    public void AnimatorMirrorsTheKeys()
    {
        AnimationControll control = Add<AnimationControll>("Player");
        Animator animator = control.gameObject.AddComponent<Animator>();
        Host.Set(control, "animator", animator);
        string[] bools = { "isWalking", "walkBack", "walkRight", "walkLeft", "isAiming", "firing" };
        KeyCode[] keys = { KeyCode.Z, KeyCode.S, KeyCode.D, KeyCode.Q, KeyCode.Mouse1, KeyCode.Mouse0 };
        foreach (KeyCode key in keys)
        {
            Host.Press(key);
        }
        // All six flags are true on the frame the keys go down. "firing" clears on the next frame
        // while "isAiming" holds, so firing follows the press and not the hold.
        Host.Frame(0.25f);
        Assert.All(bools, name => Assert.True(animator.GetBool(name)));
        Host.Frame(0.25f);
        Assert.False(animator.GetBool("firing"));
        Assert.True(animator.GetBool("isAiming"));
        foreach (KeyCode key in keys)
        {
            Host.Release(key);
        }
        Host.Frame(0.25f);
        Assert.All(bools, name => Assert.False(animator.GetBool(name)));
    }

    [Fact]
    public void ClickShootsWithAmmoAndClicksEmptyWithout()
    {
        // Starts with two bullets and no shells, and the shotgun is inactive so only the rifle
        // answers a click.
        Ammo ammo = Player(2, 0);
        TextMeshProUGUI text = Add<TextMeshProUGUI>("Ammo text");
        AudioSource empty = Add<AudioSource>("Empty");
        ShootingPoint rifle = Gun(ammo, AmmoType.Bullets, text, empty);
        ShootingPoint shotgun = Gun(ammo, AmmoType.Shells, text, empty);
        shotgun.gameObject.SetActive(false);
        EnemyHealth enemy = Body("Enemy", new Vector3(0f, 1f, 10f)).gameObject.AddComponent<EnemyHealth>();
        Host.Frame(0.25f);
        Assert.Equal("2", text.text);

        Tap(KeyCode.Mouse0);
        Host.Frame(0.25f);
        // One shot spends a bullet and leaves the enemy at 50 hit points.
        Assert.Equal("1", text.text);
        Assert.Equal(50f, enemy.hitPoints);
        Assert.True(rifle.GetComponent<AudioSource>().isPlaying);
        GameObject impact = GameObject.FindWithTag("Effect");
        // The impact lands at z 9.5, the near surface of a sphere of radius 0.5 at z 10, which is
        // where the stub's Raycast reports the hit. The effect is gone three frames later.
        Assert.Equal(9.5f, impact.transform.position.z, 3);
        Frames(3);
        Assert.False(impact);
        Assert.False(empty.isPlaying);

        rifle.gameObject.SetActive(false);
        shotgun.gameObject.SetActive(true);
        // With shells at zero, the shotgun plays the empty-click source, deals no damage and
        // leaves the bullet count at 1.
        Tap(KeyCode.Mouse0);
        Assert.True(empty.isPlaying);
        Assert.Equal(50f, enemy.hitPoints);
        Assert.Equal(1, ammo.GetCurrentAmmo(AmmoType.Bullets));
    }

    [Fact]
    public void NumberKeysSwitchWeapons()
    {
        WeaponSwitcher switcher = Add<WeaponSwitcher>("Weapons");
        var rifle = new GameObject("Rifle");
        var shotgun = new GameObject("Shotgun");
        rifle.transform.parent = switcher.transform;
        shotgun.transform.parent = switcher.transform;
        // On start, only the first child is active. Alpha1 selects the second child, the shotgun,
        // and Alpha2 the first, the rifle.
        Host.Frame(0.25f);
        Assert.True(rifle.activeSelf);
        Assert.False(shotgun.activeSelf);
        Tap(KeyCode.Alpha1);
        Assert.False(rifle.activeSelf);
        Assert.True(shotgun.activeSelf);
        Tap(KeyCode.Alpha2);
        Assert.True(rifle.activeSelf);
        Assert.False(shotgun.activeSelf);
    }

    [Fact]
    public void WalkingIntoAmmoFillsEverySlot()
    {
        Ammo ammo = Player(2, 0);
        AmmoPickup pickup = Body("Ammo box", new Vector3(0f, 1f, 3f), trigger: true).gameObject.AddComponent<AmmoPickup>();
        AudioSource sound = pickup.gameObject.AddComponent<AudioSource>();
        Host.Set(pickup, "ammoPickSource", sound);
        Host.Frame(0.25f);
        Assert.Equal(2, ammo.GetCurrentAmmo(AmmoType.Bullets));

        // At z 2.5 the player overlaps the box at z 3. On that frame, every slot gains 30 (bullets
        // 2 to 32, shells 0 to 30), the sound plays and the pickup is destroyed.
        ammo.transform.position = new Vector3(0f, 1f, 2.5f);
        Host.Frame(0.25f);
        Assert.True(sound.isPlaying);
        Assert.Equal(32, ammo.GetCurrentAmmo(AmmoType.Bullets));
        Assert.Equal(30, ammo.GetCurrentAmmo(AmmoType.Shells));
        Assert.False(pickup);
    }

    [Fact]
    public void WalkingIntoHealthHealsToTheCap()
    {
        Image fill = PlayerHealthBar(out PlayerHealth health);
        // With 50 of a 200-point bar, the fill is 0.25.
        Host.Set(health, "health", 50f);
        Host.Frame(0.25f);
        Assert.Equal(0.25f, fill.fillAmount);

        HealthPickup pickup = Body("Medkit", new Vector3(0f, 1f, 0.5f), trigger: true).gameObject.AddComponent<HealthPickup>();
        Host.Set(pickup, "healthPickSource", pickup.gameObject.AddComponent<AudioSource>());
        // The medkit fills the bar and plays its sound on the first frame. It is still there on
        // the next frame and gone on the one after.
        Host.Frame(0.25f);
        Assert.Equal(1f, fill.fillAmount);
        Assert.True(pickup.GetComponent<AudioSource>().isPlaying);
        Host.Frame(0.25f);
        Assert.True(pickup);
        Host.Frame(0.25f);
        Assert.False(pickup);
        // Taking 100 damage from full leaves 0.5, so healing stopped at the 200 cap rather than
        // adding past it.
        health.TakeDamage(100f);
        Assert.Equal(0.5f, fill.fillAmount);
    }

    [Fact]
    public void TorchToggleAndFlicker()
    {
        PlayerTorch torch = Add<Light>("Torch").gameObject.AddComponent<PlayerTorch>();
        WFX_LightFlicker flicker = Add<Light>("Flame").gameObject.AddComponent<WFX_LightFlicker>();
        flicker.time = 0.5f;
        Light flame = flicker.GetComponent<Light>();
        // The torch starts at intensity 0 and the flame light starts disabled. The first A press
        // sets the torch to 5 while the flame stays off. The second press sets the torch back to 0
        // and enables the flame.
        Host.Frame(0.25f);
        Assert.Equal(0f, torch.torch.intensity);
        Assert.False(flame.enabled);
        Tap(KeyCode.A);
        Assert.Equal(5f, torch.torch.intensity);
        Assert.False(flame.enabled);
        Tap(KeyCode.A);
        Assert.Equal(0f, torch.torch.intensity);
        Assert.True(flame.enabled);
    }
}
