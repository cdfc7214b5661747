/*
 * Star pickup that falls at a fixed speed and makes the player invincible on touch. Each frame the
 * Update stream overwrites the Rigidbody2D velocity with currentFallenSpeed, so Appear, Disappear,
 * Pause and Resume steer movement only through that field. Touching a Bottom- or Player-tagged
 * object sends it back to its start position and stops it.
 */
using UnityEngine;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;

/// <summary>
/// 無敵状態にする星オブジェクト
/// </summary>
public class InvisibleStar : MonoBehaviour
{
    Rigidbody2D rb2d;
    [SerializeField] private PlayerController player;
    Vector3 initializePosition;

    [SerializeField] private float initializeFallenSpeed = -1.5f;
    bool isActive;

    [SerializeField] AudioSource star;
    private float currentFallenSpeed;
    [SerializeField] private AudioSource audioSource;

    // Start is called before the first frame update
    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();

        // Recorded once here; Disappear always returns the star to this point.
        initializePosition = transform.position;

        SetUpdate();
        SetCollisions();
        PlayRotateTweenAnimation();
    }

    void SetUpdate()
    {
        this.UpdateAsObservable().Subscribe(_ =>
        {
            // Horizontal velocity is always zero, and a speed of 0 keeps the star in place.
            rb2d.velocity = new Vector2(0, currentFallenSpeed);
        });
    }

    void SetCollisions()
    {
        this.OnTriggerEnter2DAsObservable().Where(col => col.gameObject.tag == "Bottom").Subscribe(col =>
        {
            Disappear();
        });

        this.OnTriggerEnter2DAsObservable().Where(col => col.gameObject.tag == "Player").Subscribe(col =>
        {
            star.Play();
            // The sound and invincibility fire before Disappear resets the star.
            player.InvisibleStart();
            Disappear();
        });
    }

    public void Appear()
    {
        audioSource.Play();
        // Negative by default, so the star moves down at 1.5 units per second.
        currentFallenSpeed = initializeFallenSpeed;
        isActive = true;
    }

    public void Disappear()
    {
        currentFallenSpeed = 0f;
        transform.SetPosition(initializePosition);
        audioSource.Stop();
        isActive = false;
    }

    public void PlayRotateTweenAnimation()
    {
        transform.DORotate(new Vector3(0f, 180f, 0f), 1f).SetRelative().SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
    }

    /// <summary>
    /// ゲームオブジェクトの一時停止処理
    /// </summary>
    public void Pause()
    {
        // isActive is left unchanged so Resume knows whether the star was falling.
        currentFallenSpeed = 0f;
    }

    /// <summary>
    /// ゲームオブジェクトの再開処理
    /// </summary>
    public void Resume()
    {
        if (isActive)
        {
            currentFallenSpeed = initializeFallenSpeed;
        }
    }
}
