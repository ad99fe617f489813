/*
 * Draws an immediate-mode shop for guns, health packs and money packages, keeping cash, the owned
 * gun level and the health pack count in PlayerPrefs. Start seeds those prefs and caches the
 * screen size, and OnGUI then draws, on every GUI event, whichever view the mode flags pick, but
 * only while the Store pref reads True. Each view button clears isMainStore and each BacktoMenu
 * sets it again, so one view shows at a time. All three catalogues share selectionIndex, which
 * indexes the matching texture and price arrays together.
 */
using UnityEngine;

public class Store : MonoBehaviour
{
	public Texture[] Guns;
	public Texture[] HealthPacks;
	public Texture[] MoneyPakages;
	/// <summary>
	/// These arrays are read with the same selectionIndex as their texture arrays, so each must be
	/// at least as long as its catalogue.
	/// </summary>
	public int[] gunPrice;
	public int[] healthpacksPrice;
	public int[] moneypakagesAward;
	public int[] healthCount;
	public int[] moneypackageUSDprice;
	bool isMainStore;
	bool isGunOptions;
	bool isHealthPacksOptions;
	bool isMoneyPackagesOptions;
	bool isStartMission;
	int selectionIndex;
	/// <summary>
	/// Screen size is read once in Start, and every rect below is a fraction of it, so a later
	/// resize is not picked up.
	/// </summary>
	float SW;
	float SH;
	void Start ()
	{
		// Runs on every Start, so cash is set to 30000 and the gun level to 0 each time the store
		// loads.
		PlayerPrefs.SetString ("Store", "True");
		PlayerPrefs.SetInt ("Cash", 30000);
		PlayerPrefs.SetInt ("Guns", 0);
		SW = Screen.width;
		SH = Screen.height;
		isMainStore = true;
	}
	
