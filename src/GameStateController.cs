/*
 * Scene state machine. A ReactiveProperty holds the current stage state, and each value it emits,
 * including the initial Title, swaps the StateBase component on this GameObject for the one
 * matching that state. Two seconds after Start the state moves to Main.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UniRx;
using UniRx.Triggers;

/// <summary>
/// シーン全体のステート管理
/// </summary>
public class GameStateController : MonoBehaviour
{
    public enum StageStateType
    {
        Title,
        Main,
        GameOver,
    }

    public ReactiveProperty<StageStateType> CurrentStageState { get; private set; }

    // Start is called before the first frame update
    void Start()
    {
        //ステート管理のUniRxを使った設定
        CurrentStageState = new ReactiveProperty<StageStateType>(StageStateType.Title);

        //ステート更新通知を受け取った際、ステートの切り替え設定
        CurrentStageState.Subscribe(stateType => ChangeState(stateType));

        //2秒後にメイン画面へ遷移
        DOVirtual.DelayedCall(2f, () =>
        {
            // Setting Value emits only when it differs from the current value, so this runs
            // ChangeState once for Main.
            CurrentStageState.Value = StageStateType.Main;
        });
    }

    //ステートの切り替え処理
    void ChangeState(StageStateType stateType)
    {
        //前のステートのコンポーネントを破棄する
        gameObject.RemoveComponent<StateBase>();

        //ステートマネージャに適切なステートを追加する
        switch (stateType)
        {
            // The Title component is added during Start, because the subscription fires at once
            // with the initial value.
            case StageStateType.Title:
                gameObject.AddComponent<GameState_Title>();
                break;
            case StageStateType.Main:
                gameObject.AddComponent<GameState_Main>();
                break;
            case StageStateType.GameOver:
                gameObject.AddComponent<GameState_GameOver>();
                break;
        }
    }
}
