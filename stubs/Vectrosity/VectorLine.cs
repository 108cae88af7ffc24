// Stands in for the Vectrosity line renderer: a line keeps its points and counts its draws; nothing
// is rendered. Not the real library.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public class VectorLine
	{
		private static Canvas _canvas;

		public VectorLine(string name, List<Vector3> points, Texture texture, float width, LineType lineType)
		{
			this.name = name;
			points3 = points;
			this.texture = texture;
			lineWidth = width;
			this.lineType = lineType;
		}

		public static Camera camera3D { get; private set; }

		public static Canvas canvas
		{
			get
			{
				if (_canvas == null)
				{
					GameObject go = new GameObject("VectorCanvas");
					Object.DontDestroyOnLoad(go);
					_canvas = go.AddComponent<Canvas>();
				}
				return _canvas;
			}
		}

		public string name { get; private set; }
		public List<Vector3> points3 { get; private set; }
		public Texture texture { get; private set; }
		public float lineWidth { get; private set; }
		public LineType lineType { get; private set; }
		public int layer { get; set; }
		public int drawCount { get; private set; }

		public static void SetCamera3D(Camera camera)
		{
			camera3D = camera;
		}

		public static void Destroy(ref VectorLine line)
		{
			line = null;
		}

		public void Draw3D()
		{
			drawCount++;
		}
	}
}
