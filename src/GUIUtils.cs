using UnityEngine;

public class GUIUtils : MonoBehaviour
{
	
 

	/// <summary>
	/// Sizes a GUITexture by screen width while keeping its pixel aspect. Example: 200x100 art
	/// gives xdash 75, ydash 6.4 and z 12.8; on an 1280-wide screen that is 200 by 100 pixels. Zero
	/// width or height divides by zero.
	/// </summary>
	public static GUITexture FindAndFit(string buttonName ) {
				
		float pageres = 1280;
		float  minscreen = 480;	
		GUITexture gui_texture = GameObject.Find(buttonName).guiTexture;
		
		float buttonwidth = gui_texture.pixelInset.width; 
		float buttonheight = gui_texture.pixelInset.height;
		
		
		xfun(buttonwidth, buttonheight);
		xdashfun(buttonwidth, pageres, minscreen);
		ydashfun(minscreen, xdashval);
		zfun();
		gui_texture.pixelInset = new Rect(0f, 0f, Screen.width / ydashval,Screen.width / zval);
		
		return gui_texture;
	}
	
	private static float zval;
	private static float xval;
	private static float xdashval;
	private static float ydashval;
	
	public static float buttonwidth;
	public static float  buttonheight;
	public static float pageres;
	public static float minscreen;
	static void xfun(float buttonwidth ,float buttonheight) {
		
		xval = buttonwidth / buttonheight ;
	
	}
	
	static void xdashfun(float buttonwidth,float pageres,float minscreen) {
				
		xdashval = buttonwidth*minscreen/ pageres;
	}
	
	static void ydashfun(float minscreen, float xdashval ) {
		ydashval = minscreen / xdashval ;
	}
			
		
	static void zfun() {
		
		zval = xval * ydashval;
	}
}
