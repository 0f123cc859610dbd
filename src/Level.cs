/*
 * Pairs an id with an arbitrary payload, and lets a level play its sound only when sounds are
 * enabled or freeze its Animator.
 */
using UnityEngine;

public class LTEvent {
    public int		id;
    public object	data;

    //constructor
    public LTEvent( int id, object data ) {
        this.id = id;
        this.data = data;
    }
}

public class Level : MonoBehaviour {

    public AudioSource levelSound;

    void PlaySound()
    {
        if (GameSettings.sounds)
            levelSound.Play();
    }

    void StopAnimation()
    {
        GetComponent<Animator>().enabled = false;
    }
}
