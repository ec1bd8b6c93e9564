/*
 * Moves the player each frame while the game is Playing: arrow keys act as swipes that change
 * lane, jump or roll, then one CharacterController.Move combines the sideways step toward the
 * lane's x, the forward run and the vertical part. The vertical part climbs toward jetPackHeight
 * while PlayerPowerManager's jetpack is on, and otherwise follows verticalSpeed under gravity.
 */
using UnityEngine;

public class PlayerScript : MonoBehaviour {

	public static PlayerScript instance;
	public GameObject[] playerFBX;
	internal CharacterController controller;
	internal float baseHeight;
	internal bool isRolling;
	internal int currentLane = 1;
	internal int previousLane = 1;

	// Seconds until the roll ends and the run animation comes back.
	const float rollTime = 0.8f;
	private float verticalSpeed;

	void Awake()
	{
		instance = this;
		controller = GetComponent<CharacterController>();
	}

	void Update()
	{
		if(Game.gameState != Game.GameState.Playing)
			return;

		if(Input.GetKeyDown(KeyCode.UpArrow))
			OnSwipe(SwipeDirection.Up);
		if(Input.GetKeyDown(KeyCode.LeftArrow))
			OnSwipe(SwipeDirection.Left);
		if(Input.GetKeyDown(KeyCode.RightArrow))
			OnSwipe(SwipeDirection.Right);
		if(Input.GetKeyDown(KeyCode.DownArrow))
			OnSwipe(SwipeDirection.Down);

		GameManager settings = GameManager.instance;
		Vector3 pos = transform.position;
		// The sideways step is at most playerLeftRightSpeed times deltaTime toward the lane's x
		// and never overshoots: at speed 60 and deltaTime 1/60, x goes 0, 1, 2 and stops at 8.
		Vector3 motion = new Vector3(Mathf.MoveTowards(pos.x, settings.lanePositions[currentLane], settings.playerLeftRightSpeed * Time.deltaTime) - pos.x,
		                             0, settings.playerStartSpeed * Time.deltaTime);

		if(PlayerPowerManager.instance.isJetpackEnabled)
		{
			// The jetpack climbs to its height and speeds the run up.
			verticalSpeed = 0;
			motion.y = Mathf.MoveTowards(pos.y, settings.jetPackHeight, settings.jumpHeight * Time.deltaTime) - pos.y;
			motion.z *= settings.speedBoostDueToJetPack;
		}
		else
		{
			verticalSpeed -= settings.gravity * Time.deltaTime;
			motion.y = verticalSpeed * Time.deltaTime;
		}

		controller.Move(motion);

		// Resetting verticalSpeed on the ground keeps gravity from building up while standing, and
		// baseHeight records the ground height.
		if(controller.isGrounded)
		{
			verticalSpeed = 0;
			baseHeight = transform.position.y;
		}
	}

	void OnSwipe(SwipeDirection direction)
	{
		switch(direction)
		{
			case SwipeDirection.Left:
			case SwipeDirection.Right:
				int lane = currentLane + (direction == SwipeDirection.Left ? -1 : 1);
				// A lane past either end is ignored: with three lanes, a left swipe in lane 0 or a
				// right swipe in lane 2 changes nothing.
				if(lane < 0 || lane >= GameManager.instance.lanePositions.Length)
					return;
				previousLane = currentLane;
				currentLane = lane;
				break;

			case SwipeDirection.Up:
				// A jump needs the ground, and jumpHeight is the upward speed it gives, not a
				// height.
				if(controller.isGrounded)
					verticalSpeed = GameManager.instance.jumpHeight;
				break;

			case SwipeDirection.Down:
				isRolling = true;
				for(int i = 0; i < playerFBX.Length; i ++)
					playerFBX[i].GetComponent<Animator>().Play("Roll");
				PlayerAnimationController.instance.Invoke("PlayRunAnimation", rollTime);
				break;
		}
	}
}
