using UnityEngine;

class dataFetchScript : MonoBehaviour {
	DB db;
	public WWW results;
	public string gameAbbrev = string.Empty;
	public string Account = string.Empty;
	// Use this for initialization
	void Start () {
		db = GameObject.Find("DB").GetComponentInChildren<DB>();
		results = db.GET("http://www.ads-config.example/getdata/"+Account+".php?ID="+gameAbbrev);
	}
}
