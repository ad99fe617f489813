/*
 * Draws short-lived headshot and blood overlays with the immediate-mode GUI. Callers raise flags
 * through displayShot or bloodTexture, OnGUI draws whichever flags are set, and an Invoke half a
 * second later clears them. Start fixes the sizes once, so texArray needs at least five entries.
 */
using UnityEngine;

public class HeadShotDisplay : MonoBehaviour 
{
	public Texture[] texArray;//表示するためのテクスチャー配列
	
	private bool leftBloodTex;
	private bool rightBloodTex;
	private bool frontBloodTex;
	
	public float textureWidthMultiplier;
	public float textureHeightMultiplier;
	
	public float bloodWidthMultiplier;
	public float bloodHeightMultiplier;
	
	private float textureWidth;
	private float textureHeight;
	
	private float bloodWidth;
	private float bloodHeight;
	
	private bool[] displayBoolTexArray = new bool[3];

	// Use this for initialization
	void Start () 
	{
		// Size scales with both the screen and the texture, e.g. a 1280-pixel screen, multiplier
		// 0.001 and a 256-pixel texture give 327.68 pixels.
		textureWidth  = Screen.width*textureWidthMultiplier*texArray[0].width;
		textureHeight = Screen.height*textureHeightMultiplier*texArray[0].height;
		
		bloodWidth  = Screen.width*bloodWidthMultiplier*texArray[4].width;
		bloodHeight = Screen.height*bloodHeightMultiplier*texArray[4].height;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	void OnGUI()
	{
		// Only one headshot texture is drawn, and slot 0 wins over slot 1.
		if(displayBoolTexArray[0] == true)
		{
			GUI.DrawTexture(new Rect(Screen.width/2-textureWidth/2, Screen.height/2-textureHeight/2, textureWidth, textureHeight), texArray[0]);
		}else if(displayBoolTexArray[1] == true)
		{
			GUI.DrawTexture(new Rect(Screen.width/2-textureWidth/2, Screen.height/2-textureHeight/2, textureWidth, textureHeight), texArray[1]);
		}
		
		if(leftBloodTex == true)
		{
			GUI.DrawTexture(new Rect(2*Screen.width/3-bloodWidth/2, Screen.height/2-bloodHeight/2, bloodWidth, bloodHeight), texArray[3]);
		}else if(rightBloodTex == true)
		{
			GUI.DrawTexture(new Rect(Screen.width/3-bloodWidth/2, Screen.height/2-bloodHeight/2, bloodWidth, bloodHeight), texArray[4]);
		}else if(frontBloodTex == true)
		{
			GUI.DrawTexture(new Rect(Screen.width/2-bloodWidth*0.75f, Screen.height/2-bloodHeight/2, 1.5f*bloodWidth, 0.75f*bloodHeight), texArray[2]);
		}
	}
	
	//ヘッドショットテクスチャーを呼び出す
	public void displayShot(int index)
	{
		// A new headshot is ignored while any slot is still set; index must be 0 to 2, or the
		// array access throws.
		for(int i=0;i < displayBoolTexArray.Length;i++)
		{
			if(displayBoolTexArray[i] == true)
			{
				return;
			}
		}
		
        displayBoolTexArray[index] = true;
		
		Invoke("hideShot",0.5f);
	}

	//ヘッドショットテクスチャーを消す
	void hideShot()
	{
		displayBoolTexArray[0] = false;
		displayBoolTexArray[1] = false;
		displayBoolTexArray[2] = false;
	}
	
	//血のテクスチャーを表示する
	public void bloodTexture(int side)
	{
		if(side == 0)
		{
        		leftBloodTex  = true;
		}else if(side == 1)
		{
        		rightBloodTex = true;
		}else if(side == 2)
		{
        		frontBloodTex = true;
		}

        // Each call queues its own hide, so an earlier call's timer can clear a newer splatter
        // early.
        Invoke("hideBlood", 0.5f);
	}
	
	//血のテクスチャーを消す
	void hideBlood()
	{
        leftBloodTex   = false;
        rightBloodTex  = false;
        frontBloodTex  = false;
	}
}
