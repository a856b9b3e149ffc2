using UnityEngine;

/// <summary>
/// The tutorial over the screen it is put on: a background, then one panel a step, each with a hand and a hint.
/// </summary>
public class UITutorial : UIBase<UITutorial>
{
    public int BGDepth;
    public GameObject[] Panels;
    public Transform[] Hands;
    public Transform[] Hints;

    protected override void InitComponent()
    {
        InitDefaultText(gameObject);
    }

    public void SetParent(Transform parent)
    {
        transform.SetParent(parent);
    }

    public void SetTutorialPanel(int index)
    {
        Visible = true;
        for (int i = 0; i < Panels.Length; i++)
        {
            Panels[i].SetActive(i == index);
        }
    }

    public void SetHandPosition(int index, Vector3 position)
    {
        Hands[index].localPosition = position;
    }

    public void SetHintPosition(int index, Vector3 position)
    {
        Hints[index].localPosition = position;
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
