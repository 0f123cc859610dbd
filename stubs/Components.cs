/*
 * Stand-in for the engine's built-in components and assets: Camera, Renderer, SpriteRenderer,
 * Sprite, Animator, AudioSource, AudioClip, Rigidbody2D, Collider2D and UI.Text. Nothing is drawn
 * or heard: the example shows them as text.
 */
namespace UnityEngine
{
	// An orthographic camera on a 16:9 screen 720 pixels high.
	public class Camera : Behaviour
	{
		public static Camera main;
		public float orthographicSize = 5;
		public float aspect = 16f / 9f;

		public Camera()
		{
			main = this;
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = orthographicSize * 2 / 720f;
			Vector3 center = transform.position;
			return new Vector3(center.x + (position.x - 360 * aspect) * unit, center.y + (position.y - 360) * unit, center.z + position.z);
		}

		internal bool Sees(Bounds bounds)
		{
			Vector3 center = transform.position;
			return System.Math.Abs(bounds.center.x - center.x) <= orthographicSize * aspect + bounds.size.x / 2
				&& System.Math.Abs(bounds.center.y - center.y) <= orthographicSize + bounds.size.y / 2;
		}
	}

	public class Renderer : Component
	{
		internal bool visible;

		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public string sortingLayerName = "Default";
		public int sortingOrder;

		public override Bounds bounds
		{
			get
			{
				if (sprite == null)
					return base.bounds;
				Vector3 scale = transform.localScale;
				return new Bounds(transform.position, new Vector3(sprite.width * System.Math.Abs(scale.x), sprite.height * System.Math.Abs(scale.y), 0));
			}
		}
	}

	// A blank placeholder of a given size, in world units.
	public class Sprite : Object
	{
		public float width, height;

		public Sprite(string name, float width, float height)
		{
			this.name = name;
			this.width = width;
			this.height = height;
		}
	}

	// Animations are not played: their events are sent by the host.
	public class Animator : Behaviour
	{
		public void SetInteger(string name, int value)
		{
		}
	}

	public class AudioClip : Object
	{
	}

	// Nothing is heard: a source only knows whether it is playing.
	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool mute;
		bool playing;

		public bool isPlaying
		{
			get { return playing && enabled; }
		}

		public void Play()
		{
			playing = enabled;
		}

		public void Stop()
		{
			playing = false;
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
		}
	}

	// Moves its object by its velocity and spins it, once a frame.
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;

		public void AddTorque(float torque)
		{
			angularVelocity += torque;
		}

		internal void Step()
		{
			transform.position += (Vector3)velocity * Time.deltaTime;
			transform.Rotate(new Vector3(0, 0, angularVelocity * Time.deltaTime));
		}
	}

	public class Collider2D : Component
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}
}