	void OnGUI ()
	{
		Debug.Log (PlayerPrefs.GetInt ("Cash"));
		if (PlayerPrefs.GetString ("Store")=="True") {
						// The four tab buttons split the bottom tenth of the screen into quarters.
						if (isMainStore) {
								if (GUI.Button (new Rect (SW * 0, SH * 0.9f, SW * 0.25f, SH * 0.1f), "Guns")) {
										isGunOptions = true;
										isMainStore = false;
										// Each catalogue opens at its first item, because the
										// index is shared between views.
										selectionIndex = 0;
								}
								if (GUI.Button (new Rect (SW * .25f, SH * 0.9f, SW * 0.25f, SH * 0.1f), "HealthPacks")) {
										isHealthPacksOptions = true;
										isMainStore = false;
										selectionIndex = 0;
								}
								if (GUI.Button (new Rect (SW * .5f, SH * 0.9f, SW * 0.25f, SH * 0.1f), "Money Packages")) {
										isMoneyPackagesOptions = true;
										isMainStore = false;
										selectionIndex = 0;
								}
								if (GUI.Button (new Rect (SW * .75f, SH * 0.9f, SW * 0.25f, SH * 0.1f), "Start Mission")) {
										isStartMission = true;
										isMainStore = false;
								}
						}
						if (isGunOptions) {
								// Back and Next hide at the ends, so selectionIndex stays within 0
								// to Length minus 1.
								if (selectionIndex > 0) {
										if (GUI.Button (new Rect (SW * 0, SH * .4f, SW * .25f, SH * .2f), "Back")) {
												selectionIndex--;
										}
								}
								if (selectionIndex < Guns.Length - 1) {
										if (GUI.Button (new Rect (SW * .75f, SH * .4f, SW * .25f, SH * .2f), "Next")) {
												selectionIndex++;
										}
								}
								if (GUI.Button (new Rect (SW * .0f, SH * 0, SW * 0.15f, SH * .1f), "BacktoMenu")) {
										isGunOptions = false;
										isMainStore = true;
								}
								GUI.DrawTexture (new Rect (SW / 4, SH / 4, SW / 2, SH / 2), Guns [selectionIndex]);
								// Buying is offered only when the index is exactly one above the
								// stored level. With level 2, index 3 shows Buy, index 4 shows
								// nothing, and index 1 or 2 shows Already Equipped.
								if(selectionIndex > PlayerPrefs.GetInt ("Guns")){
						if(PlayerPrefs.GetInt("Guns") >= selectionIndex-1){
								if (GUI.Button (new Rect (SW * 0.4f, SH * .75f, SW * .2f, SH * .1f), "Buy this Gun")) {
										if (PlayerPrefs.GetInt ("Cash") >= gunPrice [selectionIndex]) {
												PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - gunPrice [selectionIndex]);
												// The index itself is stored, so the Guns pref holds
												// the highest gun bought, not a count.
												PlayerPrefs.SetInt ("Guns", selectionIndex);
										} else {
												Debug.Log ("Insufficient Amount");
										}
								}
						}
				}
						else {
								// A button with an empty body, so it only acts as a label.
								if(GUI.Button((new Rect (SW*0.4f,SH*.75f,SW*.2f,SH*.1f)),"Already Equipped"))
								{
								}
								}
						}
						if (isHealthPacksOptions) {
								if (selectionIndex > 0) {
										if (GUI.Button (new Rect (SW * 0, SH * .4f, SW * .25f, SH * .2f), "Back")) {
												selectionIndex--;
										}
								}
								if (selectionIndex < HealthPacks.Length - 1) {
										if (GUI.Button (new Rect (SW * .75f, SH * .4f, SW * .25f, SH * .2f), "Next")) {
												selectionIndex++;
										}
								}
								if (GUI.Button (new Rect (SW * .0f, SH * 0, SW * 0.15f, SH * .1f), "BacktoMenu")) {
										isHealthPacksOptions = false;
										isMainStore = true;
								}
								if (GUI.Button (new Rect (SW * 0.4f, SH * .75f, SW * .2f, SH * .1f), "Buy " + healthCount [selectionIndex] + " HealthPacks for " + healthpacksPrice [selectionIndex])) {
										if (PlayerPrefs.GetInt ("Cash") >= healthpacksPrice [selectionIndex]) {
												// A missing HealthPacks pref reads as 0, so the
												// first purchase sets it to the pack size.
												PlayerPrefs.SetInt ("HealthPacks", PlayerPrefs.GetInt ("HealthPacks") + healthCount [selectionIndex]);
												PlayerPrefs.SetInt ("Cash", PlayerPrefs.GetInt ("Cash") - healthpacksPrice [selectionIndex]);
										} else {
												Debug.Log ("Not Sufficient Amount");
										}
								}
								GUI.DrawTexture (new Rect (SW / 4, SH / 4, SW / 2, SH / 2), HealthPacks [selectionIndex]);
						}
						if (isMoneyPackagesOptions) {
								if (selectionIndex > 0) {
										if (GUI.Button (new Rect (SW * 0, SH * .4f, SW * .25f, SH * .2f), "Back")) {
												selectionIndex--;
										}
								}
								if (selectionIndex < MoneyPakages.Length - 1) {
										if (GUI.Button (new Rect (SW * .75f, SH * .4f, SW * .25f, SH * .2f), "Next")) {
												selectionIndex++;
										}
								}
								if (GUI.Button (new Rect (SW * .0f, SH * 0, SW * 0.15f, SH * .1f), "BacktoMenu")) {
										isMoneyPackagesOptions = false;
										isMainStore = true;
								}
								// The label pairs the cash award with its USD price, taken from
								// the parallel arrays at the same index.
								if (GUI.Button (new Rect (SW * 0.4f, SH * .75f, SW * .2f, SH * .1f), "Buy Cash " + moneypakagesAward [selectionIndex] + " pay USD " + moneypackageUSDprice [selectionIndex])) {
						
								}
								GUI.DrawTexture (new Rect (SW / 4, SH / 4, SW / 2, SH / 2), MoneyPakages [selectionIndex]);
						}
						if (isStartMission) {
						}
				}
		
	}
}
