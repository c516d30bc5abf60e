/*
 * Drives the player: jumping and held-jump lift from touch or the A key, fireballs while airborne,
 * a grow power-up, enemy contact and death. Pickups set the static grow flag; Update then enlarges
 * the sprite, raises ground and game speed and sets canKill, and about eight seconds later shrinks
 * it back and restores the speeds. FixedUpdate pins x at -6.6 and refreshes grounded, which Update
 * reads for jumps. Dying starts an animation, and destroying the object loads the GameOver scene.
 */
using UnityEngine;

public class ControlMaxl : MonoBehaviour {
	
	public Transform groundCheck;
	public LayerMask whatIsGround;
	public LayerMask whatIsEnemy;
	public AudioClip laserSound;
	public AudioClip dieSound;
	public AudioClip jumpSound;
	public AudioClip enemyDiesSound;
	public GameObject fireBall;
	public static bool soundOn;
	public static bool grow;
	public static bool canKill;
	/// <summary>
	/// Holds the value CheckSound last applied. Start sets it opposite to soundOn, so the first
	/// check always applies the volume.
	/// </summary>
	private bool soundOn2;
	
	private bool grounded = false;
	private Animator animator;
	public float timeToGrow;
	/// <summary>
	/// True while no growth is running; BonusCollider reads it to decide whether a pickup starts
	/// one.
	/// </summary>
	public static bool growInit = true;
	private float groundRadius = 0.2f;
	private float enemyRadius = 0.48f;
	private Vector3 originalScale = new Vector3(1f, 1f, 1f);
	private Vector3 bigScale = new Vector3(2f, 2f, 2f);
	// Use this for initialization
	void Start () {
			
		animator = GetComponent<Animator>();
		soundOn = GameMaster.GetSoundOn();
		soundOn2 = !soundOn;
		CheckSound();

	}
	
	// Update is called once per frame
	void Update () {
		animator.SetBool("Sun", GameMaster.SunGlasses);
		// grow is set by BonusCollider. The first frame records the start time and applies the
		// speed boost, and later frames lerp the scale toward 2 until it passes 1.95.
		if (grow) {
			if (growInit) {
				canKill = true;
				GameMaster.speedUpForRun();
				SpawnGround.groundSpeed = 8f;
				timeToGrow = Time.time;
				growInit = false;
			}
			if(transform.localScale.x < 1.95){
				transform.localScale = Vector3.Lerp(transform.localScale, bigScale, 2f * Time.smoothDeltaTime);
			}else{
				grow = false;
			}				
		}else if(canKill){
			// Growth holds for eight seconds after timeToGrow, then the scale lerps back. Below
			// 1.01, kill mode ends and ground speed returns to 5.
			if(Time.time > (timeToGrow + 8f)){
				transform.localScale = Vector3.Lerp(transform.localScale, originalScale , 2f * Time.smoothDeltaTime);
			}
			if(transform.localScale.x < 1.01f){
				canKill = false;
				growInit = true;
				GameMaster.resetSpeedUp();
				SpawnGround.groundSpeed = 5f;
			}
		}
		CheckSound ();
		
		// While the Die animation flag is set, the player takes no input.
		if (animator.GetBool ("Die")) {
			return;
		}
		
		// A new tap in the air fires a fireball if fire charges remain; on the ground the same tap
		// jumps instead.
		if(!grounded && checkInitTouch()){
			if(GameMaster.GetFire() > 0){
				audio.PlayOneShot(laserSound);
				GameObject ball = InstantiateFireBall (fireBall, gameObject.transform.position);
				// The ball lives for one second and is pushed right and slightly down.
				Destroy(ball, 1f);
				ball.rigidbody2D.AddForce(new Vector2(500f, -30f));
				GameMaster.DecreaseFire();
				
			}
		}
		
		if (grounded && checkInitTouch()) { 
			grounded = false;
			animator.SetBool("Grounded", false);
			audio.PlayOneShot(jumpSound);
			rigidbody2D.AddForce(new Vector2(0, 400));
		}
		// Holding the touch or key while airborne adds upward force scaled by frame time, so held
		// jumps go higher.
		if(!grounded && checkContinousTouch()){
			rigidbody2D.AddForce(new Vector2(0, 1165 * Time.smoothDeltaTime));
		}		
	}
	
	GameObject InstantiateFireBall(GameObject toClone, Vector3 position)
	{

		GameObject spawnedTile = (GameObject)Instantiate(toClone, position, gameObject.transform.rotation);
		return spawnedTile;
	}
	
	void FixedUpdate(){
		grounded = Physics2D.OverlapCircle(groundCheck.position, groundRadius, whatIsGround);
		animator.SetBool ("Grounded", grounded);
		// The player never moves horizontally; the world scrolls past a fixed x of -6.6.
		if(rigidbody2D.transform.position.x != -6.6f){
			Vector2 position = rigidbody2D.transform.position;
			position.x = -6.6f;
			rigidbody2D.transform.position = position;
		}
		// Falling below -7 counts as a death, and the Die check keeps killMaxl from repeating
		// every step.
		if(rigidbody2D.transform.position.y < -7f && !animator.GetBool ("Die"))
		{
			killMaxl();
		}
		// Below -3.5 the box collider becomes a trigger, so the player passes through solid
		// colliders from then on.
		if(rigidbody2D.transform.position.y < -3.5){
			GetComponent<BoxCollider2D>().isTrigger = true;
		}
	}
	void CheckSound(){
		if(soundOn != soundOn2){
			if(!soundOn){
				audio.volume = 0f;
			}else{
				audio.volume = 1f;
			}
			soundOn2 = soundOn;
		}
	}
	
