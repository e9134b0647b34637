/// <summary>
/// An empty popup panel; its behaviour is all inherited from UIPopupPanel.
/// </summary>
public class PanelStageSelectArrow : UIPopupPanel
{
}
