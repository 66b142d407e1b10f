using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on the minimap panel. Every registered object gets a copy of its icon under the panel, and
/// each frame the icon is placed at the owner's offset from the player (x, z) times MapScale.
/// </summary>
public class MiniMapController : MonoBehaviour {

	public Transform Player;
	public float MapScale = 2f;

	static MiniMapController Panel;
	static List<MapObject> MapObjects = new List<MapObject>();

	void Awake () {
		Panel = this;
	}

	public static void RegisterMapObject(GameObject owner, Image image) {
		Image icon = (Image)Instantiate(image);
		icon.transform.parent = Panel.transform;
		MapObjects.Add(new MapObject { owner = owner, icon = icon });
	}

	public static void RemoveMapObject(GameObject owner) {
		foreach (MapObject mapObject in MapObjects.FindAll(m => m.owner == owner)) {
			Destroy(mapObject.icon.gameObject);
			MapObjects.Remove(mapObject);
		}
	}

	void LateUpdate () {
		foreach (MapObject mapObject in MapObjects) {
			Vector3 offset = mapObject.owner.transform.position - Player.position;
			mapObject.icon.transform.localPosition = new Vector3(offset.x, offset.z, 0) * MapScale;
		}
	}
}
