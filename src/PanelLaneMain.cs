public class PanelLaneMain : UIPopupPanel
{
	// The tab the lane shop opens on.
	public static CommonDefine.EquipSubType _eOpenTapType;
}
