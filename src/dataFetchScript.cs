/*
 * At start, finds the DB object's DB component and asks it to fetch the ad placement config for
 * this account and game; the pending request is kept in results.
 */
using UnityEngine;

class dataFetchScript : MonoBehaviour {
	DB db;
	public WWW results;
	public string gameAbbrev = string.Empty;
	public string Account = string.Empty;
	public string configServer = "http://www.ads-config.example";
	// Use this for initialization
	void Start () {
		db = GameObject.Find("DB").GetComponentInChildren<DB>();
		results = db.GET(configServer + "/getdata/"+Account+".php?ID="+gameAbbrev);
	}
}
