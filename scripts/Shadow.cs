/*
 * Keeps a shadow 0.06 units above the ball each frame. It hides the shadow by scaling it to zero
 * outside the game and restores the fixed scale 2.613358 while Gui.Ingame is true.
 */
using UnityEngine;

public class Shadow : MonoBehaviour {

    public GameObject ball;
    public GraphicalUserInterface Gui;

	void Start () {
        Gui = GameObject.FindGameObjectWithTag("Game").GetComponent<GraphicalUserInterface>();	
	}
	
	void Update () {
        gameObject.transform.position = new Vector3(ball.gameObject.transform.position.x, ball.gameObject.transform.position.y + 0.06f);
        if (Gui.Ingame == false)
        {
            gameObject.transform.localScale = new Vector3(0.0f, 0.0f);
        }else
        {
            gameObject.transform.localScale = new Vector3(2.613358f, 2.613358f);
        }
	}
}
