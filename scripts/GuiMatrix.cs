/*
 * Lays out the shop screen on every GUI event by setting each GUITexture's pixelInset as a
 * fraction of the current screen size, so the layout follows any resolution or orientation. The
 * background uses ninths of the screen. The four item rows, their lock toggles and their icons use
 * eighteenths, with rows 3.3 units apart from 14.5 down to 4.6.
 */
using UnityEngine;

public class GuiMatrix  : MonoBehaviour {

	//background texture to adapt screensize
	public GUITexture bg;

	//items
	public GUITexture ShopItem1;
	public GUITexture shopItem2;
	public GUITexture shopItem3;
	public GUITexture shopItem4;

	//lock toggles
	public GUITexture ToggleLock1;
	public GUITexture ToggleLock2;
	public GUITexture ToggleLock3;
	public GUITexture ToggleLock4;

	//icon item pics
	public GUITexture Item1Pic;
	public GUITexture Item2Pic;
	public GUITexture Item3Pic;
	public GUITexture Item4Pic;

	Vector3 scale;

	void OnGUI(){

				scale.x = Screen.width;
				scale.y = Screen.height;
				scale.z = 1;

				bg.pixelInset = new Rect((scale.x / 9), (scale.y / 9 * 2), ((scale.x / 9) * 7), ((scale.y/9) * 7));


				// On a 720x1280 screen one unit is 40 by about 71.1 pixels, so ShopItem1 starts at
				// x 120, y about 1031, and is 480 wide and about 213 high.
				ShopItem1.pixelInset = new Rect(((scale.x / 18) * 3), ((scale.y / 18) * 14.5f), ((scale.x / 18) * 12), ((scale.y / 18) * 3));
				shopItem2.pixelInset = new Rect(((scale.x / 18) * 3), ((scale.y / 18) * 11.2f), ((scale.x / 18) * 12), ((scale.y / 18) * 3));
				shopItem3.pixelInset = new Rect(((scale.x / 18) * 3), ((scale.y / 18) * 7.9f), ((scale.x / 18) * 12), ((scale.y / 18) * 3));
				shopItem4.pixelInset = new Rect(((scale.x / 18) * 3), ((scale.y / 18) * 4.6f), ((scale.x / 18) * 12), ((scale.y / 18) * 3));

				// Locks and icons take both sides from the width unit, so they stay square at any
				// aspect ratio; each lock sits slightly below its row's y.
				ToggleLock1.pixelInset = new Rect(((scale.x / 18) * 13), ((scale.y / 18) * 14.2f), (scale.x / 18) * 2, (scale.x / 18) * 2);
				ToggleLock2.pixelInset = new Rect(((scale.x / 18) * 13), ((scale.y / 18) * 10.9f), (scale.x / 18) * 2, (scale.x / 18) * 2);
				ToggleLock3.pixelInset = new Rect(((scale.x / 18) * 13), ((scale.y / 18) * 7.6f), (scale.x / 18) * 2, (scale.x / 18) * 2);
				ToggleLock4.pixelInset = new Rect(((scale.x / 18) * 13), ((scale.y / 18) * 4.3f), (scale.x / 18) * 2, (scale.x / 18) * 2);

				Item1Pic.pixelInset = new Rect(((scale.x / 18) * 4.15f), ((scale.y / 18) * 15.2f), (scale.x / 18) * 3, (scale.x / 18) * 3);
				Item2Pic.pixelInset = new Rect(((scale.x / 18) * 4.15f), ((scale.y / 18) * 11.85f), (scale.x / 18) * 3, (scale.x / 18) * 3);
				Item3Pic.pixelInset = new Rect(((scale.x / 18) * 4.15f), ((scale.y / 18) * 8.55f), (scale.x / 18) * 3, (scale.x / 18) * 3);
				Item4Pic.pixelInset = new Rect(((scale.x / 18) * 4.15f), ((scale.y / 18) * 5.25f), (scale.x / 18) * 3, (scale.x / 18) * 3);
	}

}
