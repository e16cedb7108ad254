/*
 * Exercises menu scripts by adding each one to a fresh object and calling its button methods
 * directly. Each test then checks the scene index, Time.timeScale, the cursor lock, the host's
 * quit flag, the screen resolution, audio volume or language text. Click sets the time scale to
 * zero before every press. This separates buttons that restore it to 1 from those that leave it
 * alone.
 */
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>Clicks a button of a freshly loaded menu and checks the scene loaded.</summary>
    static void Click<T>(Action<T> button, int scene) where T : MonoBehaviour
    {
        // After the button loads a scene, the menu object no longer exists, which Assert.False on
        // the component confirms.
        T menu = Add<T>("Canvas");
        Host.Frame(0.25f);
        Time.timeScale = 0f;
        button(menu);
        Host.Frame(0.25f);
        Assert.Equal(scene, ActiveScene);
        Assert.False(menu);
    }

    [Fact]
    public void MenuButtonsChangeScene()
    {
        Click<menu>(m => m.playGame(), 2);
        Click<menu>(m => m.settingGames(), 1);
        Click<MenuPause>(m => m.playGame(), 2);
        Click<MenuPause>(m => m.settingGames(), 1);
        Click<option_menu_1>(m => m.OnBackButtonPressed(), 0);
        Click<VictoireMenu>(m => m.BackMenu(), 1);
        Click<MortMenu>(m => m.RestartGame(), 2);
        // None of the first seven buttons touched the time scale, so it is still the zero that
        // Click set.
        Assert.Equal(0f, Time.timeScale);

        // Each of these five loaders puts the time scale back to 1. GoLv2 and GoToMenu also unlock
        // a locked cursor.
        Click<SceneLoader>(m => m.ReloadGame(), 1);
        Assert.Equal(1f, Time.timeScale);
        Click<MenuLevel>(m => m.ReloadGame(), 1);
        Assert.Equal(1f, Time.timeScale);
        Click<ReloadLevel2>(m => m.ReloadGame(), 3);
        Assert.Equal(1f, Time.timeScale);
        Cursor.lockState = CursorLockMode.Locked;
        Click<GoLv2>(m => m.ReloadGame(), 3);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Equal(1f, Time.timeScale);
        Cursor.lockState = CursorLockMode.Locked;
        Click<GoToMenu>(m => m.ReloadGame(), 0);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EveryQuitButtonQuits()
    {
        foreach (Action quit in new Action[] {
            Add<menu>("Menu").QuitGame, Add<MenuPause>("Pause").QuitGame, Add<MortMenu>("Mort").QuitGame,
            Add<VictoireMenu>("Victoire").QuitGame, Add<ReloadLevel2>("Level2").QuitGame, Add<SceneLoader>("Loader").QuitGame })
        {
            // The flag is cleared before every call, so each button is shown to set it on its own.
            Host.quit = false;
            quit();
            Assert.True(Host.quit);
        }
    }

    [Fact]
    public void ResolutionFollowsTheDropdown()
    {
        option_menu_1 options = Add<option_menu_1>("Options");
        options.DResolution = options.gameObject.AddComponent<TMP_Dropdown>();
        // With the new dropdown at value 0, the resolution is 640 by 360 windowed, and value 1
        // gives 1920 by 1080 windowed. Value 2 also gives 1920 by 1080, and its fullscreen state
        // is left unchecked.
        options.SetResolution();
        Assert.Equal((640, 360, false), (Screen.width, Screen.height, Screen.fullScreen));
        options.DResolution.value = 1;
        options.SetResolution();
        Assert.Equal((1920, 1080, false), (Screen.width, Screen.height, Screen.fullScreen));
        options.DResolution.value = 2;
        options.SetResolution();
        Assert.Equal((1920, 1080), (Screen.width, Screen.height));
    }

    [Fact]
    public void SliderSetsTheVolume()
    {
        VolumeController volume = Add<VolumeController>("Volume");
        volume.volumeSlider = volume.gameObject.AddComponent<Slider>();
        volume.audioSource = volume.gameObject.AddComponent<AudioSource>();
        volume.audioSource.volume = 0.25f;
        Host.Frame(0.25f);
        // On the first frame, the slider takes the audio source's 0.25. Afterwards, setting the
        // slider alone changes the source's volume, with no frame in between.
        Assert.Equal(0.25f, volume.volumeSlider.value);
        volume.volumeSlider.value = 0.75f;
        Assert.Equal(0.75f, volume.audioSource.volume);
    }

    [Fact]
    public void LanguageFollowsTheChoiceAcrossScenes()
    {
        // The static instance is cleared so the first LangueSystem becomes the instance and the
        // second one is destroyed.
        LangueSystem.instance = null;
        LangueSystem system = Add<LangueSystem>("Langues");
        LangueSystem copy = Add<LangueSystem>("Langues");
        Langue title = Add<Langue>("Title");
        Text label = title.gameObject.AddComponent<Text>();
        (title.Francais, title.Anglais, title.Lingala) = ("Jouer", "Play", "Kobeta");
        Host.Frame(0.25f);
        Assert.Equal("Jouer", label.text);
        Assert.False(copy);

        Text choice = Add<Text>("Choice");
        // Anglais and Lingala switch the label to their text. An unknown name such as Klingon
        // leaves the previous Lingala text shown.
        foreach ((string name, string shown) in new[] { ("Anglais", "Play"), ("Lingala", "Kobeta"), ("Klingon", "Kobeta") })
        {
            choice.text = name;
            system.SetLangue(choice);
            Host.Frame(0.25f);
            Assert.Equal(shown, label.text);
        }

        choice.text = "name";
        // The text "name" logs the object's name, Langues, as its value. The text "Langues" logs
        // the not-found message instead.
        Assert.Contains("La valeur de name est : Langues", Logged(() => system.TakeVariable(choice)));
        choice.text = "Langues";
        Assert.Contains("Langues non trouvée.", Logged(() => system.TakeVariable(choice)));

        // The system survives a scene load and stays the instance. It is then destroyed and the
        // static cleared, so later tests start without one.
        UnityEngine.SceneManagement.SceneManager.LoadScene(1);
        Host.Frame(0.25f);
        Assert.True(system);
        Assert.Same(system, LangueSystem.instance);
        UnityEngine.Object.Destroy(system.gameObject);
        Host.Frame(0.25f);
        LangueSystem.instance = null;
    }

    [Fact]
    public void EscapeAndResumeTogglePause()
    {
        // Each Escape flips the panel and the time scale between shown at 0 and hidden at 1.
        PauseMenu pause = Add<PauseMenu>("Canvas");
        pause.pauseMenuUI = new GameObject("Panel");
        pause.pauseMenuUI.SetActive(false);
        Tap(KeyCode.Escape);
        Assert.True(pause.pauseMenuUI.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Tap(KeyCode.Escape);
        Assert.False(pause.pauseMenuUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        Tap(KeyCode.Escape);
        // Resume after a pause hides the panel and restores a time scale of 1, the same as a
        // second Escape.
        pause.Resume();
        Assert.False(pause.pauseMenuUI.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }
}
