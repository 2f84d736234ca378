/*
 * Each time the component is enabled, including in edit mode, applies orderNum and, when a name is
 * given, the sorting layer to the assigned renderer.
 */
using UnityEngine;

/// <summary>
/// 2D Sort Order지정
/// </summary>
[ExecuteInEditMode]
public class RenderOrder : MonoBehaviour {
	public int orderNum;
	public string sortingLayerName;
	public Renderer rend;
    public bool everyFrame;
	
	void OnEnable() {
		if(rend == null) {
			return;
		}
		
		rend.sortingOrder = orderNum;
		
		if(!string.IsNullOrEmpty(sortingLayerName)) {
			rend.sortingLayerName = sortingLayerName;
		}
	}
}
