/*
 * Checks the level finish, key pickup and prompt popups. Each test moves a Player-tagged body into
 * trigger spheres between frames, then reads counter text, panel activity, logged messages and the
 * scene index. Keys are told apart by their Key and Key2 tags, and the exit door is found by its
 * ExitDoor tag. KeyPickUpNew needs two keys to finish and KeyPickTuto needs one.
 */
using TMPro;
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    static GameObject Panel(bool shown)
    {
        var panel = new GameObject("Panel");
        panel.SetActive(shown);
        return panel;
    }

    [Fact]
    public void TwoKeysOpenTheDoorAndFinishTheLevel()
    {
        KeyPickUpNew keys = Body("Player", new Vector3(0f, 1f, 0f), "Player").gameObject.AddComponent<KeyPickUpNew>();
        keys.keyCounterText = Add<TextMeshProUGUI>("Key counter");
        var door = new GameObject("Exit") { tag = "ExitDoor" };
        Body("Key", new Vector3(0f, 1f, 3f), "Key", true);
        Body("Key2", new Vector3(0f, 1f, 6f), "Key2", true);
        SphereCollider area = Body("Finish", new Vector3(0f, 1f, 9f), trigger: true);
        PPFinishLevel popup = area.gameObject.AddComponent<PPFinishLevel>();
        popup.popupPanel = Panel(false);
        FinishArea finish = area.gameObject.AddComponent<FinishArea>();
        finish.playerKeyPickup = keys;
        finish.keyMissingpanel = popup;
        Host.Frame(0.25f);
        // The counter is written as collected, a space, then a slash and the total, so "0 /2"
        // before any pickup.
        Assert.Equal("0 /2", keys.keyCounterText.text);

        keys.transform.position = new Vector3(0f, 1f, 3f);
        // Moving the body onto a key counts it on the next frame. One key of two leaves the door
        // in place.
        Host.Frame(0.25f);
        Assert.Equal("1 /2", keys.keyCounterText.text);
        Assert.True(door);
        keys.transform.position = new Vector3(0f, 1f, 9f);
        // Reaching the finish with one key logs the warning and keeps the scene at 0. The
        // key-missing panel stays up for eight frames in all and is hidden on the ninth.
        Assert.Contains("You need all the keys to finish the level!", Logged(() => Host.Frame(0.25f)));
        Assert.True(popup.popupPanel.activeSelf);
        Frames(7);
        Assert.True(popup.popupPanel.activeSelf);
        Host.Frame(0.25f);
        Assert.False(popup.popupPanel.activeSelf);
        Assert.Equal(0, ActiveScene);

        keys.transform.position = new Vector3(0f, 1f, 6f);
        // The second key removes the ExitDoor object. The finish then loads scene 5, unlocks the
        // cursor and leaves the panel hidden.
        Host.Frame(0.25f);
        Assert.Equal("2 /2", keys.keyCounterText.text);
        Assert.False(door);
        Cursor.lockState = CursorLockMode.Locked;
        keys.transform.position = new Vector3(0f, 1f, 9f);
        Host.Frame(0.25f);
        Assert.Equal(5, ActiveScene);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.False(popup.popupPanel.activeSelf);
    }

    [Fact]
    public void TutorialKeyOpensTheDoorAndFinishes()
    {
        KeyPickTuto keys = Body("Player", new Vector3(0f, 1f, 0f), "Player").gameObject.AddComponent<KeyPickTuto>();
        keys.keyCounterText = Add<TextMeshProUGUI>("Key counter");
        var door = new GameObject("Exit") { tag = "ExitDoor" };
        Body("Key", new Vector3(0f, 1f, 3f), "Key", true);
        Body("Finish", new Vector3(0f, 1f, 6f), trigger: true).gameObject.AddComponent<FinishTuto>().playerKeyPickup = keys;
        Host.Frame(0.25f);
        Assert.Equal("0 /1", keys.keyCounterText.text);
        keys.transform.position = new Vector3(0f, 1f, 6f);
        Assert.Contains("You need the key to finish the level!", Logged(() => Host.Frame(0.25f)));
        Assert.Equal(0, ActiveScene);

        keys.transform.position = new Vector3(0f, 1f, 3f);
        Host.Frame(0.25f);
        Assert.Equal("1 /1", keys.keyCounterText.text);
        Assert.False(door);
        // A door created after the key was taken is also removed when the body reaches the
        // tutorial finish, which loads scene 3.
        var lastDoor = new GameObject("Exit") { tag = "ExitDoor" };
        keys.transform.position = new Vector3(0f, 1f, 6f);
        Host.Frame(0.25f);
        Assert.False(lastDoor);
        Assert.Equal(3, ActiveScene);
    }

    [Fact]
    public void PopUpShowsAtStartUntilItsTimeOrZ()
    {
        PopUpManager timed = Add<PopUpManager>("Welcome");
        timed.popupPanel = Panel(false);
        timed.displayTime = 1f;
        // With displayTime 1, the panel shows from the first frame, is still shown after four
        // frames, and is hidden on the fifth.
        Host.Frame(0.25f);
        Assert.True(timed.popupPanel.activeSelf);
        Frames(3);
        Assert.True(timed.popupPanel.activeSelf);
        Host.Frame(0.25f);
        Assert.False(timed.popupPanel.activeSelf);

        // Left at its default display time, this popup is still open after a frame and closes only
        // when Z is pressed.
        PopUpManager closed = Add<PopUpManager>("Controls");
        closed.popupPanel = Panel(false);
        Host.Frame(0.25f);
        Assert.True(closed.popupPanel.activeSelf);
        Tap(KeyCode.Z);
        Assert.False(closed.popupPanel.activeSelf);
    }

    [Fact]
    public void TriggerPromptsShowOnEnteringAndGo()
    {
        SphereCollider player = Body("Player", new Vector3(0f, 1f, 0f), "Player");
        PPTirer shoot = Body("Shoot hint", new Vector3(0f, 1f, 3f), trigger: true).gameObject.AddComponent<PPTirer>();
        shoot.popupPanel = Panel(false);
        shoot.popupDuration = 1f;
        PPTorche torch = Body("Torch hint", new Vector3(0f, 1f, 6f), trigger: true).gameObject.AddComponent<PPTorche>();
        torch.popupPanel = Panel(true);
        // The torch prompt starts active but is hidden by the first frame. Both prompts stay
        // hidden until the player enters their sphere.
        Host.Frame(0.25f);
        Assert.False(shoot.popupPanel.activeSelf);
        Assert.False(torch.popupPanel.activeSelf);

        player.transform.position = new Vector3(0f, 1f, 3f);
        // Entering shows the shoot prompt for popupDuration 1. Four frames later the prompt is
        // hidden and the PPTirer itself is destroyed.
        Host.Frame(0.25f);
        Assert.True(shoot.popupPanel.activeSelf);
        Frames(4);
        Assert.False(shoot.popupPanel.activeSelf);
        Assert.False(shoot);

        player.transform.position = new Vector3(0f, 1f, 6f);
        // The torch prompt shows on entering and stays until A is pressed, which hides it and
        // destroys the PPTorche.
        Host.Frame(0.25f);
        Assert.True(torch.popupPanel.activeSelf);
        Tap(KeyCode.A);
        Assert.False(torch.popupPanel.activeSelf);
        Assert.False(torch);
    }
}
