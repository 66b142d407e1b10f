using UnityEngine;
using UnityEngine.UI;

public class makeMapObject : MonoBehaviour {

	public Image image;
	// Use this for initialization
	void Start () {
		MiniMapController.RegisterMapObject(gameObject, image);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Unregisters so the minimap keeps no marker for destroyed objects.
	/// </summary>
	void OnDestroy () {
		MiniMapController.RemoveMapObject(gameObject);
	}
}
