/*
 * Drifts a background effect sideways, moving only in the intro and game-over states, and sends it
 * back to its start x at a random height whenever it leaves view.
 */
using UnityEngine;

public class MoveFX : MonoBehaviour
{
    Vector3 move;
    Vector3 originPos;
    float speed;
    float posY;
    float size;
    public float minY;
    public float maxY;

    void Awake()
    {
        // A negative speed moves it along its local left, 4 to 8 units per second.
        speed = Random.Range(-8.0f, -4.0f);
        size = Random.Range(0.7f, 1.1f);
        originPos = transform.position;
        transform.localScale = new Vector3(size, size, size);
    }

    void Update()
    {
        if (GameSettings.state == GameSettings.Game.Intro || GameSettings.state == GameSettings.Game.Over)
        {
            move = Vector3.right * speed * Time.deltaTime;
            transform.Translate(move);
        }
    }
    void OnBecameInvisible()
    {
        // Once the game is over, effects that go off-screen are destroyed instead of recycled.
        if (GameSettings.state != GameSettings.Game.Over)
        {
            posY = Random.Range(minY, maxY);
            transform.position = new Vector3(originPos.x, posY, originPos.z);
        }
        else
            Destroy(this.gameObject);

    }
}
