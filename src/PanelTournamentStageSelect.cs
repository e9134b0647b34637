/// <summary>
/// An empty popup panel whose behaviour comes entirely from UIPopupPanel.
/// </summary>
public class PanelTournamentStageSelect : UIPopupPanel
{
}
