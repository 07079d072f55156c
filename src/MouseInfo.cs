public class MouseInfo {
	public GDE_Mouse_Type					type;
	public int								iLv;
	public int								iCostum;
	// Sum of the costume buffs, in permil
	public int								iBuffVal;
	public BigData							cPower				= new BigData();
	public BigData							cCurrency			= new BigData();
	public GDS_ClientDefine.GDS_MouseLevel	dbData;
}
