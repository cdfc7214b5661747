using UnityEngine;

/// <summary>
/// Title stage state: logs when entered, once per frame while active, and when left.
/// </summary>
public class GameState_Title : StateBase
{
    protected override void OnEnter()
    {
        Debug.Log("タイトル入場！");
    }

    protected override void OnUpdate()
    {
        Debug.Log("タイトル更新！");
    }

    protected override void OnExit()
    {
        Debug.Log("タイトル退場！");
    }
}
