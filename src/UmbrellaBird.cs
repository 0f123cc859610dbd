/*
 * Steers a pickup at its target chick each physics step. On contact it scores the hit, counts
 * toward bonus spawns and level-ups, spawns two birds and four pooled effects, and moves the chick
 * to a random spot. Score and level are static in GameSettings and shared, while the bonus
 * counters belong to this instance and survive re-enabling because OnEnable never resets them. The
 * pickup disables itself after a hit, when it has no target, or once it is off screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UmbrellaBird : MonoBehaviour
{
	private float speed = 5f;
	private GameObject birdGoAway;
	private GameObject feathersBlack;
	private GameObject chickUmbrella;
	private GameObject coin;
	private Rigidbody2D rb2D;
	/// <summary>
	/// posX and posY hold the velocity components in FixedUpdate but are reused as the chick's new
	/// spawn point on a hit; FixedUpdate recomputes them every step, so the reuse does not carry
	/// over.
	/// </summary>
	private float posX, posY, disX, disY, radian;
	private int counterFruitBomb, counterQueenBee;

	public GameObject target, fruitBomb, queenBee, level;
	public Text scoreUI, levelUI;

	void Awake()
	{
		rb2D=GetComponent<Rigidbody2D>();
	}

	void FixedUpdate()
	{
		// check if birdChick exists.
		if(target==null)
		{
			gameObject.SetActive(false);
			return;
		}

		//calculate the distance and angle between the umbrella and birdChick
		disX=target.transform.position.x - transform.position.x;
		disY=target.transform.position.y - transform.position.y;

		if(Mathf.Sqrt((disY*disY) + (disX*disX))<0f)
		{
			gameObject.SetActive(false);
			return;
		}

		// The velocity always has length speed, whatever the distance: with disX 3 and disY 4 the
		// cosine and sine are 0.6 and 0.8, giving a velocity of (3, 4).
		radian=Mathf.Atan2(disY,disX);

		posX=Mathf.Cos(radian)*speed;
		posY=Mathf.Sin(radian)*speed;

		rb2D.velocity=new Vector2(posX, posY);

	}


	void OnTriggerEnter2D(Collider2D c)
	{
		// birdChick
		if(c.name=="BirdChick")
		{
			GameSettings.score++;

			counterFruitBomb++;
			counterQueenBee++;

			// Fires on every second hit: the counter goes 1, then 2, which passes the test and
			// resets it. An already active fruit bomb is left alone, but the count still restarts.
			if(counterFruitBomb>1)
			{
				counterFruitBomb=0;
				if(fruitBomb!=null && !fruitBomb.activeInHierarchy)
					fruitBomb.SetActive(true);
			}

			if(counterQueenBee>4)
			{
				counterQueenBee=0;
				if(queenBee!=null && !queenBee.activeInHierarchy)
					queenBee.SetActive(true);
			}


			// The level rises at total scores of 5, 10, 15 and so on, and the level text follows.
			if(GameSettings.score % 5==0)
			{
				GameSettings.level++;
				if(levelUI!=null)
					levelUI.text="Level-"+GameSettings.level;

				level.GetComponent<Animator>().enabled=true;

			}


			GameObject b;
			b=ObjectPoolerManager.Instance.BirdPool.GetPooledObject();
			b.SetActive(true);
			b=ObjectPoolerManager.Instance.BirdPool.GetPooledObject();
			b.SetActive(true);


			if(scoreUI!=null)
				scoreUI.text=GameSettings.score.ToString();
			

			// randomly re-position umbrellaBird
			posX=Random.Range(6f,8f);
			// These values become the chick's new position further down, somewhere in x 6 to 8 and
			// y -3 to 3.
			posY=Random.Range(-3f,3f);

			// run the birdGoAway animation
			birdGoAway=ObjectPoolerManager.Instance.BirdGoAwayPool.GetPooledObject();
			// Every effect takes the chick's position here, before the chick itself is moved away
			// below.
			birdGoAway.transform.position=c.transform.position;
			birdGoAway.SetActive(true);

			// run the feathersBlack animation
			feathersBlack=ObjectPoolerManager.Instance.FeathersBlackPool.GetPooledObject();
			feathersBlack.transform.position=c.transform.position;
			feathersBlack.SetActive(true);

			// run the chickUmbrella animation
			chickUmbrella=ObjectPoolerManager.Instance.ChickUmbrellaPool.GetPooledObject();
			chickUmbrella.transform.position=c.transform.position;
			chickUmbrella.SetActive(true);

			// run the coin animation
			coin=ObjectPoolerManager.Instance.CoinPool.GetPooledObject();
			coin.transform.position=c.transform.position;
			coin.SetActive(true);			

			// save the birdChick objject
			c.GetComponent<BirdChick>().nearChicken=false;

			// re-position the birdChick
			c.transform.position=new Vector3(posX, posY, transform.position.z);

			// save the birdUmbrella object
			gameObject.SetActive(false);
		}

	} // end onTriggerEnter2D



	void OnEnable()
	{
		if(target==null)
			gameObject.SetActive(false);

		rb2D.AddTorque(15f);

	}

	void OnBecameInvisible()
	{
		gameObject.SetActive(false);
	}


}
