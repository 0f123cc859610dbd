/*
 * Steers a pickup at a fruit bomb each physics step and, on contact, bursts it. Two scene effects
 * jump to the bomb, eight pooled fruits are launched from its position with spread vertical
 * speeds, and a sound plays if sounds are on. Both the bomb and the pickup are then disabled.
 * Velocity is recomputed every step at a fixed speed of 5 along the line to the target, so the
 * pickup curves after a moving bomb.
 */
using UnityEngine;

public class UmbrellaFruitBomb : MonoBehaviour
{
	public GameObject target, bombFX, umbrellaFruitBombFX;
	public AudioSource fruitBombSound;

	private float speed = 5f;
	private Rigidbody2D rb2D;
	private float posX, posY, disX, disY, radian;

	void Awake()
	{
		rb2D=GetComponent<Rigidbody2D>();
	}

	void FixedUpdate()
	{

		//calculate the distance and angle between the umbrella and its target
		disX=target.transform.position.x - transform.position.x;
		disY=target.transform.position.y - transform.position.y;

		if(Mathf.Sqrt((disY*disY) + (disX*disX))<0f)
		{
			gameObject.SetActive(false);
			return;
		}

		// Atan2 gives the angle toward the target, and cos and sin times speed keep the velocity
		// at length 5; for example, a target straight above gives (0, 5).
		radian=Mathf.Atan2(disY,disX);

		posX=Mathf.Cos(radian)*speed;
		posY=Mathf.Sin(radian)*speed;

		rb2D.velocity=new Vector2(posX, posY);
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		// FruitBomb
		if(c.name=="FruitBomb")
		{
			// fruit bomb fx
			bombFX.SetActive(true);
			bombFX.transform.position=c.transform.position;

			// umbrellaFruitBomb fx
			umbrellaFruitBombFX.SetActive(true);
			umbrellaFruitBombFX.transform.position=c.transform.position;


			// Get fruit from prefabe
			// call to "ObjectPoolManager" script
			GameObject fruitOne;
			fruitOne=ObjectPoolerManager.Instance.FruitPool.GetPooledObject();
			// Each fruit gets its own vertical speed, four upward (2, 6, 10, 4) and four downward
			// (-10, -6, -4, -2), so the eight fan out.
			fruitOne.GetComponent<Fruit>().speedY=2f;
			fruitOne.SetActive(true);

			GameObject fruitTwo;
			fruitTwo=ObjectPoolerManager.Instance.FruitPool.GetPooledObject();
			fruitTwo.GetComponent<Fruit>().speedY=6f;
			fruitTwo.SetActive(true);

			GameObject fruitThree;
			fruitThree=ObjectPoolerManager.Instance.FruitPool.GetPooledObject();
			fruitThree.GetComponent<Fruit>().speedY=10f;
			fruitThree.SetActive(true);

			GameObject fruitFour;
			fruitFour=ObjectPoolerManager.Instance.FruitPool.GetPooledObject();
			fruitFour.GetComponent<Fruit>().speedY=-10f;
			fruitFour.SetActive(true);

			GameObject fruitFive;
			fruitFive=ObjectPoolerManager.Instance.FruitPool.GetPooledObject();
			fruitFive.GetComponent<Fruit>().speedY=-6f;
			fruitFive.SetActive(true);

			GameObject fruitSix;
			fruitSix=ObjectPoolerManager.Instance.FruitPool.GetPooledObject();
			fruitSix.GetComponent<Fruit>().speedY=4f;
			fruitSix.SetActive(true);

			GameObject fruitSeven;
			fruitSeven=ObjectPoolerManager.Instance.FruitPool.GetPooledObject();
			fruitSeven.GetComponent<Fruit>().speedY=-4f;
			fruitSeven.SetActive(true);

			GameObject fruitEight;
			fruitEight=ObjectPoolerManager.Instance.FruitPool.GetPooledObject();
			fruitEight.GetComponent<Fruit>().speedY=-2f;
			// The fruits are activated before they are placed; the chained assignment below then
			// puts all eight on the bomb's position.
			fruitEight.SetActive(true);
			

			// let fruits come from the fruitBomb position
			fruitSeven.transform.position=fruitFive.transform.position=fruitFour.transform.position=fruitThree.transform.position=fruitTwo.transform.position=fruitOne.transform.position=fruitEight.transform.position=fruitSix.transform.position=c.transform.position;


			// play a sound effect
			if(GameSettings.sounds)
				fruitBombSound.Play();

			// fruitBomb isn't activ
			c.gameObject.SetActive(false);

			// save umbrellaFruitBomb object
			gameObject.SetActive(false);

		}

	}//end OnTriggerEnter2D


	void OnEnable()
	{
		// Adds spin on each activation; FixedUpdate sets only linear velocity, so the spin is not
		// reset there.
		rb2D.AddTorque(15f);
	}

	void OnBecameInvisible()
	{
		gameObject.SetActive(false);
	}
}
