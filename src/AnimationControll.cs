/*
 * Drives an Animator from raw input every frame. Each of the six methods reads one key or mouse
 * button and writes one bool parameter, true while that input is active and false otherwise. Every
 * parameter is rewritten each frame, so the Animator follows the current input. The methods share
 * only the animator field, so the order of the calls in Update does not change the result.
 */
using UnityEngine;

public class AnimationControll : MonoBehaviour
{

    [SerializeField]
    private Animator animator;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        walking();
        aiming();
        walkBack();
        walkRight();
        walkLeft();
        firing();
    }

    void walking()
    {

        if (Input.GetKey("z"))
        {
            animator.SetBool("isWalking", true);
        }
        else
        {
            animator.SetBool("isWalking", false);
        }
    }

    void aiming()
    {

        if (Input.GetKey(KeyCode.Mouse1))
        {
            animator.SetBool("isAiming", true);
        }
        else
        {
            animator.SetBool("isAiming", false);
        }
    }

    void walkBack()
    {

        if (Input.GetKey("s"))
        {
            animator.SetBool("walkBack", true);
        }
        else
        {
            animator.SetBool("walkBack", false);
        }
    }

    void walkRight()
    {

        if (Input.GetKey("d"))
        {
            animator.SetBool("walkRight", true);
        }
        else
        {
            animator.SetBool("walkRight", false);
        }
    }

    void walkLeft()
    {

        if (Input.GetKey("q"))
        {
            animator.SetBool("walkLeft", true);
        }
        else
        {
            animator.SetBool("walkLeft", false);
        }
    }

    void firing()
    {

        // GetMouseButtonDown is true only in the frame of the press, so firing is true for a
        // single frame and false again on the next, even while the button is held.
        if (Input.GetMouseButtonDown(0))
        {
            animator.SetBool("firing", true);
        }
        else
        {
            animator.SetBool("firing", false);
        }
    }
}
