/*
 * Queues hints and shows the head one's text and colour (red for warnings) for two seconds each,
 * all through one coroutine that hides the screen when the queue empties. Only the hint that makes
 * the queue non-empty starts that coroutine; later hints just wait in the queue.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows queued hints one after another; a hint whose text is already queued or showing is dropped.
/// </summary>
public class UIHint : UIBase<UIHint>
{
    private const float SHOW_TIME = 2f;

    private UIHintComponent mComponent;
    private Queue<THint> mHints = new Queue<THint>();

    protected override void InitComponent()
    {
        mComponent = gameObject.GetComponent<UIHintComponent>();
    }

    public void ShowHint(string text, EHint kind)
    {
        THint hint = new THint(text, kind == EHint.Warn ? Color.red : Color.white);
        if (!mHints.Contains(hint))
        {
            mHints.Enqueue(hint);
            // The hint on show stays queued until its time is up, so a count of one here means no
            // coroutine is running.
            if (mHints.Count == 1)
            {
                Visible = true;
                StartCoroutine(showHints());
            }
        }
    }

    private IEnumerator showHints()
    {
        while (mHints.Count > 0)
        {
            mComponent.LabelHint.text = mHints.Peek().Text;
            mComponent.LabelHint.color = mHints.Peek().TextColor;
            yield return new WaitForSeconds(SHOW_TIME);
            mHints.Dequeue();
        }
        Visible = false;
    }
}
