/*
 * Holds the game's mission briefing texts. missionTitles is filled in the Inspector, and
 * MissionStatement carries ten fixed briefings set by its initializer. Start and Update are empty,
 * and nothing in this class reads either array or links the two by index.
 */
using UnityEngine;

public class MissionStatements :MonoBehaviour{

	/// <summary>
	/// Its length and order are set per instance in the Inspector; no code here checks that it
	/// matches the ten briefings.
	/// </summary>
	public string[] missionTitles;
	/// <summary>
	/// HideInInspector only hides the field. A public field is still serialized, so a value saved
	/// with a scene or prefab replaces the initializer below when the component loads. The first
	/// briefing uses \n for line breaks; the rest are joined from literals with +, which adds no
	/// space between the pieces.
	/// </summary>
	[HideInInspector]
	public string[] MissionStatement = 
		{"Kill Ex. Captain Jack,\n who was the head of security in Air Force\n and is going to handover the secret information " +
			"to the neighbor rival country. He has been secured in a camp by the rebellions. Kill him and take the documents.",
			"Kill Ex. Major Charlie, he was the security chief in nuclear power plants and knows the secret " +
			"of Uranium deposits of the country. He has betrayed the country and prefers personal interests over national security. Kill him to secure the" +
			" information and give a reply to the rival countries. The bloody rebellions will try to protect him",
			"President’s Security on the foreign trip is at risk. His own cousin, who was the in charge of President’s" +
			" security on foreign trips, joined the rebellions in last stage and " +
			"can harm the president who is signing an agreement with other country. The rival countries are against the agreement and " +
			"will try to kill the president with the help of his cousin and ex. guard.",
			"Kill Major General Patrick! He is taking weapons and explosives in an army vehicle." +
			" He has 2 more vehicles for his security. This is not a recovery mission," +
			" kill Major and blast the weapons and explosives.",
			"Kill Brigadier General Jackson. He is going to handover information of nuclear weapons to rival countries." +
			"  National Security on stack and country is on the verge of collapse." +
			" Kill Brigadier General to fulfill your duty, prove your dignity and secure the nuclear assets of the country.",
			"Kill International DON Mr. Gonzalez. He is the head of Drug Mafia and a cancer to the world." +
			" He has destroyed the youth and leading the world toward destruction.",
			"Kill Ex. Major General Mr. Khan. He was the Air Vice-Marshal of Air Force and has been suspended from the forces." +
			" He has joined the rebellion forces and now planning for Hi Jacking Air Planes. You are fighting for your nation." +
			" Jump into the fire and don’t think for yourself. Die for your Nation! Kill Mr. Khan.",
			"Kill. Ex. Brigadier John Williamson. He has betrayed the country and commits perfidy. He has captured a National highway linking the two countries and killed the traders. You are the Nation's Pride," +
			" Fight bravely and Reopen Land Route. Kill Williamson and all the enemies in their camp near the highway!",
			"Kill Mr. Brine, The head of terrorists in the country. Due to the operation" +
			" against terrorists, he planned a Gas Pipeline Sabotage to kneel the govt. and " +
			"army before terrorists and take the revenge. Don’t let these days to come on the nation, you are a" +
			" man of honor and prefer death with dignity on a life with humiliation and indignity.",
			"Kill Ex. Major General Charlie. He has sold the butt stock to the terrorists and now in a black out with terrorists and mafia." +
			" This is a total destruction mission, kill Charlie and destroy the weapons and explosives."};
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
