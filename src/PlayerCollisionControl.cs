/*
 * Reacts to the skier's 2D trigger contacts with course objects and runs the short effects they
 * start. OnTriggerEnter2D checks the other object's tag and does one of these: starts a crash or a
 * level load, plays a sound, folds a gate sprite, or sets the ice and gravel flags on
 * PlayerMovementControl. PlayerMovementControl's Update then reads those flags to change speed and
 * heading. OnTriggerExit2D clears the flags. On leaving a jump ramp it runs the Jump coroutine,
 * which keeps jumping true for 1.1 s. The GameController found in Awake supplies audio, camera
 * shake and the game-ended state.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PlayerCollisionControl : MonoBehaviour
{
    private PlayerMovementControl movementControl;
    private GameController control;
    public Sprite leftGate;
    public Sprite leftGateFoldLeft;
    public Sprite leftGateFoldRight;
    public Sprite rightGate;
    public Sprite rightGateFoldLeft;
    public Sprite rightGateFoldRight;
    private Coroutine jump;

    private void Awake()
    {
        // Looks up the object named GM, so a scene without it fails here. PlayerMovementControl
        // must be on this same object.
        control = GameObject.Find("GM").GetComponent<GameController>();
        movementControl = gameObject.GetComponent<PlayerMovementControl>();
    }

    /// <summary>
    /// Contacts are ignored once the game has ended or the skier has crashed. While jumping, only
    /// the finish triggers still count, so the skier passes over trees, stones, ice and gravel.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D collision)
    {        
        if (!control.gameEnded && !movementControl.dead)
        {
            if (collision.tag == "Trees" && !movementControl.jumping)
                StartCoroutine(movementControl.PlayerCrash());

            if (collision.tag == "wrongSide" && !movementControl.jumping)
            {
                StartCoroutine(control.WrongSide());
                control.audioManager.Play(control.audioManager.Wrong_side);
            }

            if (collision.tag == "foldGate" && !movementControl.jumping)
                StartCoroutine(FoldGate(collision.gameObject.GetComponent<Image>()));

            if (collision.tag == "Stone" && !movementControl.jumping)
                StartCoroutine(movementControl.PlayerCrash());

            if (collision.tag == "Ice" && !movementControl.jumping)
            {
                // Exit only clears the flag. The uneasy state is replaced in
                // PlayerMovementControl.Update once neither the ice flag nor the gravel flag is
                // set.
                movementControl.uneasyIce = true;
                movementControl.currentState = State.uneasy;
                control.audioManager.Play(control.audioManager.Ice);
            }

            if (collision.tag == "Gravel" && !movementControl.jumping)
            {
                control.CameraShake = true;
                movementControl.uneasyGravel = true;
                movementControl.currentState = State.uneasy;
            }

            if (collision.tag == "Finish")
                control.GameFinished();

            if (collision.tag == "MissedFinish")
                StartCoroutine(control.Load(1));

            if(collision.tag == "rightSide" && !movementControl.jumping)
            {
                control.audioManager.Play(control.audioManager.checkPoint);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.tag == "Ice")
            movementControl.uneasyIce = false;

        if (collision.tag == "Gravel")
        {
            movementControl.uneasyGravel = false;
            control.CameraShake = false;
        }

        if (collision.tag == "Jump")
        {
            // Setting jumping here, not inside Jump, takes effect at once. The next Update already
            // skips steering, and OnTriggerEnter2D ignores obstacles.
            movementControl.jumping = true;
            movementControl.currentState = State.jump;
            // Stops a jump that is still running, so a second ramp restarts the full timing.
            // Otherwise the old coroutine would clear jumping early.
            if (jump != null)
                StopCoroutine(jump);
            jump = StartCoroutine(Jump());
        }
    }

    IEnumerator Jump()
    {
        // Scales up to 0.75 over 0.7 s, then back to 0.5 over 0.4 s. The waits match the tween
        // lengths, so jumping is cleared right as the landing scale is reached.
        gameObject.transform.DOScale(0.75f, 0.7f);
        yield return new WaitForSeconds(0.7f);
        gameObject.transform.DOScale(0.5f, 0.4f);
        yield return new WaitForSeconds(0.4f);        
        movementControl.jumping = false;
        // A 0.15 s camera shake marks the landing.
        control.CameraShake = true;
        yield return new WaitForSeconds(0.15f);
        control.CameraShake = false;
    }

    IEnumerator FoldGate(Image gate)
    {
        // Sprites are compared by reference, so a gate hit again during its 0.5 s fold shows a
        // folded sprite, matches neither branch, and is left alone. A skier at or right of the
        // gate's x folds it to the right: skier x 10 and gate x 4 pick the FoldRight sprite.
        if (gate.sprite == rightGate)
        {
            if (gameObject.transform.position.x >= gate.gameObject.transform.position.x)
            { gate.sprite = rightGateFoldRight; yield return new WaitForSeconds(0.5f); gate.sprite = rightGate; }
            else
            { gate.sprite = rightGateFoldLeft; yield return new WaitForSeconds(0.5f); gate.sprite = rightGate; }
        }
        else if(gate.sprite == leftGate)
        {
            if (gameObject.transform.position.x >= gate.gameObject.transform.position.x)
            { gate.sprite = leftGateFoldRight; yield return new WaitForSeconds(0.5f); gate.sprite = leftGate; }
            else
            { gate.sprite = leftGateFoldLeft; yield return new WaitForSeconds(0.5f); gate.sprite = leftGate; }
        }
    }
}
