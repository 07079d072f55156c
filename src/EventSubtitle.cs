/// <summary>
/// Subtitle keys for non-mouse events; GameManager logs each by name.
/// </summary>
public class EventSubtitle {
	public enum EventOther {
		BuyPowerStation,
		LevelUp_Tui,
		Cat_Appear,
		Bowl,
		BuyLandmark,
		BuyFarm,
		Arbeit,
		Make_Friends,
		Costume,
		Spider_Appear,
	}
}
