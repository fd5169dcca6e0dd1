/*
 * Keeps the main camera on the player's first party and scrolls it by keyboard. Each frame, while
 * lockedOnUnitOnStart holds and a party exists, the camera's x and y are pinned to that party and
 * its own z is kept. If keyboard scrolling is allowed, the held keys are then summed into a
 * direction and the camera moves along it. The first key press clears the lock for good.
 */
using UnityEngine;

// Scrolls the main camera with the arrow keys or WASD. At the start it stays on the player's party
// until the player scrolls or sends the party somewhere.
public class CameraScroll : MonoBehaviour
{
    public static CameraScroll instance;

    public bool allowKeyboardScrolling = true;
    public bool lockedOnUnitOnStart = true;
    public float ScrollSpeed = 500f;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
    }

    void Update()
    {
        Camera gameCamera = Camera.main;
        if (gameCamera == null)
        {
            return;
        }

        if (lockedOnUnitOnStart == true && Lists.PlayerPartyList.Count != 0)
        {
            Vector3 partyPosition = Lists.PlayerPartyList[0].transform.position;
            gameCamera.transform.position = new Vector3(partyPosition.x, partyPosition.y, gameCamera.transform.position.z);
        }

        if (allowKeyboardScrolling == false)
        {
            return;
        }

        // Opposite keys cancel, so W with S leaves y at 0; diagonals stay unnormalised at (1,1),
        // about 1.41 times the straight speed.
        Vector3 direction = Vector3.zero;
        if (Input.GetKey(KeyCode.UpArrow) || Input.GetKey(KeyCode.W))
        {
            direction.y += 1;
        }
        if (Input.GetKey(KeyCode.DownArrow) || Input.GetKey(KeyCode.S))
        {
            direction.y -= 1;
        }
        if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
        {
            direction.x -= 1;
        }
        if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
        {
            direction.x += 1;
        }
        if (direction == Vector3.zero)
        {
            return;
        }

        // Cleared before moving, so from the next frame the lock no longer pulls the camera back
        // to the party.
        lockedOnUnitOnStart = false;
        // ScrollSpeed is world units per second: at 500 and 60 frames per second, one frame moves
        // about 8.3 units.
        gameCamera.transform.position += direction * (ScrollSpeed * Time.deltaTime);
    }
}
