/*
 * Moves a third-person character between cover points and swaps it with a first-person view for
 * shooting. OnGUI draws on-screen buttons that only raise flags. Update reads those flags or the
 * arrow and C keys, ignores them while a run is underway, and starts a run by storing a target
 * index. In the RUN state, each frame steers the character toward destinations[index] until it
 * arrives and crouches. The duck control toggles between the crouched third-person object and the
 * first-person object, which is placed at the spawn point with the same index.
 */
using UnityEngine;

public class ThirdPersonShifter : MonoBehaviour
{

	public AnimationClip runForwardAnimation;
	public AnimationClip crouchAnimation;
	public AnimationClip standUpAimAnimation;
	public AnimationClip rollAnimation;
	public Transform[] destinations;
	public Transform[] firstPersonSpawnPoints;
	public Transform moveForwardPoint;
	public GameObject ThirdPersonPlayer;
	public GameObject ThirdPersonObject;
	public GameObject FirstPersonObject;
	public Texture duck;
	public Texture attack;
	public Texture left;
	public Texture right;
	public GUISkin mySkin;
	public float indicatorWidthMultiplier;
	public float indicatorHeightMultiplier;
	public static bool moveToPoint = true;

	/// <summary>
	/// Index into both destinations and firstPersonSpawnPoints, so both arrays need an entry at
	/// every position value in use, including 3 once moveForwardFunction has run.
	/// </summary>
	private int destinationIndex;
	/// <summary>
	/// Captured from the first-person object at start and applied to the third-person player on
	/// each arrival, so the crouch faces the same way as the shooting view.
	/// </summary>
	private Quaternion thirdPersonRotation;
	private enum State{RUN,CROUCH,TURNOFF};
	private State ThirdPersonState = State.TURNOFF;
	private int currentPos;
	/// <summary>
	/// Cover indices: rightPosition is never assigned before moveForwardFunction, so it starts at
	/// 0; moveForwardFunction later shifts left to 3 and right to 2.
	/// </summary>
	private int leftPosition=1;
	private int forwardPosition =2;
	public bool moveForward;
	private int rightPosition;
	public float rollAnimationDistance = 2.3f;
	public float runningSpeed =2;
	public float UpDownHeightMul;
	public float UpDownWidthMul;


	private bool moveRightGUIButton,moveLeftGUIButton,moveUpGUIButton,duckGUIButton;
	private float leftButtonWidthPosition,leftButtonHeightPosition;
	private float leftButtonWidth,leftButtonHeight;
	private float	rightButtonWidthPosition,rightButtonHeightPosition;
	private float rightButtonWidth,rightButtonHeight;
	private float UpDownButtonWidthPosition,UpDownButtonHeightPosition;
	private float UpDownButtonWidth,UpDownButtonHeight;
	private GamePlayScript gamePlayManager;

	void Start ()
	{
		gamePlayManager = GameObject.Find ("GamePlayManager").GetComponent<GamePlayScript> ();
		currentPos = leftPosition;
		// Starts at 1 to match currentPos = leftPosition, so a first duck spawns the first-person
		// view at spawn point 1.
		destinationIndex = 1;
		thirdPersonRotation = FirstPersonObject.transform.rotation;
		// Sizes scale with both screen and texture: a 1280-pixel-wide screen, multiplier 0.001 and
		// a 128-pixel texture give a 163.84-pixel button.
		leftButtonWidth = Screen.width * indicatorWidthMultiplier * left.width;
		leftButtonHeight = Screen.height * indicatorHeightMultiplier * left.height;
		leftButtonWidthPosition = Screen.width * 0.01f;
		leftButtonHeightPosition = (Screen.height * 0.5f) - (leftButtonHeight / 2);

		rightButtonWidth = Screen.width * indicatorWidthMultiplier * right.width;
		rightButtonHeight = Screen.height * indicatorHeightMultiplier * right.height;
		rightButtonWidthPosition = (Screen.width * 0.99f) - rightButtonWidth;
		rightButtonHeightPosition = (Screen.height * 0.5f) - (rightButtonHeight / 2);

		UpDownButtonWidth = Screen.width * UpDownWidthMul * duck.width;
		UpDownButtonHeight = Screen.height * UpDownHeightMul * duck.height;
		// The duck/attack button is anchored by its right edge at 79% of the width and by its
		// bottom at 99% of the height.
		UpDownButtonWidthPosition = (Screen.width * 0.79f) - UpDownButtonWidth;
		UpDownButtonHeightPosition = (Screen.height * 0.99f) - UpDownButtonHeight;
	}

