// Stand-in for the game-services plugin (GoogleGPGS): no server. Sign-in, best scores, achievements, cloud
// slots, saved games and the current room are kept in memory for the run; each call writes what it did.
using UnityEngine;

/// <summary>
/// Apart from Login, Logout, IsUserLoggedIn, GetCurrentRoom and GetSelfParticipantId, every call
/// goes through Can, which logs and refuses while signed out; loads, shows and messages only write
/// to the log, so nothing comes back to the caller and no message reaches anyone. A quick game or
/// invitation at once opens a numbered room holding the player and one fixed opponent, and signing
/// out or leaving with any room id drops it.
/// </summary>
public enum GoogleLeaderboardTimeSpan { Daily, Weekly, AllTime }
public enum GoogleLeaderboardCollection { Public, Social }

public class GoogleParticipant
{
    public string participantId;
}

public class GoogleRoom
{
    public string roomId;
    public List<GoogleParticipant> participants = new();
}

public class GoogleGPGS
{
    const string Self = "p_self";
    static GoogleGPGS instance;
    bool signedIn;
    int rooms;
    GoogleRoom room;
    readonly Dictionary<string, long> scores = new();
    readonly Dictionary<string, int> steps = new();
    readonly HashSet<string> unlocked = new();
    readonly Dictionary<int, byte[]> cloud = new();
    readonly List<string> savedGames = new();

    public static GoogleGPGS Instance() => instance ??= new GoogleGPGS();
    internal static void Reset() => instance = null;

    static void Say(string what) => Debug.Log("GPGS: " + what);

    /// <summary>Every call but sign-in needs a signed-in player.</summary>
    bool Can(string what)
    {
        Say(signedIn ? what : "refused, not signed in: " + what);
        return signedIn;
    }

    public bool IsUserLoggedIn() => signedIn;

    public void Login()
    {
        signedIn = true;
        Say("signed in");
    }

    public void Logout()
    {
        signedIn = false;
        room = null;
        Say("signed out");
    }

    public void SubmitScore(string board, long score)
    {
        if (Can($"score {score} submitted to {board}")) scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
    }

    public void LoadLeaderboardMetadata(string board) => Can($"leaderboard {board}");
    public void LoadLeaderboardScores(string board, GoogleLeaderboardTimeSpan span, int count, GoogleLeaderboardCollection collection, bool forceReload) =>
        Can($"{collection} {span} scores on {board}: " + (scores.TryGetValue(board, out var s) ? $"{Self} {s}" : "none"));
    public void LoadCurrentPlayerLeaderboardScore(string board, GoogleLeaderboardTimeSpan span, GoogleLeaderboardCollection collection) =>
        Can($"player's score on {board}: " + (scores.TryGetValue(board, out var s) ? s : "none"));
    public void ShowLeaderboard(string board) => Can("showing leaderboard " + board);
    public void ShowAllLeaderboards() => Can("showing leaderboards: " + string.Join(", ", scores.Select(s => $"{s.Key} {s.Value}")));

    public void LoadAchievements() =>
        Can("achievements: " + string.Join(", ", steps.Select(s => $"{s.Key} {s.Value} steps").Concat(unlocked.Select(u => u + " unlocked"))));
    public void ShowAchievements() => LoadAchievements();
    public void UnlockAchievement(string id) { if (Can("unlocked " + id)) unlocked.Add(id); }

    public void IncrementAchievement(string id, int by)
    {
        if (Can($"{id} incremented by {by} to {steps.GetValueOrDefault(id) + by}")) steps[id] = steps.GetValueOrDefault(id) + by;
    }

    public void ShowInvitationInbox() => Can("no invitations");
    public void StartQuickGame(int minOpponents, int maxOpponents, int variant) => Open($"quick game ({minOpponents}-{maxOpponents} opponents)");
    public void InvitePlayersToRoom(int minOpponents, int maxOpponents) => Open($"invited {minOpponents}-{maxOpponents} players");

    /// <summary>A room with the player and one opponent.</summary>
    void Open(string how)
    {
        if (!Can(how + ", room r" + (rooms + 1))) return;
        room = new GoogleRoom { roomId = "r" + ++rooms };
        room.participants.Add(new GoogleParticipant { participantId = Self });
        room.participants.Add(new GoogleParticipant { participantId = "p_opponent" });
    }

    public GoogleRoom GetCurrentRoom() => room;
    public string GetSelfParticipantId() => signedIn ? Self : null;

    public void LeaveRoom(string roomId)
    {
        if (Can("left room " + roomId)) room = null;
    }

    public void BroadcastReliableMessage(string roomId, byte[] data) => Can($"reliable message of {data.Length} bytes to all in {roomId}");
    public void SendReliableMessage(string roomId, string to, byte[] data) => Can($"reliable message of {data.Length} bytes to {to} in {roomId}");
    public void BroadcastUnreliableMessage(string roomId, byte[] data) => Can($"unreliable message of {data.Length} bytes to all in {roomId}");
    public void SendUnreliableMessage(string roomId, string to, byte[] data) => Can($"unreliable message of {data.Length} bytes to {to} in {roomId}");

    public void SaveDataToCloud(int slot, byte[] data, bool immediate)
    {
        if (Can($"saved {data.Length} bytes to cloud slot {slot}")) cloud[slot] = data.ToArray();
    }

    public void LoadDataFromCloud(int slot) =>
        Can($"cloud slot {slot}: " + (cloud.TryGetValue(slot, out var d) ? string.Join(" ", d) : "empty"));

    public void ShowSavedGames() => Can("saved games: " + string.Join(", ", savedGames));

    public void SaveGame(byte[] data, Texture cover, string description)
    {
        if (Can($"saved game \"{description}\" of {data.Length} bytes")) savedGames.Add(description);
    }
}
