// Stands in for PlayFab, the game's backend server, which is not rebuilt: only what PlayFabManager calls.
// It holds the titles and their data that its host hands it (Titles), and its players and their data.
using System;
using System.Collections.Generic;
using PlayFab.ClientModels;
using UnityEngine;

namespace PlayFab {
	public static class PlayFabSettings {
		public static string TitleId;
	}

	public class PlayFabError {
		public string ErrorMessage;

		public string GenerateErrorReport () => ErrorMessage;
	}

	public static class PlayFabClientAPI {
		public static Dictionary<string, Dictionary<string, string>> Titles = new Dictionary<string, Dictionary<string, string>> ();
		static Dictionary<string, string> players = new Dictionary<string, string> ();
		static Dictionary<string, Dictionary<string, UserDataRecord>> userData = new Dictionary<string, Dictionary<string, UserDataRecord>> ();
		static string player;

		static string NotLoggedIn => player == null ? "Must be logged in" : null;

		/// <summary>Answers the error callback when the device has no network, or with why when there is one.</summary>
		static bool Fails (string why, Action<PlayFabError> errorCallback) {
			if (Application.internetReachability == NetworkReachability.NotReachable)
				why = "Cannot reach the server: the device has no network";
			if (why != null)
				errorCallback (new PlayFabError { ErrorMessage = why });
			return why != null;
		}

		public static void LoginWithCustomID (LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback) {
			string key = PlayFabSettings.TitleId + "/" + request.CustomId;
			if (Fails (!Titles.ContainsKey (PlayFabSettings.TitleId ?? "") ? "Invalid title id " + PlayFabSettings.TitleId
				: !players.ContainsKey (key) && !request.CreateAccount ? "User not found" : null, errorCallback))
				return;
			if (!players.ContainsKey (key)) {
				players [key] = (players.Count + 1).ToString ("X16");
				userData [players [key]] = new Dictionary<string, UserDataRecord> ();
			}
			player = players [key];
			resultCallback (new LoginResult { PlayFabId = player });
		}

		public static void GetTitleData (GetTitleDataRequest request, Action<GetTitleDataResult> resultCallback, Action<PlayFabError> errorCallback) {
			if (!Fails (NotLoggedIn, errorCallback))
				resultCallback (new GetTitleDataResult { Data = new Dictionary<string, string> (Titles [PlayFabSettings.TitleId]) });
		}

		public static void GetAccountInfo (GetAccountInfoRequest request, Action<GetAccountInfoResult> resultCallback, Action<PlayFabError> errorCallback) {
			if (!Fails (NotLoggedIn, errorCallback))
				resultCallback (new GetAccountInfoResult { AccountInfo = new UserAccountInfo { PlayFabId = player } });
		}

		public static void UpdateUserData (UpdateUserDataRequest request, Action<UpdateUserDataResult> resultCallback, Action<PlayFabError> errorCallback) {
			if (Fails (NotLoggedIn, errorCallback))
				return;
			foreach (var pair in request.Data)
				userData [player] [pair.Key] = new UserDataRecord { Value = pair.Value };
			resultCallback (new UpdateUserDataResult ());
		}

		public static void GetUserData (GetUserDataRequest request, Action<GetUserDataResult> resultCallback, Action<PlayFabError> errorCallback) {
			string id = request.PlayFabId ?? player;
			if (!Fails (NotLoggedIn ?? (!userData.ContainsKey (id) ? "Account not found: " + id : null), errorCallback))
				resultCallback (new GetUserDataResult { Data = new Dictionary<string, UserDataRecord> (userData [id]) });
		}
	}
}

namespace PlayFab.ClientModels {
	public class LoginWithCustomIDRequest {
		public string CustomId;
		public bool CreateAccount;
	}

	public class LoginResult {
		public string PlayFabId;
	}

	public class GetTitleDataRequest {
	}

	public class GetTitleDataResult {
		public Dictionary<string, string> Data;
	}

	public class GetAccountInfoRequest {
		public string Username;
	}

	public class UserAccountInfo {
		public string PlayFabId;
	}

	public class GetAccountInfoResult {
		public UserAccountInfo AccountInfo;
	}

	public enum UserDataPermission { Private, Public }

	public class UpdateUserDataRequest {
		public Dictionary<string, string> Data;
		public UserDataPermission Permission;
	}

	public class UpdateUserDataResult {
	}

	public class UserDataRecord {
		public string Value;
	}

	public class GetUserDataRequest {
		public string PlayFabId;
		public List<string> Keys;
	}

	public class GetUserDataResult {
		public Dictionary<string, UserDataRecord> Data;
	}
}