	void OnGUI ()
	{
		GUI.skin = mySkin;
		GUI.depth = 0;
		// Buttons only set flags here and Update consumes them, since OnGUI can run several times
		// per frame.
		if (gamePlayManager.isPause == false) {
			if (FirstPersonObject.activeInHierarchy) {
				if (GUI.Button (new Rect (UpDownButtonWidthPosition, UpDownButtonHeightPosition, UpDownButtonWidth, UpDownButtonHeight), attack, mySkin.customStyles [0]))
					duckGUIButton = true;

			} else {
				if (GUI.Button (new Rect (UpDownButtonWidthPosition, UpDownButtonHeightPosition, UpDownButtonWidth, UpDownButtonHeight), duck, mySkin.customStyles [0]))
					duckGUIButton = true;
			}
		
			// No arrow is drawn toward the cover the character already occupies.
			if (currentPos != leftPosition)
				if (GUI.Button (new Rect (leftButtonWidthPosition, leftButtonHeightPosition, leftButtonWidth, leftButtonHeight), left, mySkin.customStyles [0]))
					moveLeftGUIButton = true;

			if (currentPos != rightPosition)
				if (GUI.Button (new Rect (rightButtonWidthPosition, rightButtonHeightPosition, rightButtonWidth, rightButtonHeight), right, mySkin.customStyles [0]))
					moveRightGUIButton = true;
		}
	}
		
	void Update ()
	{
		// Because of the else-if chain, at most one command is taken per frame, and none while a
		// run is in progress.
		if ((Input.GetKeyDown (KeyCode.RightArrow) || moveRightGUIButton) && (ThirdPersonState != State.RUN) && currentPos != rightPosition) {
			RunToNextCoverPoint (rightPosition);
			moveRightGUIButton = false;
			
		} else if ((Input.GetKeyDown (KeyCode.LeftArrow) || moveLeftGUIButton) && (ThirdPersonState != State.RUN) && currentPos != leftPosition) {
			RunToNextCoverPoint (leftPosition);
			moveLeftGUIButton = false;
			
		} else if ((Input.GetKeyDown (KeyCode.UpArrow) || moveUpGUIButton) && (ThirdPersonState != State.RUN) && moveForward) {
			RunToNextCoverPoint (forwardPosition);
			moveUpGUIButton = false;
			moveForward = false;
			// The forward run uses the boosted speed from moveForwardFunction; two seconds later
			// the speed drops to 2.3, not to the field's initial 2.
			Invoke ("normalSpeeds", 2f);
		} else if ((Input.GetKeyDown (KeyCode.C) || duckGUIButton) && ThirdPersonState != State.RUN) {
			duckGUIButton = false;
			DuckToTakeCover ();
		}
			
		// CROUCH reissues the crouch cross-fade every frame, and RUN keeps advancing until
		// moveToNextPosition switches to CROUCH.
		if (ThirdPersonState == State.RUN)
			moveToNextPosition (destinations [destinationIndex]);
		else if (ThirdPersonState == State.CROUCH)
			changeStateToCrouch ();
				
	}

