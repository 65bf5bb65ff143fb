// Stands in for the minimap asset's item; the minimap, a renderer, is not rebuilt.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour
{
	// Takes the item off the minimap.
	public void DestroyItem(bool inmediate)
	{
		Destroy(this);
	}
}
