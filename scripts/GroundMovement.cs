/*
 * Moves a ground piece along the path that Gui.CalculatePosition returns for its offset while play
 * runs. It wraps the piece from below y = -15 back to (0, 25) and raises the offset by 40, so the
 * piece continues further along that path. loadStartPos restores the position and offset saved in
 * Start.
 */
using UnityEngine;

public class GroundMovement : MonoBehaviour {

    // Zeiger für gemeinsame funktionen und Variablen
    public GraphicalUserInterface Gui;

    // Variable um Boden zu verschiebeung in vorgegebener Wellenform.
    public int offset;
    private Vector3 startPos;
    private int startOffset;

	void Start () {
        startPos = gameObject.transform.position;
        startOffset = offset;
        Gui = GameObject.FindGameObjectWithTag("Game").GetComponent<GraphicalUserInterface>();

	}

	void Update () {
        if (Gui.Ingame && Gui.showExplanation == false && Gui.pause == false)
        {
            move();
        }

        // This check runs even while paused or outside the game; on a wrap, an offset of 10
        // becomes 50.
        if (gameObject.transform.position.y < -15)
        {
            gameObject.transform.position = new Vector3(0, 25);
            offset = offset + 40;
        }
	}

    void move()
    {
        gameObject.transform.position = new Vector3(Gui.CalculatePosition(offset, 0.0f, 0).x, Gui.CalculatePosition(offset, 0.0f, 0).y, 0.0f);
    }

    public void loadStartPos()
    {
        offset = startOffset;
        gameObject.transform.position = startPos;
    }
}
