/*
 * Scrolls a pair of pooled tile objects leftward as children of this object. Each time the pair
 * has moved one tile width, it snaps this object back and swaps the off-screen tile for one from
 * the pool named by the next map entry. Start builds the pair through MakeParallax, saves the
 * Inspector speed as topSpeed and zeroes speed, so nothing moves until Play eases it up. Stop
 * eases speed to zero and then disables the component, which halts Update. counter records which
 * of the two references holds the left slot.
 */
using UnityEngine;

public class ParallaxGameObject : MonoBehaviour
{
    Vector3 move;
    /// <summary>
    /// World-space size of the first tile's renderer bounds; only x is used, both as the slot
    /// spacing and as the scroll distance before each wrap.
    /// </summary>
    Vector3 width;

    /// <summary>
    /// World position of the right slot: x = width.x, with the y and z this object had during
    /// MakeParallax. Each newly fetched tile is placed here.
    /// </summary>
    Vector3 resetObjectPos;
    /// <summary>
    /// Where this object snaps back to after each wrap: world x 0, with y and z unchanged from
    /// setup.
    /// </summary>
    Vector3 resetParallaxPos;

    GameObject firstObject;
    GameObject secondObject;

    float topSpeed;

    public GameObject objectPooler;

    public float speed;
    
    /// <summary>
    /// Pool numbers from 1 to 24, used in order, one per wrap. mapPosition is the next entry to
    /// read and wraps to 0 at the end, so an empty map throws on the first wrap.
    /// </summary>
    public int[] map;
    public int mapPosition;

    /// <summary>
    /// 0 means firstObject holds the left slot and is the one recycled on the next wrap; 1 or more
    /// means secondObject is. Each wrap flips it.
    /// </summary>
    public int counter;

    void Awake()
    {
      
    }

    void Start()
    {
        MakeParallax();

        // Keeps the Inspector speed as the target for Play, then starts at rest; until Start runs,
        // topSpeed is 0.
        topSpeed = speed;

        speed = 0;      
    }

    void UpdateSpeed(float value)
    {
        speed = value;
    }

    public void Stop()
    {
        // Eases from the current speed to 0 over 2 seconds, then disables the component so Update
        // stops and the tiles stay where they halted.
        LeanTween.value(gameObject, UpdateSpeed, speed, 0f, 2f).setOnComplete(() => {enabled = false;} );
    }

    public void Play()
    {
        // Enabling first lets Update run while the speed climbs back to topSpeed over 2 seconds.
        enabled = true;
        LeanTween.value(gameObject, UpdateSpeed, speed, topSpeed, 2f);
    }

    void MakeParallax()
    {
        firstObject = ObjectPoolerManager.Instance.Tile1Pool.GetPooledObject();        
        secondObject = ObjectPoolerManager.Instance.Tile3Pool.GetPooledObject();
        
        firstObject.transform.SetParent(transform);
        firstObject.SetActive(true);

        secondObject.transform.SetParent(transform);            
        secondObject.SetActive(true);

        // bounds is a world-space box, so width includes the tile's scale.
        width = firstObject.GetComponent<Renderer>().bounds.max - firstObject.GetComponent<Renderer>().bounds.min;

        resetObjectPos = new Vector3(width.x, transform.position.y, transform.position.z);
        resetParallaxPos = new Vector3(0, transform.position.y, transform.position.z);

        // Left slot at this object's position, right slot one width to its right. Because both are
        // children, they move with this object from here on.
        firstObject.transform.position = transform.position;
        secondObject.transform.position = new Vector3(width.x, transform.position.y, transform.position.z);
    }

