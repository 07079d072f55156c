/// <summary>
/// Currency kinds passed to GameData's SunSeed comparison and payment methods.
/// </summary>
public enum CurrencyDataType {
	SunSeed,
}
