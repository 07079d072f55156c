/*
 * UIManager keeps what the screen would show in plain fields and logs each change. String effects
 * are added by TryCreateStringEffect and moved and expired by UpdateCycle, using Time.deltaTime.
 * The poo count only grows through TryCreateRandomPoos, and GameManager saves it on quit through
 * GetRemainPooCount. Popups and costume setters keep only the latest values.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// No renderer stands behind the UI here: it keeps what it would show, and logs it.
/// </summary>
public class UIManager : MonoSingleton<UIManager> {

	/// <summary>
	/// time counts seconds since the effect was made, starting at 0.
	/// </summary>
	public class StringEffect {
		public string						text;
		public Vector3						position;
		public float						speed;
		public float						time;
	}

	public PopUpManager						PopUpMgr			= new PopUpManager();

	public List<StringEffect>				StringEffectList	= new List<StringEffect>();

	public int								WheelCostume;
	public int								BGCostume;
	public int								BowlCostume;
	public int								PooCostume;
	public int								LampCostume;

	/// <summary>
	/// Starts at 0 and is not read from the save here.
	/// </summary>
	int										m_iPooCount;

	// The open window and popup
	public string							OpenWindow;
	public string							PopUpTitle;
	public string							PopUpText;
	public Action							PopUpOk;

	/// <summary>
	/// Moves each string effect up at its speed and drops it after one second.
	/// </summary>
	public void UpdateCycle() {
		// Walking backwards means RemoveAt never shifts an entry that has not yet been visited.
		for(int i = StringEffectList.Count - 1; i >= 0; i--) {
			StringEffect effect = StringEffectList[i];
			// Example: speed 2 at deltaTime 0.1 raises y by 0.2 each cycle.
			effect.position.y += effect.speed * Time.deltaTime;
			effect.time += Time.deltaTime;
			if(effect.time >= 1.0f) {
				StringEffectList.RemoveAt(i);
			}
		}
	}

	public void TryCreateStringEffect(string _strText, Vector3 _pos, float _fSpeed) {
		StringEffect effect = new StringEffect();
		effect.text = _strText;
		effect.position = _pos;
		effect.speed = _fSpeed;
		StringEffectList.Add(effect);
		Debug.Log("Effect " + _strText);
	}

	public void TryCreateRandomPoos(int _iCount) {
		m_iPooCount += _iCount;
		Debug.Log("Poos " + _iCount + " dropped, " + m_iPooCount + " on the floor");
	}

	public int GetRemainPooCount() {
		return m_iPooCount;
	}

	public void TryOpenPopUp(PopUpBtnType _eType, string _strTitle, string _strText, Action _onOk) {
		PopUpTitle = _strTitle;
		PopUpText = _strText;
		// Replaces any earlier popup's title, text and callback. The callback is kept, not run.
		PopUpOk = _onOk;
		Debug.Log("PopUp " + _eType + " " + _strTitle + " : " + _strText);
	}

	public void Btn_Shop() {
		OpenWindow = "Shop";
		Debug.Log("Window Shop opened");
	}

	public void WindowRefresh() {
		Debug.Log("Window " + OpenWindow + " refreshed");
	}

	public void TryChangeWheelCostume(int _iCostume) {
		WheelCostume = _iCostume;
		Debug.Log("Wheel costume " + _iCostume);
	}

	public void TryChangeBGCostume(int _iCostume) {
		BGCostume = _iCostume;
		Debug.Log("BG costume " + _iCostume);
	}

	public void TryChangeBowlCostume(int _iCostume) {
		BowlCostume = _iCostume;
		Debug.Log("Bowl costume " + _iCostume);
	}

	public void TryChangePooCostume(int _iCostume) {
		PooCostume = _iCostume;
		Debug.Log("Poo costume " + _iCostume);
	}

	public void TryChangeLampCostume(int _iCostume) {
		LampCostume = _iCostume;
		Debug.Log("Lamp costume " + _iCostume);
	}
}
