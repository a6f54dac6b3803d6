// Stand-in for Unity's social API (UnityEngine.Social and UnityEngine.SocialPlatforms): the active platform, its
// local user and score reporting; GooglePlayGames.PlayGamesPlatform is the platform behind it.
using System;

namespace UnityEngine
{
	public static class Social
	{
		static SocialPlatforms.ISocialPlatform aktivna;
		static Social() { EngineHost.Resetting += () => aktivna = null; }

		// Until a platform is activated, a not yet activated Play Games platform answers.
		public static SocialPlatforms.ISocialPlatform Active
		{
			get => aktivna ??= new GooglePlayGames.PlayGamesPlatform();
			set => aktivna = value;
		}
		public static SocialPlatforms.ILocalUser localUser => Active.localUser;
		public static void ReportScore(long score, string board, Action<bool> callback) => Active.ReportScore(score, board, callback);
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

// Imported by a script; the scripts use nothing of Game Center.
namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform { }
}
