public enum EEvent {
	buy_PowerStation,
	Tutorial_LevelUp_Tui,
	Tutorial_Cat_Appear,
	bowl,
	buy_Landmark,
	buy_Farm,
	can_Arbeit,
	Tutorial_Make_Friends,
	Tutorial_Costume,
	Tutorial_Spider_Appear,
	Request_Assessment,

	// One meet event for each mouse that starts at level 0, in the order of GDE_Mouse_Type.
	Meet_Rui,
	Meet_Squirrel,
	Meet_GoldenHamster,
	Meet_GuineaPig,
	Meet_Mice,
	Meet_DwarfHamster,
	Meet_Roboroboski,
	Meet_Hedgehog,
	Meet_Gerbil,
	Meet_FlyingSquirrel,
	Meet_Rabbit,

	End,
}
