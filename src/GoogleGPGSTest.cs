/*
 * A debug panel that exercises the Google Play Games plugin through its GoogleGPGS singleton. Each
 * button in a three-column grid calls one plugin operation with the configured ids or a fixed
 * eight-byte payload. Columns start at x 10, 20+w and 30+2w, and rows step by 70 in y, where w is
 * the shorter screen side minus 40, divided by three. Room actions look up the current room on
 * each click and do nothing when there is none. Escape quits the application.
 */
using UnityEngine;

public class GoogleGPGSTest : MonoBehaviour 
{
	public string leaderboardId = "your_leaderboard_id";
	public string achievementIdToBeUnlocked = "achievement_id_to_be_unlocked";
	public string achievementIdToBeIncremented = "achievement_id_to_be_incremented";
	
	// calculated button size
	private float _buttonWidth = (Mathf.Min(Screen.height, Screen.width) - 40f) / 3f;
	private float _buttonHeight = 60;

	/// <summary>
	/// GUI.Button returns true only on the event where the click lands, so each action fires once
	/// per click. On a 1920x1080 screen w is about 346.7, so the third column starts near 723.3 and
	/// ends near 1070, inside the 1080 width.
	/// </summary>
	void OnGUI ()
	{
		// login
		if (GUI.Button (new Rect (10,10, _buttonWidth, _buttonHeight), "Login"))
		{
			GoogleGPGS.Instance().Login();
		}		

		// logout
		if (GUI.Button (new Rect (20 + _buttonWidth,10, _buttonWidth, _buttonHeight), "Logout"))
		{
			GoogleGPGS.Instance().Logout();
		}

		// load leaderboard metadata
		if (GUI.Button (new Rect (30 + 2 * _buttonWidth,10, _buttonWidth, _buttonHeight), "Load Leaderboard\nMetadata"))
		{
			GoogleGPGS.Instance().LoadLeaderboardMetadata(leaderboardId);
		}


		// load leaderboard scores
		if (GUI.Button (new Rect (10, 80, _buttonWidth, _buttonHeight), "Load Leaderboard\nScores"))
		{
			// Asks for all-time public scores with a count argument of 20.
			GoogleGPGS.Instance().LoadLeaderboardScores(leaderboardId, GoogleLeaderboardTimeSpan.AllTime, 20, GoogleLeaderboardCollection.Public, true);
		}
		
		// load current player's leaderboard scores
		if (GUI.Button (new Rect (20 + _buttonWidth, 80, _buttonWidth, _buttonHeight), "Load Current Player's\nScore Data"))
		{
			GoogleGPGS.Instance().LoadCurrentPlayerLeaderboardScore(leaderboardId, GoogleLeaderboardTimeSpan.AllTime, GoogleLeaderboardCollection.Public);
		}
		
		// load achievements
		if (GUI.Button (new Rect (30 + 2 * _buttonWidth, 80, _buttonWidth, _buttonHeight), "Load Achievements"))
		{
			GoogleGPGS.Instance().LoadAchievements();
		}


		// show all leaderboards
		if (GUI.Button (new Rect (10, 150, _buttonWidth, _buttonHeight), "Show All\nLeaderboards"))
		{
			GoogleGPGS.Instance().ShowAllLeaderboards();
		}
		
		// show achievements
		if (GUI.Button (new Rect (20 + _buttonWidth, 150, _buttonWidth, _buttonHeight), "Show Achievements"))
		{
			GoogleGPGS.Instance().ShowAchievements();
		}
		
		// check if user is logged in
		if (GUI.Button (new Rect (30 + 2 * _buttonWidth, 150, _buttonWidth, _buttonHeight), "IsUserLoggedIn"))
		{
			Debug.Log("IsUserLoggedIn: " + GoogleGPGS.Instance().IsUserLoggedIn());
		}

		// submit score
		if (GUI.Button (new Rect (10, 220, _buttonWidth, _buttonHeight), "Submit Score"))
		{
			GoogleGPGS.Instance().SubmitScore(leaderboardId, 100);
		}
		
		// update achievement progress
		if (GUI.Button (new Rect (20 + _buttonWidth, 220, _buttonWidth, _buttonHeight), "Unlock\nAchievement"))
		{
			GoogleGPGS.Instance().UnlockAchievement(achievementIdToBeUnlocked);
		}
		
		// increment achievement progress
		if (GUI.Button (new Rect (30 + 2 * _buttonWidth, 220, _buttonWidth, _buttonHeight), "Increment\nAchievement"))
		{
			// Each click increments the achievement by one step.
			GoogleGPGS.Instance().IncrementAchievement(achievementIdToBeIncremented, 1);
		}

		// show invitation inbox
		if (GUI.Button (new Rect (10, 290, _buttonWidth, _buttonHeight), "Show Invitation Inbox"))
		{
			GoogleGPGS.Instance().ShowInvitationInbox();
		}

		// quick game
		if (GUI.Button (new Rect (20 + _buttonWidth, 290, _buttonWidth, _buttonHeight), "Start QuickGame"))
		{
			GoogleGPGS.Instance().StartQuickGame(1, 1, 0);
		}

		// invite players to room
		if (GUI.Button (new Rect (30 + 2 * _buttonWidth, 290, _buttonWidth, _buttonHeight), "Invite Players\nto Room"))
		{
			GoogleGPGS.Instance().InvitePlayersToRoom(1, 1);
		}

		// leave room
		if (GUI.Button (new Rect (10, 360, _buttonWidth, _buttonHeight), "Leave Room"))
		{
			// The room is fetched at click time, so this does nothing until the plugin reports a
			// current room.
			GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
			
			if (room != null)
			{
				GoogleGPGS.Instance().LeaveRoom(room.roomId);
			}
		}

		// broadcast reliable message
		if (GUI.Button (new Rect (20 + _buttonWidth, 360, _buttonWidth, _buttonHeight), "Broadcast\nReliable Message"))
		{
			GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
			
			if (room != null)
			{
				GoogleGPGS.Instance().BroadcastReliableMessage(room.roomId, new byte[] {1, 2, 3, 4, 5, 6, 7, 8});
			}
		}

		// send reliable message
		if (GUI.Button (new Rect (30 + 2 * _buttonWidth, 360, _buttonWidth, _buttonHeight), "Send\nReliable Message"))
		{
			GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
			
			if (room != null)
			{
				// find self id
				string selfId = GoogleGPGS.Instance().GetSelfParticipantId();

				if (selfId != null)
				{
					// find first participant that is not self
					if (room.participants != null && room.participants.Count > 0)
					{
						// Sends to the first non-null participant whose id differs from the local
						// one, then stops. For example, with participants [self, A, B] only A
						// receives the payload; if self is the only participant, nothing is sent.
						for (int i = 0; i < room.participants.Count; i++)
						{
							GoogleParticipant participant = room.participants[i];

							if (participant != null)
							{
								string participantId = participant.participantId;

								if (participantId != null && !participantId.Equals(selfId))
								{
									GoogleGPGS.Instance().SendReliableMessage(room.roomId, participantId, new byte[] {1, 2, 3, 4, 5, 6, 7, 8});
									break;
								}
							}
						}
					}
				}
			}
		}

		// broadcast unreliable message
		if (GUI.Button (new Rect (10, 430, _buttonWidth, _buttonHeight), "Broadcast\nUnreliable Message"))
		{
			GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
			
			if (room != null)
			{
				GoogleGPGS.Instance().BroadcastUnreliableMessage(room.roomId, new byte[] {1, 2, 3, 4, 5, 6, 7, 8});
			}
		}

		// send unreliable message
		if (GUI.Button (new Rect (20 + _buttonWidth, 430, _buttonWidth, _buttonHeight), "Send\nUnreliable Message"))
		{
			GoogleRoom room = GoogleGPGS.Instance().GetCurrentRoom();
			
			if (room != null)
			{
				// find self id
				string selfId = GoogleGPGS.Instance().GetSelfParticipantId();

				if (selfId != null)
				{
					// find first participant that is not self
					if (room.participants != null && room.participants.Count > 0)
					{
						for (int i = 0; i < room.participants.Count; i++)
						{
							GoogleParticipant participant = room.participants[i];

							if (participant != null)
							{
								string participantId = participant.participantId;

								if (participantId != null && !participantId.Equals(selfId))
								{
									GoogleGPGS.Instance().SendUnreliableMessage(room.roomId, participantId, new byte[] {1, 2, 3, 4, 5, 6, 7, 8});
									break;
								}
							}
						}
					}
				}
			}
		}

		// save data to the cloud
		if (GUI.Button (new Rect (30 + 2 * _buttonWidth, 430, _buttonWidth, _buttonHeight), "Save Data\nto the Cloud"))
		{
			// The load button below passes the same first argument, 0, to LoadDataFromCloud.
			GoogleGPGS.Instance().SaveDataToCloud(0, new byte[] {1, 2, 3, 4, 5, 6, 7, 8}, true);
		}

		// load data from the cloud
		if (GUI.Button (new Rect (10, 500, _buttonWidth, _buttonHeight), "Load Data\nfrom the Cloud"))
		{
			GoogleGPGS.Instance().LoadDataFromCloud(0);
		}

		// show saved games
		if (GUI.Button (new Rect (20 + _buttonWidth, 500, _buttonWidth, _buttonHeight), "Show Saved Games"))
		{
			GoogleGPGS.Instance().ShowSavedGames();
		}

		// save game
		if (GUI.Button (new Rect (30 + 2 * _buttonWidth, 500, _buttonWidth, _buttonHeight), "Save Game"))
		{
			GoogleGPGS.Instance().SaveGame(new byte [] {1, 2, 3, 4, 5, 6, 7, 8}, null, "Saved game");
		}
	}

	void Update () 
	{
		// In Unity the Android back button arrives as Escape, so pressing back also exits.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			Application.Quit();
		}
	}
}
