/*
 * Runs one button of the skin shop. Start decides whether its item is unlocked from the
 * StoreItem2Bought to StoreItem4Bought PlayerPrefs flags and maps Action to a skin id. Update
 * shows a lock, normal or pressed texture and, on a tap, either selects the item or buys it with
 * Gui.Kevin. Once items 2, 3 and 4 are all bought, Gui.Robocorn is set, which the Robocorn button
 * picks up in its next Update to show and unlock itself.
 */
using UnityEngine;

/// <summary>
/// Shop entry for one ball skin; Action selects the item, unlocked tracks ownership and itemName is
/// the skin id stored in Gui.activeItem and PlayerPrefs "ActiveItem".
/// </summary>
public class ShopButtonScript : MonoBehaviour
{

    // Ein Zeiger auf ein Texture wird angelegt. Dieser wird als normales Bild
    // verwendet.
    public Texture normal;
    // Ein weiterer Zeiger wird für die Textur angelegt, die angezeigt
    // wird, wenn der Button gedrückt wird.
    public Texture pressed;

    /// <summary>
    /// Shown instead of normal or pressed while unlocked is false.
    /// </summary>
    public Texture lockTexture;

    // zeiger auf gemeinsame funktionen.
    private GraphicalUserInterface Gui;

    public string Action;
    private string itemName;
    public bool toggled;
    /// <summary>
    /// Set from PlayerPrefs in Start and by a purchase in Update; nothing in this class sets it
    /// back to false.
    /// </summary>
    public bool unlocked;

    void Start()
    {
        Gui = GameObject.FindGameObjectWithTag("Game").GetComponent<GraphicalUserInterface>();

        if (Gui.auth)
        {
            // Each button runs this check before its own Action branch, so the Robocorn button
            // sees Gui.Robocorn from its own Start, whatever order the buttons start in. Only a
            // logged-in player also gets the ROBOCORN achievement reported.
            if (PlayerPrefs.HasKey("StoreItem2Bought") && PlayerPrefs.HasKey("StoreItem3Bought") && PlayerPrefs.HasKey("StoreItem4Bought") && PlayerPrefs.GetInt("StoreItem2Bought") == 1 && PlayerPrefs.GetInt("StoreItem3Bought") == 1 && PlayerPrefs.GetInt("StoreItem4Bought") == 1)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_ROBOCORN", 100.0f, OnUnlockAC);
                Gui.Robocorn = true;
            }
        }else
        {
            if (PlayerPrefs.HasKey("StoreItem2Bought") && PlayerPrefs.HasKey("StoreItem3Bought") && PlayerPrefs.HasKey("StoreItem4Bought") && PlayerPrefs.GetInt("StoreItem2Bought") == 1 && PlayerPrefs.GetInt("StoreItem3Bought") == 1 && PlayerPrefs.GetInt("StoreItem4Bought") == 1)
            {
                Gui.Robocorn = true;
            }
        }     

        // feststellen welches Item unlocked ist.
        if (Action.Equals("Item1"))
        {
            // Item1, the "Stone" skin, needs no purchase and is always unlocked.
            unlocked = true;

        }else if (Action.Equals("Item2"))
        {
            if (PlayerPrefs.HasKey("StoreItem2Bought") && PlayerPrefs.GetInt("StoreItem2Bought") == 1)
            {
                unlocked = true;
            }
        }
        else if (Action.Equals("Item3"))
        {
            if (PlayerPrefs.HasKey("StoreItem3Bought") && PlayerPrefs.GetInt("StoreItem3Bought") == 1)
            {
                unlocked = true;
            }
        }
        else if (Action.Equals("Item4"))
        {
            if (PlayerPrefs.HasKey("StoreItem4Bought") && PlayerPrefs.GetInt("StoreItem4Bought") == 1)
            {
                unlocked = true;
            }
        }
        else if (Action.Equals("Robocorn"))
        {
            if (Gui.Robocorn)
            {
                unlocked = true;
            }
            else
            {
                // A Robocorn button stays hidden until Gui.Robocorn is set.
                guiTexture.enabled = false;
            }
        }

