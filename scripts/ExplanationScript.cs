/*
 * Shows a tutorial as a sequence of sprites on this object's SpriteRenderer, moving to the next
 * one on a tap or click once a 3-second wait has passed. The GUIText gt is shown only while a tap
 * is accepted. After the fifth sprite, the next tap stores ShowExplanation as 0 and loads the
 * "Main" scene.
 */
using UnityEngine;

public class ExplanationScript : MonoBehaviour {
	
	public Sprite ingame;
	public Sprite ingame2;
	public Sprite options;
	public Sprite shop;
	public Sprite score;

	/// <summary>
	/// Tracks which step the next tap performs: values 1 to 5 pick a sprite and 6 leaves the
	/// tutorial.
	/// </summary>
	private int actualImage = 1;
	private bool nextAvaible;
	private float timer = 3.0f;
	public GUIText gt;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {		
	
		if(timer <= 0 && !nextAvaible){
			nextAvaible = true;		
		}

		if(nextAvaible){
			gt.enabled = true;
			
			if((Input.touchCount > 0 || Input.GetMouseButtonDown(0))){
				if(actualImage == 1){
					gameObject.GetComponent<SpriteRenderer>().sprite = ingame;
					actualImage++;
					nextAvaible = false;
				}else if(actualImage == 2){
					gameObject.GetComponent<SpriteRenderer>().sprite = ingame2;
					actualImage++;
					nextAvaible = false;
				}else if(actualImage == 3){
					gameObject.GetComponent<SpriteRenderer>().sprite = options;
					actualImage++;
					nextAvaible = false;
				}else if(actualImage == 4){
					gameObject.GetComponent<SpriteRenderer>().sprite = shop;
					actualImage++;
					nextAvaible = false;
				}else if(actualImage == 5){
					gameObject.GetComponent<SpriteRenderer>().sprite = score;
					actualImage++;
					nextAvaible = false;
				}else if(actualImage == 6){					
					PlayerPrefs.SetInt("ShowExplanation",0);
					Application.LoadLevel("Main");
                }
				
			}

			// Resetting here means the 3 seconds count from the tap that cleared nextAvaible,
			// since the else branch runs from the next frame on.
			timer = 3.0f;
		}else{
			gt.enabled = false;			
			timer -= Time.deltaTime;
		}

	}
}
