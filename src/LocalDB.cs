using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's saved data, kept with PlayerPrefs; save writes it to disk.
/// </summary>
public static class LocalDB
{
	public class RankInfo
	{
		public string name;
		public int score;
	}

	public static int gold
	{
		get { return PlayerPrefs.GetInt("gold"); }
		set { PlayerPrefs.SetInt("gold", value); }
	}

	/// <summary>
	/// One bit per car; car 0 is unlocked from the start.
	/// </summary>
	public static byte unlockCar
	{
		get { return (byte)PlayerPrefs.GetInt("unlockCar", 1); }
		set { PlayerPrefs.SetInt("unlockCar", value); }
	}

	public static int selectCar
	{
		get { return PlayerPrefs.GetInt("selectCar"); }
		set { PlayerPrefs.SetInt("selectCar", value); }
	}

	/// <summary>
	/// Saved as soon as it is set.
	/// </summary>
	public static bool soundOff
	{
		get { return PlayerPrefs.GetInt("soundOff") == 1; }
		set { PlayerPrefs.SetInt("soundOff", value ? 1 : 0); save(); }
	}

	/// <summary>
	/// Best first. Saved as lines of "score name".
	/// </summary>
	public static List<RankInfo> rankList
	{
		get
		{
			List<RankInfo> list = new List<RankInfo>();
			foreach (string line in PlayerPrefs.GetString("rank").Split('\n'))
			{
				if (line != string.Empty)
				{
					int space = line.IndexOf(' ');
					list.Add(new RankInfo { score = int.Parse(line.Substring(0, space)), name = line.Substring(space + 1) });
				}
			}
			return list;
		}
	}

	public static void addScore(string name, int score)
	{
		List<RankInfo> list = rankList;
		int i = list.FindIndex(r => r.score < score);
		list.Insert(i < 0 ? list.Count : i, new RankInfo { name = name, score = score });
		PlayerPrefs.SetString("rank", string.Join("\n", list.ConvertAll(r => r.score + " " + r.name)));
		save();
	}

	public static void save()
	{
		PlayerPrefs.Save();
	}
}
