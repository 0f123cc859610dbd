/*
 * Steers a pickup at a queen bee each physics step. On contact it puts a go-away effect and two
 * more effects at her position, releases ten pooled bees from a column at x = -5, and finally
 * disables both the queen and the pickup. Every spawned object's AudioSource is muted or unmuted
 * from GameSettings.sounds before it is activated, so its sound state is already set when it
 * becomes active. The pop sound is simply skipped when sounds are off.
 */
using UnityEngine;

public class UmbrellaQueenBee : MonoBehaviour
{
	public GameObject target, queenBeeGoAway, queenBeePopFX, umbrellaQueenBeeFX;
	public AudioSource popSound;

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

		// This is the same steering as the other pickups: the angle comes from Atan2, then cos and
		// sin are scaled by speed, so a target at (-1, -1) relative to the pickup gives roughly
		// (-3.54, -3.54).
		radian=Mathf.Atan2(disY,disX);

		posX=Mathf.Cos(radian)*speed;
		posY=Mathf.Sin(radian)*speed;

		rb2D.velocity=new Vector2(posX, posY);
	}

	void OnTriggerEnter2D(Collider2D c)
	{
		// QueenBee
		if(c.name=="QueenBee")
		{

			// The mute flag stays on the component between uses, so it is set again on every hit;
			// a player who turns sounds back on gets these objects unmuted here.
			if(GameSettings.sounds)
				queenBeeGoAway.GetComponent<AudioSource>().mute=false;
			else
				queenBeeGoAway.GetComponent<AudioSource>().mute=true;

			// QueenBee go away
			queenBeeGoAway.SetActive(true);
			queenBeeGoAway.transform.position=c.transform.position;

			// umbrellaQueenBee fx
			umbrellaQueenBeeFX.SetActive(true);
			umbrellaQueenBeeFX.transform.position=c.transform.position;

			// queenBee popFX fx
			queenBeePopFX.SetActive(true);
			queenBeePopFX.transform.position=c.transform.position;

			// Get bee from prefabe
			// call to "ObjectPoolManager" script
			GameObject beeOne;
			beeOne=ObjectPoolerManager.Instance.BeePool.GetPooledObject();
			// Bees enter from a fixed column at x = -5 at set heights between -3.61 and 3.08, and
			// each is placed before it is activated; bee one and bee seven share height 0.
			beeOne.transform.position=new Vector3(-5f,0,0);
			if(GameSettings.sounds)
				beeOne.GetComponent<AudioSource>().mute=false;
			else
				beeOne.GetComponent<AudioSource>().mute=true;			
			beeOne.SetActive(true);

			GameObject beeTwo;
			beeTwo=ObjectPoolerManager.Instance.BeePool.GetPooledObject();
			beeTwo.transform.position=new Vector3(-5f,1.87f,0);
			if(GameSettings.sounds)
				beeTwo.GetComponent<AudioSource>().mute=false;
			else
				beeTwo.GetComponent<AudioSource>().mute=true;			
			beeTwo.SetActive(true);

			GameObject beeThree;
			beeThree=ObjectPoolerManager.Instance.BeePool.GetPooledObject();
			beeThree.transform.position=new Vector3(-5f,3.08f,0);
			if(GameSettings.sounds)
				beeThree.GetComponent<AudioSource>().mute=false;
			else
				beeThree.GetComponent<AudioSource>().mute=true;			
			beeThree.SetActive(true);

			GameObject beeFour;
			beeFour=ObjectPoolerManager.Instance.BeePool.GetPooledObject();
			beeFour.transform.position=new Vector3(-5f,-1.95f,0);
			if(GameSettings.sounds)
				beeFour.GetComponent<AudioSource>().mute=false;
			else
				beeFour.GetComponent<AudioSource>().mute=true;			
			beeFour.SetActive(true);

			GameObject beeFive;
			beeFive=ObjectPoolerManager.Instance.BeePool.GetPooledObject();
			beeFive.transform.position=new Vector3(-5f,-3.61f,0);			
			if(GameSettings.sounds)
				beeFive.GetComponent<AudioSource>().mute=false;
			else
				beeFive.GetComponent<AudioSource>().mute=true;			
			beeFive.SetActive(true);

			GameObject beeSix;
			beeSix=ObjectPoolerManager.Instance.BeePool.GetPooledObject();
			beeSix.transform.position=new Vector3(-5f,-2.37f,0);			
			if(GameSettings.sounds)
				beeSix.GetComponent<AudioSource>().mute=false;
			else
				beeSix.GetComponent<AudioSource>().mute=true;			
			beeSix.SetActive(true);

			GameObject beeSeven;
			beeSeven=ObjectPoolerManager.Instance.BeePool.GetPooledObject();
			beeSeven.transform.position=new Vector3(-5f,0,0);			
			if(GameSettings.sounds)
				beeSeven.GetComponent<AudioSource>().mute=false;
			else
				beeSeven.GetComponent<AudioSource>().mute=true;			
			beeSeven.SetActive(true);

			GameObject beeEight;
			beeEight=ObjectPoolerManager.Instance.BeePool.GetPooledObject();
			beeEight.transform.position=new Vector3(-5f,-2.5f,0);			
			if(GameSettings.sounds)
				beeEight.GetComponent<AudioSource>().mute=false;
			else
				beeEight.GetComponent<AudioSource>().mute=true;			
			beeEight.SetActive(true);

			GameObject beeNine;
			beeNine=ObjectPoolerManager.Instance.BeePool.GetPooledObject();
			beeNine.transform.position=new Vector3(-5f,2.5f,0);			
			if(GameSettings.sounds)
				beeNine.GetComponent<AudioSource>().mute=false;
			else
				beeNine.GetComponent<AudioSource>().mute=true;			
			beeNine.SetActive(true);

			GameObject beeTen;
			beeTen=ObjectPoolerManager.Instance.BeePool.GetPooledObject();
			beeTen.transform.position=new Vector3(-5f,1f,0);			
			if(GameSettings.sounds)
				beeTen.GetComponent<AudioSource>().mute=false;
			else
				beeTen.GetComponent<AudioSource>().mute=true;			
			beeTen.SetActive(true);

			// play a sound effect

			if(GameSettings.sounds)
				popSound.Play();

			// queenBee isn't activ
			c.gameObject.SetActive(false);

			// save umbrellaQueenBee object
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
		// Unity calls this when the renderer is no longer seen by any camera, so a pickup that
		// misses its target is turned off and can be reused.
		gameObject.SetActive(false);
	}

}
