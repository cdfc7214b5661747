/*
 * Holds the state flags and currentDirection read by the character abilities, and handles pause
 * and resume. Pausing freezes the Rigidbody2D, shows the pause text and black layer, and pauses
 * the invincibility barrier; resuming reverses each step. InvisibleStart and InvisibleEnd forward
 * to InvisibleMode, and the start also resets CharacterCollision's wallTouchCount.
 */
using UnityEngine;
using System.Collections;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// NonSerialized keeps these flags out of the inspector, so they start from their defaults each
    /// run.
    /// </summary>
    [System.NonSerialized]public bool isDead;
    [System.NonSerialized] public bool isActive;
    [System.NonSerialized] public bool isPause;
    [System.NonSerialized] public bool isInvisible;
    [System.NonSerialized] public bool isHit;

    InvisibleMode   invisibleMode;
    Rigidbody2D     rb2d;

    [SerializeField] GameObject pauseText;
    [SerializeField] GameObject blackLayer;
    [SerializeField] PauseButton    pauseButton;

    [System.NonSerialized]public int currentDirection = 1;

    [SerializeField] InvisibleStar invincibleBarrier;

    private void Start()
    {
        rb2d        = GetComponent<Rigidbody2D>();
        invisibleMode = GetComponent<InvisibleMode>();
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // The game pauses by itself only when the app is backgrounded mid-game. Returning to the
        // app does nothing, so the player resumes by hand.
        if (!isActive) {
            return;
        }

        if (isDead) {
            return;
        }

        if (pauseStatus) {
            OnPause();
        } else {
        }
    }

    /// <summary>
    /// With keepPauseButton true, the pause button's visibility and isActive are left as they are.
    /// </summary>
    public void OnPause(bool keepPauseButton = false)
    {
        if(!isActive) {
            return;
        }

        isPause = true;
        rb2d.Pause(this.gameObject);
        rb2d.Sleep();
        pauseText.SetActive(true);
        blackLayer.SetActive(true);
        invincibleBarrier.Pause();

        if (!keepPauseButton) {
            pauseButton.gameObject.SetActive(true);
            pauseButton.isActive = true;
        }
    }

    /// <summary>
    /// Unlike OnPause, there is no isActive check here.
    /// </summary>
    public void OnResume(bool keepPauseButton = false)
    {
        isPause = false;
        rb2d.Resume(this.gameObject);
        rb2d.WakeUp();
        pauseText.SetActive(false);
        blackLayer.SetActive(false);
        invincibleBarrier.Resume();

        if (!keepPauseButton) {
            pauseButton.gameObject.SetActive(false);
            pauseButton.isActive = false;
        }
    } 
    private IEnumerator Resume()
    {
        yield return new WaitForSeconds(2);
        OnResume();
    }

    public void InvisibleStart()
    {
        // Requires a CharacterCollision on the same GameObject.
        this.GetComponent<CharacterCollision>().wallTouchCount = 0;
        invisibleMode.InvincibleStart();
    }

    public void InvisibleEnd()
    {
        invisibleMode.InvincibleEnd();
    }
}
