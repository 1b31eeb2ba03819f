// Part of the stand-in for the game engine: rendering, inert. Values are kept; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material _material;
		public bool enabled { get; set; } = true;
		public Material material { get { return _material ??= new Material((Shader)null); } set { _material = value; } }
		/// <summary>
		/// Here both getters hand back the same object, while Unity's material property gives the
		/// renderer its own copy of the shared material.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { _material = value; } }
		public Material[] materials { get { return new[] { material }; } set { _material = value != null && value.Length > 0 ? value[0] : null; } }
	}
	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		readonly Dictionary<string, object> _props = new Dictionary<string, object>();
		public Material(Shader shader) { this.shader = shader; name = ""; }
		public Material(Material source) { shader = source.shader; name = source.name; mainTexture = source.mainTexture; color = source.color; _props = new Dictionary<string, object>(source._props); }
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
		public Color color { get; set; } = Color.white;
		T Get<T>(string name) { return _props.TryGetValue(name, out object v) && v is T t ? t : default(T); }
		/// <summary>
		/// Every name counts as present in this stub, while Unity answers true only for properties
		/// that the material's shader has.
		/// </summary>
		public bool HasProperty(string name) { return true; }
		public void SetTexture(string name, Texture value) { if (name == "_MainTex") mainTexture = value; else _props[name] = value; }
		public void SetTextureOffset(string name, Vector2 offset) { _props["o" + name] = offset; }
		public Vector2 GetTextureOffset(string name) { return Get<Vector2>("o" + name); }
		public void SetFloat(string name, float value) { _props[name] = value; }
		public float GetFloat(string name) { return Get<float>(name); }
		public void SetColor(string name, Color value) { if (name == "_Color") color = value; else _props[name] = value; }
	}

	public class Shader : Object
	{
		/// <summary>
		/// This never returns null: any name gives a new shader, whereas Unity's Shader.Find
		/// returns null when no shader has that name.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D() : this(2, 2) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; name = ""; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { this.format = format; }
		public TextureFormat format { get; private set; } = TextureFormat.RGBA32;
		// Reads the size of a PNG; other images keep theirs. True when there were bytes.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length == 0) return false;
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
				height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			}
			return true;
		}
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Resize(int width, int height) { this.width = width; this.height = height; }
	}

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public Color[] colors { get; set; } = new Color[0];
		public int[] triangles { get; set; } = new int[0];
		public void Clear() { vertices = new Vector3[0]; colors = new Color[0]; triangles = new int[0]; }
		public void RecalculateBounds() { }
		public void RecalculateNormals() { }
	}

	public class Font : Object
	{
		public Material material { get; set; }
	}

	public class Camera : Behaviour
	{
		internal static Camera _main;
		// The camera tagged MainCamera; the blank scene has one.
		public static Camera main
		{
			get
			{
				if (_main && _main._go.activeInHierarchy) return _main;
				foreach (Component c in Scene.AllComponents())
					if (c is Camera cam && cam.tag == "MainCamera" && cam._go.activeInHierarchy) return _main = cam;
				GameObject go = new GameObject("Main Camera") { tag = "MainCamera" };
				return _main = go.AddComponent<Camera>();
			}
		}
		public float orthographicSize { get; set; } = 5f;
		public bool orthographic { get; set; } = true;
		public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
		public int cullingMask { get; set; } = -1;
		public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
		public float aspect { get; set; } = Screen.width / (float)Screen.height;
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public float depth { get; set; }
		public Color backgroundColor { get; set; }
		/// <summary>
		/// The point comes back unchanged, with none of the camera projection that Unity applies.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	}


	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}
	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}

	public struct LayerMask
	{
		static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
		public int value;
		// Named layers get fixed indices, a new name the next free one.
		public static int NameToLayer(string layerName)
		{
			lock (names)
			{
				int i = names.IndexOf(layerName);
				if (i >= 0) return i;
				if (names.Count >= 32) return -1;
				// An unknown name gets a new layer here, while Unity gives -1 for a layer name the
				// project doesn't define.
				names.Add(layerName);
				return names.Count - 1;
			}
		}
	}

	// Inert: a transform's matrix is only handed to Graphics, which draws nothing.
	public struct Matrix4x4 { }

	public static class Graphics
	{
		public static void DrawMesh(Mesh mesh, Matrix4x4 matrix, Material material, int layer) { }
	}

	public static class GUI
	{
		public static Color color { get; set; } = Color.white;
		public static void Label(Rect position, string text) { }
	}
}
