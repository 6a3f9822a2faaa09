/*
 * Drives the player's tank each frame. Update first applies the shield and boat bonuses from
 * GameContext flags, then tries to fire, then moves the tank by arrow key. Touch input and
 * joystick events feed the same movement through SetMoveTank and the Move methods. A move in a new
 * direction only turns the tank; it advances along its local up axis on later calls once it
 * already faces that way. Contact callbacks set speed to zero against walls, enemies and water
 * without a boat, and set it back from currentSpeed when contact ends.
 */
using UnityEngine;
using System.Collections;

public class ControlPlayer : MonoBehaviour {
	private Animator animTank;

	public float speed;
	public Transform bulletPos;

	public GameObject bullet;
	public GameObject explosion;
	public GameObject shieldTank;

	/// <summary>
	/// The checkInput flags record which on-screen direction SetMoveTank last acted on, so a held
	/// button acts only while no other direction's flag is set.
	/// </summary>
	private bool checkInputUp;
	private bool checkInputDown;
	private bool checkInputLeft;
	private bool checkInputRight;
	public float fireRate;
	private float nextFire;
	/// <summary>
	/// Copy of speed taken in Start; speed is zeroed on blocking contact and restored from this
	/// value.
	/// </summary>
	private float currentSpeed;
	/// <summary>
	/// True while a TimeShipTank coroutine runs for the current boat bonus.
	/// </summary>
	private bool isShipTimer;
	
	/// <summary>
	/// Starts at 0, which equals DIRECTION_UP, so the first up move advances at once while a first
	/// move in any other direction only turns.
	/// </summary>
	private int currentDirection;
	private const int DIRECTION_UP = 0;
	private const int DIRECTION_DOWN = 1;
	private const int DIRECTION_LEFT = 2;
	private const int DIRECTION_RIGHT = 3;

	public AudioClip soundFire;
	// Use this for initialization
	void Start () {
		animTank = GetComponent<Animator>();
		currentSpeed = speed;
	}
	
	// Update is called once per frame
	void Update () {

		if (GameContext.BONUS_SHIELD) {
			// The flag is cleared right away, so one bonus spawns one shield.
			Instantiate(shieldTank, transform.position, transform.rotation);
			GameContext.BONUS_SHIELD = false;
		}

		// One timer a boat bonus; when the bonus ends early, its timer is stopped so it cannot end
		// a boat taken later.
		if (GameContext.BONUS_SHIP && !isShipTimer) {
			isShipTimer = true;
			// Started by name so that StopCoroutine by name below can cancel it; after 20 seconds
			// it clears BONUS_SHIP.
			StartCoroutine("TimeShipTank", 20.0f);
		} else if (!GameContext.BONUS_SHIP && isShipTimer) {
			isShipTimer = false;
			StopCoroutine("TimeShipTank");
		}


		// Fire runs every frame, but it shoots only while IS_FIRE is held and the last bullet is
		// flagged destroyed.
		Fire();
		TouchInput();
		// Only one arrow key acts per frame, checked in the order up, down, left, right; holding
		// up and left moves up.
		if (Input.GetKey(KeyCode.UpArrow)) {
			MoveUp();
			
		} else if (Input.GetKey(KeyCode.DownArrow)) {
			MoveDown();
			
		} else if (Input.GetKey(KeyCode.LeftArrow)) { 
			MoveLeft();
			
		} else if (Input.GetKey(KeyCode.RightArrow)) { 
			MoveRight();
			
		}
	}

	IEnumerator TimeShipTank(float second) {
		yield return new WaitForSeconds(second);
		GameContext.BONUS_SHIP = false;
	}

