using UnityEngine;
using System;

public class GameManager : MonoSingleton<GameManager> {

	// The ad service is not part of the scripts: this only says whether banners are bought off.
	public bool NoBanner { get; set; }

	void Start() {
		StartCoroutine(MouseManager.instance.InitMouseData());
	}

	public bool InGame() {
		return MouseManager.instance.IsLoaded();
	}

	/// <summary>
	/// No subtitle is played by the scripts: the subtitle is logged and its callback runs at once.
	/// </summary>
	public void SubtitleEvent(GDE_Mouse_Type _eType, Action _callback) {
		PlaySubtitle(_eType.ToString(), _callback);
	}

	public void SubtitleEvent(EventSubtitle.EventOther _eEvent, Action _callback = null) {
		PlaySubtitle(_eEvent.ToString(), _callback);
	}

	void PlaySubtitle(string _strSubtitle, Action _callback) {
		Debug.Log("Subtitle " + _strSubtitle);
		if(null != _callback) {
			_callback();
		}
	}

	void OnApplicationQuit() {
		MouseManager.instance.SaveMouseData();
		LocalDataManager.instance.SaveTime_Set(TimeManager.instance.GetRealTime);
		LocalDataManager.instance.RemainPooCount_Set(UIManager.instance.GetRemainPooCount());
	}
}
