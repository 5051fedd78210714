/*
 * Drives one tappable GUI button whose behaviour is picked by the Action string. It swaps between
 * normal and pressed textures and plays a click sound. On release it either calls a screen loader
 * on the shared GraphicalUserInterface, found by the "Game" tag, or talks to the social platform.
 * Login state lives in Gui.auth, which OnAuthCB sets after an Authenticate call and which Update
 * keeps in step with Social.localUser.authenticated on the signIn button. The "loggedInOnce"
 * PlayerPrefs key carries the player's login choice across runs, so Start can log in again without
 * a tap.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

    // Ein Zeiger auf ein Texture wird angelegt. Dieser wird als normales Bild
    // verwendet.
    public Texture normal;
    // Ein weiterer Zeiger wird für die Textur angelegt, die angezeigt
    // wird, wenn der Button gedrückt wird.
    public Texture pressed;

    // Zeiger, um die gemeinsamen Funktionen zugreifen zu können.
    private GraphicalUserInterface Gui;
    
    /// <summary>
    /// Update and checkPressed compare this with exact, case-sensitive strings such as "toMenu",
    /// "submit" or "signIn". A value matching none of them still gets the texture swap and the
    /// click sound, but no action.
    /// </summary>
    public string Action;

	void Start ()
    {
        Gui = GameObject.FindGameObjectWithTag("Game").GetComponent<GraphicalUserInterface>();

        // A value of 1 is written only by a successful OnAuthCB, while signing out or a failed
        // login writes 0, so a player who logged out is not logged in again on the next start.
        if (PlayerPrefs.HasKey("loggedInOnce") && PlayerPrefs.GetInt("loggedInOnce") == 1)
        {
            Social.localUser.Authenticate(OnAuthCB);
        }

        // Achievements are reported from the stored highscores, using whatever Gui.auth holds when
        // Start runs. With highscore1 at 120, for example, both FIRST_GAME and SCORE_100 are sent,
        // and SCORE_42 is sent only if one of the five entries is exactly 42.
        if (Gui.auth)
        {
            if (Gui.highscore1 > 0)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_FIRST_GAME", 100.0f, OnUnlockAC);
            }
            if (Gui.highscore1 == 42 || Gui.highscore2 == 42 || Gui.highscore3 == 42 || Gui.highscore4 == 42 || Gui.highscore5 == 42)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_SCORE_42", 100.0f, OnUnlockAC);
            }
            if (Gui.highscore1 > 100)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_SCORE_100", 100.0f, OnUnlockAC);
            }
        }
    }

    void Update()
    {
        //pruefe ob man noch eingeloggt ist -> auth auf false fallst eine Achievement Abfrage gesendet wird und noch nicht eingeloggt ist.
        if (Social.localUser.authenticated && Action.Equals("signIn"))
        {
            // Only a signIn button runs this sync, so Gui.auth follows the platform's login state
            // each frame only while a signIn button is updating.
            Gui.auth = true;
        }else if (Action.Equals("signIn")){
            Gui.auth = false;
        }
        // Überprüft, ob die Textur aktiv ist. Nur in diesem Fall
        // wird der Code ausgeführt.
        if (guiTexture.enabled == true)
        {
            // Wenn der Button gedrückt ist, wird das gedrückte Bild angezeigt.

            if (Action.Equals("signIn") && Gui.auth && !checkPressed())
            {
                // checkPressed is called in the condition above and again in the last branch, and
                // both calls read the same frame's input. So when a logged-in player releases the
                // signIn button, the first call returns true and this branch is skipped. The
                // second call then also returns true and reaches the sign-out path.
                guiTexture.texture = pressed;
            }else if (Action.Equals("submit") && !Gui.auth)
            {
                // Without login, submit, showAchievements and showLeaderboard stay on the pressed
                // texture and never reach the click handling below.
                guiTexture.texture = pressed;
            }else if(Action.Equals("showAchievements") && !Gui.auth)
            {
                guiTexture.texture = pressed;
            }else if (Action.Equals("showLeaderboard") && !Gui.auth)
            {
                guiTexture.texture = pressed;
            }
            else if(checkPressed()){
                
                
                if (Gui.soundEnabled == 1)
                {
                    Gui.ButtonAudio.Play();
                }

                if (Action.Equals("toMenu"))
                {
                    Gui.loadMenuScreen();
                } else if (Action.Equals("loadMenu"))
                {
                    Gui.loadMenuScreen();                    
                }
                else if (Action.Equals("showTutorial"))
                {
                    Application.LoadLevel("Explanation");                    
                }
                else if (Action.Equals("toGame"))
                {
                    Gui.loadGameScreen();
                }
                else if (Action.Equals("toScore"))
                {
                    Gui.loadScoreScreen();
                }
                else if (Action.Equals("toOptions"))
                {
                    Gui.loadOptionsScreen();
                }
                else if (Action.Equals("toCredits"))
                {
                    Gui.loadCreditScreen();
                }
                else if (Action.Equals("toShop"))
                {
                    Gui.loadShopScreen();
                }
                else if (Action.Equals("Quit"))
                {
                    Application.Quit();
                }
                else if (Action.Equals("retry"))
                {
                    Gui.loadGameScreen();
                }
                else if (Action.Equals("submit"))
                {
                    if (Gui.auth)
                    {   
                        // Only highscore1 is sent to the leaderboard, and OnSubmitScore just logs
                        // the outcome.
                        Social.ReportScore(Gui.highscore1, "LEADERBOARD_ID_HIGHSCORE", OnSubmitScore);
                    }
                }else if(Action.Equals("showAchievements")){
                    if(Gui.auth){
                        Social.ShowAchievementsUI();
                    }
                }else if(Action.Equals("showLeaderboard")){
                    if(Gui.auth){
                        NerdGPG.Instance().showLeaderBoards("LEADERBOARD_ID_HIGHSCORE");
                    }
                }else if(Action.Equals("signIn")){
                    if(!Gui.auth){
                        // OnAuthCB sets Gui.auth and the stored flag when the answer arrives, not
                        // this line.
                        Social.localUser.Authenticate(OnAuthCB);    
                    }else{
                        // Signing out goes through NerdGPG rather than Social, then Gui.auth and
                        // the stored flag are cleared here directly.
                        NerdGPG.Instance().signOut();
                        Gui.auth = false;
                        PlayerPrefs.SetInt("loggedInOnce",0);           
                    }
                }
            }
        }
    }

    public void OnSubmitScore(bool result)
    {
        Debug.Log("GPGUI: OnSubmitScore: " + result);
    }

    public void OnUnlockAC(bool result)
    {
        Debug.Log("GPGUI: OnUnlockAC " + result);
    }

    /// <summary>
    /// Receives the Authenticate answer for both the Start path and the signIn path. On success it
    /// requests achievements and their descriptions, which OnLoadAC and OnLoadACDesc only count in
    /// the log.
    /// </summary>
    private void OnAuthCB(bool result)
    {
        Debug.Log("GPGUI: Got Login Response: " + result);
        Gui.auth = result;

        if (result)
        {
            Social.LoadAchievements(OnLoadAC);
            Social.LoadAchievementDescriptions(OnLoadACDesc);
            PlayerPrefs.SetInt("loggedInOnce", 1);
        }
        else
        {
            Gui.auth = false;
            PlayerPrefs.SetInt("loggedInOnce", 0);
        }
    }

    public void OnLoadAC(UnityEngine.SocialPlatforms.IAchievement[] achievements)
    {
        Debug.Log("GPGUI: Loaded Achievements: " + achievements.Length);
    }

    public void OnLoadACDesc(UnityEngine.SocialPlatforms.IAchievementDescription[] acDesc)
    {
         Debug.Log("GPGUI: Loaded Achievement Description: " + acDesc.Length);
    }

    // Diese Methode überprüft ob eine Berührung des Ziels vorliegt.
    // Wenn die Textur berührt wird, wechselt das Bild auf die normale Textur
    // und es wird true ausgegegeben.
    private bool checkPressed()
    {

        // Touch is checked before the mouse, and only the first touch counts. A press start shows
        // the pressed texture, and a release over the button restores normal and returns true, so
        // actions fire on release, not on touch-down.
        if (Input.touchCount > 0)
        {
            if (guiTexture.HitTest(Input.GetTouch(0).position))
            {
                Touch touch = Input.GetTouch(0);

                if (touch.phase == TouchPhase.Began)
                {
                    guiTexture.texture = pressed;
                    return false;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    guiTexture.texture = normal;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
                return false;
        }
        else if (Input.GetMouseButton(0)){
            // While the mouse is held the button shows pressed. A click that started elsewhere
            // still counts if released over the button, since only the release position is tested.
            if (guiTexture.HitTest(Input.mousePosition))
            {
                guiTexture.texture = pressed;
                return false;
            }
            else return false;
        }
        else if (Input.GetMouseButtonUp(0))
        {
            if (guiTexture.HitTest(Input.mousePosition))
            {
                guiTexture.texture = normal;
                return true;
            }
            else
                return false;
        }
        else{
            // With no touch and no mouse activity the texture returns to normal each frame. This
            // is what clears a pressed look left after the pointer moved off the button while
            // held.
            guiTexture.texture = normal;
            return false;
        }
    }
}
