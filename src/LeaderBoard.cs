using UnityEngine;
using UnityEngine.SocialPlatforms;


public class LeaderBoard : MonoBehaviour {

	static System.Action<bool> reportCallback;

    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Reports a fixed score of 500 to the leaderboard. The success flag passed to the callback is
    /// ignored.
    /// </summary>
    public void ReportScore()
    {
        //Play Store
        Social.ReportScore(500, "YOUR_LEADERBOARD_ID", (bool success) => {
            // handle success or failure
        });
    }


}
