/*
 * Each frame, this component sets the sprite on the player's UI Image from two values read off the
 * PlayerMovementControl on the same GameObject: its currentState and its currentAngle. Awake
 * caches the Image, the movement component and two child objects, and Update relies on those
 * cached references. Update first picks one of six sprite sets by state, then walks a chain of
 * threshold tests in 5-degree steps from the widest angle inward to pick one of that set's 29
 * sprites. If the state matches none of the six branches, the Image keeps whatever sprite it last
 * had.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds no animation timing of its own: the pose shown is a pure function of the movement
/// component's state and angle at the moment Update runs, so a change in either shows on the next
/// frame.
/// </summary>
public class PlayerAnimationControl : MonoBehaviour
{
    /// <summary>
    /// Image whose sprite is replaced on every Update that matches a state; looked up once in Awake
    /// and assumed present afterwards.
    /// </summary>
    private Image selfImg;
    /// <summary>
    /// Read-only source of currentState and currentAngle; this class never writes to it.
    /// </summary>
    private PlayerMovementControl movementControl;
    
    /// <summary>
    /// Sprites for State.standing. Each positive DegreeN field covers angles strictly greater than
    /// N and at most N+5, for example basicDegree20 covers 20 &lt; angle &lt;= 25. basicDegree70
    /// covers every angle above 70, and basicDegree0 covers -5 to 5 inclusive. All are assigned in
    /// the Inspector and used as is.
    /// </summary>
    public Sprite basicDegree0;
    public Sprite basicDegree5;
    public Sprite basicDegree10;
    public Sprite basicDegree15;
    public Sprite basicDegree20;
    public Sprite basicDegree25;
    public Sprite basicDegree30;
    public Sprite basicDegree35;
    public Sprite basicDegree40;
    public Sprite basicDegree45;
    public Sprite basicDegree50;
    public Sprite basicDegree55;
    public Sprite basicDegree60;
    public Sprite basicDegree65;
    public Sprite basicDegree70;
    /// <summary>
    /// Negative-side standing sprites. MinusDegreeN covers angles strictly below -N and at least
    /// -(N+5), so basicMinusDegree20 covers -25 &lt;= angle &lt; -20. basicMinusDegree70 covers
    /// every angle below -70. There is no MinusDegree0 field, because the zero bucket is shared
    /// with the positive side.
    /// </summary>
    public Sprite basicMinusDegree5;
    public Sprite basicMinusDegree10;
    public Sprite basicMinusDegree15;
    public Sprite basicMinusDegree20;
    public Sprite basicMinusDegree25;
    public Sprite basicMinusDegree30;
    public Sprite basicMinusDegree35;
    public Sprite basicMinusDegree40;
    public Sprite basicMinusDegree45;
    public Sprite basicMinusDegree50;
    public Sprite basicMinusDegree55;
    public Sprite basicMinusDegree60;
    public Sprite basicMinusDegree65;
    public Sprite basicMinusDegree70;

    
    /// <summary>
    /// Sprites for State.carvingRight, bucketed by angle exactly like the standing set, so a given
    /// angle selects the same index in every set.
    /// </summary>
    public Sprite CarvingRightDegree0;
    public Sprite CarvingRightDegree5;
    public Sprite CarvingRightDegree10;
    public Sprite CarvingRightDegree15;
    public Sprite CarvingRightDegree20;
    public Sprite CarvingRightDegree25;
    public Sprite CarvingRightDegree30;
    public Sprite CarvingRightDegree35;
    public Sprite CarvingRightDegree40;
    public Sprite CarvingRightDegree45;
    public Sprite CarvingRightDegree50;
    public Sprite CarvingRightDegree55;
    public Sprite CarvingRightDegree60;
    public Sprite CarvingRightDegree65;
    public Sprite CarvingRightDegree70;
    /// <summary>
    /// Negative-angle sprites for State.carvingRight, using the same strict less-than bounds as
    /// basicMinusDegree fields.
    /// </summary>
    public Sprite CarvingRightMinusDegree5;
    public Sprite CarvingRightMinusDegree10;
    public Sprite CarvingRightMinusDegree15;
    public Sprite CarvingRightMinusDegree20;
    public Sprite CarvingRightMinusDegree25;
    public Sprite CarvingRightMinusDegree30;
    public Sprite CarvingRightMinusDegree35;
    public Sprite CarvingRightMinusDegree40;
    public Sprite CarvingRightMinusDegree45;
    public Sprite CarvingRightMinusDegree50;
    public Sprite CarvingRightMinusDegree55;
    public Sprite CarvingRightMinusDegree60;
    public Sprite CarvingRightMinusDegree65;
    public Sprite CarvingRightMinusDegree70;
    
    /// <summary>
    /// Sprites for State.carvingLeft. This set is separate from the carvingRight set, and Update
    /// chooses between the two only by state, never by the sign of the angle.
    /// </summary>
    public Sprite CarvingLeftDegree0;
    public Sprite CarvingLeftDegree5;
    public Sprite CarvingLeftDegree10;
    public Sprite CarvingLeftDegree15;
    public Sprite CarvingLeftDegree20;
    public Sprite CarvingLeftDegree25;
    public Sprite CarvingLeftDegree30;
    public Sprite CarvingLeftDegree35;
    public Sprite CarvingLeftDegree40;
    public Sprite CarvingLeftDegree45;
    public Sprite CarvingLeftDegree50;
    public Sprite CarvingLeftDegree55;
    public Sprite CarvingLeftDegree60;
    public Sprite CarvingLeftDegree65;
    public Sprite CarvingLeftDegree70;
    /// <summary>
    /// Negative-angle sprites for State.carvingLeft; a left carve at a negative tilt still uses
    /// this set and not the right-carve one.
    /// </summary>
    public Sprite CarvingLeftMinusDegree5;
    public Sprite CarvingLeftMinusDegree10;
    public Sprite CarvingLeftMinusDegree15;
    public Sprite CarvingLeftMinusDegree20;
    public Sprite CarvingLeftMinusDegree25;
    public Sprite CarvingLeftMinusDegree30;
    public Sprite CarvingLeftMinusDegree35;
    public Sprite CarvingLeftMinusDegree40;
    public Sprite CarvingLeftMinusDegree45;
    public Sprite CarvingLeftMinusDegree50;
    public Sprite CarvingLeftMinusDegree55;
    public Sprite CarvingLeftMinusDegree60;
    public Sprite CarvingLeftMinusDegree65;
    public Sprite CarvingLeftMinusDegree70;
    
    /// <summary>
    /// Sprites for State.dead. The fail prefix differs from the state name, and Update maps
    /// State.dead to these fields.
    /// </summary>
    public Sprite failDegree0;
    public Sprite failDegree5;
    public Sprite failDegree10;
    public Sprite failDegree15;
    public Sprite failDegree20;
    public Sprite failDegree25;
    public Sprite failDegree30;
    public Sprite failDegree35;
    public Sprite failDegree40;
    public Sprite failDegree45;
    public Sprite failDegree50;
    public Sprite failDegree55;
    public Sprite failDegree60;
    public Sprite failDegree65;
    public Sprite failDegree70;
    /// <summary>
    /// Negative-angle sprites for State.dead; the angle keeps being read while dead, so the pose
    /// still follows any later angle change.
    /// </summary>
    public Sprite failMinusDegree5;
    public Sprite failMinusDegree10;
    public Sprite failMinusDegree15;
    public Sprite failMinusDegree20;
    public Sprite failMinusDegree25;
    public Sprite failMinusDegree30;
    public Sprite failMinusDegree35;
    public Sprite failMinusDegree40;
    public Sprite failMinusDegree45;
    public Sprite failMinusDegree50;
    public Sprite failMinusDegree55;
    public Sprite failMinusDegree60;
    public Sprite failMinusDegree65;
    public Sprite failMinusDegree70;

    
    /// <summary>
    /// Sprites for State.jump, selected with the same 5-degree thresholds as the other sets.
    /// </summary>
    public Sprite jumpDegree0;
    public Sprite jumpDegree5;
    public Sprite jumpDegree10;
    public Sprite jumpDegree15;
    public Sprite jumpDegree20;
    public Sprite jumpDegree25;
    public Sprite jumpDegree30;
    public Sprite jumpDegree35;
    public Sprite jumpDegree40;
    public Sprite jumpDegree45;
    public Sprite jumpDegree50;
    public Sprite jumpDegree55;
    public Sprite jumpDegree60;
    public Sprite jumpDegree65;
    public Sprite jumpDegree70;
    /// <summary>
    /// Negative-angle sprites for State.jump.
    /// </summary>
    public Sprite jumpMinusDegree5;
    public Sprite jumpMinusDegree10;
    public Sprite jumpMinusDegree15;
    public Sprite jumpMinusDegree20;
    public Sprite jumpMinusDegree25;
    public Sprite jumpMinusDegree30;
    public Sprite jumpMinusDegree35;
    public Sprite jumpMinusDegree40;
    public Sprite jumpMinusDegree45;
    public Sprite jumpMinusDegree50;
    public Sprite jumpMinusDegree55;
    public Sprite jumpMinusDegree60;
    public Sprite jumpMinusDegree65;
    public Sprite jumpMinusDegree70;
    
    /// <summary>
    /// Sprites for State.uneasy, the last state Update tests.
    /// </summary>
    public Sprite uneasyDegree0;
    public Sprite uneasyDegree5;
    public Sprite uneasyDegree10;
    public Sprite uneasyDegree15;
    public Sprite uneasyDegree20;
    public Sprite uneasyDegree25;
    public Sprite uneasyDegree30;
    public Sprite uneasyDegree35;
    public Sprite uneasyDegree40;
    public Sprite uneasyDegree45;
    public Sprite uneasyDegree50;
    public Sprite uneasyDegree55;
    public Sprite uneasyDegree60;
    public Sprite uneasyDegree65;
    public Sprite uneasyDegree70;
    /// <summary>
    /// Negative-angle sprites for State.uneasy.
    /// </summary>
    public Sprite uneasyMinusDegree5;
    public Sprite uneasyMinusDegree10;
    public Sprite uneasyMinusDegree15;
    public Sprite uneasyMinusDegree20;
    public Sprite uneasyMinusDegree25;
    public Sprite uneasyMinusDegree30;
    public Sprite uneasyMinusDegree35;
    public Sprite uneasyMinusDegree40;
    public Sprite uneasyMinusDegree45;
    public Sprite uneasyMinusDegree50;
    public Sprite uneasyMinusDegree55;
    public Sprite uneasyMinusDegree60;
    public Sprite uneasyMinusDegree65;
    public Sprite uneasyMinusDegree70;

    
    public AudioManager audioManager;
    /// <summary>
    /// Taken from a fixed child index in Awake, so reordering the GameObject's children in the
    /// hierarchy changes which object this field refers to.
    /// </summary>
    private GameObject rightFootTrail;
    private GameObject leftFootTrail;
    
    /// <summary>
    /// Runs before any Update on this component, which is why Update can use the cached references
    /// without checking them.
    /// </summary>
    private void Awake()
    {
        // Uses hard-coded child positions 1 and 2, skipping child 0. The transform needs at least
        // three children, or GetChild fails for an index that is out of range.
        rightFootTrail = gameObject.transform.GetChild(1).gameObject;
        leftFootTrail = gameObject.transform.GetChild(2).gameObject;
        
        // Both lookups search only this GameObject and not its children or parents. If
        // PlayerMovementControl or Image is missing, the field stays null and the first Update
        // throws a NullReferenceException.
        movementControl = gameObject.GetComponent<PlayerMovementControl>();
        selfImg = gameObject.GetComponent<Image>();
    }
    
    /// <summary>
    /// Rechecks state and angle every frame and reassigns the sprite even when nothing changed, so
    /// the shown pose never lags more than one frame behind the movement component.
    /// </summary>
    void Update()
    {
        // The state tests form one else-if chain, so at most one sprite set is used per frame. A
        // state outside these six, if the enum has one, leaves selfImg.sprite unchanged from the
        // previous frame.
        if (movementControl.currentState == State.standing)
        {
            // The chain tests the widest angles first and interleaves the positive and negative
            // side at each step; a value can pass only one of "> N" or "< -N" when N is not
            // negative, so the pairing is unambiguous. For example, 72 passes "> 70" and gets
            // basicDegree70, and 47.3 first passes "> 45" and gets basicDegree45. The value -12
            // fails every positive test down to "> 10", then passes "< -10" and gets
            // basicMinusDegree10. Because every test is strict, exactly 70 falls to basicDegree65,
            // and anything from -5 to 5 inclusive reaches the final else and gets basicDegree0.
            if (movementControl.currentAngle > 70)
                selfImg.sprite = basicDegree70;
            else if (movementControl.currentAngle < -70)
                selfImg.sprite = basicMinusDegree70;
            else if (movementControl.currentAngle > 65)
                selfImg.sprite = basicDegree65;
            else if (movementControl.currentAngle < -65)
                selfImg.sprite = basicMinusDegree65;
            else if (movementControl.currentAngle > 60)
                selfImg.sprite = basicDegree60;
            else if (movementControl.currentAngle < -60)
                selfImg.sprite = basicMinusDegree60;
            else if (movementControl.currentAngle > 55)
                selfImg.sprite = basicDegree55;
            else if (movementControl.currentAngle < -55)
                selfImg.sprite = basicMinusDegree55;
            else if (movementControl.currentAngle > 50)
                selfImg.sprite = basicDegree50;
            else if (movementControl.currentAngle < -50)
                selfImg.sprite = basicMinusDegree50;
            else if (movementControl.currentAngle > 45)
                selfImg.sprite = basicDegree45;
            else if (movementControl.currentAngle < -45)
                selfImg.sprite = basicMinusDegree45;
            else if (movementControl.currentAngle > 40)
                selfImg.sprite = basicDegree40;
            else if (movementControl.currentAngle < -40)
                selfImg.sprite = basicMinusDegree40;
            else if (movementControl.currentAngle > 35)
                selfImg.sprite = basicDegree35;
            else if (movementControl.currentAngle < -35)
                selfImg.sprite = basicMinusDegree35;
            else if (movementControl.currentAngle > 30)
                selfImg.sprite = basicDegree30;
            else if (movementControl.currentAngle < -30)
                selfImg.sprite = basicMinusDegree30;
            else if (movementControl.currentAngle > 25)
                selfImg.sprite = basicDegree25;
            else if (movementControl.currentAngle < -25)
                selfImg.sprite = basicMinusDegree25;
            else if (movementControl.currentAngle > 20)
                selfImg.sprite = basicDegree20;
            else if (movementControl.currentAngle < -20)
                selfImg.sprite = basicMinusDegree20;
            else if (movementControl.currentAngle > 15)
                selfImg.sprite = basicDegree15;
            else if (movementControl.currentAngle < -15)
                selfImg.sprite = basicMinusDegree15;
            else if (movementControl.currentAngle > 10)
                selfImg.sprite = basicDegree10;
            else if (movementControl.currentAngle < -10)
                selfImg.sprite = basicMinusDegree10;
            else if (movementControl.currentAngle > 5)
                selfImg.sprite = basicDegree5;
            else if (movementControl.currentAngle < -5)
                selfImg.sprite = basicMinusDegree5;
            else
                selfImg.sprite = basicDegree0;
        }
        else if (movementControl.currentState == State.carvingRight)
        {
            // Same threshold ladder as the standing block, with carving-right sprites; the order
            // of tests must stay widest-first, because testing "> 5" before "> 70" would send
            // every large angle to the 5-degree sprite.
            if (movementControl.currentAngle > 70)
                selfImg.sprite = CarvingRightDegree70;
            else if (movementControl.currentAngle < -70)
                selfImg.sprite = CarvingRightMinusDegree70;
            else if (movementControl.currentAngle > 65)
                selfImg.sprite = CarvingRightDegree65;
            else if (movementControl.currentAngle < -65)
                selfImg.sprite = CarvingRightMinusDegree65;
            else if (movementControl.currentAngle > 60)
                selfImg.sprite = CarvingRightDegree60;
            else if (movementControl.currentAngle < -60)
                selfImg.sprite = CarvingRightMinusDegree60;
            else if (movementControl.currentAngle > 55)
                selfImg.sprite = CarvingRightDegree55;
            else if (movementControl.currentAngle < -55) 
                selfImg.sprite = CarvingRightMinusDegree55;
            else if (movementControl.currentAngle > 50)
                selfImg.sprite = CarvingRightDegree50;
            else if (movementControl.currentAngle < -50)
                selfImg.sprite = CarvingRightMinusDegree50;
            else if (movementControl.currentAngle > 45)
                selfImg.sprite = CarvingRightDegree45;
            else if (movementControl.currentAngle < -45)
                selfImg.sprite = CarvingRightMinusDegree45;
            else if (movementControl.currentAngle > 40)
                selfImg.sprite = CarvingRightDegree40;
            else if (movementControl.currentAngle < -40)
                selfImg.sprite = CarvingRightMinusDegree40;
            else if (movementControl.currentAngle > 35)
                selfImg.sprite = CarvingRightDegree35;
            else if (movementControl.currentAngle < -35)
                selfImg.sprite = CarvingRightMinusDegree35;
            else if (movementControl.currentAngle > 30)
                selfImg.sprite = CarvingRightDegree30;
            else if (movementControl.currentAngle < -30)
                selfImg.sprite = CarvingRightMinusDegree30;
            else if (movementControl.currentAngle > 25)
                selfImg.sprite = CarvingRightDegree25;
            else if (movementControl.currentAngle < -25)
                selfImg.sprite = CarvingRightMinusDegree25;
            else if (movementControl.currentAngle > 20)
                selfImg.sprite = CarvingRightDegree20;
            else if (movementControl.currentAngle < -20)
                selfImg.sprite = CarvingRightMinusDegree20;
            else if (movementControl.currentAngle > 15)
                selfImg.sprite = CarvingRightDegree15;
            else if (movementControl.currentAngle < -15)
                selfImg.sprite = CarvingRightMinusDegree15;
            else if (movementControl.currentAngle > 10)
                selfImg.sprite = CarvingRightDegree10;
            else if (movementControl.currentAngle < -10)
                selfImg.sprite = CarvingRightMinusDegree10;
            else if (movementControl.currentAngle > 5)
                selfImg.sprite = CarvingRightDegree5;
            else if (movementControl.currentAngle < -5)
                selfImg.sprite = CarvingRightMinusDegree5;
            else
                selfImg.sprite = CarvingRightDegree0;
        }
        else if (movementControl.currentState == State.carvingLeft)
        {
            // Same ladder for State.carvingLeft. For example, an angle of 33 fails "> 35" and "<
            // -35", then passes "> 30" and shows CarvingLeftDegree30. An angle of -33 passes "<
            // -30" and shows CarvingLeftMinusDegree30.
            if (movementControl.currentAngle > 70)
                selfImg.sprite = CarvingLeftDegree70;
            else if (movementControl.currentAngle < -70)
                selfImg.sprite = CarvingLeftMinusDegree70;
            else if (movementControl.currentAngle > 65)
                selfImg.sprite = CarvingLeftDegree65;
            else if (movementControl.currentAngle < -65)
                selfImg.sprite = CarvingLeftMinusDegree65;
            else if (movementControl.currentAngle > 60)
                selfImg.sprite = CarvingLeftDegree60;
            else if (movementControl.currentAngle < -60)
                selfImg.sprite = CarvingLeftMinusDegree60;
            else if (movementControl.currentAngle > 55)
                selfImg.sprite = CarvingLeftDegree55;
            else if (movementControl.currentAngle < -55)
                selfImg.sprite = CarvingLeftMinusDegree55;
            else if (movementControl.currentAngle > 50)
                selfImg.sprite = CarvingLeftDegree50;
            else if (movementControl.currentAngle < -50)
                selfImg.sprite = CarvingLeftMinusDegree50;
            else if (movementControl.currentAngle > 45)
                selfImg.sprite = CarvingLeftDegree45;
            else if (movementControl.currentAngle < -45)
                selfImg.sprite = CarvingLeftMinusDegree45;
            else if (movementControl.currentAngle > 40)
                selfImg.sprite = CarvingLeftDegree40;
            else if (movementControl.currentAngle < -40)
                selfImg.sprite = CarvingLeftMinusDegree40;
            else if (movementControl.currentAngle > 35)
                selfImg.sprite = CarvingLeftDegree35;
            else if (movementControl.currentAngle < -35)
                selfImg.sprite = CarvingLeftMinusDegree35;
            else if (movementControl.currentAngle > 30)
                selfImg.sprite = CarvingLeftDegree30;
            else if (movementControl.currentAngle < -30)
                selfImg.sprite = CarvingLeftMinusDegree30;
            else if (movementControl.currentAngle > 25)
                selfImg.sprite = CarvingLeftDegree25;
            else if (movementControl.currentAngle < -25)
                selfImg.sprite = CarvingLeftMinusDegree25;
            else if (movementControl.currentAngle > 20)
                selfImg.sprite = CarvingLeftDegree20;
            else if (movementControl.currentAngle < -20)
                selfImg.sprite = CarvingLeftMinusDegree20;
            else if (movementControl.currentAngle > 15)
                selfImg.sprite = CarvingLeftDegree15;
            else if (movementControl.currentAngle < -15)
                selfImg.sprite = CarvingLeftMinusDegree15;
            else if (movementControl.currentAngle > 10)
                selfImg.sprite = CarvingLeftDegree10;
            else if (movementControl.currentAngle < -10)
                selfImg.sprite = CarvingLeftMinusDegree10;
            else if (movementControl.currentAngle > 5)
                selfImg.sprite = CarvingLeftDegree5;
            else if (movementControl.currentAngle < -5)
                selfImg.sprite = CarvingLeftMinusDegree5;
            else
                selfImg.sprite = CarvingLeftDegree0;
        }
        else if (movementControl.currentState == State.dead)
        {
            // State.dead reuses the ladder with the fail sprites. The sprite still tracks
            // currentAngle every frame rather than freezing on the pose held at the moment of
            // entering this state.
            if (movementControl.currentAngle > 70)
                selfImg.sprite = failDegree70;
            else if (movementControl.currentAngle < -70)
                selfImg.sprite = failMinusDegree70;
            else if (movementControl.currentAngle > 65)
                selfImg.sprite = failDegree65;
            else if (movementControl.currentAngle < -65)
                selfImg.sprite = failMinusDegree65;
            else if (movementControl.currentAngle > 60)
                selfImg.sprite = failDegree60;
            else if (movementControl.currentAngle < -60)
                selfImg.sprite = failMinusDegree60;
            else if (movementControl.currentAngle > 55)
                selfImg.sprite = failDegree55;
            else if (movementControl.currentAngle < -55)
                selfImg.sprite = failMinusDegree55;
            else if (movementControl.currentAngle > 50)
                selfImg.sprite = failDegree50;
            else if (movementControl.currentAngle < -50)
                selfImg.sprite = failMinusDegree50;
            else if (movementControl.currentAngle > 45)
                selfImg.sprite = failDegree45;
            else if (movementControl.currentAngle < -45)
                selfImg.sprite = failMinusDegree45;
            else if (movementControl.currentAngle > 40)
                selfImg.sprite = failDegree40;
            else if (movementControl.currentAngle < -40)
                selfImg.sprite = failMinusDegree40;
            else if (movementControl.currentAngle > 35)
                selfImg.sprite = failDegree35;
            else if (movementControl.currentAngle < -35)
                selfImg.sprite = failMinusDegree35;
            else if (movementControl.currentAngle > 30)
                selfImg.sprite = failDegree30;
            else if (movementControl.currentAngle < -30)
                selfImg.sprite = failMinusDegree30;
            else if (movementControl.currentAngle > 25)
                selfImg.sprite = failDegree25;
            else if (movementControl.currentAngle < -25)
                selfImg.sprite = failMinusDegree25;
            else if (movementControl.currentAngle > 20)
                selfImg.sprite = failDegree20;
            else if (movementControl.currentAngle < -20)
                selfImg.sprite = failMinusDegree20;
            else if (movementControl.currentAngle > 15)
                selfImg.sprite = failDegree15;
            else if (movementControl.currentAngle < -15)
                selfImg.sprite = failMinusDegree15;
            else if (movementControl.currentAngle > 10)
                selfImg.sprite = failDegree10;
            else if (movementControl.currentAngle < -10)
                selfImg.sprite = failMinusDegree10;
            else if (movementControl.currentAngle > 5)
                selfImg.sprite = failDegree5;
            else if (movementControl.currentAngle < -5)
                selfImg.sprite = failMinusDegree5;
            else
                selfImg.sprite = failDegree0;
        }
        else if (movementControl.currentState == State.jump)
        {
            // Jump branch, again with the same thresholds. If currentAngle is a floating type and
            // holds NaN, every comparison in any of these ladders is false, so control reaches the
            // final else and shows the 0-degree sprite of the current set.
            if (movementControl.currentAngle > 70)
                selfImg.sprite = jumpDegree70;
            else if (movementControl.currentAngle < -70)
                selfImg.sprite = jumpMinusDegree70;
            else if (movementControl.currentAngle > 65)
                selfImg.sprite = jumpDegree65;
            else if (movementControl.currentAngle < -65)
                selfImg.sprite = jumpMinusDegree65;
            else if (movementControl.currentAngle > 60)
                selfImg.sprite = jumpDegree60;
            else if (movementControl.currentAngle < -60)
                selfImg.sprite = jumpMinusDegree60;
            else if (movementControl.currentAngle > 55)
                selfImg.sprite = jumpDegree55;
            else if (movementControl.currentAngle < -55) 
                selfImg.sprite = jumpMinusDegree55;
            else if (movementControl.currentAngle > 50)
                selfImg.sprite = jumpDegree50;
            else if (movementControl.currentAngle < -50)
                selfImg.sprite = jumpMinusDegree50;
            else if (movementControl.currentAngle > 45)
                selfImg.sprite = jumpDegree45;
            else if (movementControl.currentAngle < -45)
                selfImg.sprite = jumpMinusDegree45;
            else if (movementControl.currentAngle > 40)
                selfImg.sprite = jumpDegree40;
            else if (movementControl.currentAngle < -40)
                selfImg.sprite = jumpMinusDegree40;
            else if (movementControl.currentAngle > 35)
                selfImg.sprite = jumpDegree35;
            else if (movementControl.currentAngle < -35)
                selfImg.sprite = jumpMinusDegree35;
            else if (movementControl.currentAngle > 30)
                selfImg.sprite = jumpDegree30;
            else if (movementControl.currentAngle < -30)
                selfImg.sprite = jumpMinusDegree30;
            else if (movementControl.currentAngle > 25)
                selfImg.sprite = jumpDegree25;
            else if (movementControl.currentAngle < -25)
                selfImg.sprite = jumpMinusDegree25;
            else if (movementControl.currentAngle > 20)
                selfImg.sprite = jumpDegree20;
            else if (movementControl.currentAngle < -20)
                selfImg.sprite = jumpMinusDegree20;
            else if (movementControl.currentAngle > 15)
                selfImg.sprite = jumpDegree15;
            else if (movementControl.currentAngle < -15)
                selfImg.sprite = jumpMinusDegree15;
            else if (movementControl.currentAngle > 10)
                selfImg.sprite = jumpDegree10;
            else if (movementControl.currentAngle < -10)
                selfImg.sprite = jumpMinusDegree10;
            else if (movementControl.currentAngle > 5)
                selfImg.sprite = jumpDegree5;
            else if (movementControl.currentAngle < -5)
                selfImg.sprite = jumpMinusDegree5;
            else
                selfImg.sprite = jumpDegree0;
        }
        else if (movementControl.currentState == State.uneasy)
        {
            // Last state branch, for State.uneasy. Any change to the bucket width or to the
            // 70-degree limit has to be made identically in all six ladders and matched by the
            // sprite fields, since each ladder hard-codes the same fourteen thresholds per side.
            if (movementControl.currentAngle > 70)
                selfImg.sprite = uneasyDegree70;
            else if (movementControl.currentAngle < -70)
                selfImg.sprite = uneasyMinusDegree70;
            else if (movementControl.currentAngle > 65)
                selfImg.sprite = uneasyDegree65;
            else if (movementControl.currentAngle < -65)
                selfImg.sprite = uneasyMinusDegree65;
            else if (movementControl.currentAngle > 60)
                selfImg.sprite = uneasyDegree60;
            else if (movementControl.currentAngle < -60)
                selfImg.sprite = uneasyMinusDegree60;
            else if (movementControl.currentAngle > 55)
                selfImg.sprite = uneasyDegree55;
            else if (movementControl.currentAngle < -55)
                selfImg.sprite = uneasyMinusDegree55;
            else if (movementControl.currentAngle > 50)
                selfImg.sprite = uneasyDegree50;
            else if (movementControl.currentAngle < -50)
                selfImg.sprite = uneasyMinusDegree50;
            else if (movementControl.currentAngle > 45)
                selfImg.sprite = uneasyDegree45;
            else if (movementControl.currentAngle < -45)
                selfImg.sprite = uneasyMinusDegree45;
            else if (movementControl.currentAngle > 40)
                selfImg.sprite = uneasyDegree40;
            else if (movementControl.currentAngle < -40)
                selfImg.sprite = uneasyMinusDegree40;
            else if (movementControl.currentAngle > 35)
                selfImg.sprite = uneasyDegree35;
            else if (movementControl.currentAngle < -35)
                selfImg.sprite = uneasyMinusDegree35;
            else if (movementControl.currentAngle > 30)
                selfImg.sprite = uneasyDegree30;
            else if (movementControl.currentAngle < -30)
                selfImg.sprite = uneasyMinusDegree30;
            else if (movementControl.currentAngle > 25)
                selfImg.sprite = uneasyDegree25;
            else if (movementControl.currentAngle < -25)
                selfImg.sprite = uneasyMinusDegree25;
            else if (movementControl.currentAngle > 20)
                selfImg.sprite = uneasyDegree20;
            else if (movementControl.currentAngle < -20)
                selfImg.sprite = uneasyMinusDegree20;
            else if (movementControl.currentAngle > 15)
                selfImg.sprite = uneasyDegree15;
            else if (movementControl.currentAngle < -15)
                selfImg.sprite = uneasyMinusDegree15;
            else if (movementControl.currentAngle > 10)
                selfImg.sprite = uneasyDegree10;
            else if (movementControl.currentAngle < -10)
                selfImg.sprite = uneasyMinusDegree10;
            else if (movementControl.currentAngle > 5)
                selfImg.sprite = uneasyDegree5;
            else if (movementControl.currentAngle < -5)
                selfImg.sprite = uneasyMinusDegree5;
            else
                selfImg.sprite = uneasyDegree0;
        }
        
    }
}
