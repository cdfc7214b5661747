/*
 * Shows score-related numbers on a UI Text. For the current score, Start writes the value at once
 * and plays a new-record or normal sound depending on the saved best. For the other types,
 * CountUpStart tweens the number up to a saved total over one second, and GetMaxPoint picks that
 * target for each type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TextCountUp : MonoBehaviour
{
    // カウントアップ対象
    public enum CountType
    {
        CurrentScore,
        BestScore,
        Items,
        PlayCount
    }

    // カウント対象のTextコンポーネント
    Text text;

    // カウントアップする間隔
    [SerializeField] float countTime = 0.05f;

    /// <summary>
    /// countType decides what GetMaxPoint returns and whether Start or CountUpStart fills the text.
    /// </summary>
    [SerializeField] CountType countType;

    // カウントアップスタート
    [SerializeField] ScoreLabel scoreLabel;

    // 現在の数値
    int CurrentCount { get; set; }

    // ルーチン保持変数
    protected Coroutine currentPlayCoroutine;

    // 更新 < ALL >
    [SerializeField] GameObject newRecordText;

    [SerializeField] AudioSource newRecordAudio;

    [SerializeField] AudioSource normalAudio;

    void Start()
    {
        text = GetComponent<Text>();

        if(countType == CountType.CurrentScore)
        {
            // テキストに代入
            text.text = scoreLabel.currentScore.ToString();
            
            // セーブデータを超えていれば
            if (SaveManagement.SaveManager.bestScore <= scoreLabel.currentScore)
            {
                // This branch runs when the score equals or beats the saved best, so a score of
                // 100 against a saved best of 100 counts as a new record.
                newRecordText.SetActive(true);

                newRecordAudio.Play();
            }
            else
            {
                normalAudio.Play();
            }
        }
    }

    /// <summary>
    /// カウントアップを開始する
    /// </summary>
    public void CountUpStart()
    {
        // ゲームオーバー 現在のスコア 以外の場合はカウントアップ
        if(countType != CountType.CurrentScore)
        {
            // The current score is already written in Start, so only the other types animate.
            PlayCountUpTweenAnimation();
        }
    }

    // カウントアップルーチン
    IEnumerator CountUpCoroutine()
    {
        // Starting at -1 makes the first shown value 0. Each value is displayed, then waited on,
        // then checked, so a maximum of 3 shows 0, 1, 2 and 3 and then stops.
        int count = -1;

        while(true)
        {
            count++;
            text.text = count.ToString();

            yield return new WaitForSeconds(countTime);

            if(count >= GetMaxPoint())
            {
                yield break;
            }
        }
    }

    // 静的変数に入れてあるカウントの最大数を渡す
    int GetMaxPoint()
    {
        switch (countType)
        {
            // 現在のスコア
            case CountType.CurrentScore:
                return scoreLabel.currentScore;

            // ベストスコア
            case CountType.BestScore:
                return SaveManagement.SaveManager.bestScore;

            // 取得個数
            case CountType.Items:
                return SaveManagement.SaveManager.getItemCount;

            // プレイ回数
            case CountType.PlayCount:
                return SaveManagement.SaveManager.gamePlayCount;
        }

        // This is reached only for a value outside the enum.
        return 0;
    }

    /// <summary>
    /// カウントアップ アニメーションを再生する
    /// </summary>
    void PlayCountUpTweenAnimation()
    {
        // The tween moves the int property from its current value, 0 on first use, to the target
        // in 1 second; OutCubic makes the count slow down near the end.
        DOTween.To(() => CurrentCount, count => CurrentCount = count, GetMaxPoint(), 1).SetEase(Ease.OutCubic)
            .OnUpdate(() =>
            {
                // テキストが存在していれば表示を更新
                if (text)
                {
                    // The text check skips writing once the Text is missing or destroyed.
                    text.text = CurrentCount.ToString();
                }
            });
    }
}
