using System.Collections.Generic;
using UnityEngine;

public static class ComponentExtensions
{
    /// <summary>
    /// コンポーネントを取り除く
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    public static void RemoveComponent<T>(this Component self) where T : Component
    {
        // If T is absent, GetComponent returns null and Destroy receives null. Destroy takes
        // effect at the end of the frame.
        GameObject.Destroy(self.GetComponent<T>());
    }

    /// <summary>
    /// 特定のコンポーネントを取り除く
    /// </summary>
    /// <param name="self"></param>
    /// <param name="component"></param>
    public static void RemoveComponent(this Component self, Component component)
    {
        GameObject.Destroy(component);
    }
}

public static class GameObjetExtensions
{
    /// <summary>
    /// コンポーネントを取り除く
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    public static void RemoveComponent<T>(this GameObject self) where T : Component
    {
        GameObject.Destroy(self.GetComponent<T>());
    }

    /// <summary>
    /// GameObjectを取り除く
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="self"></param>
    public static void RemoveComponent<T>(this GameObject self, GameObject component)
    {
        GameObject.Destroy(component);
    }

    /// <summary>
    /// 自身を破棄する
    /// </summary>
    /// <param name="gameObject"></param>
    public static void RemoveSelf(this GameObject gameObject)
    {
        GameObject.Destroy(gameObject);
    }
}

public static class TransformExtensions
{
    public static void SetPosition(this Transform self, Vector3 position)
    {
        self.position = position;
    }

    /// <summary>
    /// X と Y のスケールを変える（Z はそのまま）
    /// </summary>
    public static void SetScale(this Transform self, Vector2 scale)
    {
        self.localScale = new Vector3(scale.x, scale.y, self.localScale.z);
    }

    public static void SetScale(this Transform self, float x, float y)
    {
        self.SetScale(new Vector2(x, y));
    }

    public static void SetScaleY(this Transform self, float y)
    {
        self.SetScale(self.localScale.x, y);
    }
}

public static class Rigidbody2DExtensions
{
    /// <summary>
    /// 一時停止中の速度をオブジェクトごとに預かる
    /// </summary>
    private static readonly Dictionary<GameObject, (Vector2 velocity, float angularVelocity)> pausedBodies =
        new Dictionary<GameObject, (Vector2 velocity, float angularVelocity)>();

    public static void Pause(this Rigidbody2D self, GameObject key)
    {
        pausedBodies[key] = (self.velocity, self.angularVelocity);
        self.velocity = Vector2.zero;
        self.angularVelocity = 0;
    }

    /// <summary>
    /// Gives back the velocities kept by Pause; a body that was not paused is left as it is.
    /// </summary>
    public static void Resume(this Rigidbody2D self, GameObject key)
    {
        if (!pausedBodies.TryGetValue(key, out var kept)) {
            return;
        }
        pausedBodies.Remove(key);
        self.velocity = kept.velocity;
        self.angularVelocity = kept.angularVelocity;
    }
}
