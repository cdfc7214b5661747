/*
 * Base for 2D physics scripts. Start subscribes to trigger and collision enter, stay and exit
 * events, forwards each one to a virtual method for subclasses, and then calls Initialize. A
 * private isActive flag controls the forwarding: it is set true on enable and false on disable, so
 * a disabled component drops these events.
 */
using UnityEngine;
using UniRx.Triggers;
using UniRx;

public class RxColliderBase : MonoBehaviour
{
    /// <summary>
    /// The flag is private, so only enable and disable change it, and subclasses cannot switch
    /// forwarding off directly.
    /// </summary>
    private bool isActive = true;

    void Start()
    {
        // AddTo ties each subscription to the GameObject, so it is disposed when that object is
        // destroyed.
        this.OnTriggerEnter2DAsObservable()
            .Where((collider) => isActive)
            .Subscribe((collider) =>
        {
            OnCustomTriggerEnter2D(collider);
        })
            .AddTo(this.gameObject);

        this.OnTriggerStay2DAsObservable()
            .Where((collider) => isActive)
            .Subscribe((collider) =>
        {
            OnCustomTriggerStay2D(collider);
        })
            .AddTo(this.gameObject);

        this.OnTriggerExit2DAsObservable()
            .Where((collider) => isActive)
            .Subscribe((collider) =>
        {
            OnCustomTriggerExit2D(collider);
        })
            .AddTo(this.gameObject);

        this.OnCollisionEnter2DAsObservable()
            .Where((collision) => isActive)
            .Subscribe((collision) =>
        {
            OnCustomCollisionEnter2D(collision);
        })
            .AddTo(this.gameObject);


        this.OnCollisionStay2DAsObservable()
            .Where((collision) => isActive)
            .Subscribe((collision) =>
        {
            OnCustomCollisionStay2D(collision);
        })
            .AddTo(this.gameObject);


        this.OnCollisionExit2DAsObservable()
            .Where((collision) => isActive)
            .Subscribe((collision) =>
        {
            OnCustomCollisionExit2D(collision);
        })
            .AddTo(this.gameObject);


        // These streams are subscribed in Start and so miss the first enable, which is why
        // isActive starts as true.
        this.OnEnableAsObservable()
            .Subscribe(_ =>
            {
                isActive = true;
            }).AddTo(this.gameObject);


        this.OnDisableAsObservable()
            .Subscribe(_ =>
            {
                isActive = false;
            }).AddTo(this.gameObject);

        // Subclasses put their setup in Initialize, which runs once, after all the subscriptions
        // are made.
        Initialize();
    }
    // プレイヤーなどのメソッドで記述する
    protected virtual void Initialize() { }
    protected virtual void OnCustomTriggerEnter2D(Collider2D collider) { }
    protected virtual void OnCustomTriggerStay2D(Collider2D collider) { }
    protected virtual void OnCustomTriggerExit2D(Collider2D collider) { }
    protected virtual void OnCustomCollisionEnter2D(Collision2D collision) { }
    protected virtual void OnCustomCollisionStay2D(Collision2D collision) { }
    protected virtual void OnCustomCollisionExit2D(Collision2D collision) { }
}
