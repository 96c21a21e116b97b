/*
 * A level-clear result window. It pops in from half scale, then counts the earned gold up from
 * zero one unit at a time. Next it counts the max combo, adding one bonus gold for every third
 * combo, and writes the total back to formula.gold. Finally it shows a waitTime-second exit
 * countdown before setting isDone and deactivating. The exit button zeroes every delay so the
 * counting finishes at once, then closes the window 2 s after it ends.
 */
using UnityEngine;
using System.Collections;

public class UIWindow_LevelClearResult : UIWindow_LevelResult
{
    public UIButton exitButton = null;                          /// 나가기 버튼
    public UILabel messageLabel = null;

    public UILabel goldCountLabel = null;                       /// 이번 스테이지에서 획득한 골드수
    public UILabel soulStoneCountLabel = null;                  /// 이번 스테이지에서 획득한 보석수
    public UILabel maxComboCountLabel = null;

    public UINoticeText totalGoldNoticeText = null;             /// 현재까지 가지고 있는 총골드수
    public UINoticeText totalSoulStoneCountNoticeText = null;    /// 현재까지 가지고 있는 총보석수

    public PlaySoundOneShot goldSound;
    public PlaySoundOneShot beadSound;

    private bool m_isDoneTakeSequence = false;
    private bool m_isSkipSequence = false;

    public float waitTime = 10;

    /// <summary>
    /// Per-step delays; zero means no yield at all. Coroutine_SkipExit zeroes them while the
    /// counting runs, and the loops re-read them every step.
    /// </summary>
    private float m_fTakeGoldDelay = 0.01f;
    private float m_fMaxComboDelay = 0.06f;
    private float m_fStepDelay = 0.5f;

    public int takeGold { get; private set; }
    public int takeSoulStone { get; private set; }
    public int maxComboCount { get; private set; }
    public int totalGold { get; private set; }
    public int totalSoulStone { get; private set; }

    /// <summary>
    /// Deactivating from either exit coroutine stops all the others, including the countdown.
    /// </summary>
    private void OnDisable()
    {
        this.StopAllCoroutines();
    }

    private void Start()
    {
        isDone = false;
        StartCoroutine(Coroutine_Result());
    }

    private IEnumerator Coroutine_Result()
    {
        messageLabel.gameObject.SetActive(false);

        takeGold = 0;
        takeSoulStone = 0;
        maxComboCount = 0;
        totalGold = 0;
        totalSoulStone = 0;

        goldCountLabel.text = takeGold.ToString();
        soulStoneCountLabel.text = takeSoulStone.ToString();
        maxComboCountLabel.text = maxComboCount.ToString();
        totalSoulStoneCountNoticeText.text = totalSoulStone.ToString();
        totalGoldNoticeText.text = totalGold.ToString();

        this.gameObject.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        iTween.ScaleTo(this.gameObject, new Vector3(1.0f, 1.0f, 1.0f), 0.2f);

        yield return new WaitForSeconds(1.0f);

        goldSound.Play();
        // takeGold and totalGold both start at 0, so after this loop both equal formula.gold.
        while (takeGold != AvatarManager.instance.avatarPlayer.formula.gold)
        {
            takeGold++;
            ++totalGold;
            goldCountLabel.text = takeGold.ToString();
            totalGoldNoticeText.text = totalGold.ToString();

            if (m_fTakeGoldDelay != 0)
                yield return new WaitForSeconds(m_fTakeGoldDelay);
        }

        yield return new WaitForSeconds(m_fStepDelay);

        int iCount = 0;
        while (maxComboCount != AvatarManager.instance.avatarPlayer.formula.maxKillCount)
        {
            maxComboCount++;
            iCount++;

            maxComboCountLabel.text = maxComboCount.ToString();

            // Every third combo adds one gold. For example, a maxKillCount of 10 gives 3 bonus
            // gold, so totalGold ends at gold + 3.
            if (3 <= iCount)
            {
                iCount = 0;
                ++totalGold;
                totalGoldNoticeText.text = totalGold.ToString();
                goldSound.Play();
            }

            if (m_fMaxComboDelay != 0)
                yield return new WaitForSeconds(m_fMaxComboDelay);
        }

        // The bonus gold is saved back into the player's formula.
        AvatarManager.instance.avatarPlayer.formula.gold = totalGold;

        m_isDoneTakeSequence = true;

        // Starts even after a skip. Whichever coroutine deactivates the window first ends the
        // other through OnDisable.
        StartCoroutine(Coroutine_WaitExit());
    }

    private IEnumerator Coroutine_WaitExit()
    {
        messageLabel.gameObject.SetActive(true);
        messageLabel.text = string.Format(LocaleString.Find(messageLabel.GetComponent<LocaleStringToUILabel>().localeStringIndex),(int)waitTime);
        yield return new WaitForEndOfFrame();
        // Counts down whole seconds. A waitTime of 10 shows 10 down to 1, then the window closes.
        for (float fExitTime = waitTime; fExitTime>0; fExitTime--)
        {
            messageLabel.text = string.Format(LocaleString.Find(messageLabel.GetComponent<LocaleStringToUILabel>().localeStringIndex), (int)fExitTime);
            yield return new WaitForSeconds(1f);
        }

        isDone = true;
        this.gameObject.SetActive(false);
    }

    private IEnumerator Coroutine_SkipExit()
    {
        m_isSkipSequence = true;
        m_fTakeGoldDelay = 0f;
        m_fMaxComboDelay = 0f;
        m_fStepDelay = 0f;

        while (!m_isDoneTakeSequence)
        {
            yield return new WaitForEndOfFrame();
        }

        yield return new WaitForSeconds(2f);

        isDone = true;
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// m_isSkipSequence ensures only one skip coroutine ever starts.
    /// </summary>
    private void OnClick_Button_Exit()
    {
        if(!m_isSkipSequence)
            StartCoroutine(Coroutine_SkipExit());
    }





}
