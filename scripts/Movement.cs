/*
 * Moves an object along the path from Gui.CalculatePosition while play runs and is not paused. It
 * passes its PositionOffset, its current x and the TimesSetNew count of the WallReplication
 * component, which must be on the same object. The two side textures copy only the new y, keeping
 * their own x and z.
 */
using UnityEngine;

public class Movement : MonoBehaviour {

    // Zeiger für gemeinsame funktionen und Variablen
    public GraphicalUserInterface Gui;
    public int PositionOffset;

    public GameObject sideTexture1;
    public GameObject sideTexture2;
        
    void Start()
    {
        Gui = GameObject.FindGameObjectWithTag("Game").GetComponent<GraphicalUserInterface>();
    }
   
    void Update()
    {
        // wenn im Spiel und nicht Wechselanimation spielt und nicht in Pause bewegung freigeben
        if (Gui.Ingame && Gui.showExplanation == false && Gui.pause == false)
        {
            move();           
        }
    }

    void move()
    {
        gameObject.transform.position = Gui.CalculatePosition(PositionOffset, gameObject.transform.position.x, gameObject.GetComponent<WallReplication>().TimesSetNew);
        sideTexture1.transform.position = new Vector3(sideTexture1.gameObject.transform.position.x, gameObject.transform.position.y, sideTexture1.gameObject.transform.position.z);
        sideTexture2.transform.position = new Vector3(sideTexture2.gameObject.transform.position.x, gameObject.transform.position.y, sideTexture2.gameObject.transform.position.z);
    }
}
