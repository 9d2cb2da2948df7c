/*
 * Contract for a Twitter client that is also an event dispatcher, covering initialisation with or
 * without consumer credentials, user authentication, loading user data, posting text with an
 * optional texture, and logging out.
 */
using UnionAssets.FLE;
using UnityEngine;

public interface TwitterManagerInterface : IDispatcher
{
	void Init();

	void Init(string consumer_key, string consumer_secret);

	void AuthenticateUser();

	void LoadUserData();

	void Post(string status);

	void Post(string status, Texture2D texture);

	/// <summary>
	/// Unlike Post, which returns void, these overloads return a TwitterPostingTask.
	/// </summary>
	TwitterPostingTask PostWithAuthCheck(string status);

	TwitterPostingTask PostWithAuthCheck(string status, Texture2D texture);

	void LogOut();

	bool IsAuthed { get; }

	bool IsInited { get; }

	TwitterUserInfo userInfo { get; }
}
