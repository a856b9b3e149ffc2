/*
 * A caller reparents the tutorial onto its screen, opens a step's panel, then places that step's
 * hand and hint. Finishing a step sets its flag in GameData, saves it to PlayerPrefs under the
 * UITutorialFlag name followed by the index, and hides the tutorial; skipping marks every flag the
 * same way without hiding anything.
 */
using UnityEngine;

/// <summary>
/// The tutorial over the screen it is put on: a background, then one panel a step, each with a hand and a hint.
/// </summary>
public class UITutorial : UIBase<UITutorial>
{
    public int BGDepth;
    private UITutorialComponent mComponent;

    protected override void InitComponent()
    {
        mComponent = gameObject.GetComponent<UITutorialComponent>();
        InitDefaultText(gameObject);
    }

    public void SetParent(Transform parent)
    {
        transform.SetParent(parent);
    }

    public void SetTutorialPanel(int index)
    {
        Visible = true;
        // Index 1 shows only Panels[1]; an index outside the array hides all of them.
        for (int i = 0; i < mComponent.Panels.Length; i++)
        {
            mComponent.Panels[i].SetActive(i == index);
        }
    }

    public void SetHandPosition(int index, Vector3 position)
    {
        mComponent.Hands[index].localPosition = position;
    }

    public void SetHintPosition(int index, Vector3 position)
    {
        mComponent.Hints[index].localPosition = position;
    }

    public void SetTutorialDone(int index)
    {
        GameData.UITutorialFlag[index] = true;
        PlayerPrefs.SetInt(ESave.UITutorialFlag.ToString() + index, 1);
        Visible = false;
    }

    public void SetTutorialSkip()
    {
        for (int i = 0; i < GameData.UITutorialFlag.Count; i++)
        {
            GameData.UITutorialFlag[i] = true;
            PlayerPrefs.SetInt(ESave.UITutorialFlag.ToString() + i, 1);
        }
    }
}