	/// <summary>
	/// Each direction block either turns the tank and sets stateTank to 1, or, if it already faces
	/// that way, moves it forward. A release (flag false or key up) sets stateTank to 2 and clears
	/// that direction's checkInput. All four blocks run in one call, so a later block's SetInteger
	/// overwrites an earlier one.
	/// </summary>
	void SetMoveTank() {
		
		// && binds tighter than ||, so this reads (button held and no other checkInput set) or
		// arrow key held; the key skips the other-direction guard.
		if (GameContext.IS_MOVE_UP && !checkInputLeft && !checkInputRight && !checkInputDown || Input.GetKey(KeyCode.UpArrow) ) {
			if (currentDirection != DIRECTION_UP) {
				currentDirection = DIRECTION_UP;
				this.transform.rotation = Quaternion.Euler(0, 0, 0);
				animTank.SetInteger("stateTank", 1);
			} else {
				// Translate works in local space, so after the rotation above, local up is the
				// facing direction.
				this.transform.Translate(Vector3.up * speed * Time.deltaTime);
			}
			checkInputUp = true;
		} 
		if (!GameContext.IS_MOVE_UP || Input.GetKeyUp(KeyCode.UpArrow)) {
			animTank.SetInteger("stateTank", 2);
			checkInputUp = false;
		} 
		if (GameContext.IS_MOVE_DOWN && !checkInputLeft && !checkInputRight && !checkInputUp  || Input.GetKey(KeyCode.DownArrow) ) {
			if (currentDirection != DIRECTION_DOWN) {
				currentDirection = DIRECTION_DOWN;
				this.transform.rotation = Quaternion.Euler(0, 0, 180);
				animTank.SetInteger("stateTank", 1);
			} else {
				this.transform.Translate(Vector3.up * speed * Time.deltaTime);
			}
			checkInputDown = true;
		} 
		if (!GameContext.IS_MOVE_DOWN || Input.GetKeyUp(KeyCode.DownArrow)) {
			animTank.SetInteger("stateTank", 2);
			checkInputDown = false;
		}
		if (GameContext.IS_MOVE_LEFT && !checkInputUp && !checkInputRight && !checkInputDown || Input.GetKey(KeyCode.LeftArrow) ) {
			if (currentDirection != DIRECTION_LEFT) {
				currentDirection = DIRECTION_LEFT;
				this.transform.rotation = Quaternion.Euler(0, 0, 90);
				animTank.SetInteger("stateTank", 1);
			} else {
				this.transform.Translate(Vector3.up * speed * Time.deltaTime);
			}
			checkInputLeft = true;
		} 
		if (!GameContext.IS_MOVE_LEFT || Input.GetKeyUp(KeyCode.LeftArrow)) {
			animTank.SetInteger("stateTank", 2);
			checkInputLeft = false;
		}
		if (GameContext.IS_MOVE_RIGHT && !checkInputLeft && !checkInputUp && !checkInputDown || Input.GetKey(KeyCode.RightArrow) ) {
			if (currentDirection != DIRECTION_RIGHT) {
				currentDirection = DIRECTION_RIGHT;
				this.transform.rotation = Quaternion.Euler(0, 0, -90);
				animTank.SetInteger("stateTank", 1);
			} else {
				this.transform.Translate(Vector3.up * speed * Time.deltaTime);
			}
			checkInputRight = true;
		} 
		if (!GameContext.IS_MOVE_RIGHT || Input.GetKeyUp(KeyCode.RightArrow)) {
			animTank.SetInteger("stateTank", 2);
			checkInputRight = false;
		}
	}	

	/// <summary>
	/// A touch calls SetMoveTank only on the frame it begins, so a touch moves the tank one step. A
	/// touch that ends calls Fire.
	/// </summary>
	void TouchInput(){
		if (Input.touches.Length > 0) {
			for (int i = 0; i < Input.touchCount; i++) {
				if (Input.GetTouch(i).phase == TouchPhase.Began) {
					SetMoveTank();
				}

				if (Input.GetTouch(i).phase == TouchPhase.Ended) {
					Fire();
				}
				
			}
		}
	}
	/// <summary>
	/// Objects named "Tank Player 3" or "Tank Player 4" fire two bullets via bornDoubleBullet. Both
	/// paths clear BULLET_IS_DESTROY before returning, because the coroutine runs up to its first
	/// yield at once. So a second Fire in the same frame does nothing.
	/// </summary>
	void Fire() {
		if (GameContext.IS_FIRE && GameContext.BULLET_IS_DESTROY) { 
			if (gameObject.name == "Tank Player 3" || gameObject.name == "Tank Player 4") {
				StartCoroutine(bornDoubleBullet());
			} else {
				Instantiate(bullet, bulletPos.position, bulletPos.rotation);
				SoundManager.PlaySound(soundFire);
				GameContext.BULLET_IS_DESTROY = false;
			}
		} 
	}

	void OnTriggerEnter2D(Collider2D other) {

		 // Hitting a solid tag turns both colliders solid, so a physical collision follows and
		 // OnCollisionEnter2D stops the tank.
		 if (other.tag == "stone" || other.tag == "stone2" || other.tag == "brick" || other.tag == "brick2" || other.tag == "Bound" || other.tag == "Boss") {
			gameObject.collider2D.isTrigger = false;
			other.collider2D.isTrigger = false;
		} 
		//kiem tra di chuyen
		if (other.tag == "Enemy" ) {
			speed = 0;
		}
		// In water the tank stops unless the boat bonus is active, in which case its normal speed
		// is set back.
		if (other.tag == "water") {
			if (!GameContext.BONUS_SHIP) {
				speed = 0;
			} else {
				speed = currentSpeed;
			}
		}
	}

	void OnCollisionEnter2D(Collision2D coll) {
		//kiem tra tank va cham
		if (coll.gameObject.tag == "brick" || coll.gameObject.tag == "stone" 
		    || coll.gameObject.tag == "stone2" || coll.gameObject.tag == "brick2" || coll.gameObject.tag == "Boss") {
			speed = 0;
		} 
	}
	
