public class PanelBallMain : UIPopupPanel
{
	// The tab the ball shop opens on.
	public static CommonDefine.EquipSubType _eOpenTapType;
}
