using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Multiplayer
{
	public class User
	{
		public string name;
		public int level;
		public int score;

		public User(string name, int level, int score)
		{
			this.name = name;
			this.level = level;
			this.score = score;
		}
	}

	/// <summary>
	/// The players of a period's leaderboard. No leaderboard server is named, so the other players are made
	/// from the period's date, the same all day, and the real player is placed among them by score.
	/// </summary>
	public class Users
	{
		public enum Period
		{
			DAY
		}

		private static Users _instance;

		public static Users Instance
		{
			get
			{
				if (_instance == null)
					_instance = new Users();
				return _instance;
			}
		}

		public static string NickNameRealUser { get { return PlayerPrefs.GetString("NickNameRealUser", "Player"); } set { PlayerPrefs.SetString("NickNameRealUser", value); } }
		public static int ScoreRealUser { get { return PlayerPrefs.GetInt("ScoreRealUser", 0); } set { PlayerPrefs.SetInt("ScoreRealUser", value); } }
		public static int LevelRealUser { get { return PlayerPrefs.GetInt("LevelRealUser", 1); } set { PlayerPrefs.SetInt("LevelRealUser", value); } }

		/// <summary>
		/// The period's top 100 sorted by score ascending, so index 99 is first place.
		/// </summary>
		public List<User> currentUsers = new List<User>();

		private User realUser;

		public void ChangeTop(Period period)
		{
			DateTime day = DateTime.Today;
			System.Random random = new System.Random(day.Year * 1000 + day.DayOfYear);

			realUser = new User(NickNameRealUser, LevelRealUser, ScoreRealUser);
			List<User> users = new List<User> { realUser };
			for (int i = 1; i < 100; i++)
				users.Add(new User("Player" + random.Next(1000, 10000), random.Next(1, 31), random.Next(0, 100) * 100));

			currentUsers = users.OrderBy(u => u.score).ToList();
		}

		/// <summary>
		/// The real player's index in currentUsers, kept between 2 and Count - 3 so that the two rows above and
		/// the two below it exist.
		/// </summary>
		public int GetCurrentPositionRealPlayer()
		{
			return Math.Max(2, Math.Min(currentUsers.IndexOf(realUser), currentUsers.Count - 3));
		}
	}
}