	/// <summary>
	/// Leaving the contact turns both colliders back into triggers, so the solid switch lasts only
	/// for the contact.
	/// </summary>
	void OnCollisionExit2D(Collision2D coll) {
		if (coll.gameObject.tag == "brick" || coll.gameObject.tag == "stone" 
		    || coll.gameObject.tag == "stone2" || coll.gameObject.tag == "brick2" || coll.gameObject.tag == "Boss") {
			gameObject.collider2D.isTrigger = true;
			coll.gameObject.collider2D.isTrigger = true;
			speed = currentSpeed;
		} 
	}
	
	/// <summary>
	/// Any trigger exit restores speed, whatever the tag.
	/// </summary>
	void OnTriggerExit2D(Collider2D other) {	
		speed = currentSpeed;
	}
	
	/// <summary>
	/// Restoring speed on every turn lets a tank stopped by contact drive away after turning.
	/// </summary>
	void ChangeEuler(float angle) {
		speed = currentSpeed;
		transform.rotation = Quaternion.Euler(0, 0, angle);
	}

	/// <summary>
	/// The sound plays once for both bullets. The second bullet spawns 0.3 s later from bulletPos
	/// as it is then, so it follows the tank's movement.
	/// </summary>
	IEnumerator bornDoubleBullet() {
		SoundManager.PlaySound(soundFire);
		Instantiate(bullet, bulletPos.position, bulletPos.rotation);
		GameContext.BULLET_IS_DESTROY = false;
		yield return new WaitForSeconds(0.3f);

		Instantiate(bullet, bulletPos.position, bulletPos.rotation);
	}

	IEnumerator needMove() {

		yield return new WaitForSeconds(2f);
	}


	/// <summary>
	/// OnDisable and OnDestroy both unsubscribe; removing a handler that is already gone has no
	/// effect on a C# event.
	/// </summary>
	void OnEnable() {
		EasyJoystick.On_JoystickMove += On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd += On_JoystickMoveEnd;
	}

	void OnDisable() {
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}

	void OnDestroy() {
		EasyJoystick.On_JoystickMove -= On_JoystickMove;
		EasyJoystick.On_JoystickMoveEnd -= On_JoystickMoveEnd;
	}


	/// <summary>
	/// Same turn-then-advance pattern as SetMoveTank, but turning goes through ChangeEuler, which
	/// also restores speed, and the Animator is untouched.
	/// </summary>
	void MoveUp() {
		if (currentDirection != DIRECTION_UP) {
			currentDirection = DIRECTION_UP;
			ChangeEuler(0);
		} else {
			gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
		}
	}

	void MoveDown() {
		if (currentDirection != DIRECTION_DOWN) {
			currentDirection = DIRECTION_DOWN;
			ChangeEuler(180);
		} else {
			gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
		}
	}

	void MoveLeft() {
		if (currentDirection != DIRECTION_LEFT) {
			currentDirection = DIRECTION_LEFT;
			ChangeEuler(90);
		} else {
			gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
		}
	}

	void MoveRight() {
		if (currentDirection != DIRECTION_RIGHT) {
			currentDirection = DIRECTION_RIGHT;
			ChangeEuler(-90);
		} else {
			gameObject.transform.Translate(Vector3.up * Time.deltaTime * speed);
		}
	}


	/// <summary>
	/// Last joystick direction set by On_JoystickMove; at most one of these is true at a time.
	/// </summary>
	bool up;
	bool down;
	bool left;
	bool right;
	/// <summary>
	/// Example: angle 100 selects right and calls MoveRight; angle -150 is below -130 and selects
	/// down.
	/// </summary>
	void On_JoystickMove(MovingJoystick move) {
		// Degrees with 0 as up and right positive: up (-45, 45), right (45, 130), down past ±130,
		// left (-130, -45). Exact values 45, -45, 130 and -130 match no branch.
		float angle = move.Axis2Angle(true);

		if (-45 < angle && angle < 45) {
			// move up
			MoveUp();

			up = true;
			left = false;
			right = false;
			down = false;
		} 

		if (45 < angle && angle < 130) {
			// move right 
			up = false;
			left = false;
			right = true;
			down = false;
			MoveRight();
		} 

		if (130 < angle || angle < -130) {
			// move down
			up = false;
			left = false;
			right = false;
			down = true;
			MoveDown();
		} 

		if (-130 < angle && angle < -45) {
			//move left
			up = false;
			left = true;
			right = false;
			down = false;
			MoveLeft();
		} 


	}

	/// <summary>
	/// Clears the first set flag in the order up, down, right, left. Since at most one is set, this
	/// leaves all four false.
	/// </summary>
	void On_JoystickMoveEnd(MovingJoystick move) {
		if (up) {
			up = false;
		} else if (down) {
			down = false;
		} else if (right) {
			right = false;
		} else if (left) {
			left = false;
		}
	}
}
