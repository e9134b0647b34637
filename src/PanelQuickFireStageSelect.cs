/// <summary>
/// An empty popup panel; all its behaviour comes from UIPopupPanel.
/// </summary>
public class PanelQuickFireStageSelect : UIPopupPanel
{
}
