// Stand-in for Unity's Renderer: holds its sorting settings and material; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField]
		int m_SortingOrder;
		[SerializeField]
		string m_SortingLayerName = "Default";
		[SerializeField]
		Material m_Material;

		public int sortingOrder
		{
			get => m_SortingOrder;
			set => m_SortingOrder = value;
		}

		public string sortingLayerName
		{
			get => m_SortingLayerName;
			set => m_SortingLayerName = value;
		}

		public Material sharedMaterial
		{
			get => m_Material;
			set => m_Material = value;
		}
	}
}
