/*
 * Runs a menu of nine challenges. Start collects the tagged UI objects for each challenge and for
 * the shared Let'sPlay, Completed and ObjectSymbol groups, then hides all of them except the
 * Let'sPlay group. Each ChgN button handler plays the button sound and, only on its first press,
 * hides the Let'sPlay group, freezes game time and shows that challenge's objects plus the shared
 * symbol. The ChallengeN flags are the only record of which challenges have started. The arrays
 * filled in Start are what every show and hide method walks, so Start must run before any of them.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Challenges : MonoBehaviour {

    /// <summary>
    /// Set to the component that last ran Start; it is null until then, so other scripts must not
    /// read it earlier.
    /// </summary>
    public static UI_Challenges Instance;

    /// <summary>
    /// Becomes true once the matching ChgN has run; while it is true, that handler does nothing but
    /// play its sound. Nothing here clears these flags, and because they are public, a flag set
    /// true in the Inspector keeps its challenge from ever opening.
    /// </summary>
    public bool Challenge1;
    public bool Challenge2;
    public bool Challenge3;
    public bool Challenge4;
    public bool Challenge5;
    public bool Challenge6;
    public bool Challenge7;
    public bool Challenge8;
    public bool Challenge9;

    private Challenge_DimController Dim;
    /// <summary>
    /// Each array is a snapshot taken in Start, so objects tagged later, or inactive at that
    /// moment, are never shown or hidden by these methods.
    /// </summary>
    private GameObject[] challenge1Objects;
    private GameObject[] LetsplayObjects;
    private GameObject[] CompleteObjects;
    private GameObject[] challenge2Objects;
    private GameObject[] challenge3Objects;
    private GameObject[] challenge4Objects;
    private GameObject[] challenge5Objects;
    private GameObject[] challenge6Objects;
    private GameObject[] challenge7Objects;
    private GameObject[] challenge8Objects;
    private GameObject[] challenge9Objects;
    private GameObject[] objectsymbol;

    /// <summary>
    /// GameObject.FindGameObjectsWithTag returns only active objects and throws if a tag is not
    /// defined in the Tag Manager, so every tagged object must start active and all twelve tags
    /// must exist.
    /// </summary>
    void Start() {
        Instance = this;
        Dim = (Challenge_DimController)FindObjectOfType(typeof(Challenge_DimController));
        challenge1Objects = GameObject.FindGameObjectsWithTag("Challenge1");
        challenge2Objects = GameObject.FindGameObjectsWithTag("Challenge2");
        challenge3Objects = GameObject.FindGameObjectsWithTag("Challenge3");
        challenge4Objects = GameObject.FindGameObjectsWithTag("Challenge4");
        challenge5Objects = GameObject.FindGameObjectsWithTag("Challenge5");
        challenge6Objects = GameObject.FindGameObjectsWithTag("Challenge6");
        challenge7Objects = GameObject.FindGameObjectsWithTag("Challenge7");
        challenge8Objects = GameObject.FindGameObjectsWithTag("Challenge8");
        challenge9Objects = GameObject.FindGameObjectsWithTag("Challenge9");
        LetsplayObjects = GameObject.FindGameObjectsWithTag("Let'sPlay");
        CompleteObjects = GameObject.FindGameObjectsWithTag("Completed");
        objectsymbol = GameObject.FindGameObjectsWithTag("ObjectSymbol");

        // Hiding right after the lookup turns the objects that were active at load into a closed
        // menu; the Let'sPlay group is left out so its buttons stay visible.
        hidechallenge1Objects();
        hidechallenge2Objects();
        hidechallenge3Objects();
        hidechallenge4Objects();
        hidechallenge5Objects();
        hidechallenge6Objects();
        hidechallenge7Objects();
        hidechallenge8Objects();
        hidechallenge9Objects();
        hidecompleteobjects();
        hideobjectsymbol();
    }

    /// <summary>
    /// Button handler for challenge 1. The sound plays on every press, while the flag lets the rest
    /// run only once per component lifetime.
    /// </summary>
    public void Chg1() {
        Audio_Script.playsound("Button");
        if (Challenge1 == false) {
            Challenge1 = true;
            hideLetsplayobjects();
            // A timeScale of 0 stops motion driven by Time.deltaTime and physics but not
            // SetActive, so the challenge objects shown next still appear; nothing in this class
            // sets it back.
            Time.timeScale = 0;
            showchallenge1Objects();
            showeobjectsymbol();
        }
    }

    /// <summary>
    /// Chg2 through Chg9 repeat Chg1's steps with their own flag and object group; the shared
    /// Let'sPlay and symbol groups are set by whichever handler runs first, and later handlers set
    /// them to the same state again.
    /// </summary>
    public void Chg2() {
        Audio_Script.playsound("Button");
        if (Challenge2 == false) {
            Challenge2 = true;
            hideLetsplayobjects();
            Time.timeScale = 0;
            showchallenge2Objects();
            showeobjectsymbol();
        }
    }

    public void Chg3() {
        Audio_Script.playsound("Button");
        if (Challenge3 == false) {
            Challenge3 = true;
            hideLetsplayobjects();
            Time.timeScale = 0;
            showchallenge3Objects();
            showeobjectsymbol();
        }
    }

    public void Chg4() {
        Audio_Script.playsound("Button");
        if (Challenge4 == false) {
            Challenge4 = true;
            hideLetsplayobjects();
            Time.timeScale = 0;
            showchallenge4Objects();
            showeobjectsymbol();
        }
    }

    public void Chg5() {
        Audio_Script.playsound("Button");
        if (Challenge5 == false) {
            Challenge5 = true;
            hideLetsplayobjects();
            Time.timeScale = 0;
            showchallenge5Objects();
            showeobjectsymbol();
        }
    }

    public void Chg6() {
        Audio_Script.playsound("Button");
        if (Challenge6 == false) {
            Challenge6 = true;
            hideLetsplayobjects();
            Time.timeScale = 0;
            showchallenge6Objects();
            showeobjectsymbol();
        }
    }

    public void Chg7() {
        Audio_Script.playsound("Button");
        if (Challenge7 == false) {
            Challenge7 = true;
            hideLetsplayobjects();
            Time.timeScale = 0;
            showchallenge7Objects();
            showeobjectsymbol();
        }
    }

    public void Chg8() {
        Audio_Script.playsound("Button");
        if (Challenge8 == false) {
            Challenge8 = true;
            hideLetsplayobjects();
            Time.timeScale = 0;
            showchallenge8Objects();
            showeobjectsymbol();
        }
    }

    /// <summary>
    /// After its challenge has opened, a press on any handler, including this one, changes no
    /// state.
    /// </summary>
    public void Chg9() {
        Audio_Script.playsound("Button");
        if (Challenge9 == false) {
            Challenge9 = true;
            hideLetsplayobjects();
            Time.timeScale = 0;
            showchallenge9Objects();
            showeobjectsymbol();
        }
    }

    //Shows challenge 1 objects 

    public void showchallenge1Objects() {
        // Throws a NullReferenceException if called before Start has filled the array, and a
        // MissingReferenceException if one of the objects has since been destroyed.
        foreach (GameObject Objects in challenge1Objects) {
            Objects.SetActive(true);
        }
    }

    //Hides challenge 1 objects 

    public void hidechallenge1Objects() {
        // Called from Start; if no objects were tagged Challenge1, the array is empty and the loop
        // does nothing.
        foreach (GameObject Objects in challenge1Objects) {
            Objects.SetActive(false);
        }
    }

    //Shows challenge 2 objects 

    public void showchallenge2Objects() {
        foreach (GameObject Objects in challenge2Objects) {
            Objects.SetActive(true);
        }
    }

    //Hides challenge 2 objects 

    public void hidechallenge2Objects() {
        foreach (GameObject Objects in challenge2Objects) {
            Objects.SetActive(false);
        }
    }

    //Shows challenge 3 objects 

    public void showchallenge3Objects() {
        foreach (GameObject Objects in challenge3Objects) {
            Objects.SetActive(true);
        }
    }

    //Hides challenge 3 objects 

    public void hidechallenge3Objects() {
        foreach (GameObject Objects in challenge3Objects) {
            Objects.SetActive(false);
        }
    }

    //Shows challenge 4 objects 

    public void showchallenge4Objects() {
        foreach (GameObject Objects in challenge4Objects) {
            Objects.SetActive(true);
        }
    }

    //Hides challenge 4 objects 

    public void hidechallenge4Objects() {
        foreach (GameObject Objects in challenge4Objects) {
            Objects.SetActive(false);
        }
    }

    //Shows challenge 5 objects 

    public void showchallenge5Objects() {
        foreach (GameObject Objects in challenge5Objects) {
            Objects.SetActive(true);
        }
    }

    //Hides challenge 5 objects 

    public void hidechallenge5Objects() {
        foreach (GameObject Objects in challenge5Objects) {
            Objects.SetActive(false);
        }
    }

    //Shows challenge 6 objects 

    public void showchallenge6Objects() {
        foreach (GameObject Objects in challenge6Objects) {
            Objects.SetActive(true);
        }
    }

    //Hides challenge 6 objects 

    public void hidechallenge6Objects() {
        foreach (GameObject Objects in challenge6Objects) {
            Objects.SetActive(false);
        }
    }

    //Shows challenge 7 objects 

    public void showchallenge7Objects() {
        foreach (GameObject Objects in challenge7Objects) {
            Objects.SetActive(true);
        }
    }

    //Hides challenge 7 objects 

    public void hidechallenge7Objects() {
        foreach (GameObject Objects in challenge7Objects) {
            Objects.SetActive(false);
        }
    }

    //Shows challenge 8 objects 

    public void showchallenge8Objects() {
        foreach (GameObject Objects in challenge8Objects) {
            Objects.SetActive(true);
        }
    }

    //Hides challenge 8 objects 

    public void hidechallenge8Objects() {
        foreach (GameObject Objects in challenge8Objects) {
            Objects.SetActive(false);
        }
    }

    //Shows challenge 9 objects 

    public void showchallenge9Objects() {
        foreach (GameObject Objects in challenge9Objects) {
            Objects.SetActive(true);
        }
    }

    //Hides challenge 9 objects 

    public void hidechallenge9Objects() {
        // As in every hide method, setting an already inactive object inactive changes nothing, so
        // repeating a call is fine.
        foreach (GameObject Objects in challenge9Objects) {
            Objects.SetActive(false);
        }
    }

    //Shows lets play buttons 

    public void showLetsplayobjects() {
        // Undoes the hide that every ChgN performs, but it resets no ChallengeN flag, so pressing
        // the shown buttons again reopens nothing that has already started.
        foreach (GameObject Objects in LetsplayObjects) {
            Objects.SetActive(true);
        }
    }

    //Hides lets play button 

    public void hideLetsplayobjects() {
        foreach (GameObject Objects in LetsplayObjects) {
            Objects.SetActive(false);
        }
    }

    //Shows complete button 

    public void showcompleteobjects() {
        // The Completed group stays hidden from Start until this method is called.
        foreach (GameObject Objects in CompleteObjects) {
            Objects.SetActive(true);
        }
    }

    //Hides complete button 

    public void hidecompleteobjects() {
        foreach (GameObject Objects in CompleteObjects) {
            Objects.SetActive(false);
        }
    }

    //Shows object symbol 

    public void showeobjectsymbol() {
        // Called by every ChgN, so once any challenge opens, the symbols stay visible until
        // hideobjectsymbol runs.
        foreach (GameObject Objects in objectsymbol) {
            Objects.SetActive(true);
        }
    }

    //Hides object symbol 

    public void hideobjectsymbol() {
        // Called from Start; it uses the same ObjectSymbol array as showeobjectsymbol, so both act
        // on the same objects.
        foreach (GameObject Objects in objectsymbol) {
            Objects.SetActive(false);
        }
    }
}
