/*
 * Runs the ending scene once: Start reads the endings file, picks one ending from the PlayerStats
 * side flags and friendship counter, shows its picture, text and playlist, and records it as
 * unlocked. A chain of coroutines then drives the rest in order: after blackOutDelay the picture
 * fade plays and the credits replace the ending text in the same Text element and scroll; after
 * creditsDelay the logo replaces the text; after finalEndLogoDelay the main menu loads.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using TextFiles;
using CoreValues;


public class NewEndingController : MonoBehaviour
{
    public Sprite[] endingPics;
    public TextAsset endingText;
    public TextAsset endCredits;
    public Text endingTextUI;
    public float blackOutDelay;
    public float creditsDelay;
    public float finalEndLogoDelay;
    public EndingText endingTextMovement;
    
    List<string> endings = new List<string>();
    List<string> credits = new List<string>();
    
    public Font creditsFont;
    public float creditsTextSpeed;
    
    public PlaylistController endingSongs;
    
    public GameObject endLogoPic;

    private Vector3 textStartPosition;
    
    private Animator animator;
    private PlayerStats playerStats;

    /// <summary>
    /// Line positions in the endings file after speech marks are removed; the file needs at least
    /// six lines and endingPics at least four sprites, since the friend endings reuse their base
    /// ending's picture.
    /// </summary>
    private int teoEndingIndex = 3;
    private int firedEndingIndex;
    private int firedEndingFriendPlusIndex = 4;
    private int rachelEndingIndex = 1;
    private int kingEndingIndex = 2;
    private int kingEndingFriendPlusIndex = 5;

    public float kingFriendBlackOutDelay;
    public float kingBlackOutDelay;
    public float hackerBlackOutDelay;
    public float teoBlackOutDelay;
    public float firedBlackOutDelay;
    public float firedFriendBlackOutDelay;

    public float TeoCreditsFadeMusicDelay;
   
   
    
    private void Awake()
    {
        animator = GetComponent<Animator>();
        // The animator stays off until FadeToBlack enables it, so the fade does not run before the
        // black-out delay has passed.
        animator.enabled = false;
        playerStats = GameObject.Find("Player Stats").GetComponent<PlayerStats>();
        // Kept so ResetTextBox can put the credits back where the ending text began.
        textStartPosition = endingTextUI.rectTransform.position;
        endLogoPic.SetActive(false);
    }

    private void Start()
    {
        CalculateEnding(ExtractEndingText());
    }

    private void Update() 
    {

    }

    private List<string> ExtractEndingText()
    {
        endings = TextManager.ExtractTextFromFile(endingText);
        endings = RemoveSpeechMarks(endings);
        return endings;
    }

    /// <summary>
    /// Only the first entry the credits file yields is shown.
    /// </summary>
    private string ExtractCreditText()
    { 
        credits = TextManager.ExtractTextFromFile(endCredits);
        credits = RemoveSpeechMarks(credits);
        return (credits[0]);
    }

    private void CalculateEnding(List<string> endings)
    {
       
        if (playerStats.sideWithTeo)
        {
            string ending = endings[teoEndingIndex];
            DisplayEndingPic(teoEndingIndex);
            endingSongs.ChangePlaylist("teo", true);
            // Must be set before DisplayEndingText, because FadeToBlack builds its wait from this
            // field as soon as it is started.
            blackOutDelay = teoBlackOutDelay;
            SaveManager.SaveUnlockedEndings(ValueManager.GET_TEO);
            DisplayEndingText(ending);
        }
        else if (playerStats.sideWithKing && (playerStats.friendShipCounter > ValueManager.Get_friendTarget || playerStats.kingFriendEndingUnlocked))
        {
            string ending = endings[kingEndingFriendPlusIndex];
            DisplayEndingPic(kingEndingIndex);
            endingSongs.ChangePlaylist("king", true);
            blackOutDelay = kingFriendBlackOutDelay;
            SaveManager.SaveUnlockedEndings(ValueManager.Get_kingFriendEnding);
            DisplayEndingText(ending);
        }
        else if (playerStats.sideWithKing && (playerStats.friendShipCounter <= ValueManager.Get_friendTarget && !playerStats.kingFriendEndingUnlocked))
        {
            string ending = endings[kingEndingIndex];
            DisplayEndingPic(kingEndingIndex);
            endingSongs.ChangePlaylist("king", true);
            blackOutDelay = kingBlackOutDelay;
            SaveManager.SaveUnlockedEndings(ValueManager.GET_KING);
            DisplayEndingText(ending);
        }
        else if (playerStats.sideWithHacker)
        {
            string ending = endings[rachelEndingIndex];
            DisplayEndingPic(rachelEndingIndex);
            blackOutDelay = hackerBlackOutDelay;
            endingSongs.ChangePlaylist("rachel", true);
            SaveManager.SaveUnlockedEndings(ValueManager.GET_HACKER);
            DisplayEndingText(ending);
        }
        else 
        {
            if (playerStats.friendShipCounter > ValueManager.Get_friendTarget || playerStats.firedFriendEndingUnlocked)
            {
                string ending = endings[firedEndingFriendPlusIndex];
                DisplayEndingPic(firedEndingIndex);
                endingSongs.ChangePlaylist("fired", true);
                blackOutDelay =  firedFriendBlackOutDelay;
                SaveManager.SaveUnlockedEndings(ValueManager.Get_firedFriendEnding);
                DisplayEndingText(ending);
            }
            else
            {
                string ending = endings[firedEndingIndex];
                DisplayEndingPic(firedEndingIndex);
                endingSongs.ChangePlaylist("fired", true);
                blackOutDelay = firedBlackOutDelay;
                SaveManager.SaveUnlockedEndings(ValueManager.Get_firedEnding);
                DisplayEndingText(ending);
            }
            
        }
    }

    private IEnumerator FadeToBlack()
    {
        yield return new WaitForSeconds(blackOutDelay);
        animator.enabled = true;
        animator.Play("endingPicFade");

        // For Teo the playlist changes later in its own coroutine after TeoCreditsFadeMusicDelay;
        // other endings switch to the normal credits playlist immediately.
        if (playerStats.sideWithTeo)
        {
            StartCoroutine(TeoCreditsFade());

        }
        else
        {
            
            endingSongs.ChangePlaylist("normal credits", true);
        }
        
        
        // Credits start in the same frame the fade animation is told to play, without waiting for
        // it to finish.
        StopEndingAndDisplayCredits();
    }

    private IEnumerator TeoCreditsFade()
    {
        yield return new WaitForSeconds(TeoCreditsFadeMusicDelay);

        endingSongs.ChangePlaylist("teo credits", true);
    }

   
    private void StopEndingAndDisplayCredits()
    {
        ResetTextBox();
        endingTextUI.text = ExtractCreditText();
        endingTextUI.font = creditsFont;
        endingTextUI.color = Color.green;
        endingTextMovement.ChangeSpeed(creditsTextSpeed);
        endingTextMovement.ScrollText();
        StartCoroutine(DisplayFinalPic());
    }

    /// <summary>
    /// Stops the ending scroll and returns the text to its saved position and top-centre alignment
    /// before the credits are written in.
    /// </summary>
    private void ResetTextBox()
    {
        endingTextMovement.StopScroll();
        endingTextUI.text = " ";
        endingTextUI.rectTransform.position = textStartPosition;
        endingTextUI.alignment = TextAnchor.UpperCenter;
    }

    private void DisplayEndingText(string ending)
    {
        endingTextUI.text = ending;
        endingTextMovement.ScrollText();
        StartCoroutine(FadeToBlack());   
    }

    /// <summary>
    /// Hides the credits text and shows the logo after creditsDelay, then starts the countdown to
    /// the main menu.
    /// </summary>
    private IEnumerator DisplayFinalPic()
    {
        yield return new WaitForSeconds(creditsDelay);
        endingTextUI.enabled = false;
        endLogoPic.SetActive(true);
        StartCoroutine(QuitToMainMenu());
    }

    private IEnumerator QuitToMainMenu()
    {
        yield return new WaitForSeconds(finalEndLogoDelay); 
        
        // Loads by scene name, so a scene called "Main Menu" must be in the build.
        Application.LoadLevel("Main Menu");
    }

    private void DisplayEndingPic(int index)
    {
        GetComponent<SpriteRenderer>().sprite = endingPics[index];
    }

    /// <summary>
    /// Strips the first and last characters of any entry containing a double quote anywhere, so
    /// "\"Hello\"" becomes Hello; entries are changed in place in the list passed in, which is also
    /// returned.
    /// </summary>
    private List<string> RemoveSpeechMarks(List<string> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].IndexOf('"') != -1)
            {
                string newString = list[i].Remove(0, 1);
                newString = newString.Remove(newString.Length - 1);
                list[i] = newString;
            }
        }

        return list;
    }
}
