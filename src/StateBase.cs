/*
 * Base for states added as components. Start runs OnEnter and then subscribes OnUpdate to every
 * frame. OnDestroy disposes that subscription before calling OnExit, so OnUpdate does not run
 * after exit begins.
 */
using System;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using UniRx.Async;
using DG.Tweening;

/// <summary>
/// ステートの基盤となるクラス
/// ステートマネージャにこのスクリプトが必要なステートをAddComponentして生成
/// 各ステートを動的に追加、破棄する事でステート管理を行う
/// </summary>

public abstract class StateBase : MonoBehaviour
{
    protected IDisposable currentStream;

    private void Start()
    {
        OnEnter();//入場処理

        //各アニメーションごとの更新処理
        currentStream = this.UpdateAsObservable().Subscribe(_ => OnUpdate());
    }

    //ステートが変わった時(gameobjectが破棄された時)の処理
    private void OnDestroy()
    {
        currentStream.Dispose();
        OnExit();//退場処理
    }

    //ステートの切り替え時、入場処理
    protected abstract void OnEnter();
    //ステートの切り替え時、更新処理
    protected abstract void OnUpdate();
    //ステートの切り替え時、退場処理
    protected abstract void OnExit();
}
