/*
 * Shows popupPanel as soon as the scene starts and hides it after displayTime seconds, or sooner
 * when Z is pressed.
 */
using System.Collections;
using UnityEngine;

public class PopUpManager : MonoBehaviour
{
	public GameObject popupPanel;
    public float displayTime = 3f;

	void Start()
	{
		ShowPopup();
	}

	public void ShowPopup()
	{
		popupPanel.SetActive(true);
        StartCoroutine(HidePopupAfterSeconds(displayTime));
	}

    IEnumerator HidePopupAfterSeconds(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        popupPanel.SetActive(false);
    }

    void Update()
    {
        // Z hides the panel early, but the pending coroutine still runs and sets it inactive
        // again.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            popupPanel.SetActive(false);
        }
    }

}
