/// <summary>
/// Logged as "Sound farm_sprout" when the mice jump with the Bowl buff.
/// </summary>
public enum Sound_Fx {
	farm_sprout,
}
