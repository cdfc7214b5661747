// Stand-in for the UniRx package: the Rx work is handed to System.Reactive; this file gives the
// UniRx names the scripts use, the trigger components that receive the engine's messages, and
// ReactiveProperty.
using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public struct Unit
    {
        public static readonly Unit Default = new Unit();
    }

    public static class ObservableExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) =>
            System.ObservableExtensions.Subscribe(source, onNext);
    }

    public static class Observable
    {
        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate) => Rx.Where(source, predicate);
        public static IObservable<R> Select<T, R>(this IObservable<T> source, Func<T, R> selector) => Rx.Select(source, selector);
        public static IObservable<IList<T>> Buffer<T>(this IObservable<T> source, int count, int skip) => Rx.Buffer(source, count, skip);

        public static IObservable<long> EveryUpdate() => Rx.Create<long>(observer =>
        {
            long frame = 0;
            Action onUpdate = () => observer.OnNext(frame++);
            Engine.onUpdate += onUpdate;
            return Disposable.Create(() => Engine.onUpdate -= onUpdate);
        });

        public static IReadOnlyReactiveProperty<T> ToReadOnlyReactiveProperty<T>(this IObservable<T> source)
        {
            var property = new ReactiveProperty<T>();
            property.hasValue = false;
            // The subscription to source is kept nowhere and this property has no Dispose, unlike
            // UniRx's read-only property, which ends that subscription when it is disposed.
            source.Subscribe(value => property.Value = value);
            return property;
        }
    }

    public static class DisposableExtensions
    {
        /// <summary>Disposed when the object is destroyed.</summary>
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            gameObject.disposables.Add(disposable);
            return disposable;
        }

        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable => disposable.AddTo(component.gameObject);
    }

    public interface IReadOnlyReactiveProperty<T> : IObservable<T>
    {
        T Value { get; }
    }

    /// <summary>Tells its subscribers the current value at once, then each change.</summary>
    public class ReactiveProperty<T> : IReadOnlyReactiveProperty<T>
    {
        /// <summary>
        /// There is no Dispose or SetValueAndForceNotify here, unlike UniRx's ReactiveProperty,
        /// which has both.
        /// </summary>
        readonly Subject<T> changes = new Subject<T>();
        T value;
        internal bool hasValue = true;

        public ReactiveProperty() { }
        public ReactiveProperty(T initialValue) { value = initialValue; }

        public T Value
        {
            get => value;
            set
            {
                if (hasValue && EqualityComparer<T>.Default.Equals(this.value, value)) return;
                this.value = value;
                hasValue = true;
                changes.OnNext(value);
            }
        }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (hasValue) observer.OnNext(value);
            return changes.Subscribe(observer);
        }
    }

    public static class UnityUIComponentExtensions
    {
        public static IObservable<Unit> OnClickAsObservable(this UnityEngine.UI.Button button) => Rx.Create<Unit>(observer =>
        {
            Action onClick = () => observer.OnNext(Unit.Default);
            button.onClick.AddListener(onClick);
            return Disposable.Create(() => button.onClick.RemoveListener(onClick));
        });
    }
}

namespace UniRx.Async
{
    /// <summary>Named only so that the namespace exists.</summary>
    internal static class Namespace { }
}

namespace UniRx.Operators
{
    /// <summary>Named only so that the namespace exists.</summary>
    internal static class Namespace { }
}

namespace UniRx.Triggers
{
    using UnityEngine.EventSystems;

    /// <summary>Receives the engine's messages for its object and passes them on; completes when
    /// the object is destroyed.</summary>
    public class ObservableMessageTrigger : MonoBehaviour
    {
        internal readonly Subject<Unit> update = new Subject<Unit>(), lateUpdate = new Subject<Unit>(), enable = new Subject<Unit>(), disable = new Subject<Unit>();
        internal readonly Subject<Collider2D> triggerEnter = new Subject<Collider2D>(), triggerStay = new Subject<Collider2D>(), triggerExit = new Subject<Collider2D>();
        internal readonly Subject<Collision2D> collisionEnter = new Subject<Collision2D>(), collisionStay = new Subject<Collision2D>(), collisionExit = new Subject<Collision2D>();

