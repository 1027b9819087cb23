/*
 * At Start, rescales the child GUITexture and GUIText elements from an 800×480 layout to the
 * current screen. Positions and sizes are scaled per axis and font size by width only. A 1600×960
 * screen doubles everything, while 1600×480 doubles x and font size and leaves y as is.
 */
using UnityEngine;

public class GuiScale : MonoBehaviour {
	
	private int idx;
	private int fsize;
	
	// Use this for initialization
	void Start () {
		float xScale = Screen.width / 800.0f;
		float yScale = Screen.height / 480.0f;
		
		GUITexture[] textures = gameObject.GetComponentsInChildren<GUITexture>();
		foreach (GUITexture tex in textures) {
			float xOffset = tex.pixelInset.x * xScale;
			float yOffset = tex.pixelInset.y * yScale;
			float xSize = tex.pixelInset.width * xScale;
			float ySize = tex.pixelInset.height * yScale;
			tex.pixelInset = new Rect(xOffset, yOffset, xSize, ySize);
		}
		
		GUIText[] texts = gameObject.GetComponentsInChildren<GUIText>();
		foreach (GUIText text in texts) {
			float xOffset = text.pixelOffset.x * xScale;
			float yOffset = text.pixelOffset.y * yScale;
			text.pixelOffset = new Vector2(xOffset, yOffset);
			fsize = Mathf.FloorToInt(text.fontSize * xScale);
			text.fontSize = fsize;
		}
	}
}
