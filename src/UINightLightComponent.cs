/*
 * Holds the night-light screen's references as public fields for the Unity inspector: buttons,
 * intro and mask objects, the flashlight, beam and light transforms, the scenes, the animals and
 * the success dance.
 */
using UnityEngine;

public class UINightLightComponent : MonoBehaviour {

    //UI項目
    public string BGM;
    public UIButton ButtonBack;
    public UIButton ButtonRestart;
    public GameObject GameObjectIntroGroup;
    public GameObject GameObjectDarkMask;
    public GameObject GameObjectLightMask;
    public Animator AnimatorPeepIntro;
    public UIButton ButtonFlashLight;

    public UIGrid GridIntroAnimals;
    /// <summary>
    /// Animators of the animals shown during the intro, laid out by GridIntroAnimals.
    /// </summary>
    public Animator[] AnimatorIntroAnimals;

    public GameObject GameObjectLightGroup;
    public Transform TransfromFlashLight;
    public Transform TransformBeam;
    public UITexture TextureBeame;
    public Transform TransformLight;
    public Animator AnimatorPeepTurn;

    public UISprite SpriteScene1;

    /// <summary>
    /// Scene and animal arrays for the game itself, as distinct from the intro group.
    /// </summary>
    public UINightLightScene[] Scenes;
    public UINightLightAnimal[] GameAnimals;
    public Transform TransformSuccessScene;
    public SpriteRenderer SuccessScene;
    public Animator AnimatorDance;
}
