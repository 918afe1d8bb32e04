// Stand-in for the play-games sign-in service, not rebuilt: signing out of the engine's local
// Social platform.
namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform ();

		public void SignOut () => UnityEngine.Social.SignOut ();
	}
}

namespace GooglePlayGames.BasicApi
{
	// Placeholder: the scripts import this namespace but call nothing in it, and an empty
	// namespace does not compile.
	public class BasicApiPlaceholder { }
}
