/*
 * Runs an on/off GUI button for pause, sound or movement control. Update first copies the current
 * state from the shared GraphicalUserInterface into toggled and picks the pressed or normal
 * texture from it. On a press it flips that state in Gui and, for sound and movement control,
 * stores it in PlayerPrefs. Because toggled is rebuilt from Gui each frame, the flip done by
 * checkPressed lasts only until the action branch has changed the Gui value it mirrors. Pausing
 * also enables or disables other GUITexture and GUIText components by tag.
 */
using UnityEngine;

public class ToggleButtonScript : MonoBehaviour {

    // Ein Zeiger auf ein Texture wird angelegt. Dieser wird als normales Bild
    // verwendet.
    public Texture normal;
    // Ein weiterer Zeiger wird für die Textur angelegt, die angezeigt
    // wird, wenn der Button gedrückt wird.
    public Texture pressed;

    // Zeiger auf gemeinsame funktionen.
    private GraphicalUserInterface Gui;

    public string Action;

    /// <summary>
    /// True means the pressed look: paused, sound off, or movement control off. For sound and
    /// movement control it is therefore the inverse of the stored 1/0 value.
    /// </summary>
    public bool toggled;

    void Start()
    {
        Gui = GameObject.FindGameObjectWithTag("Game").GetComponent<GraphicalUserInterface>();

        // sound feststellen da sound an bleiben soll.   
        if (Action.Equals("sound") && PlayerPrefs.HasKey("SoundEnabled") && PlayerPrefs.GetInt("SoundEnabled") == 0)
        {       
            // Start sets toggled only from saved values of 0, so a missing key leaves it false,
            // which shows sound and movement control as on.
            toggled = true;
        }
 
        if (Action.Equals("movementcontrol") && PlayerPrefs.HasKey("UseMovementControl") && PlayerPrefs.GetInt("UseMovementControl") == 0)
        {
            toggled = true;
        }
    }

    void Update()
    {
        
        // Überprüft, ob die Textur aktiv ist. Nur in diesem Fall
        // wird der Code ausgeführt.
        if (guiTexture.enabled == true)
        {

            // toggle-Zustand aus dem aktuellen Status übernehmen
            if (Action.Equals("pause"))
            {
                // Pause is read from Gui.pause directly, so a change made by another script also
                // updates this button's look.
                toggled = Gui.pause;

            }
            else if (Action.Equals("movementcontrol"))
            {
                // Any value other than 0 counts as on.
                if(Gui.useMovementControl == 0){
                    toggled = true;
                }else{
                    toggled = false;
                }
            }
            else if (Action.Equals("sound"))
            {
                
                if (Gui.soundEnabled == 0)
                {                    
                    toggled = true;
                }
                else
                {
                  toggled = false;
                }  
                
            }

            // Wenn der Button toggled ist, wird das gedrückte Bild angezeigt.
            if (toggled == true)
            {
                guiTexture.texture = pressed;
            }
            else
            {
                guiTexture.texture = normal;
            }

            // wenn auf einen Button gedrückt wird
            if(checkPressed()){
                
                // The click plays before the sound setting changes, so turning sound off still
                // clicks, while turning it on is silent.
                if (Gui.soundEnabled == 1)
                {
                    Gui.ButtonAudio.Play();
                }

                // Pause Button
                if (Action.Equals("pause"))
                {
                    string pauseTag = "InPauseComponent";

                    // Gui.pause flips before the loops, which then choose visibility by its new
                    // value.
                    Gui.pause = !Gui.pause;                   

                    // Pause GameObjects finden

                    if (Gui.pause == false)
                    {
                        // On resume, every GUITexture and GUIText not tagged "InGameComponent" is
                        // disabled, the "InPauseComponent" ones included. Components tagged
                        // "InGameComponent" keep their current state.
                        foreach (GUITexture g in FindObjectsOfType(typeof(GUITexture)))
                        {
                            if (g.gameObject.tag == pauseTag)
                                g.enabled = false;
                            else if (g.gameObject.tag != "InGameComponent")
                                g.enabled = false;
                        }

                        foreach (GUIText g in FindObjectsOfType(typeof(GUIText)))
                        {
                            if (g.gameObject.tag == pauseTag)
                                g.enabled = false;
                            else if (g.gameObject.tag != "InGameComponent")
                                g.enabled = false;
                        }
                    }
                    else
                    {
                        // On pause, the "InPauseComponent" ones are enabled and all others except
                        // "InGameComponent" are disabled, so the in-game controls stay as they
                        // were.
                        foreach (GUITexture g in FindObjectsOfType(typeof(GUITexture)))
                        {
                            if (g.gameObject.tag == pauseTag)
                                g.enabled = true;
                            else if (g.gameObject.tag != "InGameComponent")
                                g.enabled = false;
                        }

                        foreach (GUIText g in FindObjectsOfType(typeof(GUIText)))
                        {
                            if (g.gameObject.tag == pauseTag)
                                g.enabled = true;
                            else if (g.gameObject.tag != "InGameComponent")
                                g.enabled = false;
                        }
                    }
                }
                else if (Action.Equals("movementcontrol"))
                {
                    // Any value other than 1 switches to 1, so the field always ends as 0 or 1
                    // after a press.
                    if(Gui.useMovementControl == 1){
                        Gui.useMovementControl = 0;
                        PlayerPrefs.SetInt("UseMovementControl", 0);
                    }else{
                        Gui.useMovementControl = 1;
                        PlayerPrefs.SetInt("UseMovementControl", 1);
                    }
                }
                else if (Action.Equals("sound"))
                {
                    if (Gui.soundEnabled == 1)
                    {
                        Gui.soundEnabled = 0;
                        // Both music sources are stopped whatever screen is shown, while turning
                        // sound on starts only the one that matches Gui.Ingame.
                        Gui.InMenuAudio.Stop();
                        Gui.IngameAudio.Stop();
                        PlayerPrefs.SetInt("SoundEnabled", 0);
                    }
                    else
                    {
                        Gui.soundEnabled = 1;
                        if(Gui.Ingame)
                            Gui.IngameAudio.Play();
                        else
                            Gui.InMenuAudio.Play();
                        PlayerPrefs.SetInt("SoundEnabled", 1);
                    }  
                }
            }
        }
    }

    // Diese Methode überprüft ob eine Berührung des Ziels vorliegt.
    // Wenn die Textur berührt wird, wechselt das Bild in den anderen Zustand
    // und es wird true ausgegegeben.
    private bool checkPressed()
    {

        // Fires on the first frame of a touch or mouse press over the button and flips toggled and
        // its texture at once. For pause, sound and movement control, Update recomputes both on
        // the next frame from Gui.
        if (Input.touchCount > 0)
        {
            if (guiTexture.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {                  
                    if(toggled){
                        guiTexture.texture = normal;                        
                        toggled = false;
                        return true;
                    }else{
                        guiTexture.texture = pressed;                        
                        toggled = true;
                        return true;
                    }
                }
                else
                    return false;
            }
            else
                return false;
        }
        else if (Input.GetMouseButtonDown(0))
        {
            if (guiTexture.HitTest(Input.mousePosition))
            {
                if(toggled){
                    guiTexture.texture = normal;                    
                    toggled = false;                    
                    return true;
                }else{
                    guiTexture.texture = pressed;                    
                    toggled = true;
                    return true;
                }
            }
            else
                return false;
        }
        else
            return false;
    }
}
