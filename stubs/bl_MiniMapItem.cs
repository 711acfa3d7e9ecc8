// Stand-in for the minimap asset's bl_MiniMapItem (not the asset): no map is drawn; the enemies only disable it.
using UnityEngine;

public class bl_MiniMapItem : MonoBehaviour {
}