	/// <summary>
	/// On Android this is a touch in its Began phase; elsewhere it is the A key going down in this
	/// frame.
	/// </summary>
	bool checkInitTouch () {
		if (Application.platform == RuntimePlatform.Android) {
			return Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began;
		}else{
			return Input.GetKeyDown(KeyCode.A);
		}
	}
	bool checkContinousTouch () {
		if (Application.platform == RuntimePlatform.Android) {
			if (Input.touchCount == 0) {
				return false;
			}
			Touch touch = Input.GetTouch(0);
			return (touch.phase == TouchPhase.Stationary || touch.phase == TouchPhase.Moved);
		}else{
			return Input.GetKey(KeyCode.A);
		}
	}
	
	/// <summary>
	/// Destroying the player, which killMaxl schedules three seconds after death, resets the camera
	/// and loads the GameOver scene.
	/// </summary>
	void OnDestroy() {
        CameraInit.ResetOrtographic();
        Application.LoadLevel("GameOver");
    }
    
	void OnCollisionEnter2D(Collision2D collision)
    {
        GameObject collObject = collision.gameObject;
		// hit is true when an enemy-layer collider overlaps the circle at groundCheck, which is
		// treated as landing on top of the enemy.
		bool hit = Physics2D.OverlapCircle(groundCheck.position, enemyRadius, whatIsEnemy);
		if (collObject.tag.Equals("duck") || collObject.tag.Equals("flameguy")) {
			// Ducks and flame guys can be beaten only in kill mode or with sunglasses, and outside
			// kill mode the kill uses up the sunglasses. Otherwise the player dies.
			if(canKill || GameMaster.SunGlasses){
				if(!canKill){GameMaster.SunGlasses = false;}
				int score = collObject.tag.Equals("duck") ? 100 : 150;
				killEnemys(collObject, score);
				return;
			}
			killMaxl ();
		} else if (collObject.tag.Equals("enemy") || collObject.tag.Equals("poorDevil")) {
			// With sunglasses, enemies and poor devils are killed here only on side hits; a stomp
			// falls through to the code below and keeps the sunglasses.
			if(canKill  || (GameMaster.SunGlasses && !hit)){
				if(!canKill){GameMaster.SunGlasses = false;}
				int score = collObject.tag.Equals("enemy") ? 50 : 80;
				killEnemys(collObject, score);
				return;
			}
			Animator enemyAnimator = collObject.GetComponent<Animator>();
			bool dyingBool = enemyAnimator.GetBool("Die");
			// An enemy already in its Die animation is harmless.
			if(dyingBool){return;}
			if(hit){ // Hit the top of the enemy
				audio.PlayOneShot (enemyDiesSound);
				enemyAnimator.SetBool("Die", true);
				if(collObject.tag.Equals("enemy")){
					BoxCollider2D collider = collObject.GetComponent<BoxCollider2D>();
					// Shrinks the stomped enemy's box collider to a thin strip lower down.
					collider.size = new Vector2(collider.size.x, .5f);
					collider.center = new Vector2(collider.center.x, -1.3f);
					GameMaster.DoTheLoop(50);
				}else if(collObject.tag.Equals("poorDevil")){
					BoxCollider2D collider = collObject.GetComponent<BoxCollider2D>();
					collider.size = new Vector2(collider.size.x, .4f);
					collider.center = new Vector2(collider.center.x, -.6f);
					GameMaster.DoTheLoop(80);
				}
				// Bounces the player up off the stomped enemy.
				rigidbody2D.AddForce(new Vector2(0, 300));
			}else{ //Hit the side of the enemy
				killMaxl ();
			}
		}
    }
	
	/// <summary>
	/// The upward force and the trigger collider make the player pop up and fall through;
	/// destruction three seconds later runs OnDestroy.
	/// </summary>
	void killMaxl(){
		audio.PlayOneShot(dieSound);
		animator.SetBool("Die", true);
		rigidbody2D.AddForce(new Vector2(0f, 600f));
		transform.GetComponent<BoxCollider2D>().isTrigger = true;
		Destroy(transform.gameObject, 3f);
	}
	
	/// <summary>
	/// Scores the kill and sends the dying message to stop the enemy's movement script. It then
	/// knocks the enemy up and right through the ground and destroys it after three seconds.
	/// </summary>
	void killEnemys(GameObject collObject, int score){
		audio.PlayOneShot (dieSound);
		GameMaster.DoTheLoop(score);
		collObject.SendMessage ("dying");		
		collObject.rigidbody2D.AddForce (new Vector2 (300f, 600f));
		collObject.transform.GetComponent<BoxCollider2D> ().isTrigger = true;
		Destroy (collObject, 3f);
	}
}
