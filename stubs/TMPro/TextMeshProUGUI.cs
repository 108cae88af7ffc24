// Stands in for the TextMesh Pro UI text component: it keeps its text; nothing is drawn. Not the
// real library.
using UnityEngine;

namespace TMPro
{
	public class TextMeshProUGUI : MonoBehaviour
	{
		public string text { get; set; }
	}
}
