using System.Diagnostics.Contracts;
using UnityEngine;

public class MouseLookAround : MonoBehaviour
{
  [SerializeField]
  private PlayerAimCamera aimCamera;
  Vector2 rotation = Vector2.zero;
  public float sensibility = 3f;
  public float lookUpMax = 5;
  public float lookDownMax = -5;

  void Start()
  {
    // Locks the cursor to the screen centre.
    Cursor.lockState = CursorLockMode.Locked;
    // Cacher le curseur de la souris
    Cursor.visible = false;
  }

  void Update()
  {



    if (aimCamera.isAiming)
    {
      rotation.y += Input.GetAxis("Mouse X");
      rotation.x += -Input.GetAxis("Mouse Y");

      // Clamped before it is applied, so the limits act in units scaled by sensibility: ±5 at 3
      // gives ±15 degrees.
      rotation.x = Mathf.Clamp(rotation.x, lookDownMax, lookUpMax);
      transform.eulerAngles = rotation * sensibility;
    }
    else
    {
      rotation.y += Input.GetAxis("Mouse X");
      // When not aiming, pitch resets to zero and only yaw follows the mouse.
      rotation.x = 0;
      transform.eulerAngles = rotation * sensibility;
    }


  }
}
