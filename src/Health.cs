/*
 * Draws a health bar with OnGUI at the screen point just above a target. Update projects the
 * target's position, raised by its y scale, into screen space and stores it in left and top. OnGUI
 * sizes the bar from currentHealth. currentHealth starts at 100 and copies the shared static
 * playerHealth once that leaves its starting value of 105. The bar shows only while the static
 * shot flag is set and playerHealth is between 0 and 105.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
	public Vector3 pos;
	public float xOffset;
	public float yOffset;
	public Texture aTexture;
	public float tisekato;
	public static float playerHealth = 105;
	private float clockFGMaxWidth;
	public float currentHealth;
	public Texture clockBG;
	private float  btnHealthX;
	private float btnHealthY;
	private float btnHealthWidth;
	private float btnHealthHeight;
	private float newBarWidth;
	public static bool shot;
	public GameObject target;
	public Texture clockFG;
	public float top;
	public float left;
	// Use this for initialization
	void Start ()
	{
		clockFGMaxWidth = clockFG.width;
		currentHealth=100;
		btnHealthWidth=(Screen.width * 0.332f);
		btnHealthHeight=(Screen.height * 0.043f);
		btnHealthX=(Screen.width*0.120f);
		btnHealthY=(Screen.height*0.048f);
	

	}
	
	// Update is called once per frame
	void Update ()
	{
	Vector3 HeadPos = target.transform.position + new Vector3(0,target.transform.localScale.y, 0);
	print(target.transform.position.y);

		Vector2 wts = Camera.main.WorldToScreenPoint (HeadPos);
		print (tisekato);
		left = wts.x;
		top = Screen.height - wts.y;
	}
	
    void OnGUI()
	{   


		if(playerHealth>=0)
		{
			if(playerHealth==105)
            {
				// Example: at 100 health on a 1000-pixel-wide screen, 100 / 100 × 332 / 3.23 gives
				// a bar about 103 pixels wide.
				newBarWidth = (currentHealth / 100) * btnHealthWidth/3.23f;
			}
       	     else
       	     {
 
       		  currentHealth = playerHealth;
  
        	   newBarWidth = (currentHealth / 100) * btnHealthWidth/3.23f;
              }
		}
		if (playerHealth <= 105 && playerHealth >= 0 && shot == true)
		  {
      		  GUI.DrawTexture(new Rect(left, top, newBarWidth, btnHealthHeight - btnHealthHeight *1.6f), clockFG);
	  }
		}
}
