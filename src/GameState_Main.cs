using UnityEngine;

/// <summary>
/// Main stage state: logs when entered, once per frame while active, and when left.
/// </summary>
public class GameState_Main : StateBase
{
    protected override void OnEnter()
    {
        Debug.Log("メイン入場！");
    }

    protected override void OnUpdate()
    {
        Debug.Log("メイン更新！");
    }

    protected override void OnExit()
    {
        Debug.Log("メイン退場！");
    }
}
