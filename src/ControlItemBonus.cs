using UnityEngine;

/// <summary>
/// Pickup item: the GameObject's own tag picks which bonus applies when a collider tagged "tank"
/// touches it. Each branch destroys the item, adds score and spawns the floating score text.
/// </summary>
public class ControlItemBonus : MonoBehaviour {
	private GameObject currentTank; 	//bien gan tank
	public GameObject[] tanks;					//danh sach prefabs tank
	public GameObject bonusShip;
	private bool isTaken;					//a tank has taken the item this frame
	public int score;
	public TextMesh textScore;
    public float timeAlarmEnemy;
    public AudioClip sound;
    public AudioClip soundProtect;
    public AudioClip soundShovel;
    public AudioClip soundEatBonus;

    // Use this for initialization
    void Start () {
        SoundManager.PlaySound(sound);
    }
	
	// Update is called once per frame
	void Update () {
		
				
	}
	
	//set score when Tank eat item
	void SetTextMesh(){
		// Spawns the score text at the item's position with no rotation; the value is the same
		// score passed to AddScore.
		TextMesh tm = Instantiate(textScore,transform.position,Quaternion.Euler(0,0,0)) as TextMesh;
		tm.text =""+score;
	}

	void OnTriggerEnter2D(Collider2D other) {
        // The item goes only at the end of the frame, so the tank and its child box may both
        // touch it in that frame; only the first touch takes it.
        if (isTaken)
        {
            return;
        }
        // play sound eat bonus
        if (other.tag == "tank")
        {
            SoundManager.PlaySound(soundEatBonus);
        }

        // item disappears when an enemy appears on it
        if (other.tag == "Enemy")
        {
            // Destroy is deferred to the end of the frame, so the switch below still runs; an
            // Enemy tag never matches the "tank" checks, so no bonus is applied.
            Destroy(gameObject);
        }
		switch(this.gameObject.tag){
		//item Bonus Alarm Enemy
		case "Bonus Alarm Enemy":
            if (other.tag == "tank")
            {
                Destroy(this.gameObject);
                GameContext.BONUS_ALARM_ENEMY = true;
                GameContext.AddScore(score);
                SetTextMesh();
            }
            break;
		//item Bonus Bullet Tank
		case "Bonus Bullet Tank":
            
            if (other.tag == "tank")
            {
                currentTank = other.gameObject;

                // tanks[3] is treated as the top tank; a tank already at it keeps its object and
                // only the item is consumed, but score is still added. A hit on the child "box" is
                // judged by its parent tank.
                if (!(currentTank.name == "box" ? currentTank.transform.parent.gameObject : currentTank).name.Equals(tanks[3].name))
                {
                    GameObject go = Instantiate(tanks[3], currentTank.transform.position, currentTank.transform.rotation) as GameObject;
                    // The clone is renamed to the prefab name so later name checks against tanks[]
                    // still match instead of seeing a "(Clone)" suffix.
                    go.name = tanks[3].name;

                    // A hit on the child named "box" means the real tank is its parent, so the
                    // parent is destroyed to avoid leaving the old tank behind.
                    if (currentTank.name == "box")
                    {
                        GameObject go1 = currentTank.transform.parent.gameObject;
                        Destroy(go1);
                    }
                    else
                    {
                        Destroy(currentTank);
                    }
                    Destroy(this.gameObject);
                    GameContext.STATE_TANK = 4;
                }
                else
                {
                    Destroy(this.gameObject);
                }

                GameContext.AddScore(score);
                SetTextMesh();
            }
            break;
		//item Bonus Shield Tank
		case "Bonus Shield Tank":
            if (other.tag == "tank")
            {
                Destroy(this.gameObject);
                GameContext.BONUS_SHIELD = true;
                GameContext.AddScore(score);
                SetTextMesh();
            }
            break;
		//item Bonus Shovel
		case "Bonus Shovel":
            if (other.tag == "tank")
            {
                Destroy(this.gameObject);
                GameContext.BONUS_SHOVEL = true;
                GameContext.CHECK_UPDATE = true;
                GameContext.AddScore(score);
                SetTextMesh();
            }
            break;
		//item Bonus Tank
		case "Bonus Tank":
            if (other.tag == "tank")
            {
                // Extra life: the count of player lives is raised by one, with no upper bound
                // here.
                GameContext.NUMBER_PLAYER_ALIVE++;
                Destroy(this.gameObject);
                GameContext.AddScore(score);
                SetTextMesh();
            }
            break;
		//item Bonus Time Bomb
		case "Bonus Time Bomb":
            if (other.tag == "tank")
            {
                Destroy(this.gameObject);
                GameContext.BONUS_TIME_BOMB = true;
                Debug.Log(GameContext.BONUS_TIME_BOMB);
                GameContext.AddScore(score);
                SetTextMesh();
            }
            break;
        // item Bonus Update Tank
        case "Bonus Update Tank":
            
            if (other.tag == "tank")
            {
                currentTank = other.gameObject;

                if (currentTank.name == "box")
                {
                    // Same "box" rule: compare and replace the parent tank, not the child
                    // collider.
                    currentTank = currentTank.transform.parent.gameObject;
                    if (!currentTank.name.Equals(tanks[3].name))
                    {
                        // UpdateTank reads currentTank, so it must run before currentTank is
                        // destroyed.
                        UpdateTank();
                        Destroy(currentTank);
                        Destroy(this.gameObject);
                    }
                    else if (currentTank.name.Equals(tanks[3].name))
                    {
                        Destroy(this.gameObject); 
                    }
                }
                else if (!currentTank.name.Equals("box"))
                {
                    if (currentTank.name.Equals(tanks[3].name))
                    {
                        Destroy(this.gameObject); 
                    }
                    else if (!currentTank.name.Equals(tanks[3].name))
                    {
                        UpdateTank();
                        Destroy(this.gameObject);
                        Destroy(currentTank); 
                    }
                }
                
                GameContext.AddScore(score);
                SetTextMesh();
            }
            break;
		//item Bonus Ship
		case "Bonus Ship":
            
            if (other.tag == "tank")
            {
                currentTank = other.gameObject;

                Instantiate(bonusShip,currentTank.transform.position, currentTank.transform.rotation);
                Destroy(this.gameObject);
                GameContext.BONUS_SHIP = true;
                GameContext.AddScore(score);
                SetTextMesh();
            }
            break;

        default:
			break;
		}
		if (other.tag == "tank")
		{
			isTaken = true;
		}

	}

	//update tank
	void UpdateTank(){
		
		if(currentTank.name.Equals(tanks[0].name)){ //if currentTank is first tank
			GameObject go1 = Instantiate(tanks[1],currentTank.transform.position,currentTank.transform.rotation) as GameObject; // change Tank to Tank_Gold
			go1.name =tanks[1].name;
			GameContext.STATE_TANK = 2;
            
		} else if(currentTank.name.Equals(tanks[1].name)){
			GameObject go2 = Instantiate(tanks[2],currentTank.transform.position,currentTank.transform.rotation) as GameObject;
			go2.name =tanks[2].name;
            GameContext.STATE_TANK = 3;
		} else if(currentTank.name.Equals(tanks[2].name)){
			GameObject go3 = Instantiate(tanks[3],currentTank.transform.position,currentTank.transform.rotation) as GameObject;
			go3.name =tanks[3].name;
            GameContext.STATE_TANK = 4;
		}
}

	
}
