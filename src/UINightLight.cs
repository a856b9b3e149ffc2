using UnityEngine;

public class UINightLight : UIGameBase<UINightLight>
{
    private UINightLightComponent mComponent;

    protected override void InitComponent()
    {
        base.InitComponent();
        mComponent = gameObject.GetComponent<UINightLightComponent>();
    }

    /// <summary>
    /// The dance's animation event: the success scene closes and UINext offers another round from the intro.
    /// </summary>
    public void OnDanceEnd()
    {
        mComponent.TransformSuccessScene.gameObject.SetActive(false);
        UINext.Get.SetNext(onNext, OnBack);
    }

    private void onNext()
    {
        mComponent.GameObjectIntroGroup.SetActive(true);
    }
}
