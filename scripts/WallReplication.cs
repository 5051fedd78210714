/*
 * Recycles one falling wall: once it drops below y -10 during play, it jumps back to y 10 at a
 * random x and sometimes spawns an overlay. Each pass below y -3 either scores a point or advances
 * the start countdown on the shared GraphicalUserInterface. That object's Ingame, Started, pause
 * and showExplanation flags gate both steps.
 */
using UnityEngine;

public class WallReplication : MonoBehaviour {

	public GraphicalUserInterface Gui;
	bool gotScore = false;
	public int TimesSetNew;

	public GameObject[] overlay;

	public GameObject sideTexture1;
	public GameObject sideTexture2;

	public Vector3 startPos;

	// Use this for initialization
	void Start () {
		startPos = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		if(gameObject.transform.position.y < -10 && Gui.Ingame && !Gui.showExplanation && !Gui.pause) {

			gameObject.transform.position = new Vector3(Random.Range(-1.4f, 1.4f), 10, 0);
			sideTexture1.transform.position = new Vector3(sideTexture1.transform.position.x, 10, 0);
			sideTexture2.transform.position = new Vector3(sideTexture2.transform.position.x, 10, 0);

			gotScore = false;
			TimesSetNew++;

			// Random.Range on ints excludes the top value, so -5 to 4 is drawn and only -5 or -4
			// pass: a 2-in-10 chance per respawn.
			if(Random.Range(-5, 5) <= -4)
			{
				int i = Random.Range(0, overlay.Length);
				// Overlays 1 and 2 go to fixed spots at the left and right edges; any other index
				// gets x in -2..2 and y of 7 or 8, since the int range excludes 9.
				if(i != 1 && i != 2)
				{
					Instantiate(overlay[i], new Vector3(Random.Range(-2f, 2f), Random.Range(7, 9), 0), Quaternion.identity);
				}
				else if(i == 1)
				{
					Instantiate(overlay[i], new Vector3(-2.6f, 9.2f), Quaternion.identity);
				}
				else if(i == 2)
				{
					Instantiate(overlay[i], new Vector3(2.6f, 9.2f), Quaternion.identity);
				}
			}

		} 

		// gotScore limits each wall to one count per fall. Before Started, each pass bumps
		// startCount, and reaching 4 sets Started so later passes score instead.
		if(gameObject.transform.position.y < -3 && !gotScore && Gui.Started && Gui.Ingame && !Gui.showExplanation && !Gui.pause) {

			Gui.Score ++;
			gotScore = true;
			
		}
		else if(gameObject.transform.position.y < -3 && !gotScore && Gui.Ingame && !Gui.Started && !Gui.showExplanation && !Gui.pause) {
			
			Gui.startCount ++;
			if(Gui.startCount == 4) {
				Gui.Started = true;
			}
			gotScore = true;
			
		}
	}

	/// <summary>
	/// Called when a new game starts; puts the wall back at its scene position and restarts its
	/// respawn count at 0.
	/// </summary>
	public void loadStartPos () {
		gotScore = false;
		gameObject.transform.position = startPos;
		TimesSetNew = 0;
	}
}
