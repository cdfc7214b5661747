/*
 * Spins a roulette transform about Z and picks a colour from where it stops. Awake sets isStart.
 * Each frame while isStart is set and isStop is not, the speed rises by 10 up to 1080 degrees per
 * second and the angle advances by speed times deltaTime. Stop hands the rest of the motion to an
 * OutQuad DOTween rotation, whose completion calls ShowResult to map the angle to one of six
 * 60-degree sectors and log its colour.
 */
using System.Collections.Generic;
using UnityEngine;
using UniRx;
using UniRx.Triggers;
using DG.Tweening;

public class RouletteManager : MonoBehaviour
{
    // 回転ルーレットのオブジェクト
    [SerializeField]
    private Transform roulette;

    // 現在の回転速度
    private float nowSpeed;

    // 最大回転速度
    private const float MAX_SPEED = 1080f;

    // 開始フラグ
    private bool isStart;

    // 停止フラグ
    private bool isStop;

    // 抽選結果の色一覧
    private readonly List<string> RESULT_COLOR = new List<string>()
            { "ピンク", "黄色", "紫", "緑", "水色", "赤"};

    // 抽選結果の座標角度
    private float resultRotate = -30.0f;

    // 移動角度
    private float moveAngle;

    // 停止にかける時間
    private float stopTime;

    private void Awake()
    {
        RotateStart();
    }

    private void Start()
    {
        // 開始フラグが立っている間はルーレットを回す
        this.UpdateAsObservable()
            .Where(_ => isStart)
            .Where(_ => !isStop)
            .Subscribe(_ => {
                // Steps of 10 reach exactly 1080 after 108 frames, and the speed stays there.
                if (nowSpeed < MAX_SPEED)
                {
                    nowSpeed += 10;
                }
                else
                {

                }
                // ZのEuler値をnowSpeedずつ増やしていく
                roulette.localEulerAngles = new Vector3(0, 0, roulette.localEulerAngles.z + nowSpeed * Time.deltaTime);
            });
    }

    // 回転する
    public void RotateStart()
    {
        isStart = true;
    }

    // 結果を表示する
    public void ShowResult()
    {
        // Clearing both flags stops spinning until RotateStart sets isStart again.
        isStart = false;
        isStop = false;
        // Dividing by 60 and flooring gives an index from 0 to 5 for angles in [0, 360); for
        // example, 30 gives index 0.
        var result = RESULT_COLOR[Mathf.FloorToInt(roulette.localEulerAngles.z / 60)];
        Debug.Log(result);
    }

    // 停止する
    public void Stop()
    {
        // 360以下に変換する
        var nowAngle = Mathf.FloorToInt(roulette.localEulerAngles.z) % 360;

        // 合計720度移動させて徐々に減速する
        moveAngle = 360 - resultRotate - nowAngle + 720;
        // For z = 100 the move is 390 − 100 + 720 = 1010 degrees, ending at 1110, which is 30
        // within one turn. The time is 1010 / 1080 × 2 ≈ 1.87 s.
        stopTime = (moveAngle) / MAX_SPEED * 2;
        // isStop halts the per-frame rotation so only the tween drives the angle. FastBeyond360
        // lets it turn more than one full circle.
        isStop = true;
        roulette.DOLocalRotate(new Vector3(0, 0, roulette.localEulerAngles.z + moveAngle), stopTime, RotateMode.FastBeyond360).SetEase(Ease.OutQuad)
            .OnComplete(() => { ShowResult(); });
    }
}
