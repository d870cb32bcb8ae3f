/*
 * Moves the skier every frame using a direction vector and a speed, and turns that direction from
 * keyboard or on-screen input. Flags set by PlayerCollisionControl (jumping, dead, uneasyIce,
 * uneasyGravel) change how speed and heading are updated. currentState reports the result for
 * other scripts. While the game is paused or ended, input is skipped, and after the end the skier
 * coasts to a stop. PlayerCrash marks the skier dead and starts a level load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovementControl : MonoBehaviour
{
    private GameController control;    
    public float speed;
    public float maxSpeed;
    public GameObject mainCamera;
    public GameObject world;
    public float currentAngle;
    public State currentState;    
    public Vector3 direction;
    public bool dead = false;
    public bool uneasyIce = false;
    public bool uneasyGravel = false;
    public bool jumping = false;
    public bool turnRight = false;
    public bool turnLeft = false;
    public Vector3 tempvec;
    private Coroutine playSharpTurn;

    private void Awake()
    {
        // Each point of the saved Speed upgrade adds 0.05, so Speed 10 gives a maxSpeed of 6.0.
        maxSpeed = 5.5f + PlayerPrefs.GetInt("Speed")/20f;
        direction = Vector2.down;
        control = GameObject.Find("GM").GetComponent<GameController>();
    }

    /// <summary>
    /// Plays the slow-down sound at most once every 2 s while Sound is on; playSharpTurn is reset
    /// either way, so the sound comes back once Sound is switched on again.
    /// </summary>
    IEnumerator PlaySharpTurn()
    {
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            control.audioManager.Play(control.audioManager.slowDown);
        }
        yield return new WaitForSeconds(2);
        playSharpTurn = null;
    }

    void Update()
    {
        // Past ±50° from straight down, the slow-down sound starts unless an earlier one is still
        // inside its 2 s window.
        if (currentAngle > 50 || currentAngle < -50)
            if (playSharpTurn == null)
                playSharpTurn = StartCoroutine(PlaySharpTurn());

        if (control.gamePaused || control.gameEnded)
        {
            // Child 3 is the effect shown near top speed, and it is hidden whenever play stops.
            gameObject.transform.GetChild(3).gameObject.SetActive(false);
            if (control.gameEnded)
            {
                // After the end, speed drops by 0.1 per frame until it reaches zero, and the skier
                // keeps sliding along its last direction.
                if (speed > 0)
                    speed -= 0.1f;
                else
                    speed = 0;
                gameObject.transform.localPosition += direction * (speed * 3.5f);
            }
            return;
        }

        // With maxSpeed 6.0, child 3 shows once speed goes above 4.5.
        if (speed > maxSpeed - 1.5f)
            gameObject.transform.GetChild(3).gameObject.SetActive(true);
        else
            gameObject.transform.GetChild(3).gameObject.SetActive(false);
        
        // On ice the skier slides straight down whatever its heading, at speed * 180 units per
        // second.
        if (uneasyIce)
            gameObject.transform.localPosition += Vector3.down * (speed * 180) * Time.deltaTime;
        else
            gameObject.transform.localPosition += direction * (speed * 180) * Time.deltaTime;

        if (!jumping)
        {
            if (!dead)
            {
                // Turning stops past ±70°. Each Carving point adds 3°/s to the base 150°/s, so
                // Carving 5 turns 165° per second. Turning also costs 3 speed per second while
                // speed is above 2.
                if ((Input.GetKey (KeyCode.A) || turnLeft) && currentAngle > -70)
                {
                    direction = Quaternion.Euler(0, 0, (-150 - (PlayerPrefs.GetInt("Carving") * 3)) * Time.deltaTime) * direction;
                    if (speed > 2)
                        speed -= 3 * Time.deltaTime;
                    if (!uneasyIce && !uneasyGravel)
                        currentState = State.carvingRight;
                }
                else if ((Input.GetKey (KeyCode.D) || turnRight) && currentAngle < 70)
                {
                    direction = Quaternion.Euler(0, 0, (150 + (PlayerPrefs.GetInt("Carving") * 3)) * Time.deltaTime) * direction;
                    if (speed > 2)
                        speed -= 3 * Time.deltaTime;
                    if (!uneasyIce && !uneasyGravel)
                        currentState = State.carvingLeft;
                }
                else
                {
                    if (!uneasyIce && !uneasyGravel)
                        currentState = State.standing;
                }

                // Vector3.Angle is unsigned. The sign is restored below from direction.x, so
                // headings with negative x get negative angles.
                currentAngle = Vector3.Angle(Vector3.down, direction);
                // Child 3 is aimed along the line halfway between the heading and straight down,
                // then tilted by -120° about x.
                tempvec = direction + Vector3.down;
                tempvec = Vector3.Normalize(tempvec);
                gameObject.transform.GetChild(3).gameObject.transform.rotation = Quaternion.LookRotation(tempvec, Vector3.up);
                gameObject.transform.GetChild(3).gameObject.transform.rotation = Quaternion.Euler(new Vector3(gameObject.transform.GetChild(3).gameObject.transform.localEulerAngles.x - 120, gameObject.transform.GetChild(3).gameObject.transform.localEulerAngles.y, gameObject.transform.GetChild(3).gameObject.transform.localEulerAngles.z));

                if (direction.x < 0)
                    currentAngle *= -1;
                if (currentAngle >= 190)
                    currentAngle -= 360;

                // On plain snow speed gains 2/s up to maxSpeed, then loses 0.03 per frame above
                // it. Ice gains 3/s with no cap. Gravel loses 7/s while speed is above 2.
                if (speed <= maxSpeed && !uneasyIce && !uneasyGravel)
                    speed += 2 * Time.deltaTime;
                else if (uneasyIce)
                    speed += 3 * Time.deltaTime;
                else if (uneasyGravel)
                {
                    if (speed > 2)
                        speed -= 7 * Time.deltaTime;
                }
                else
                    speed -= 0.03f;

            }
            else
            {
                // After a crash there is no steering, and speed falls by 0.08 per frame to zero.
                if (speed > 0) speed -= 0.08f;
                else speed = 0;
            }
        }        
    }

    public IEnumerator PlayerCrash()
    {
        // Setting dead first makes OnTriggerEnter2D ignore further contacts during the 0.3 s
        // before Load(1) starts.
        dead = true;
        currentState = State.dead;
        control.audioManager.Play(control.audioManager.crash);
        yield return new WaitForSeconds(0.3f);        
        StartCoroutine(control.Load(1));
    }
}
