/*
 * Scrolls the shared material's main texture horizontally in a repeating 0–1 loop at scrollSpeed,
 * keeps the starting vertical offset, and restores the saved offset when disabled.
 */
using UnityEngine;

public class BackgroundScroller : MonoBehaviour {
	public float scrollSpeed;
	
	private Vector2 savedOffset;
	Renderer renderer;
	
	void Awake(){
		renderer = GetComponent<Renderer>();
	}
	
	void Start () {
		
		savedOffset = renderer.sharedMaterial.GetTextureOffset("_MainTex");
	}
	
	void Update () {
		float x = Mathf.Repeat(Time.time * scrollSpeed, 1);
		Vector2 offset = new Vector2(x, savedOffset.y);
		renderer.sharedMaterial.SetTextureOffset("_MainTex", offset);
	}
	
	void OnDisable() {

		renderer.sharedMaterial.SetTextureOffset("_MainTex", savedOffset);
	}
}
