using UnityEngine;
using BKNetworkFrameworkCS;

// A row of the Bowling Rush ranking.
public class PanelBowlingRushContent : MonoBehaviour
{
	public UILabel labelRank;
	public UILabel labelName;
	public UILabel labelScore;
	public GameObject goMe;

	public void initialize(CRankingUserData data, bool isMe)
	{
		labelRank.text = data.Ranking.ToString();
		labelName.text = isMe ? AccountManager.Instance.Name : data.Name;
		labelScore.text = Localization.Get("Number", data.Score);
		goMe.SetActive(isMe);
	}

	// The player's row before the ranking has a place for them.
	public void initializeMeDefault(int score)
	{
		labelRank.text = "-";
		labelName.text = AccountManager.Instance.Name;
		labelScore.text = Localization.Get("Number", score);
		goMe.SetActive(true);
	}
}
