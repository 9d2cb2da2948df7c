/*
 * A demo screen for PluginManager cross-promotion. OnGUI shows a loading box until the manager is
 * ready, then two buttons that pick a promo. After a pick it shows that promo's image full screen
 * with a close cross. Start chooses which image set to use from the screen size, and tapping the
 * image opens a store page.
 */
using UnityEngine;
using System.Collections;

public class CrossPromoDemo : MonoBehaviour {

	private int frames;
	private string dots=string.Empty;
	public Texture cp1;
	public Texture cp2;
	public Texture cp1_phone4;
	public Texture cp2_phone4;
	public Texture cp1_phone5;
	public Texture cp2_phone5;
	public Texture redCross;
	private bool showed;
	private bool isCp1;
	private bool iphone4;
	private bool iphone5;
	private GUISkin skin;

	// Use this for initialization
	void Start () {
		PluginManager.StartPluginManager();
				skin = (GUISkin)Resources.Load("ValvitixRevMob/RevMobGUISkin");

		// Only an exact 960x640 screen sets iphone4. A width of 1024 or a height of 2048 sets
		// neither flag, so cp1/cp2 are used. Any other size sets iphone5.
		if(Screen.width==960 && Screen.height==640)
		{
			iphone4=true;
		}
		else if(Screen.width==1024 || Screen.height==2048)
		{
			Debug.Log("ipad");
		}
		else
		{
			iphone5=true;
		}
	}
	
	void OnGUI () {
		if(PluginManager.IsPluginManagerReady)
		{
			if(!showed)
			{
				if(GUI.Button(new Rect(Screen.width*0.3f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),"CROSS PROMO 1"))
				{
					isCp1=true;
					showed=true;
				}
				else if(GUI.Button(new Rect(Screen.width*0.5f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),"CROSS PROMO 2"))
				{
					isCp1=false;
					showed=true;
				}
			}
			else
			{
				// The skin is applied only while the promo is drawn and is reset to null
				// afterward, so the choice buttons and the loading box use the default skin.
				GUI.skin = skin;
				
				if(iphone4)
				{
					GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),isCp1 ? cp1_phone4 :  cp2_phone4 );
				}
				else if(iphone5)
				{
					GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),isCp1 ? cp1_phone5 :  cp2_phone5 );
				}
				else
				{
					GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),isCp1 ? cp1 :  cp2 );
				}
				
				GUI.DrawTexture(new Rect(Screen.width*0.85f,Screen.height*0.05f,Screen.width*0.1f,Screen.width*0.1f),redCross);
				
				// This button is checked before the full-screen button that covers the same spot,
				// so a tap on the cross closes the promo.
				if(GUI.Button(new Rect(Screen.width*0.85f,Screen.height*0.05f,Screen.width*0.1f,Screen.width*0.1f),string.Empty))
				{
					showed=false;
				}
				else if(GUI.Button(new Rect(0,0,Screen.width,Screen.height),string.Empty))
				{
					
					if(iphone4 || iphone5)
					{
						if(isCp1)
						{
							PluginManager.DisplayAppInStore("YOUR_APP_STORE_ID_1");
						}
						else
						{
							PluginManager.DisplayAppInStore("YOUR_APP_STORE_ID_2");
						}
					}
					else
					{
						PluginManager.DisplayAppInStore("YOUR_APP_STORE_ID_3");
						
					}
					// The promo is hidden at the end of the frame rather than partway through the
					// current OnGUI call.
					StartCoroutine(WaitBefore());
				}
				
				GUI.skin = null;
			}
		}
		else
		{
			
			GUI.Box(new Rect(Screen.width*0.4f,Screen.height*0.4f,Screen.width*0.2f,Screen.height*0.2f),"LOADING"+dots);
			frames++;
			// A dot is added every 11 OnGUI calls, not every 11 frames. When an added dot makes
			// 11, the text is cleared, so at most 10 dots show.
			if(frames>10)
			{
				frames=0;
				dots+=".";
				if(dots.Length>10)
				{
					dots=string.Empty;
				}
			}
		}
	}
	
	IEnumerator WaitBefore()
	{
		yield return new WaitForEndOfFrame();
		showed = false;
	}
}
