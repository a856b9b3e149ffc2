/*
 * Builds the small-view frames as a grid of columns three frames high and returns them in creation
 * order.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIGamesBigCell : MonoBehaviour
{
    const int MAX_HIGHT = 3;

    List<UIGamesButton> mSmallFrameList;

    public GameObject GameFrame_Small;
    public float FrameWidth;
    public float FrameHeight;
    public Vector3 StartPoint;

    public List<UIGamesButton> CreateGameFrames(int count)
    {
        mSmallFrameList = new List<UIGamesButton>(count);
        for (int i = 0; i < count; i++)
        {
            GameObject newFrame = GameObject.Instantiate(GameFrame_Small);
            newFrame.transform.SetParent(this.transform);
            newFrame.transform.localScale = Vector3.one;

            newFrame.transform.localPosition = Vector3.zero;

            // Columns fill top to bottom. Index 7 gives row 1, column 2, placed at StartPoint.x +
            // 2 * FrameWidth and StartPoint.y - FrameHeight.
            int heightPos = i % MAX_HIGHT;
            int widthPos = i / MAX_HIGHT;
         
            newFrame.transform.localPosition = new Vector3(StartPoint.x + widthPos * FrameWidth, StartPoint.y - heightPos * FrameHeight);

            UIGamesButton smallFrameComponent = newFrame.GetComponent<UIGamesButton>();
            mSmallFrameList.Add(smallFrameComponent);
        }

        return mSmallFrameList;
    }
}
