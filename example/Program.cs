// The host's part: what Unity does for the game's scene, and no more. It builds the scene
// objects, sets MouseManager's serialized fields as the scene would, sends Start, then Update
// each frame at 0.1 s for the seconds given on the command line (default 5), and
// OnApplicationQuit. The game saves under ./save.
using UnityEngine;
using System;
using System.Reflection;

public static class Program {

	public static GameObject BuildScene(string _strSaveDir) {
		Application.persistentDataPath = _strSaveDir;
		GameObject root = new GameObject("Managers");
		root.AddComponent<LocalDataManager>();
		root.AddComponent<UIManager>();
		root.AddComponent<SoundManager>();
		MouseManager mouseManager = root.AddComponent<MouseManager>();
		root.AddComponent<GameManager>();
		root.AddComponent<TimeManager>();
		SetSerializeField(mouseManager, "Mouse_Root", new GameObject("Mouse_Root"));
		SetSerializeField(mouseManager, "EffectPosObj", new GameObject("EffectPos"));
		return root;
	}

	static void SetSerializeField(object _target, string _strField, object _value) {
		_target.GetType().GetField(_strField, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(_target, _value);
	}

	public static void RunFrames(GameObject _root, float _fSeconds) {
		for(int i = 0; i < (int)Math.Round(_fSeconds * 10); i++) {
			Time.deltaTime = 0.1f;
			_root.SendMessage("Update");
		}
	}

	public static void Main(string[] _args) {
		GameObject root = BuildScene("save");
		root.SendMessage("Start");
		RunFrames(root, _args.Length > 0 ? float.Parse(_args[0]) : 5);
		root.SendMessage("OnApplicationQuit");
	}
}
