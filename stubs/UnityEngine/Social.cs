// Stand-in for the Unity engine's Social API on its local platform: sign-in succeeds, reported
// scores and progress are kept for the run, and the leaderboard and achievements screens print them.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }

			public void Authenticate (Action<bool> callback)
			{
				authenticated = true;
				callback (true);
			}
		}

		static readonly LocalUser user = new LocalUser ();
		static readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
		static readonly Dictionary<string, double> progress = new Dictionary<string, double> ();

		public static ILocalUser localUser => user;

		internal static void SignOut () => user.authenticated = false;

		// A leaderboard keeps each board's best score; nothing is kept while signed out.
		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			if (user.authenticated && (!scores.TryGetValue (board, out long best) || score > best))
				scores [board] = score;
			callback (user.authenticated);
		}

		public static void ReportProgress (string achievement, double value, Action<bool> callback)
		{
			if (user.authenticated)
				progress [achievement] = value;
			callback (user.authenticated);
		}

		public static void ShowLeaderboardUI ()
		{
			Console.WriteLine ("Leaderboards");
			foreach (KeyValuePair<string, long> s in scores)
				Console.WriteLine (s.Key + ": " + s.Value);
		}

		public static void ShowAchievementsUI ()
		{
			Console.WriteLine ("Achievements");
			foreach (KeyValuePair<string, double> p in progress)
				Console.WriteLine (p.Key + ": " + p.Value + "%");
		}
	}
}
