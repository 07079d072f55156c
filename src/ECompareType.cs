/// <summary>
/// Result of GameData's comparisons: Low means holding less than asked.
/// </summary>
public enum ECompareType {
	Low,
	Same,
	High,
}
