/*
 * A UIBase screen that adds nothing of its own to UIBase.
 */
using UnityEngine;

public class UILoading : UIBase<UILoading>
{
}
