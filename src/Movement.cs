using UnityEngine;

public class Movement : MonoBehaviour
{
    [SerializeField] int moveSpeed = 5;
    [SerializeField] int run = 15;
    public bool isMoving = false;
    [SerializeField] AudioSource movementSource;

    // Update is called once per frame
    void Update()
    {
        // Translation runs before the key checks, so the run boost below adds on top of the normal
        // axis movement in the same frame.
        MovePlayer();
        if(Input.GetKeyDown("z")||Input.GetKeyDown("s"))
        {
            isMoving = true;
            movementSource.Play();
        }
        if(Input.GetKeyUp("z")||Input.GetKeyUp("s"))
        {
            isMoving = false;
            movementSource.Stop();
        }
        // isMoving is only set by the z and s keys, so Shift boosts speed only after one of them
        // was pressed, along the Vertical axis.
        if(Input.GetKey(KeyCode.LeftShift)&&isMoving == true)
        {
           transform.position = transform.position + transform.forward * Input.GetAxis("Vertical") * Time.deltaTime * run;
        }
    }

    void MovePlayer()
    {
        //Move Left or Right
        var deltaX = Input.GetAxis("Horizontal")  * Time.deltaTime * moveSpeed;
        //Move Forward or Backward
        var deltaZ = Input.GetAxis("Vertical")  * Time.deltaTime * moveSpeed;

        transform.Translate(deltaX,0,deltaZ);
    }
}
