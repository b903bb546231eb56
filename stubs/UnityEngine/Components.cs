// Stands in for the Unity engine: the plain components and assets that the game's scripts use.
namespace UnityEngine
{
	/// <summary>
	/// Moves its object by velocity × 0.02 each fixed step.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
	}

	public class Collider2D : Component
	{
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class SpriteRenderer : Component
	{
		public int sortingOrder;
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public class Canvas : Component
	{
	}

	/// <summary>
	/// A blank image.
	/// </summary>
	public class Texture2D : Object
	{
	}
}
