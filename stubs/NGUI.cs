// Stand-in for NGUI, a UI kit for Unity that no registry serves. It holds only the two members
// that the game calls.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools {
	// A copy of the prefab, with the same name and a new component of each of its types, made a
	// child of parent.
	public static GameObject AddChild(GameObject _parent, GameObject _prefab) {
		GameObject child = new GameObject(_prefab.name);
		foreach(Component component in _prefab.components) {
			child.AddComponent(component.GetType());
		}
		child.transform.parent = _parent.transform;
		return child;
	}
}

public static class Localization {
	static Dictionary<string, string> s_Texts;

	// The text for the key from Resources/Localization.txt ("key,text" lines), else the key.
	public static string Get(string _strKey) {
		if(null == s_Texts) {
			s_Texts = new Dictionary<string, string>();
			TextAsset asset = (TextAsset)Resources.Load("Localization");
			foreach(string line in asset.text.Split('\n')) {
				int iComma = line.IndexOf(',');
				if(iComma > 0) {
					s_Texts[line.Substring(0, iComma)] = line.Substring(iComma + 1).Trim();
				}
			}
		}
		string text;
		return s_Texts.TryGetValue(_strKey, out text) ? text : _strKey;
	}
}
