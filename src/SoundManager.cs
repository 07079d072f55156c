using UnityEngine;

/// <summary>
/// No sound output here: the effect played is logged.
/// </summary>
public class SoundManager : MonoSingleton<SoundManager> {

	public void PlayFx(Sound_Fx _eFx) {
		Debug.Log("Sound " + _eFx);
	}
}
