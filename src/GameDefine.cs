public static class GameDefine {

	/// <summary>
	/// Special mice are first met for SunSeed instead of electricity (see GetSpecialMousePrice).
	/// </summary>
	public static bool IsSpecialMouse(GDE_Mouse_Type _eType) {
		return GetSpecialMousePrice(_eType) > 0;
	}

	public static int GetSpecialMousePrice(GDE_Mouse_Type _eType) {
		switch(_eType) {
			case GDE_Mouse_Type.GDE_Mouse_Hedgehog:
				return 30;
			case GDE_Mouse_Type.GDE_Mouse_FlyingSquirrel:
				return 50;
			case GDE_Mouse_Type.GDE_Mouse_Rabbit:
				return 100;
		}
		return 0;
	}

	/// <summary>
	/// The meet event of a mouse that starts at level 0; End for the wheel and Tui.
	/// </summary>
	public static EEvent GetMouseEventType(GDE_Mouse_Type _eType) {
		if(_eType < GDE_Mouse_Type.GDE_Mouse_Rui) {
			return EEvent.End;
		}
		return EEvent.Meet_Rui + (_eType - GDE_Mouse_Type.GDE_Mouse_Rui);
	}
}
