/*
 * Scrolls this sprite together with a twin child placed one sprite width away, so the pair repeats
 * without a gap, either rightward or leftward. Play and Stop ease speed over 2 seconds between 0
 * and the Inspector value. With alwaysLoop set, Start plays at once and Stop does nothing. When
 * scrolling left, each wrap gives the parent the child's sprite and gives the child the sprites
 * entry named by the next map value.
 */
using UnityEngine;

public class ParallaxTile : MonoBehaviour
{
    Vector3 move;

    Vector3 width;
    
    float topSpeed;

    public bool alwaysLoop;

    public bool play;
    public bool stop;

    public bool toRight;
    public float speed;

    public Sprite[] sprites;

    public int[] map;
    public int mapPosition;

    GameObject childObject;

    SpriteRenderer parentSpriteRenderer;
    SpriteRenderer childSpriteRenderer;

    void Awake()
    {
        // The twin is created at runtime with this object's name and copies its sprite, sorting
        // layer, order and color so both halves draw alike. sprites needs at least one entry.
        childObject = new GameObject(name);

        childObject.AddComponent<SpriteRenderer>();

        parentSpriteRenderer = gameObject.GetComponent<SpriteRenderer>();
        childSpriteRenderer = childObject.GetComponent<SpriteRenderer>();

        parentSpriteRenderer.sprite = sprites[0];
        childSpriteRenderer.sprite = sprites[0];

        childSpriteRenderer.sortingLayerName = parentSpriteRenderer.sortingLayerName;
        childSpriteRenderer.sortingOrder = parentSpriteRenderer.sortingOrder;
        
        childSpriteRenderer.color = parentSpriteRenderer.color;

        childObject.transform.parent = transform;

        width = childObject.GetComponent<Renderer>().bounds.max - childObject.GetComponent<Renderer>().bounds.min;

        // The twin sits one width away in world x, on the side the scroll comes from.
        if(toRight)
        {
           childObject.transform.position = new Vector3(-width.x, transform.position.y, transform.position.z);
        }
        else
        {
           childObject.transform.position = new Vector3(width.x, transform.position.y, transform.position.z); 
        }
    }

    void Start()
    {
        topSpeed = speed;

        speed = 0;

        if(alwaysLoop)
        {
            Play();
        }
    }

    void Update()
    {
        if(toRight)
        {
            move = Vector3.right * speed * Time.deltaTime;
            transform.Translate(move);

            // Scrolling right only snaps back; the sprites never change in this direction.
            if (transform.position.x > width.x)
            {     
                transform.position = new Vector3(0, transform.position.y, transform.position.z);          
            }
        }
        else
        {
            move = Vector3.left * speed * Time.deltaTime;
            transform.Translate(move);

            if (transform.position.x < -width.x)
            {
                // map values are indices into sprites, read after advancing. Starting from 0,
                // map[0] is therefore used last in each cycle.
                mapPosition++;

                if(mapPosition == map.Length)
                {
                    mapPosition = 0;
                }
                
                transform.position = new Vector3(0, transform.position.y, transform.position.z);

                // The child is the tile coming into view, so after the snap the parent takes its
                // sprite and the child gets the next one.
                parentSpriteRenderer.sprite = childSpriteRenderer.sprite;

                childSpriteRenderer.sprite = sprites[map[mapPosition]];
            }
        }
    }

    void UpdateSpeed(float value)
    {
        speed = value;
    }

    public void Stop()
    {
        if(!alwaysLoop)
        {
            LeanTween.value(gameObject, UpdateSpeed, speed, 0f, 2f).setOnComplete(() => {enabled = false;} );
        }
    }

    public void Play()
    {
        enabled = true;
        LeanTween.value(gameObject, UpdateSpeed, speed, topSpeed, 2f);
    }

}
