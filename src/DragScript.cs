/*
 * Lets one finger drag a 2D physics body, reading only the first touch. A touch that begins on
 * this object records the offset, clears gravity, rotation and velocity, and removes the
 * CircleCollider2D material. Moves then follow the finger through Rigidbody2D.MovePosition. A
 * release restores rotation, sets gravity scale 2 and assigns a new bouncy material. The editor
 * branch and the iPhone or Android branch run the same code, and other platforms do nothing.
 */
using UnityEngine;

public class DragScript : MonoBehaviour {


    private float deltaX;
    private float deltaY;
    /// <summary>
    /// The object needs a Rigidbody2D and a CircleCollider2D, since Update uses both on every
    /// touch.
    /// </summary>
    private Rigidbody2D rb;

    /// <summary>
    /// Set true only by a Began touch on this object, so a drag that starts elsewhere never moves
    /// it.
    /// </summary>
    bool moveAllowed = false;

    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        PhysicsMaterial2D physicsMat = new PhysicsMaterial2D();
        physicsMat.bounciness = .75f;
        physicsMat.friction = .4f;
    }

    void Update()
    {
        if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.OSXEditor)
        {
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);

                //convert touch position x and y to the camera/world space x and y
                Vector2 touchingPos = Camera.main.ScreenToWorldPoint(touch.position);

                // No case handles the Stationary or Canceled phases, so they change nothing.
                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        //if the collider is touching the screen....
                        if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchingPos))
                        {
                            // Offset between finger and body position. A finger at (3, 2) on a
                            // body at (2.5, 2) gives deltaX 0.5 and deltaY 0, so the body keeps
                            // the same grab point while it moves.
                            deltaX = touchingPos.x - transform.position.x;
                            deltaY = touchingPos.y - transform.position.y;
                            moveAllowed = true;
                            rb.freezeRotation = true;
                            rb.velocity = new Vector2(0, 0);
                            rb.gravityScale = 0;
                            GetComponent<CircleCollider2D>().sharedMaterial = null;
                        }
                        break;

                    case TouchPhase.Moved:
                        // The finger must still be over this collider, so a move that outruns the
                        // body leaves it in place for that frame.
                        if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchingPos) && moveAllowed)
                        {
                            rb.MovePosition(new Vector2(touchingPos.x - deltaX, touchingPos.y - deltaY));
                        }
                        break;

                    // Runs for any ending first touch, even one that never started a drag on this
                    // object, so every release sets gravity to 2 and assigns a new material with
                    // bounciness 0.75 and friction 0.4.
                    case TouchPhase.Ended:
                        moveAllowed = false;
                        rb.freezeRotation = false;
                        rb.gravityScale = 2;
                        PhysicsMaterial2D physicsMat = new PhysicsMaterial2D();
                        physicsMat.bounciness = .75f;
                        physicsMat.friction = .4f;
                        GetComponent<CircleCollider2D>().sharedMaterial = physicsMat;
                        break;
                }
            }
        }
         else if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
        {
            // Device builds run the same drag handling as the editor branch above.
            if (Input.touchCount > 0)
            {
                Touch touch = Input.GetTouch(0);

                //convert touch position x and y to the camera/world space x and y
                Vector2 touchingPos = Camera.main.ScreenToWorldPoint(touch.position);

                switch (touch.phase)
                {
                    case TouchPhase.Began:
                        //if the collider is touching the screen....
                        if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchingPos))
                        {
                            deltaX = touchingPos.x - transform.position.x;
                            deltaY = touchingPos.y - transform.position.y;
                            moveAllowed = true;
                            rb.freezeRotation = true;
                            rb.velocity = new Vector2(0, 0);
                            rb.gravityScale = 0;
                            GetComponent<CircleCollider2D>().sharedMaterial = null;
                        }
                        break;

                    case TouchPhase.Moved:
                        if (GetComponent<Collider2D>() == Physics2D.OverlapPoint(touchingPos) && moveAllowed)
                        {
                            rb.MovePosition(new Vector2(touchingPos.x - deltaX, touchingPos.y - deltaY));
                        }
                        break;

                    case TouchPhase.Ended:
                        moveAllowed = false;
                        rb.freezeRotation = false;
                        rb.gravityScale = 2;
                        PhysicsMaterial2D physicsMat = new PhysicsMaterial2D();
                        physicsMat.bounciness = .75f;
                        physicsMat.friction = .4f;
                        GetComponent<CircleCollider2D>().sharedMaterial = physicsMat;
                        break;
                }
            }
        }
    }
}
