/*
 * Moves a decorative sprite leftward while it spins, and respawns it at its starting position with
 * new random motion and a new sprite once it leaves every camera's view.
 */
using UnityEngine;

public class Wind : MonoBehaviour {
	
	private Vector3 move;
	private Vector3 rotate;
	private Vector3 firstPos;

	private float degrees;
	private float speedX;
	private float speedY;
	private float size;
	private int randomSprite;

	SpriteRenderer spriteRenderer;
	public Sprite[] sprites;

	void Awake () {
		spriteRenderer = GetComponent<SpriteRenderer>();
		
		firstPos = transform.position;
		degrees = Random.Range(-360, 360);
		speedX = Random.Range(-0.8f, -2);
		speedY = Random.Range(-1, 0.5f);
		size = Random.Range(0.3f, 1f);
		// The int overload excludes the upper bound, so the index stays in range when sprites is
		// not empty.
		randomSprite = Random.Range(0, sprites.Length);
	}

	void Start()
	{
		// Size is picked only once, so respawns keep the same scale.
		transform.localScale = new Vector3(size, size, 1);
	}

	void OnBecameInvisible()
	{
		transform.position = firstPos;
		degrees = Random.Range(-360, 360);
		speedX = Random.Range(-0.8f, -2);
		speedY = Random.Range(-1, 0.5f);
		randomSprite = Random.Range(0, sprites.Length); 
		spriteRenderer.sprite = sprites[randomSprite];
	}

	void Update () {
		// Moves in world space, so the spin does not turn the drift.
		move = new Vector3(speedX, speedY, 0) * 2f * Time.deltaTime;
		transform.Translate(move, Space.World);
		rotate = Vector3.back *  degrees * Time.deltaTime;
		transform.Rotate(rotate);
	}
}
