/// <summary>
/// Interior kinds that key GameData's interior shop groups and saved entries.
/// </summary>
public enum GDE_Interior_Type {
	GDE_Interior_BG,
	GDE_Interior_Bowl,
	GDE_Interior_Poo,
	GDE_Interior_Lamp,
}
