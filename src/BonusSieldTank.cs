using UnityEngine;

public class BonusSieldTank : MonoBehaviour {
	
	public GameObject sieldTank;
	private GameObject tank;
	// Use this for initialization
	void Start () {
		tank = GameObject.FindWithTag ("tank");
	}
	
	// Update is called once per frame
	void Update () {

		if (GameContext.BONUS_SHIELD) {
				// Needs an object tagged "tank" to exist when Start runs.
				Instantiate (sieldTank, tank.transform.position, tank.transform.rotation);
				GameContext.BONUS_SHIELD = false;
				// The bonus object destroys itself after giving one shield.
				Destroy (gameObject);
		}
	}
}
