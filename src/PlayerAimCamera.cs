/*
 * Swaps between two camera objects on the right mouse button: while it is held, aimCamera is
 * active and mainCamera is inactive, and releasing it reverses this.
 */
using UnityEngine;

public class PlayerAimCamera : MonoBehaviour
{
 
    public GameObject mainCamera;
    public GameObject aimCamera;
    public bool isAiming = false;

    // Update is called once per frame
    void Update()
    {
        bool aimRequest = Input.GetKey(KeyCode.Mouse1);
        ChangeAimState(aimRequest);
    }

    /// <summary>
    /// isAiming makes a call with the state already in force return early, so SetActive runs only
    /// when the state changes.
    /// </summary>
    public void ChangeAimState(bool newState)
    {
        if(newState)
        {
            if(isAiming)
            {
                return;
            }
            mainCamera.SetActive(false);
            aimCamera.SetActive(true);
            isAiming = true;
        }
        else
        {
            if(!isAiming)
            {
                return;
            }
            mainCamera.SetActive(true);
            aimCamera.SetActive(false);
            isAiming = false;
        }
    }
}
