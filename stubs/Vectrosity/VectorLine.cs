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
			points3 = points;
		}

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

		public List<Vector3> points3 { get; private set; }
		public int layer { get; set; }
		public int drawCount { get; private set; }

		public static void SetCamera3D(Camera camera)
		{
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