    void Update()
    {
        // Moving the parent carries both tiles; speed is in units per second.
        move = Vector3.left * speed * Time.deltaTime;   
        transform.Translate(move);

        // Wraps once this object is more than one width left of x 0. Example: width.x 10 and
        // position -10.1. Snapping to 0 moves both tiles by +10.1, leaving the off-screen left
        // tile at 0 and the visible right tile at 10, so the visible tile then has to move back
        // into the left slot.
        if (transform.position.x < -width.x)
        {
            transform.position = resetParallaxPos;
          
            if (counter < 1)
            {         
                // Puts the visible tile back in the left slot, which cancels the snap's jump so it
                // shifts only by the small overshoot. firstObject, now off-screen, is then
                // released.
                secondObject.transform.position = firstObject.transform.position;

                firstObject.transform.SetParent(objectPooler.transform);
                // Parks the released tile at world (-50, 0, 0) before deactivating it.
                firstObject.transform.position = (Vector3.right * -50);
                firstObject.SetActive(false);

                // The entry picks which pool refills the right slot. A value outside 1 to 24
                // matches no case, so firstObject still refers to the tile just released, and the
                // lines below reattach and reactivate that same tile.
                switch(map[mapPosition])
                {
                    case 1:
                        firstObject = ObjectPoolerManager.Instance.Tile1Pool.GetPooledObject();
                        break;
                    case 2:
                        firstObject = ObjectPoolerManager.Instance.Tile2Pool.GetPooledObject();
                        break;
                    case 3:
                        firstObject = ObjectPoolerManager.Instance.Tile3Pool.GetPooledObject();
                        break;
                    case 4:
                        firstObject = ObjectPoolerManager.Instance.Tile4Pool.GetPooledObject();
                        break;
                    case 5:
                        firstObject = ObjectPoolerManager.Instance.Tile5Pool.GetPooledObject();
                        break;
                    case 6:
                        firstObject = ObjectPoolerManager.Instance.Tile6Pool.GetPooledObject();
                        break;
                    case 7:
                        firstObject = ObjectPoolerManager.Instance.Tile7Pool.GetPooledObject();
                        break;
                    case 8:
                        firstObject = ObjectPoolerManager.Instance.Tile8Pool.GetPooledObject();
                        break;
                    case 9:
                        firstObject = ObjectPoolerManager.Instance.Tile9Pool.GetPooledObject();
                        break;
                    case 10:
                        firstObject = ObjectPoolerManager.Instance.Tile10Pool.GetPooledObject();
                        break;
                    case 11:
                        firstObject = ObjectPoolerManager.Instance.Tile11Pool.GetPooledObject();
                        break;
                    case 12:
                        firstObject = ObjectPoolerManager.Instance.Tile12Pool.GetPooledObject();
                        break;
                    case 13:
                        firstObject = ObjectPoolerManager.Instance.Tile13Pool.GetPooledObject();
                        break;
                    case 14:
                        firstObject = ObjectPoolerManager.Instance.Tile14Pool.GetPooledObject();
                        break;
                    case 15:
                        firstObject = ObjectPoolerManager.Instance.Tile15Pool.GetPooledObject();
                        break;
                    case 16:
                        firstObject = ObjectPoolerManager.Instance.Tile16Pool.GetPooledObject();
                        break;
                    case 17:
                        firstObject = ObjectPoolerManager.Instance.Tile17Pool.GetPooledObject();
                        break;
                    case 18:
                        firstObject = ObjectPoolerManager.Instance.Tile18Pool.GetPooledObject();
                        break;
                    case 19:
                        firstObject = ObjectPoolerManager.Instance.Tile19Pool.GetPooledObject();
                        break;
                    case 20:
                        firstObject = ObjectPoolerManager.Instance.Tile20Pool.GetPooledObject();
                        break;
                    case 21:
                        firstObject = ObjectPoolerManager.Instance.Tile21Pool.GetPooledObject();
                        break;
                    case 22:
                        firstObject = ObjectPoolerManager.Instance.Tile22Pool.GetPooledObject();
                        break;
                    case 23:
                        firstObject = ObjectPoolerManager.Instance.Tile23Pool.GetPooledObject();
                        break;
                    case 24:
                        firstObject = ObjectPoolerManager.Instance.Tile24Pool.GetPooledObject();
                        break;
                }                  

                firstObject.transform.SetParent(transform);
                // The new tile takes the right slot. counter becomes 1, so the next wrap recycles
                // secondObject, which now holds the left slot.
                firstObject.transform.position = resetObjectPos;
                firstObject.SetActive(true);

                counter++;
            }
            else
            {
                // Same as the branch above with the roles swapped: firstObject, visible in the
                // right slot, moves to the left slot and secondObject is released.
                firstObject.transform.position = secondObject.transform.position;

                secondObject.transform.SetParent(objectPooler.transform);
                secondObject.transform.position = (Vector3.right * -50);
                secondObject.SetActive(false);

                switch(map[mapPosition])
                {
                    case 1:
                        secondObject = ObjectPoolerManager.Instance.Tile1Pool.GetPooledObject();
                        break;
                    case 2:
                        secondObject = ObjectPoolerManager.Instance.Tile2Pool.GetPooledObject();
                        break;
                    case 3:
                        secondObject = ObjectPoolerManager.Instance.Tile3Pool.GetPooledObject();
                        break;
                    case 4:
                        secondObject = ObjectPoolerManager.Instance.Tile4Pool.GetPooledObject();
                        break;
                    case 5:
                        secondObject = ObjectPoolerManager.Instance.Tile5Pool.GetPooledObject();
                        break;
                    case 6:
                        secondObject = ObjectPoolerManager.Instance.Tile6Pool.GetPooledObject();
                        break;
                    case 7:
                        secondObject = ObjectPoolerManager.Instance.Tile7Pool.GetPooledObject();
                        break;
                    case 8:
                        secondObject = ObjectPoolerManager.Instance.Tile8Pool.GetPooledObject();
                        break;
                    case 9:
                        secondObject = ObjectPoolerManager.Instance.Tile9Pool.GetPooledObject();
                        break;
                    case 10:
                        secondObject = ObjectPoolerManager.Instance.Tile10Pool.GetPooledObject();
                        break;
                    case 11:
                        secondObject = ObjectPoolerManager.Instance.Tile11Pool.GetPooledObject();
                        break;
                    case 12:
                        secondObject = ObjectPoolerManager.Instance.Tile12Pool.GetPooledObject();
                        break;
                    case 13:
                        secondObject = ObjectPoolerManager.Instance.Tile13Pool.GetPooledObject();
                        break;
                    case 14:
                        secondObject = ObjectPoolerManager.Instance.Tile14Pool.GetPooledObject();
                        break;
                    case 15:
                        secondObject = ObjectPoolerManager.Instance.Tile15Pool.GetPooledObject();
                        break;
                    case 16:
                        secondObject = ObjectPoolerManager.Instance.Tile16Pool.GetPooledObject();
                        break;
                    case 17:
                        secondObject = ObjectPoolerManager.Instance.Tile17Pool.GetPooledObject();
                        break;
                    case 18:
                        secondObject = ObjectPoolerManager.Instance.Tile18Pool.GetPooledObject();
                        break;
                    case 19:
                        secondObject = ObjectPoolerManager.Instance.Tile19Pool.GetPooledObject();
                        break;
                    case 20:
                        secondObject = ObjectPoolerManager.Instance.Tile20Pool.GetPooledObject();
                        break;
                    case 21:
                        secondObject = ObjectPoolerManager.Instance.Tile21Pool.GetPooledObject();
                        break;
                    case 22:
                        secondObject = ObjectPoolerManager.Instance.Tile22Pool.GetPooledObject();
                        break;
                    case 23:
                        secondObject = ObjectPoolerManager.Instance.Tile23Pool.GetPooledObject();
                        break;
                    case 24:
                        secondObject = ObjectPoolerManager.Instance.Tile24Pool.GetPooledObject();
                        break;
                }
                                            
                secondObject.transform.SetParent(transform);
                secondObject.transform.position = resetObjectPos;
                secondObject.SetActive(true);

                // Returns to 0 so the following wrap takes the first branch again.
                counter = 0;
            }

            // Advances after the lookup, so map[0] supplies the first replacement; with map {1,
            // 2}, the replacements run 1, 2, 1, 2.
            mapPosition++;

            if(map.Length == mapPosition)
            {
                mapPosition = 0;
            }
        }        
    }
}
