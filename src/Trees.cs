/*
 * Scrolls a tree left. When it leaves the view, the tree moves just past the right edge with a
 * random tree sprite. Stop and Play tween the speed to 0 or back to its top speed over 2 seconds.
 */
using UnityEngine;

public class Trees : MonoBehaviour {

	public Sprite[] sprites;
	public float speed;

	float topSpeed;

	void Start(){
		topSpeed = speed;
		speed = 0;
	}

	void Update(){
		transform.Translate(Vector3.left * speed * Time.deltaTime);
	}

	// past the left edge it comes back in at the right, as another tree
	void OnBecameInvisible(){
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		// This is the view's right edge: 8.89 units with the camera at x 0, size 5 and 16:9.
		// Adding half the sprite's width puts the tree's left side exactly there.
		float right = Camera.main.transform.position.x + Camera.main.orthographicSize * Camera.main.aspect;
		transform.position = new Vector3(right + spriteRenderer.bounds.size.x / 2, transform.position.y, transform.position.z);
		spriteRenderer.sprite = sprites[Random.Range(0, sprites.Length)];
	}

	void UpdateSpeed(float value){
		speed = value;
	}

	public void Stop(){
		LeanTween.value(gameObject, UpdateSpeed, speed, 0f, 2f);
	}

	public void Play(){
		LeanTween.value(gameObject, UpdateSpeed, speed, topSpeed, 2f);
	}
}
