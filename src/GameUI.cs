/*
 * Keeps the run's on-screen figures: each frame it adds unpaused time and writes score, time and
 * gold, which other code sets, into the Score, Time and Gold labels. Clicking Pause plays the
 * click sound and shows pauseDlg.
 */
using UnityEngine;
using IceEngine.Patterns;

/// <summary>
/// The run's score, time and gold, the attention sprite and the Pause button.
/// </summary>
public class GameUI : MonoBehaviour
{
	public static GameUI Instance;

	public PauseDlg pauseDlg;
	public GameObject attention;
	public int score;
	public int gold;
	float time;

	public string timeStr
	{
		// Gives whole minutes and seconds, so 75.4 s shows as "01:15".
		get { return string.Format("{0:00}:{1:00}", (int)time / 60, (int)time % 60); }
	}

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (!Global.m_gamePause)
		{
			time += Time.deltaTime;
		}
		transform.FindChild("Score").GetComponent<UILabel>().text = score.ToString();
		transform.FindChild("Time").GetComponent<UILabel>().text = timeStr;
		transform.FindChild("Gold").GetComponent<UILabel>().text = gold.ToString();
	}

	public void ShowAttentionSprite(float x, bool show)
	{
		attention.SetActive(show);
		attention.transform.localPosition = new Vector3(x, 0, 0);
	}

	void OnClick()
	{
		if (UICamera.lastHit.collider.gameObject.name == "Pause")
		{
			Facade.Instance.SendNotification(UIMediator.PLAY_SOUND, Global.AU_MAIN.click);
			pauseDlg.Show();
		}
	}
}
