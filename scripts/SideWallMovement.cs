/*
 * Moves a side wall along the path from Gui.CalculatePosition during unpaused play, keeping its
 * own x. Once the wall drops below y = -10, it adds 20 to PositionOffset so the next calculated
 * position lies further along. This check runs only while the wall is being moved.
 */
using UnityEngine;

public class SideWallMovement : MonoBehaviour {

    // Zeiger für gemeinsame funktionen und Variablen
    public GraphicalUserInterface Gui;
    public float PositionOffset;

	void Start () {
        Gui = GameObject.FindGameObjectWithTag("Game").GetComponent<GraphicalUserInterface>();
	}

	void Update () {
        if (Gui.Ingame && Gui.showExplanation == false && Gui.pause == false)
        {
            move();

            if (gameObject.transform.position.y < -10)
            {
                PositionOffset = PositionOffset + 20;
            }
        }
	}

    void move()
    {
        gameObject.transform.position = Gui.CalculatePosition(PositionOffset, gameObject.transform.position.x, 0);
    }
}
