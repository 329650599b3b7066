/*
 * Holds game-wide state in static fields that scripts share, such as isTouchPressed between
 * joystick and jump handling. resetValues restores the per-round values (health 100, timer 60,
 * dead count 0, flags false) and leaves score, level, sound settings and positions unchanged.
 */
using UnityEngine;

public class StaticVariables
{
    #region Variables
    public static bool isHorseMoving;
    public static int mScore = 0;
    public static float mHealth = 100;

    public static bool TigerAttack = false;

    public static bool isDeathAppear = false;

    public static int gameMode = 2;

    public static float timeFloat = 60;

    public static bool CrocodileHealth = false;

    public static int TigerID = 1;

    public static bool game_Pause = false;

	public static bool isTouchPressed = false;

    public static bool isJumpButton = false;

	public static int hurdlecrossed = 0 ;
	public static bool hurdleTouched = false;

	public static bool soundsEnabled = true;

	public static int score ;

    public static bool isSound = true;

    public static bool iseffects = true;
    public static bool issetting = true;
    public static bool isGameOver;
	public static int currentLevel ;
    public static float xpos, ypos, zpos;

    public static int HorseSelect;

	public static int NoofAnimalsDied=0;

	public static bool isAttackAppear;
    #endregion


    /// <summary>
    /// The class does not derive from MonoBehaviour, so Unity never calls this Start; isGameOver is
    /// false only by its default value.
    /// </summary>
    void Start()
    {
        isGameOver = false;


    }
    public static void resetValues()
    {
        CrocodileHealth = false;
        isDeathAppear = false;
        timeFloat = 60;
        NoofAnimalsDied = 0;
        mHealth = 100;
        TigerAttack = false;
		NoofAnimalsDied = 0;
		game_Pause = false;
      
    }

   

}
