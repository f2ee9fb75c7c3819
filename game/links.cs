/*
 * Chooses the store links for rating the app and for listing more games, based on the plate_form
 * value set in the Inspector. The links are published through static strings, so other code can
 * read them without a reference to this component. Awake and Start run the same selection. On an
 * iPhone player, App Store links built from the iOS ids replace the links for either store.
 */
using UnityEngine;

public class links : MonoBehaviour {
    public enum game_for
    {
        android,
        amazon,
    };
    public game_for plate_form;
    /// <summary>
    /// more_games_link1 starts with a developer-page link. Unlike the other two links, it is not
    /// reassigned when the Amazon store is chosen, so it keeps that starting value there.
    /// </summary>
    public static string rate_us_link= string.Empty, more_games_link = string.Empty, more_games_link1 = "https://play.google.com/store/apps/developer?id=Example+Studio", privacy_link = "https://privacy.example/privacypolicy";


	private string android_app_link="https://play.google.com/store/apps/details?id=com.example.game";
	private string android_more_games="https://play.google.com/store/apps/developer?id=Example+Studio";

    /// <summary>
    /// These ids are appended after "id" in the App Store links and are used only on an iPhone
    /// player.
    /// </summary>
    public string ios_rate_app="YOUR_IOS_APP_ID", ios_more_app="YOUR_IOS_APP_ID";


    private string amazon_app_link="amzn://apps/android?p=com.example.game";
	private string amazon_more_games="amzn://apps/android?p=com.example.game&showAll=1";

	 void Awake() {
		if (plate_form == game_for.android) {
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
            more_games_link1 = android_more_games;
        } else {
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
			more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
            more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
        }
	}
	// Use this for initialization
	void Start () {
		// This repeats the selection from Awake, so the static links are written again before the
		// first frame. For Android and Amazon, more_games_link1 is not touched here and keeps the
		// value Awake gave it.
		if (plate_form == game_for.android) {
			rate_us_link = android_app_link;
			more_games_link = android_more_games;
		} else {
			rate_us_link = amazon_app_link;
			more_games_link = amazon_more_games;
		}
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			rate_us_link = "itms-apps://itunes.apple.com/app/id" + ios_rate_app;
			more_games_link = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
            more_games_link1 = "itms-apps://itunes.apple.com/app/id" + ios_more_app;
        }
	}
}
