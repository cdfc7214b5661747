/*
 * Runs a colour roulette on a SpriteRenderer. RouletteStart launches a coroutine that recolours
 * the sprite at random every CurrentRotateSpeed seconds, and ReelStopAnimation tweens that
 * interval up until the reel halts. FinishAnimation then records the landed colour index in
 * SaveManager and restores the UI. A state field blocks a second stop while one is running or
 * done.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using SaveManagement;

public class RouletteReelImage : MonoBehaviour
{
    private SpriteRenderer spriteRenderer;

    /// <summary>
    /// Kept so a restart stops the old reel coroutine rather than running two at once.
    /// </summary>
    private Coroutine currentPlayReelRotateAnim;

    private Tween currentStopTweenAnim;

    private enum RouletteState
    {
        //ルーレットがスタートした直後
        Start,
        //ルーレットが止められる状態になった時
        Stoppable,
        //ルーレットがストップアニメーション中になった時
        Stopping,
        //ルーレットが止まりきった時
        Finished

    }
    /// <summary>
    /// RouletteStart resets this to Start, ReelStopAnimation moves it to Stopping and
    /// FinishAnimation moves it to Finished.
    /// </summary>
    private RouletteState currentRouletteState;

    [SerializeField] private RouletteStartButton rouletteStartButton;

    [SerializeField] private BackToMainButton backButton;

    [SerializeField] private List<Color> rouletteSpriteList = new List<Color>();

    private int currentSpriteIndex;

    //リールの回転速度
    [SerializeField] private float StartVelocity = 0.01f;
    /// <summary>
    /// Seconds between colour changes; it starts at StartVelocity and the stop tween raises it.
    /// </summary>
    private float CurrentRotateSpeed { get; set; }

    [SerializeField] private CharacterGetText characterGetText;

    [SerializeField] private GameObject fireImage;

    [SerializeField] private GameObject consumeValueText;

    [SerializeField] private GameObject stopText;
    [SerializeField] private Text attentionText;

    private void Start()
    {
        spriteRenderer = GetComponent<SpriteRenderer>();
    }
    public void RouletteStart()
    {
        currentRouletteState = RouletteState.Start;
        CurrentRotateSpeed = StartVelocity;
        ReelRotateStart();
    }
    //リールの絵柄を切り替える(Coroutine内で使用)
    private void ChangeRouletteSprite(int index = -1)
    {
        // The reel coroutine passes -1, so a random index into the colour list is picked here.
        if (index < 0 || rouletteSpriteList.Count > index)
        {
            index = Random.Range(0, rouletteSpriteList.Count);
        }
        spriteRenderer.color = rouletteSpriteList[index];
        currentSpriteIndex = index;
    }
    //リールを回すCoroutine
    private IEnumerator ReelRotateCoroutine()
    {
        while (true)
        {
            //次の瞬間まで止める
            yield return new WaitForSeconds(CurrentRotateSpeed);
            //色を変える
            ChangeRouletteSprite(-1);
        }
    }

    private void ReelRotateStart()
    {
        //Coroutineの停止
        if (currentPlayReelRotateAnim != null)
        {
            StopCoroutine(currentPlayReelRotateAnim);
        }
        currentPlayReelRotateAnim = StartCoroutine(ReelRotateCoroutine());
    }

    //ストップアニメーションを再生
    public void ReelStopAnimation()
    {
        if (currentRouletteState == RouletteState.Stopping || currentRouletteState == RouletteState.Finished)
        {
            return;
        }
        currentRouletteState = RouletteState.Stopping;

        if (currentStopTweenAnim != null)
        {
            currentStopTweenAnim.Kill();
        }

        // Tweens the interval from its current value to 1.5 s over 6 s with OutSine easing, so
        // changes slow quickly and then level off; from 0.01 s the reel ends up changing about
        // every 1.5 s.
        currentStopTweenAnim =
            DOTween.To(() => CurrentRotateSpeed, speed => { CurrentRotateSpeed = speed; }, 1.5f, 6f)
            .SetEase(Ease.OutSine)
            .OnComplete(() =>
            {
                StopCoroutine(currentPlayReelRotateAnim);
                FinishAnimation();
            });
    }

    private void FinishAnimation()
    {
        currentRouletteState = RouletteState.Finished;

        // currentSpriteIndex holds the last colour shown, so the colour on screen when the reel
        // halted is the one counted.
        SaveManager.characterGetList[currentSpriteIndex]++;

        Debug.Log("Getしたきゃら : " + currentSpriteIndex);

        characterGetText.PlayFadeTweenAnimation();

        SaveManager.Save();
        SaveManager.Load();

        // Blinks the sprite five times over about a second, then re-enables the back and start
        // buttons and the related texts.
        spriteRenderer.DOFade(0, 0.1f).SetEase(Ease.Linear).SetLoops(count: 10, loopType: LoopType.Yoyo).OnComplete(() =>
        {
            backButton.isActive = true;
            fireImage.SetActive(true);
            attentionText.text = "タップでキャラゲット！";
            consumeValueText.SetActive(true);
            stopText.SetActive(false);
            rouletteStartButton.gameObject.SetActive(true);
            rouletteStartButton.isActive = true;
            attentionText.gameObject.SetActive(true);
        });
    }
}
