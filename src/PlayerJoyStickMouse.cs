/*
 * Drives the player from an on-screen joystick graphic. A touch on mobile, or a mouse press
 * elsewhere, that hits the GUITexture grabs the joystick. While it is held and the pointer is in
 * the left quarter of the screen, the graphic follows the pointer within maxJoyDelta, and that
 * offset picks the turn amount, a speed tier, the swim clip and the sound; moveHorseWithRotation
 * then turns the player and moves its CharacterController. Space and D start a jump or an attack,
 * and isJumping and isAttacking block touch reading and idle/walk clips until their coroutines
 * restore previous_State_ani.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class PlayerJoyStickMouse : MonoBehaviour
{
    public Transform player;
    public bool isMovingBackWard = false;
    public GameObject playerObj;
    public GameObject MainCamera;
    /// <summary>
    /// Rest position captured in Start; pointer coordinates divided by screen size are subtracted
    /// from it, so it is compared in 0..1 screen-fraction units.
    /// </summary>
    private Vector3 joystickOrigionalpos;
    private Vector3 joyDelta;
    public float playerSpeed = 0.5f;
    /// <summary>
    /// distanceSpeed can never exceed this; with the default 0.05 only the slow (&lt;0.04) and walk
    /// (0.04..0.07) tiers in moveJoyStick can occur.
    /// </summary>
    public float maxJoyDelta = 0.05f;
    private Transform joyTrans;
    public bool isJoyStickTouched;
    private float distanceSpeed;
    /// <summary>
    /// runIdleAnim cycles this 1, 2, 1, 2…; runWalkAnim reads it only to record previous_State_ani.
    /// </summary>
    public int animIndex = 1;
    public string[] AnimationClipsIdle;
    public string[] AnimationClipsWalk;
    public string jumpAnimation;
    /// <summary>
    /// Set to 2 or 4 by moveJoyStick; it scales both the turn and the forward speed in
    /// moveHorseWithRotation.
    /// </summary>
    private float speed = 1;

    private Vector3 TouchPosition;

    private CharacterController controller;
    void Start()
    {

        
      
        joyTrans = transform;
        joystickOrigionalpos = transform.position;

        controller = player.gameObject.GetComponent<CharacterController>();
        // These assignments replace any arrays set in the inspector, and every entry names the
        // same clip.
        AnimationClipsIdle = new string[3] { "idle", "idle", "idle" };
        AnimationClipsWalk = new string[3] { "Swim", "Swim", "Swim" };
        jumpAnimation = "jump";
		// Start needs an active object named "HudCamera" that carries AudioScript.
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
        controller = player.GetComponent<CharacterController>();

        
    }

    /// <summary>
    /// Finger that grabbed the joystick on touch platforms; it is set to -1 when that finger lifts.
    /// </summary>
    private int fingerId;
	private AudioScript mAudioScript;
	private bool isJumping = false ;
	private bool once = false ;
	private bool isAttacking = false;
	private bool once_ani = false;

	/// <summary>
	/// Last idle or walk clip chosen; the jump and attack coroutines replay it, falling back to
	/// AnimationClipsIdle[2] while it is still null.
	/// </summary>
	private string previous_State_ani = null;

    /// <summary>
    /// Lifts the player 0.67 units at once. After the length of the jump clip, Wait_For_jump replays
    /// the last clip and hands the joystick back only if the mouse still holds it.
    /// </summary>
    public void isJumping_call_anim(){
        once = true;
        isJoyStickTouched = false;
        isJumping = true;

        player.GetComponent<Animation>().Play(jumpAnimation);
        StartCoroutine(Wait_For_jump());
        player.GetComponent<CharacterController>().transform.localPosition = new Vector3(player.position.x,player.position.y + 0.67f,player.position.z);
    }


    IEnumerator Wait_For_jump(){
        // The wait looks up the clip "jump" by name rather than through jumpAnimation; Start sets
        // both to the same name.
        yield return new WaitForSeconds(player.GetComponent<Animation>()["jump"].length);
        if(previous_State_ani != null){
            player.GetComponent<Animation>().Play(previous_State_ani);
        }
        else{
            player.GetComponent<Animation>().Play(AnimationClipsIdle[2]);
        }
        isJumping = false;
        // Only the mouse branch of Update writes isTouchPressed, so on touch platforms the
        // joystick is regrabbed from touches instead.
        isJoyStickTouched = StaticVariables.isTouchPressed;
        once = false;
    }

    public void pointerup(){
        once = false;
    }

    /// <summary>
    /// The lift comes after one clip length and the restore after a second, so this sequence takes
    /// twice the jump clip's length.
    /// </summary>
    IEnumerator call_jump_animation(){
        isJoyStickTouched = false;
        isJumping = true;
        player.GetComponent<Animation>().Play(jumpAnimation);
        yield return new WaitForSeconds(player.GetComponent<Animation>()["jump"].length);
        player.GetComponent<CharacterController>().transform.localPosition = new Vector3(player.position.x,player.position.y + 0.67f,player.position.z);
        yield return new WaitForSeconds(player.GetComponent<Animation>()["jump"].length);
        if(previous_State_ani != null){
            player.GetComponent<Animation>().Play(previous_State_ani);
        }
        else{
            player.GetComponent<Animation>().Play(AnimationClipsIdle[2]);
        }
        isJumping = false;
    }

    /// <summary>
    /// No "Attack" clip is played here; the coroutine only waits for that clip's length and then
    /// restores the previous clip.
    /// </summary>
    IEnumerator call_attack_animation(){
        isJoyStickTouched = false;
        isAttacking = true;
        yield return new WaitForSeconds(player.GetComponent<Animation>()["Attack"].length);
        if(previous_State_ani != null){
            player.GetComponent<Animation>().Play(previous_State_ani);
        }
        else{
            player.GetComponent<Animation>().Play(AnimationClipsIdle[2]);
        }
        isAttacking = false;

    }

    public void isAttacking_call_anim(){
        // Only a flag is set; the next Update starts the attack coroutine and clears the flag, so
        // several calls within one frame start a single attack.
        once_ani = true;
    }


    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding a key acts once.
        if(Input.GetKeyDown(KeyCode.Space))
        {
            isJumping_call_anim();
        }
        if(Input.GetKeyDown(KeyCode.D))
        {
            isAttacking_call_anim();
        }
        if(once_ani){
            once_ani = false;
            StartCoroutine(call_attack_animation());
        }
        
        
        // While jumping or attacking on mobile, touch reading is skipped, so isJoyStickTouched
        // stays false as those coroutines set it.
        if ((Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) && !isJumping && !isAttacking)
        {
            // The grab is rebuilt from this frame's touches; the !isJoyStickTouched test makes the
            // first touch that hits the GUITexture win.
            isJoyStickTouched = false;
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (GetComponent<GUITexture>() != null)
                {
                    if (GetComponent<GUITexture>().HitTest(Input.GetTouch(i).position) && !isJoyStickTouched)
                    {
                        TouchPosition = Input.GetTouch(i).position;
                        isJoyStickTouched = true;
                        fingerId = Input.GetTouch(i).fingerId;
                    }
                }
                // An ended touch releases the joystick only if it is the finger that grabbed it.
                if (Input.GetTouch(i).phase == TouchPhase.Ended)
                {
                    if (Input.GetTouch(i).fingerId == fingerId)
                    {
                        isJoyStickTouched = false;
                        joyTrans.position = joystickOrigionalpos;
                        fingerId = -1;
                        runIdleAnim();
                    }
                }
            }
        }
        else
        {
            // This branch runs on non-touch platforms, and also on touch platforms while jumping
            // or attacking.
            if (Input.GetMouseButtonDown(0) )
            {     
                if (GetComponent<GUITexture>() != null)
                {
                    if (GetComponent<GUITexture>().HitTest(Input.mousePosition))
                    {
                        isJoyStickTouched = true;
                        StaticVariables.isTouchPressed = true;
                    }

                   
                }
            }

           else if (Input.GetMouseButtonUp(0))
            {
                isJoyStickTouched = false;
                joyTrans.position = joystickOrigionalpos;
                StaticVariables.isTouchPressed = false;
                runIdleAnim();
            }
        }

        if (isJoyStickTouched)
        {
            // The left-quarter test reads the mouse position on every platform. Example: on a
            // 1920-wide screen x must be below 480, or the joystick snaps back and idle plays.
            if(Input.mousePosition.x < Screen.width/4){
                joyTrans.position = moveJoyStick();
                moveHorseWithRotation();

            }
            else{
                isJoyStickTouched = false;
                joyTrans.position = joystickOrigionalpos;
                runIdleAnim();
            }
            
        }

        
    }


    private Vector3 moveJoyStick()
    {
        // The pointer is turned into screen fractions; example: mouse (480, 270) on a 1920x1080
        // screen gives (0.25, 0.25).
        float PosX = Input.mousePosition.x/ Screen.width;
        float PosY = Input.mousePosition.y/ Screen.height;
        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android )
        {
            PosX = TouchPosition.x / Screen.width;
            PosY = TouchPosition.y / Screen.height;
        }

        // The offset is clamped and the origin added back. Example: origin (0.1, 0.1) and pointer
        // (0.25, 0.25) give an offset of about 0.212, cut to 0.05, so joyPos is about (0.135,
        // 0.135).
        Vector3 joyPos = Vector3.ClampMagnitude(
            new Vector3(PosX - joystickOrigionalpos.x,
                PosY - joystickOrigionalpos.y,
                0),
            maxJoyDelta) + joystickOrigionalpos;
        Debug.Log("djhgdj");
        // Vertical offset maps to -x and horizontal offset to z; moveHorseWithRotation reads only
        // z for turning.
        joyDelta = new Vector3(-1 * (joyPos.y - joystickOrigionalpos.y),
            0,
            (joyPos.x - joystickOrigionalpos.x));
        // This equals the length of the clamped offset, so it lies between 0 and maxJoyDelta.
        distanceSpeed = Vector3.Distance(joyPos, joystickOrigionalpos);

		// joyTrans.position still holds last frame's value, because Update assigns this method's
		// result only after it returns.
		if(joyTrans.position.y<0.11)
		{
			isMovingBackWard = true;
		}
		else
		{
			isMovingBackWard = false;
		}
		
		// Example: distance 0.05 falls in the walk tier, so speed is 4 and walk clip 0 plays;
		// moving backward always takes the slow tier.
		if( distanceSpeed < 0.04 || isMovingBackWard) //slow
        {
			speed = 2;
            // An active object named "SWIM" with an AudioSource must exist, and it is only
            // restarted when not already playing.
            if (!GameObject.Find("SWIM").GetComponent<AudioSource>().isPlaying) GameObject.Find("SWIM").GetComponent<AudioSource>().Play(); 
            runWalkAnim(2);
        }
        else if(distanceSpeed >= 0.04 && distanceSpeed <= 0.07) //walk
        {
			speed = 4;
            if (!GameObject.Find("SWIM").GetComponent<AudioSource>().isPlaying) GameObject.Find("SWIM").GetComponent<AudioSource>().Play(); 
            runWalkAnim(0);
        }
        else if(distanceSpeed > 0.07) //run
        {
			speed = 4;
            if (!GameObject.Find("SWIM").GetComponent<AudioSource>().isPlaying) GameObject.Find("SWIM").GetComponent<AudioSource>().Play(); 
            runWalkAnim(1);
        }
        

        return joyPos;
    }

    public void runIdleAnim()
    {
        // The recorded clip is updated even during a jump or attack, so that clip is the one
        // restored when they finish.
        previous_State_ani = AnimationClipsIdle[animIndex];
        if(!isJumping && !isAttacking){
			player.GetComponent<Animation> ().Play (AnimationClipsIdle [animIndex]);
        }
        animIndex = animIndex + 1;
        if (animIndex > 2)
        {
            animIndex = 1;
        }
    }

    public void runWalkAnim(int animIndexX)
    {
        // The clip recorded comes from animIndex, not from the argument; since all three walk
        // entries are "Swim", the name is the same either way.
        previous_State_ani = AnimationClipsWalk[animIndex];
		if(! isJumping && !isAttacking)
        {
			if (!GameObject.Find ("SWIM").GetComponent<AudioSource> ().isPlaying) GameObject.Find ("SWIM").GetComponent<AudioSource> ().Play (); 

			player.GetComponent<Animation> ().Play (AnimationClipsWalk [animIndexX]);
        }
    }

    public void moveHorseWithRotation()
    {
        // The turn is per frame, not scaled by deltaTime. Example: joyDelta.z 0.05 with speed 4
        // gives 0.4 degrees each frame.
        player.Rotate(player.up * joyDelta.z * speed *2);
		// Backward movement is a fixed 7 units per second, whatever the speed; forward movement is
		// playerSpeed × speed, e.g. 0.5 × 4 = 2 units per second.
		if(isMovingBackWard)
            controller.Move((player.TransformDirection(Vector3.forward 
                                                   *Time.deltaTime 
                                                   * 7* -1)));
        else
            controller.Move((player.TransformDirection(Vector3.forward 
                                                   *Time.deltaTime 
															* playerSpeed * speed)));

    }
}
