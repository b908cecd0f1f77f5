// Stand-in for UnityEngine (Unity engine): renderers, materials and other assets; they keep what is set on them and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Shader : Object
	{
		private static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		// One shader object per name
		public static Shader Find(string name)
		{
			Shader s;
			// Any name yields a shader here, made on first request; Unity returns null for a
			// shader it can't find.
			if (!shaders.TryGetValue(name, out s))
			{
				s = new Shader();
				s.name = name;
				shaders[name] = s;
			}
			return s;
		}
	}

	public class Material : Object
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
		internal Renderer owner;
		private Dictionary<string, Vector2> textureScales = new Dictionary<string, Vector2>();

		public Material(Shader shader)
		{
			name = shader.name;
		}

		public void SetTextureScale(string name, Vector2 value)
		{
			textureScales[name] = value;
		}

		// The renderer's own copy, as Unity hands out from Renderer.material(s)
		internal Material instanceFor(Renderer r)
		{
			if (owner == r)
				return this;
			Material m = (Material)MemberwiseClone();
			m.name = name + " (Instance)";
			m.textureScales = new Dictionary<string, Vector2>(textureScales);
			m.owner = r;
			return m;
		}
	}

	public class Renderer : Component
	{
		private Material[] mats = new Material[0];

		// Getting them makes them this renderer's own copies
		public Material[] materials
		{
			get
			{
				for (int i = 0; i < mats.Length; i++)
				{
					if (mats[i] != null)
						mats[i] = mats[i].instanceFor(this);
				}
				return (Material[])mats.Clone();
			}
			set { mats = (Material[])value.Clone(); }
		}

		public Material material
		{
			get
			{
				if (mats.Length == 0 || mats[0] == null)
					return null;
				mats[0] = mats[0].instanceFor(this);
				return mats[0];
			}
			set
			{
				if (mats.Length == 0)
					mats = new Material[1];
				mats[0] = value;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class LineRenderer : Renderer
	{
		private Vector3[] points = new Vector3[0];
		public float startWidth = 1f;
		public int numCornerVertices;
		public int numCapVertices;

		public int positionCount
		{
			get { return points.Length; }
			set { Array.Resize(ref points, value); }
		}

		public void SetPosition(int index, Vector3 position)
		{
			points[index] = position;
		}

		public Vector3 GetPosition(int index)
		{
			return points[index];
		}
	}

	public class ParticleSystem : Component
	{
		/// <summary>
		/// Does nothing here, where Unity starts the particle system playing.
		/// </summary>
		public void Play()
		{
		}
	}

	public class Animator : Behaviour
	{
	}

	public class Font : Object
	{
	}
}