        void Update() => update.OnNext(Unit.Default);
        void LateUpdate() => lateUpdate.OnNext(Unit.Default);
        void OnEnable() => enable.OnNext(Unit.Default);
        void OnDisable() => disable.OnNext(Unit.Default);
        void OnTriggerEnter2D(Collider2D other) => triggerEnter.OnNext(other);
        void OnTriggerStay2D(Collider2D other) => triggerStay.OnNext(other);
        void OnTriggerExit2D(Collider2D other) => triggerExit.OnNext(other);
        void OnCollisionEnter2D(Collision2D other) => collisionEnter.OnNext(other);
        void OnCollisionStay2D(Collision2D other) => collisionStay.OnNext(other);
        void OnCollisionExit2D(Collision2D other) => collisionExit.OnNext(other);

        void OnDestroy()
        {
            foreach (var s in new[] { update, lateUpdate, enable, disable }) s.OnCompleted();
            foreach (var s in new[] { triggerEnter, triggerStay, triggerExit }) s.OnCompleted();
            foreach (var s in new[] { collisionEnter, collisionStay, collisionExit }) s.OnCompleted();
        }
    }

    public static class ObservableTriggerExtensions
    {
        /// <summary>
        /// One shared component serves every message stream here, whereas UniRx adds a separate
        /// trigger component for each kind of message.
        /// </summary>
        static ObservableMessageTrigger Trigger(Component c) =>
            c.GetComponent<ObservableMessageTrigger>() ?? c.gameObject.AddComponent<ObservableMessageTrigger>();

        public static IObservable<Unit> UpdateAsObservable(this Component c) => Trigger(c).update;
        public static IObservable<Unit> LateUpdateAsObservable(this Component c) => Trigger(c).lateUpdate;
        public static IObservable<Unit> OnEnableAsObservable(this Component c) => Trigger(c).enable;
        public static IObservable<Unit> OnDisableAsObservable(this Component c) => Trigger(c).disable;
        public static IObservable<Collider2D> OnTriggerEnter2DAsObservable(this Component c) => Trigger(c).triggerEnter;
        public static IObservable<Collider2D> OnTriggerStay2DAsObservable(this Component c) => Trigger(c).triggerStay;
        public static IObservable<Collider2D> OnTriggerExit2DAsObservable(this Component c) => Trigger(c).triggerExit;
        public static IObservable<Collision2D> OnCollisionEnter2DAsObservable(this Component c) => Trigger(c).collisionEnter;
        public static IObservable<Collision2D> OnCollisionStay2DAsObservable(this Component c) => Trigger(c).collisionStay;
        public static IObservable<Collision2D> OnCollisionExit2DAsObservable(this Component c) => Trigger(c).collisionExit;
    }

    /// <summary>Receives the event system's pointer events for its object.</summary>
    public class ObservableEventTrigger : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler, IDragHandler
    {
        /// <summary>
        /// These subjects are not completed when the object is destroyed, unlike UniRx's
        /// ObservableEventTrigger, which completes them in OnDestroy.
        /// </summary>
        readonly Subject<PointerEventData> down = new Subject<PointerEventData>(), up = new Subject<PointerEventData>(),
            click = new Subject<PointerEventData>(), drag = new Subject<PointerEventData>();

        public void OnPointerDown(PointerEventData e) => down.OnNext(e);
        public void OnPointerUp(PointerEventData e) => up.OnNext(e);
        public void OnPointerClick(PointerEventData e) => click.OnNext(e);
        public void OnDrag(PointerEventData e) => drag.OnNext(e);

        public IObservable<PointerEventData> OnPointerDownAsObservable() => down;
        public IObservable<PointerEventData> OnPointerUpAsObservable() => up;
        public IObservable<PointerEventData> OnPointerClickAsObservable() => click;
        public IObservable<PointerEventData> OnDragAsObservable() => drag;
    }
}
