// A stand-in for the Unity engine: the components and assets that the scripts use. Nothing is drawn or
// heard: each keeps the state that the scripts set and read.
using System.Linq;

namespace UnityEngine
{
	// The camera's view is parallel: a screen point is a point on the camera's plane, orthographicSize world
	// units above and below the screen's centre.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		// The active camera tagged MainCamera.
		public static Camera main => Engine.objects.FirstOrDefault(o => o.tag == "MainCamera" && o.activeInHierarchy)?.camera;
		public static Camera mainCamera => main;
		float PerPixel => orthographicSize * 2 / Screen.height;

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 offset = new Vector3((position.x - Screen.width / 2f) * PerPixel, (position.y - Screen.height / 2f) * PerPixel, 0);
			return new Ray(transform.position + transform.rotation * offset, transform.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(local.x / PerPixel + Screen.width / 2f, local.y / PerPixel + Screen.height / 2f, local.z);
		}
	}

	// A box of this size around its object's position.
	public class Collider : Behaviour
	{
		public Vector3 size = Vector3.one;
	}

	public class Renderer : Behaviour
	{
		Material shared;

		public Material material { get { return shared ??= new Material(); } set { shared = value; } }
	}

	public class Material : Object
	{
		public Texture mainTexture;

		// Colours are not drawn.
		public void SetColor(string propertyName, Color color)
		{
		}
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { DXT1 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public float pitch = 1;

		public bool isPlaying { get; private set; }

		public void Play() => isPlaying = true;
		public void Pause() => isPlaying = false;
		public void Stop() => isPlaying = false;
	}

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
		public Color startColor;
	}

	public class TextMesh : Component
	{
		public string text = "";
		public float characterSize = 1;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static float fogEndDistance;
	}

	// Moved by its velocity each frame, under gravity; a force is given over one frame to a mass of 1.
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(Vector3 force)
		{
			velocity += force * Time.deltaTime;
		}
	}
}
