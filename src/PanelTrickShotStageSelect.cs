/// <summary>
/// An empty popup panel; everything it does is inherited from UIPopupPanel.
/// </summary>
public class PanelTrickShotStageSelect : UIPopupPanel
{
}
