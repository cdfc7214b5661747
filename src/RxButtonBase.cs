/*
 * Base for pointer-driven buttons. Start adds an ObservableEventTrigger, forwards down, drag, up
 * and click events to virtual methods that subclasses override, and then calls OnStart. While a
 * pointer is held it also calls OnPointerStay every frame. All forwarding depends on the public
 * isActive flag, which other scripts switch off to disable a button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;
using UnityEngine.UI;
using UniRx.Triggers;
using UniRx;

public class RxButtonBase : MonoBehaviour
{
    protected bool isTouch = false;
    public bool isActive = true;

    void Start()
    {
        var events = this.gameObject.AddComponent<ObservableEventTrigger>();

        events
            .OnPointerDownAsObservable()
            .Where((_) => isActive)
            .Subscribe((PointerEventData pointerEventData) =>
        {
            OnPointerDown(pointerEventData);
            // isTouch is set after OnPointerDown returns, so the first OnPointerStay comes on a
            // later Update.
            isTouch = true;
        })
            .AddTo(this.gameObject);

        events
            .OnDragAsObservable()
            .Where((_) => isActive)
            .Subscribe((PointerEventData pointerEventData) =>
        {
            OnPointerDrag(pointerEventData);
        })
            .AddTo(this.gameObject);

        events
            .OnPointerUpAsObservable()
            .Where((_) => isActive)
            .Subscribe((PointerEventData pointerEventData) =>
        {
            // isTouch is cleared before OnPointerUp runs, which ends the per-frame stay calls.
            isTouch = false;
            OnPointerUp(pointerEventData);
        })
            .AddTo(this.gameObject);

        events
            .OnPointerClickAsObservable()
            .Where((_) => isActive)
            .Subscribe((PointerEventData pointerEventData) =>
        {
            OnPointerClick(pointerEventData);
        })
            .AddTo(this.gameObject);

        this.UpdateAsObservable()
            .Where((_) => isActive)
            .Where((_) => isTouch)
            .Subscribe((_) =>
        {
            OnPointerStay();
        });

        // OnStart runs last, so subclasses can rely on all the subscriptions being in place.
        OnStart();
    }

    // プレイヤーなどのメソッドで記述する
    protected virtual void OnStart() { }
    protected virtual void OnPointerDown(PointerEventData pointerEventData) { }
    protected virtual void OnPointerStay() { }
    protected virtual void OnPointerUp(PointerEventData pointerEventData) { }
    protected virtual void OnPointerDrag(PointerEventData pointerEventData) { }
    protected virtual void OnPointerClick(PointerEventData pointerEventData) { }
}