        // name des buttons für einfacheren vergleich mit gui.activeItem
        if (Action.Equals("Item1"))
        {
            itemName = "Stone";

        }
        else if (Action.Equals("Item2"))
        {
            itemName = "8-Ball";
        }
        else if (Action.Equals("Item3"))
        {
            itemName = "Orange";
        }
        else if (Action.Equals("Item4"))
        {
            itemName = "Gold";
        }
        else if (Action.Equals("Robocorn"))
        {
            itemName = "Robocorn";
        }
    }

    void Update()
    {
        // unlock robocorn
        if (Action.Equals("Robocorn"))
        {
            // Gui.Robocorn can become true later in the same scene through a purchase on another
            // button, so this is rechecked every frame.
            if (Gui.Robocorn)
            {
                // Gerade freigeschaltet: im offenen Shop sofort zeigen.
                if (unlocked == false)
                {
                    // Visibility is set to Gui.Inshop only at the moment of unlocking. After that,
                    // this method no longer sets guiTexture.enabled for this button.
                    guiTexture.enabled = Gui.Inshop;
                }
                unlocked = true;
            }
            else
            {
                guiTexture.enabled = false;
            }
        }

        // Everything below, purchases included, runs only while the button is visible, so a hidden
        // Robocorn button can't be selected.
        if (guiTexture.enabled == true)
        {
            // Wenn nicht unlocked, lock-image anzeigen.

            if (unlocked == false)
            {
                guiTexture.texture = lockTexture;
            }
            else
            {
                // überprüfen ob das item ausgewählt ist


                if (Gui.activeItem != itemName)
                {
                    // Every shop button compares the shared Gui.activeItem with its own itemName,
                    // so selecting one skin flips the others back to normal in their own next
                    // Update.
                    guiTexture.texture = normal;
                }
                else if (Gui.activeItem == itemName)
                {
                    guiTexture.texture = pressed;
                }

            }

            // wenn auf einen Button gedrückt wird
            if (checkPressed())
            {

                // The click sound plays on every press of a visible button, even when a purchase
                // fails because Gui.Kevin is too low.
                if (Gui.soundEnabled == 1)
                {
                    Gui.ButtonAudio.Play();
                }

                // wenn gedrückt und action feststellen
                if (Action.Equals("Item1"))
                {
                    PlayerPrefs.SetString("ActiveItem", "Stone");
                    Gui.activeItem = "Stone";
                }


                // Item 2
                if (Action.Equals("Item2"))
                {
                    if (unlocked)
                    {
                        PlayerPrefs.SetString("ActiveItem", "8-Ball");
                        Gui.activeItem = "8-Ball";
                    }
                    else
                    {

                        // Buying needs at least the price: with Gui.Kevin at 1200, item 2 costs
                        // 1000 and leaves 200, while with 999 the press does nothing beyond the
                        // click. The bought item is not selected by the same press; the next press
                        // selects it, since unlocked is then true.
                        if (Gui.Kevin >= 1000)
                        {
                            PlayerPrefs.SetInt("StoreItem2Bought", 1);
                            Gui.Kevin = Gui.Kevin - 1000;
                            unlocked = true;
                            if (Gui.auth)
                            {
                                Social.ReportProgress("ACHIEVEMENT_ID_SHOP_ITEM", 100.0f, OnUnlockAC);

                                // After any purchase the all-three rule is checked again, so
                                // whichever of items 2, 3 and 4 is bought last sets Gui.Robocorn.
                                // A logged-in player also gets SHOP_ITEM reported on every
                                // purchase.
                                if (PlayerPrefs.HasKey("StoreItem2Bought") && PlayerPrefs.HasKey("StoreItem3Bought") && PlayerPrefs.HasKey("StoreItem4Bought") && PlayerPrefs.GetInt("StoreItem2Bought") == 1 && PlayerPrefs.GetInt("StoreItem3Bought") == 1 && PlayerPrefs.GetInt("StoreItem4Bought") == 1)
                                {
                                    Social.ReportProgress("ACHIEVEMENT_ID_ROBOCORN", 100.0f, OnUnlockAC);
                                    Gui.Robocorn = true;
                                }
                            }
                            else if (PlayerPrefs.HasKey("StoreItem2Bought") && PlayerPrefs.HasKey("StoreItem3Bought") && PlayerPrefs.HasKey("StoreItem4Bought") && PlayerPrefs.GetInt("StoreItem2Bought") == 1 && PlayerPrefs.GetInt("StoreItem3Bought") == 1 && PlayerPrefs.GetInt("StoreItem4Bought") == 1)
                            {
                                Gui.Robocorn = true;
                            }
                        }
                    }
                }
                // Item 1
                else if (Action.Equals("Item1"))
                {
                    Gui.activeItem = "Stone";
                }
                // Item 3
                else if (Action.Equals("Item3"))
                {
                    if (unlocked)
                    {
                        PlayerPrefs.SetString("ActiveItem", "Orange");
                        Gui.activeItem = "Orange";
                    }
                    else
                    {

                        // Item 3 costs 2500, so a balance of 2600 is left at 100.
                        if (Gui.Kevin >= 2500)
                        {
                            PlayerPrefs.SetInt("StoreItem3Bought", 1);
                            Gui.Kevin = Gui.Kevin - 2500;
                            unlocked = true;
                            if (Gui.auth)
                            {
                                Social.ReportProgress("ACHIEVEMENT_ID_SHOP_ITEM", 100.0f, OnUnlockAC);

                                if (PlayerPrefs.HasKey("StoreItem2Bought") && PlayerPrefs.HasKey("StoreItem3Bought") && PlayerPrefs.HasKey("StoreItem4Bought") && PlayerPrefs.GetInt("StoreItem2Bought") == 1 && PlayerPrefs.GetInt("StoreItem3Bought") == 1 && PlayerPrefs.GetInt("StoreItem4Bought") == 1)
                                {
                                    Social.ReportProgress("ACHIEVEMENT_ID_ROBOCORN", 100.0f, OnUnlockAC);
                                    Gui.Robocorn = true;
                                }
                            }
                            else if (PlayerPrefs.HasKey("StoreItem2Bought") && PlayerPrefs.HasKey("StoreItem3Bought") && PlayerPrefs.HasKey("StoreItem4Bought") && PlayerPrefs.GetInt("StoreItem2Bought") == 1 && PlayerPrefs.GetInt("StoreItem3Bought") == 1 && PlayerPrefs.GetInt("StoreItem4Bought") == 1)
                            {
                                Gui.Robocorn = true;
                            }
                        }
                    }
                }
                // Item 4
                else if (Action.Equals("Item4"))
                {
                    if (unlocked)
                    {
                        PlayerPrefs.SetString("ActiveItem", "Gold");
                        Gui.activeItem = "Gold";
                    }
                    else
                    {

                        // Item 4 costs 10000, the highest price of the three.
                        if (Gui.Kevin >= 10000)
                        {
                            PlayerPrefs.SetInt("StoreItem4Bought", 1);
                            Gui.Kevin = Gui.Kevin - 10000;
                            unlocked = true;
                            if (Gui.auth)
                            {
                                Social.ReportProgress("ACHIEVEMENT_ID_SHOP_ITEM", 100.0f, OnUnlockAC);

                                if (PlayerPrefs.HasKey("StoreItem2Bought") && PlayerPrefs.HasKey("StoreItem3Bought") && PlayerPrefs.HasKey("StoreItem4Bought") && PlayerPrefs.GetInt("StoreItem2Bought") == 1 && PlayerPrefs.GetInt("StoreItem3Bought") == 1 && PlayerPrefs.GetInt("StoreItem4Bought") == 1)
                                {
                                    Social.ReportProgress("ACHIEVEMENT_ID_ROBOCORN", 100.0f, OnUnlockAC);
                                    Gui.Robocorn = true;
                                }
                            }
                            else if (PlayerPrefs.HasKey("StoreItem2Bought") && PlayerPrefs.HasKey("StoreItem3Bought") && PlayerPrefs.HasKey("StoreItem4Bought") && PlayerPrefs.GetInt("StoreItem2Bought") == 1 && PlayerPrefs.GetInt("StoreItem3Bought") == 1 && PlayerPrefs.GetInt("StoreItem4Bought") == 1)
                            {
                                Gui.Robocorn = true;
                            }
                        }
                    }
                }
                else if (Action.Equals("Robocorn"))
                {
                    // The Robocorn skin costs nothing once shown, and a press before unlocked is
                    // true is ignored.
                    if (unlocked)
                    {
                        PlayerPrefs.SetString("ActiveItem", "Robocorn");
                        Gui.activeItem = "Robocorn";
                        Debug.Log("passt");
                    }
                }
            }
        }
    }

    public void OnUnlockAC(bool result)
    {
        Debug.Log("GPGUI: OnUnlockAC " + result);
    }

    // Diese Methode überprüft ob eine Berührung des Ziels vorliegt.
    // Wenn die Textur berührt wird, wird true ausgegegeben.
    private bool checkPressed()
    {
        // Unlike ButtonScript, this fires on the first frame of a touch or mouse press over the
        // button, with no release needed. It changes no texture, since Update sets the texture
        // itself.
        if (Input.touchCount > 0)
        {
            if (guiTexture.HitTest(Input.GetTouch(0).position))
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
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
        else if (Input.GetMouseButtonDown(0))
        {
            if (guiTexture.HitTest(Input.mousePosition))
            {
                return true;
            }
            else
                return false;
        }
        else
            return false;
    }
}
