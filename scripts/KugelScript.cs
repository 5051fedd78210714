/*
 * Controls the ball: it tilts the sprite by its sideways movement and, during play with the
 * Robocorn skin, leaves trail objects at Gui.ball's position. On hitting a "CollisionObject" it
 * ends the round by reporting achievements, recording the score and loading the game-over screen.
 * After gameOver is set, Update slides the camera c and Gui.KevinSymbol down until the camera
 * reaches y = -0.5.
 */
using UnityEngine;

public class KugelScript : MonoBehaviour
{

    // Zeiger für gemeinsame funktionen und Variablen
    public GraphicalUserInterface Gui;

    // letzte Position um drehung zu errechnen
    private Vector3 lastposition;

    // Kugeldrehung
    private float direction;

    public GameObject spur;
        
    public float spawnTime; //Die Zeit zwischen zweitem Spawnen eines Objekts
    private float currentTime; // Die aktuellte Zeit

    public bool gameOver;
    public Camera c;

    public GameObject spurNorm;
    public GameObject spurRobo;
    private GameObject activeSpur;

    private int noDirectionChange;
    /// <summary>
    /// Starting at 2 makes the first sideways move set the rotation at once.
    /// </summary>
    private int directionChange = 2;

    void Start()
    {
        lastposition = gameObject.transform.position;
        activeSpur = spurNorm;
    }
    
    void Update()
    {
        // kugel drehung
        // wenn seite gewechselt wurde
        if (gameObject.transform.position.x != lastposition.x)
        {
            // The angle is recomputed only when directionChange is 2, so while moving it changes
            // every second frame. The counter is reset to 0 and incremented to 1, then incremented
            // to 2 on the next frame, and the angle is set again. A step of 0.01 in x gives
            // direction 3 and a z rotation of -3 degrees.
            if (directionChange == 2)
            {                
                direction = (gameObject.transform.position.x - lastposition.x) * 300.0f;
                gameObject.transform.rotation = Quaternion.Euler(new Vector3(0.0f, 0.0f, -direction));
                directionChange = 0;
            }
            directionChange = directionChange + 1;            
            
                
            noDirectionChange = 0;
        }
        else
        {
            directionChange = 2;
            // The ball returns to upright on the second frame without sideways motion, since the
            // first still frame only raises the counter from 0 to 1.
            if (noDirectionChange == 1)
            {                
                gameObject.transform.rotation = Quaternion.identity;
            }
            else
            {                
                noDirectionChange = noDirectionChange + 1;                    
            }
        }
        lastposition = gameObject.transform.position;
        if(Gui.Ingame && Gui.showExplanation == false && Gui.pause == false && Gui.activeItem.Equals("Robocorn"))
        {
            // One trail object is spawned when the countdown reaches zero, then the countdown
            // restarts at spawnTime. This gives about one trail object per spawnTime seconds while
            // the Robocorn skin is active.
            if (currentTime <= 0)
            {                             
                Instantiate(spurRobo, Gui.ball.transform.position, Quaternion.identity);                                
                currentTime = spawnTime;
            }
            else
                currentTime = currentTime - Time.deltaTime;
        }

        if(gameOver == true)
        {
            // The camera and the symbol move down 2 units per second together, so they keep their
            // distance until the camera reaches -0.5.
            if (c.transform.position.y > -0.5f)
            {
                c.transform.Translate(-Vector3.up * 2 * Time.deltaTime, Space.World);
                Gui.KevinSymbol.transform.Translate(-Vector3.up * 2 * Time.deltaTime, Space.World);
            }
        }
    }  

    // Game Over wenn player kollidiert
    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag == "CollisionObject" && Gui.Ingame)
        {
            gameOver = true;
            // The SCORE_42 achievement needs a score of exactly 42, and a score of 100 is not
            // enough for SCORE_100, which needs 101 or more.
            if (Gui.auth)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_FIRST_GAME", 100.0f, OnUnlockAC);

                if(Gui.Score == 42)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_SCORE_42", 100.0f, OnUnlockAC);
                }
                if (Gui.Score > 100)
                {
                    Social.ReportProgress("ACHIEVEMENT_ID_SCORE_100", 100.0f, OnUnlockAC);
                }
            }            
            // Scores not above highscore5 are not passed to scoreSet. NewHighscore is raised only
            // when the score also beats highscore1, checked before scoreSet is called.
            if (Gui.Score > Gui.highscore5)
            {
                if (Gui.Score > Gui.highscore1)
                {
                    Gui.NewHighscore = true;
                }
                Gui.scoreSet(Gui.Score);
            }
                
            Gui.loadGameOverScreen();
            Gui.BallAnimator.SetBool("Collide", true);
            
        }
    }

    public void OnUnlockAC(bool result)
    {
        Debug.Log("GPGUI: OnUnlockAC " + result);
    }
}
