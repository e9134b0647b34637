public class PanelPinMain : UIPopupPanel
{
	// The tab the pin shop opens on.
	public static CommonDefine.EquipSubType _eOpenTapType;
}
