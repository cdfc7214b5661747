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
