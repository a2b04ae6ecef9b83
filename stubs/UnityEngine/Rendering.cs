// Stand-in for the Unity engine's rendering, animation and audio components (the engine is not
// available here). Nothing is drawn and no sound is played: the components keep the values the
// scripts set (sprite, color, enabled, clip, volume, playing...), and sizes for bounds.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Material() { }
		public Material(Material source) { color = source.color; name = source.name; }
	}

	/// <summary>A blank placeholder image: a name and a size in world units.</summary>
	public class Sprite : Object
	{
		public Vector2 size;
		public Sprite(string name, float width, float height) { this.name = name; size = new Vector2(width, height); }
	}

	public class Texture2D : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingLayerID, sortingOrder;
		public string sortingLayerName = "Default";
		/// <summary>Size in world units before scale, for renderers without a sprite.</summary>
		public Vector2 size;
		Material m_material;
		public Material material { get { return m_material ?? (m_material = new Material()); } set { m_material = value; } }
		protected virtual Vector2 LocalSize { get { return size; } }
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector2 l = LocalSize;
				return new Bounds(transform.position, new Vector3(Mathf.Abs(l.x * s.x), Mathf.Abs(l.y * s.y), 0));
			}
		}
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		protected override Vector2 LocalSize { get { return sprite ? sprite.size : size; } }
	}

	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { }

	public class ParticleEmitter : Component { }

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	/// <summary>An orthographic camera; screen pixels map to the view around its position.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (GameObject go in EngineHost.Objects)
					if (go.tag == "MainCamera" && go.activeInHierarchy && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect,
				c.y + (p.y / Screen.height - 0.5f) * 2 * orthographicSize, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / (2 * orthographicSize * aspect) + 0.5f) * Screen.width,
				((p.y - c.y) / (2 * orthographicSize) + 0.5f) * Screen.height, p.z - c.z);
		}
	}

	/// <summary>Legacy animation: remembers which clip plays; it moves nothing.</summary>
	public class Animation : Behaviour
	{
		public string clip = "";
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Play(string animation) { clip = animation; isPlaying = true; }
		public void CrossFade(string animation) { Play(animation); }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour { }

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public bool mute, loop, isPlaying;
		float m_volume = 1;
		/// <summary>Kept within 0..1, as Unity does.</summary>
		public float volume { get { return m_volume; } set { m_volume = Mathf.Clamp01(value); } }
		public void Play() { isPlaying = true; }
	}
}