	/// <summary>
	/// Opens a forward advance: it remaps right to 2 and left to 3, raises speed and roll distance,
	/// and teleports the third-person object to moveForwardPoint so the next up command can run on.
	/// </summary>
	public void moveForwardFunction ()
	{
		moveForward = true;
		rightPosition = forwardPosition;
		leftPosition = 3;
		runningSpeed = 5.0f;
		rollAnimationDistance	= 4.5f;
		ThirdPersonObject.transform.position = moveForwardPoint.position;
	}

	void normalSpeeds ()
	{
		runningSpeed = 2.3f;
		rollAnimationDistance = 2.3f;
	}

	private void DuckToTakeCover ()
	{
		// From first person this goes back into crouched cover; otherwise it stands up into first
		// person and idles the third-person state machine.
		if (FirstPersonObject.activeInHierarchy) {
			switchToThirdPerson ();
			this.ThirdPersonState = State.CROUCH;
		} else {
			switchToFirstPerson ();
			this.ThirdPersonState = State.TURNOFF;
		}

	}
	
	private void RunToNextCoverPoint (int nextCoverPoint)
	{
		if (FirstPersonObject.activeInHierarchy) {
			switchToThirdPerson ();
			this.ThirdPersonState = State.RUN;
			nextDestination (nextCoverPoint);
			currentPos = nextCoverPoint;
		} else {
			this.ThirdPersonState = State.RUN;
			nextDestination (nextCoverPoint);
			currentPos = nextCoverPoint;
		}

	}
	
	private void nextDestination (int destIndex)
	{
		destinationIndex = destIndex;

	}
	
	private void gotoCrouchState ()
	{
	}
	
	private void switchToFirstPerson ()
	{
		this.ThirdPersonObject.SetActive (false);
		this.FirstPersonObject.SetActive (true);
		// Placed by destinationIndex, so it appears at the spawn point paired with the current
		// cover.
		this.FirstPersonObject.transform.position = firstPersonSpawnPoints [destinationIndex].position;
		this.FirstPersonObject.transform.rotation = firstPersonSpawnPoints [destinationIndex].rotation;
	}

	private void switchToThirdPerson ()
	{
		this.ThirdPersonObject.SetActive (true);
		this.FirstPersonObject.SetActive (false);
	}

	private void moveToNextPosition (Transform point)
	{
		AnimationClip animationToPlay;
		// Near the target the roll clip replaces running: with rollAnimationDistance 2.3, a point
		// 2 units away rolls and one 3 units away runs.
		if ((point.position - ThirdPersonObject.transform.position).magnitude < rollAnimationDistance) {
			animationToPlay = rollAnimation;
		} else {
			animationToPlay = runForwardAnimation;
		}

		// Arrival within 0.1 units ends the run. At runningSpeed 2 and 60 frames per second, each
		// step is about 0.03 units, well inside that radius.
		if ((point.position - ThirdPersonObject.transform.position).magnitude <= 0.1f) {
			changeStateToCrouch ();
			ThirdPersonPlayer.transform.rotation = thirdPersonRotation;

		} else {
			ThirdPersonPlayer.animation.CrossFade (animationToPlay.name, 0.1f, PlayMode.StopAll);
			// Facing is re-aimed at the target every frame, so Translate along local forward
			// always heads straight at it.
			ThirdPersonObject.transform.forward = (point.position - ThirdPersonObject.transform.position);
			ThirdPersonPlayer.transform.forward = ThirdPersonObject.transform.forward;
			ThirdPersonObject.transform.Translate (Vector3.forward * runningSpeed * Time.deltaTime);
		}
	}
	
	private void changeStateToCrouch ()
	{
		ThirdPersonState = State.CROUCH;
		ThirdPersonPlayer.animation.CrossFade (crouchAnimation.name, 0.1f, PlayMode.StopAll);
	}

	private void aimAnimation ()
	{
		ThirdPersonPlayer.animation.CrossFade (standUpAimAnimation.name, 0.1f, PlayMode.StopAll);
	}

}
