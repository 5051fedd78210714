using UnityEngine;

/// <summary>
/// Scrolling object that moves down at 5 units per second and destroys itself once off screen.
/// </summary>
public class MovementAndDelete : MonoBehaviour
{

    // Zeiger für gemeinsame funktionen und Variablen
    public GraphicalUserInterface Gui;
    public int PositionOffset;

    void Start()
    {
        Gui = GameObject.FindGameObjectWithTag("Game").GetComponent<GraphicalUserInterface>();
    }

    void Update()
    {
        // wenn im spiel bewege und nicht in pause und nicht am spiel wechseln
        if (Gui.Ingame && Gui.showExplanation == false && Gui.pause == false)
        {
            move();
        }

        // Checked even while paused, so an object already below -6 is removed without moving.
        if (gameObject.transform.position.y < -6)
        {
            Destroy(gameObject);
        }
    }

    void move()
    {       
        gameObject.transform.Translate(-Vector3.up * 5 * Time.deltaTime, Space.World);
    }
}
