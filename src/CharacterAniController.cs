/*
 * Keeps the character Animator off for two seconds after wake-up. When an Android app resumes, it
 * restarts the CharactersRandom state from the beginning. Animator events call the public methods
 * to rewind each hop sprite animation.
 */
using UnityEngine;
using System.Collections;

public class CharacterAniController : MonoBehaviour
{
	public Animator CharacterAni;

	public UISpriteAnimation PeepHop;
	public UISpriteAnimation PeepHop02;
	public UISpriteAnimation ChirpHop;
	public UISpriteAnimation ChirpHop02;
	public UISpriteAnimation QuackHop;
	public UISpriteAnimation QuackHop02;

	void Awake ()
	{
		// The Animator is disabled before the coroutine starts, so nothing plays during the
		// two-second wait.
		CharacterAni.enabled = false;
		StartCoroutine(PlayCharacter ());
	}

	IEnumerator PlayCharacter() 
	{
		yield return new WaitForSeconds (2f);
		CharacterAni.enabled = true;
	}

	/// <summary>
	/// 在 Android 更新時，當 CharacterAni 播放個段時並不會更新。
	/// </summary>
	/// <param name="pauseStatus">If set to <c>true</c> pause status.</param>
	void OnApplicationPause(bool pauseStatus) 
	{
		if (!pauseStatus && Platform.IsAndroid) { // 免驚，檢查 Android 自己的壞習慣，在離開時必須重設動畫。
			// Layer 0 at normalized time 0 restarts the state from its first frame.
			CharacterAni.Play("CharactersRandom", 0, 0f);
		}
	}

	#region AnimationEvent

	public void OnPeepHop()
	{
		PeepHop.ResetToBeginning();
	}

	public void OnPeepHop02()
	{
		PeepHop02.ResetToBeginning();
	}

	public void OnChirpHop()
	{
		ChirpHop.ResetToBeginning();
	}

	public void OnChirpHop02()
	{
		ChirpHop02.ResetToBeginning();
	}

	public void OnQuackHop()
	{
		QuackHop.ResetToBeginning();
	}

	public void OnQuackHop02()
	{
		QuackHop02.ResetToBeginning();
	}
	#endregion
}
