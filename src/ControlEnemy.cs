using UnityEngine;
using System.Collections;

/// <summary>
/// Enemy tank AI: drives forward along its facing, fires at random intervals, turns at bounds and
/// obstacles, and halts while the freeze bonus is active.
/// </summary>
public class ControlEnemy : MonoBehaviour {
		

		public Transform bulletPos;		
		public GameObject bullet;
		float rand;
		public GameObject explore;
		float fireRate;
		float nextFire;
		public float speed;
		float currentRotZ;
		bool isMove;	
		private float[] rotZ={0,90,270,180};
		float currentSpeed;
		float timeRotate;
		bool isSetSpeed;
		// Use this for initialization
		void Start () {
			// Each tank gets its own fire interval between 0.8 and 1.5 seconds, so a group of
			// tanks does not fire in step.
			fireRate = Random.Range(0.8f,1.5f);		
			// A Z angle of 180 points the tank's local up axis down the screen, so it starts by
			// driving downward.
			transform.rotation = Quaternion.Euler(0, 0, 180);
			currentSpeed = speed;	
			timeRotate = 0;		
		}
		
		
		// Update is called once per frame
		void Update () {
			timeRotate += Time.deltaTime;

			if(GameContext.BONUS_ALARM_ENEMY){
				StopEnemy();
			}else if(!GameContext.BONUS_ALARM_ENEMY && isSetSpeed){
				speed = currentSpeed;
				isSetSpeed = false;
				StopCoroutine("AlarmEnemy");
			}
			
			// The angle is rounded so it compares exactly with the values in rotZ; Euler angles
			// read back from a Quaternion carry small float errors.
			currentRotZ = Mathf.Round(transform.rotation.eulerAngles.z);			
			transform.Translate(Vector3.up * speed * Time.deltaTime);
			
			if(Time.time > nextFire && !GameContext.BONUS_ALARM_ENEMY) {				
			      
			     nextFire = Time.time + fireRate;
			     Instantiate(bullet, bulletPos.position, bulletPos.rotation);

			    
			}
			// After 3 seconds without a turn, a tank not facing 180 picks a new heading. A tank
			// facing 180 keeps going until it hits something.
			if(timeRotate > 3 && currentRotZ != 180){
				StartCoroutine(SetRotationEnemy(randomRotZ(currentRotZ)));
			}
			
			
		}	
	/// <summary>
	/// Ten seconds after the freeze starts, the shared flag is cleared. isSetSpeed, set when this
	/// tank's timer starts, lets Update restore its saved speed and stop a timer still waiting once
	/// the freeze is over, so an old timer never ends a later freeze.
	/// </summary>
	public IEnumerator AlarmEnemy(){
		yield return new WaitForSeconds(10f);
		GameContext.BONUS_ALARM_ENEMY = false;
	}
	public void StopEnemy(){
	    speed = 0f;
		if(!isSetSpeed){
			isSetSpeed = true;
			StartCoroutine("AlarmEnemy");
		}
	}
	/// <summary>
	/// Returns one of the four headings that differs from fixR. fixR is expected to be one of those
	/// headings, or the loop could never pick it.
	/// </summary>
	float randomRotZ(float fixR){
		float getR = rotZ[Random.Range(0,rotZ.Length)];
		while(getR == Mathf.Round(fixR)){
			getR = rotZ[Random.Range(0,rotZ.Length)];
		}
		return getR;
	}
	
	void OnTriggerEnter2D(Collider2D other) 
	{		
			 
		// Each bound lists only the headings that lead away from that edge.
		switch(other.name)
		{
		   case "Bound1":
				float[] arrRotZ1 = new float[]{90,0,180};			
				StartCoroutine(SetRotationEnemy(arrRotZ1[Random.Range(0,arrRotZ1.Length)]));
				break;
		   case "Bound2":
				float[] arrRotZ2 = new float[]{270,0,180};			
				StartCoroutine(SetRotationEnemy(arrRotZ2[Random.Range(0,arrRotZ2.Length)]));
				break;
		   case "Bound3":
				float[] arrRotZ3 = new float[]{90,270,180};			
				StartCoroutine(SetRotationEnemy(arrRotZ3[Random.Range(0,arrRotZ3.Length)]));
				break;	
		   case "Bound4":
				float[] arrRotZ4 = new float[]{90,0,270};			
				StartCoroutine(SetRotationEnemy(arrRotZ4[Random.Range(0,arrRotZ4.Length)]));
				break;
		   default:
				break;
		}
		float[] arrayRot = new float[]{90,0,270};
		if(other.tag == "brick2" || other.tag == "stone2" || other.tag == "Boss"){
			StartCoroutine(SetRotationEnemy(arrayRot[Random.Range(0,arrayRot.Length)]));
		}else if(other.tag == "stone" || other.tag == "brick" || other.tag == "water" || other.tag == "Enemy" || other.tag == "tank"){
			StartCoroutine(SetRotationEnemy(randomRotZ(currentRotZ)));						
		}else if(other.tag == "sand"){
			// Sand halves the speed based on currentSpeed, so repeated sand hits do not keep
			// halving it.
			speed = currentSpeed/2;
		}
		
		if(other.tag=="Bound2"){
			Destroy(gameObject);
			GameContext.NUMBER_ENEMY_IS_DEAD++;
			Debug.Log("Number enemy dead: "+GameContext.NUMBER_ENEMY_IS_DEAD);
			GameContext.ENEMY_IS_DEAD = true;
		}
		
	}

	/// <summary>
	/// Turning stops the tank for 0.4 seconds. StopAllCoroutines then drops other queued turns; it
	/// also ends a running freeze timer, which the next frozen frame starts again.
	/// </summary>
	public IEnumerator SetRotationEnemy(float rotZ){
		if(!GameContext.BONUS_ALARM_ENEMY){
			timeRotate = 0;
			speed = 0;
			transform.rotation = Quaternion.Euler(0,0,rotZ);
			yield return new WaitForSeconds(0.4f);
			speed = currentSpeed;
			StopAllCoroutines();
			isSetSpeed = false;
		}else{
			yield break;
		}
	}
	
	
	






}
