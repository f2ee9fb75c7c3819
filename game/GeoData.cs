/*
 * Looks up the player's country with a web request when the object wakes and stores it under the
 * "which_country" PlayerPrefs key. After each scene load it asks again only while the stored value
 * is "Pakistan".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GeoData : MonoBehaviour
{
    public string url = "https://geoip-db.com/json/";

    // Use this for initialization
    void Awake()
    {
        connect_server();
    }
    void OnLevelWasLoaded(int level)
    {
        // A failed request also stores "Pakistan", so a failed lookup is retried on the next scene
        // load.
        if (PlayerPrefs.GetString("which_country") == "Pakistan")
        {
            connect_server();
        }
    }
    void connect_server()
    {
        StartCoroutine(WaitForRequest());
    }

    IEnumerator WaitForRequest()
    {

        WWW www = new WWW(url);

        yield return www;

        // check for errors
        if (www.error != null)
        {
            Debug.Log("Done with Error: " + www.error);
            PlayerPrefs.SetString("which_country", "Pakistan");
        }
        else
        {
            string locationData = www.text;
            // Splitting on commas, colons and quotes, with empty entries dropped, gives keys and
            // values as separate tokens. The fifth token, fields[4], is taken as the country name.
            string[] fields = locationData.Split(new char[] { ',', ':', '"' }, System.StringSplitOptions.RemoveEmptyEntries);
            Debug.Log(fields[4]);
            if (fields[4] == "Pakistan")
            {
                Debug.Log("country is Pakistan no developer ad will show");
            }
            PlayerPrefs.SetString("which_country", fields[4]);
        }
    }
}
