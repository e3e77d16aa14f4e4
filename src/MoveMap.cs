/*
 * Pans the level camera sideways with the arrow keys or a mouse drag, and handles bomb targeting.
 * Both run only while the game is neither over nor paused and the mouse is in its default state.
 * While Menu.isBombActive is set, a click on the Background collider moves BombRadius to that
 * point and BombFly drops the bomb there. Raising isBombUsed lets Menu's BonusBomb button charge
 * the bomb and start its cooldown.
 */
using UnityEngine;
using System.Collections;

public class MoveMap : MonoBehaviour
{
    public Camera cam;
    public Vector2 camPos;
    public Vector2 mousePos;
    public Vector2 newPos;
    public GameObject[] BackEdges;
    public GameObject[] CamEdges;
    /// <summary>
    /// Camera step in local units, applied on each frame the input is held; Start resets it to 5,
    /// overriding the Inspector value.
    /// </summary>
    public float offSet = 5.0f;
    public GameObject Bomb;
    public GameObject BombRadius;
    public GameObject BombAnimation;
    public AudioSource BombSound;
    public GameObject wayPoint;
    /// <summary>
    /// Static, so it outlives scene loads; Start clears it.
    /// </summary>
    public static bool isBombUsed;
  

    void Start()
    {
        offSet = 5.0f;
        isBombUsed = false;
    }

    void Update()
    {
        if (!GameVars.isOver && !GameVars.PauseCheck)
        {
            if (GameVars.mouseState == GameVars.MouseStates.Default)
            {
                // Moving left stops once the left camera edge marker reaches the left background
                // edge; moving right checks the right markers the same way.
                if ((Input.GetKey(KeyCode.LeftArrow) || (Input.GetAxis("Mouse X") < 0 && Input.GetMouseButton(0)))
                    && CamEdges[0].transform.position.x > BackEdges[0].transform.position.x)
                {
                    camPos = cam.transform.localPosition;
                    camPos.x -= offSet;
                    cam.transform.localPosition = camPos;
                }
                else if (Input.GetKey(KeyCode.RightArrow) || (Input.GetAxis("Mouse X") > 0 && Input.GetMouseButton(0)))
                {
                    if (CamEdges[1].transform.position.x < BackEdges[1].transform.position.x)
                    {
                        camPos = cam.transform.localPosition;
                        camPos.x += offSet;
                        cam.transform.localPosition = camPos;
                    }
                }
                if (Menu.isBombActive)
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        // Casts from the UI camera up to 100 units; only a hit on the collider
                        // named Background places the bomb.
                        Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
                        RaycastHit hit;
                        if (Physics.Raycast(ray, out hit, 100.0f))
                        {
                            Debug.Log(hit.collider.name);
                            if (hit.collider.name == "Background")
                            {
                                Vector3 bombPos = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
                                print(bombPos);
                                BombRadius.transform.position = bombPos;
                                Bomb.SetActive(true);
                                StartCoroutine(BombFly());
                            }
                        }
                    }
                }
            }
        }
    }

    void OnClick()
    {
        // A click on the map closes the open turret info window.
        if (TurretMenu.CurrentInfoWindow != null)
        {
            TurretMenu.clickCheck = false;
            GameObject.Destroy(TurretMenu.CurrentInfoWindow);
        }
    }

    IEnumerator BombFly()
    {
        // Both flags are set before the flight, so targeting ends and Menu spends the bomb while
        // the tween is still running.
        Menu.isBombActive = false;
        isBombUsed = true;
        float fltime = 0.3f;
        Vector3 oldPos = Bomb.transform.localPosition;
        TweenPosition.Begin(Bomb, fltime, BombRadius.transform.localPosition);
        yield return new WaitForSeconds(fltime);
        // After the 0.3 s flight, each collider tagged enemy within 0.1 units of the radius centre
        // loses 500 HP.
        Collider[] hitColliders = Physics.OverlapSphere(BombRadius.transform.position, 0.1f);
        foreach (Collider col in hitColliders)
        {
            if (col.tag == "enemy")
            {
                col.GetComponent<EnemyHP>().curHP -= 500;
            }
        }
        Bomb.SetActive(false);
        BombRadius.SetActive(false);
        BombAnimation.SetActive(true);
        if (Navigation.SoundEnabled)
        {
            BombSound.Play();
        }
        yield return new WaitForSeconds(fltime);
        BombAnimation.SetActive(false);
        // The bomb returns to its start position after the 0.3 s explosion.
        Bomb.transform.localPosition = oldPos;
    }
}
