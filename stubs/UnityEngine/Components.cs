// Stand-in for the Unity engine: built-in components and assets.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	// No parenting here: local values are the world values.
	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Quaternion localRotation { get { return rotation; } set { rotation = value; } }

		public void Rotate(Vector3 eulerAngles) { rotation = rotation * Quaternion.Euler(eulerAngles); }
		public void Rotate(Vector3 axis, float angle) { rotation = rotation * Quaternion.AngleAxis(angle, axis); }
		public Vector3 InverseTransformPoint(Vector3 p) { return Quaternion.Inverse(rotation) * (p - position); }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public Material sharedMaterial { get; set; }
	}

	public class Shader : Object
	{
		static Dictionary<string, Shader> all = new Dictionary<string, Shader>();

		// The same object for the same name; kept across EngineHost.Reset like any asset.
		public static Shader Find(string name)
		{
			Shader s;
			if (!all.TryGetValue(name, out s)) all[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();

		public Material(Shader shader) { this.shader = shader; }

		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public void SetVector(string propertyName, Vector4 vector) { vectors[propertyName] = vector; }
		public Vector4 GetVector(string propertyName) { Vector4 v; vectors.TryGetValue(propertyName, out v); return v; }
	}

	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		/// <summary>
		/// The data is ignored and true is returned, so the texture keeps the size it was made with
		/// (2 by 2 from Resources.Load); Unity decodes the image and resizes the texture to it.
		/// </summary>
		public bool LoadImage(byte[] data) { return true; }
	}

	public class Mesh : Object
	{
		Color[] c = new Color[0];
		public Color[] colors { get { return (Color[])c.Clone(); } set { c = (Color[])value.Clone(); } }
	}

	public class MeshFilter : Component
	{
		Mesh own;
		public Mesh sharedMesh { get; set; }

		// Like Unity: the first access makes this filter its own copy of the shared mesh.
		public Mesh mesh
		{
			get
			{
				if (own == null)
				{
					own = new Mesh();
					if (sharedMesh != null) own.colors = sharedMesh.colors;
					sharedMesh = own;
				}
				return own;
			}
		}
	}

	public class GUISkin : Object { }

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public enum CameraClearFlags { Skybox = 1, Color = 2 }

	public class Camera : Behaviour
	{
		public float farClipPlane { get; set; } = 1000;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
	}

	public class Animation : Behaviour
	{
		// Not engine API: the clips played, in order.
		public List<string> played = new List<string>();

		public bool Play(string animation) { played.Add(animation); return true; }
		/// <summary>
		/// True for any clip ever passed to Play, for good; Unity answers true only while that clip
		/// is still playing.
		/// </summary>
		public bool IsPlaying(string name) { return played.Contains(name); }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
	}

	public class CharacterController : Component { }

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		// Not engine API: the clips played, in order.
		public List<AudioClip> played = new List<AudioClip>();

		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}
