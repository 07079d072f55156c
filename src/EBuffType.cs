/// <summary>
/// Buff carried by a mouse jump; the bowl tutorial passes Bowl.
/// </summary>
public enum EBuffType {
	None,
	Bowl,
}
