/*
 * Counts bullet hits on an enemy and, when its lifes reach zero, spawns a coin label, an optional
 * explosion sound and a laser-coloured explosion, removes the enemy, and adds to saved totals.
 * Start records the starting lifes, which later chooses both the label prefab and the coin reward.
 * OnTriggerEnter does all the work, and progress is kept across sessions in the PlayerPrefs keys
 * "ShipsDestroyed" and "CoinsGained".
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {
	
	/* Variables */
	
	public int lifes;
	
	/* Variables */
	
	private int lifeBegin;
	
	private GameObject explosionSound;
    private GameObject textCoins;
    private GameObject explosion;
    private int coinsGainedInLevel;
    private int shipDestronedNumber;
	
	// Use this for initialization
	void Start ()
	{
		Debug.Log ("Lifes: " + lifes);
		
		// The starting value is copied because lifes counts down on each hit, while lifeBegin must
		// keep the original count for choosing the label and reward.
		lifeBegin = lifes;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	/* 
	* Detecting enemy hitting by
	* player bullet
	* 
	* Destroying after n-life
	*/
	void OnTriggerEnter( Collider col )
	{
		Debug.Log ("colidder name: " + col.gameObject.name);
		
		
		
		
		/* Enemy hitting by Bullet of any level */
		if (col.gameObject.name == "Bullet(Clone)" || col.gameObject.name == "Bullet2(Clone)" ||
		    col.gameObject.name == "Bullet3(Clone)" || col.gameObject.name == "Bullet4(Clone)" ||
		    col.gameObject.name == "Bullet5(Clone)" || col.gameObject.name == "Bullet6(Clone)" ||
		    col.gameObject.name == "Bullet7(Clone)" || col.gameObject.name == "Bullet8(Clone)")      
		{	
			/* Substracting (n)life because hitting by bullet */
			if(lifes > 0) {
				// The lifes > 0 guard stops an enemy already at zero from going negative or dying
				// twice; with lifes 3, the third bullet brings it to 0.
				lifes--;
			
			
			
			
			
			/* Destroying after 0-life */
			if(lifes == 0) {
				Debug.Log ("Lifes: " + lifes);
				
				
				/* Instantiating Coin Label */
				if(lifeBegin == 1) {
				// The label prefab follows the starting lifes: 1, 2, 3 or 5 load Canvas2,
				// Canvas20, Canvas30 or Canvas50, and any other value loads none.
				textCoins = Instantiate(Resources.Load("Canvas2", typeof(GameObject))) as GameObject;
				}
				if(lifeBegin == 2) {
				textCoins = Instantiate(Resources.Load("Canvas20", typeof(GameObject))) as GameObject;
				}
				if(lifeBegin == 3) {
				textCoins = Instantiate(Resources.Load("Canvas30", typeof(GameObject))) as GameObject;
				}
				if(lifeBegin == 5) {
				textCoins = Instantiate(Resources.Load("Canvas50", typeof(GameObject))) as GameObject;
				}
				// Sound plays only when the saved SoundEffects string is exactly "true".
				if(PlayerPrefs.GetString("SoundEffects") == "true") {
				explosionSound = Instantiate(Resources.Load("ExplosionSound", typeof(GameObject))) as GameObject;
				explosionSound.GetComponent<AudioSource>().Play();
				}
				// The explosion colour is chosen from the saved actualLaser value, 1 through 8.
				if(PlayerPrefs.GetInt("actualLaser") == 1) {
					explosion = Instantiate(Resources.Load("BluePlasmaExplosionEffect", typeof(GameObject))) as GameObject;
				}
				else if(PlayerPrefs.GetInt("actualLaser") == 2) {
					explosion = Instantiate(Resources.Load("RedPlasmaExplosionEffect", typeof(GameObject))) as GameObject;
				}
				else if(PlayerPrefs.GetInt("actualLaser") == 3) {
					explosion = Instantiate(Resources.Load("GreenPlasmaExplosionEffect", typeof(GameObject))) as GameObject;
				}
				else if(PlayerPrefs.GetInt("actualLaser") == 4) {
					explosion = Instantiate(Resources.Load("PurpelPlasmaExplosionEffect", typeof(GameObject))) as GameObject;
				}
				else if(PlayerPrefs.GetInt("actualLaser") == 5) {
					explosion = Instantiate(Resources.Load("YellowPlasmaExplosionEffect", typeof(GameObject))) as GameObject;
				}
				else if(PlayerPrefs.GetInt("actualLaser") == 6) {
					explosion = Instantiate(Resources.Load("WhiteBluePlasmaExplosionEffect", typeof(GameObject))) as GameObject;
				}
				else if(PlayerPrefs.GetInt("actualLaser") == 7) {
					explosion = Instantiate(Resources.Load("RedBlackPlasmaExplosionEffect", typeof(GameObject))) as GameObject;
				}
				else if(PlayerPrefs.GetInt("actualLaser") == 8) {
					explosion = Instantiate(Resources.Load("RedWhitePlasmaExplosionEffect", typeof(GameObject))) as GameObject;
				}
				
				// The effect is placed where the enemy was and removed after two seconds. Unity
				// defers the enemy's Destroy to the end of the frame, so the bookkeeping below
				// still runs.
				explosion.transform.position = this.transform.position;
				
				Destroy (this.gameObject);
				Destroy(explosion, 2.0f);
				
				/* Increasing no. of destroyed ships */
				shipDestronedNumber =  PlayerPrefs.GetInt("ShipsDestroyed");
				// The saved count is read, incremented and written back, so kills add up across
				// enemies.
				shipDestronedNumber = shipDestronedNumber + 1;
				PlayerPrefs.SetInt("ShipsDestroyed", shipDestronedNumber);
				
				/* Increasing no. of collected coins */
				coinsGainedInLevel = PlayerPrefs.GetInt("CoinsGained");
				// The reward is ten coins per starting life: 1, 2, 3 or 5 lifes give 10, 20, 30 or
				// 50. For example, a 3-life enemy raises a saved total of 40 to 70.
				if(lifeBegin == 1) {
					coinsGainedInLevel = coinsGainedInLevel + 10;
				}
				if(lifeBegin == 2) {
					coinsGainedInLevel = coinsGainedInLevel + 20;
				}
				if(lifeBegin == 3) {
					coinsGainedInLevel = coinsGainedInLevel + 30;
				}
				if(lifeBegin == 5) {
					coinsGainedInLevel = coinsGainedInLevel + 50;
				}
				PlayerPrefs.SetInt("CoinsGained", coinsGainedInLevel);
				
			}
			
			Debug.Log ("Lifes: " + lifes);
			}
			
			/* Destroy Coin Label */
			Destroy(textCoins, 1f);
		}
		
	}
	
}
