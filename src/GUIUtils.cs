using UnityEngine;

public class GUIUtils : MonoBehaviour
{
	
 

	/// <summary>
	/// Sizes a GUITexture by screen width while keeping its pixel aspect. Example: 200x100 art
	/// gives a scaled width of 75, a width divisor of 6.4 and a height divisor of 12.8; on an
	/// 1280-wide screen that is 200 by 100 pixels. Zero width or height divides by zero.
	/// </summary>
	public static GUITexture FindAndFit(string buttonName ) {
				
		float pageres = 1280;
		float  minscreen = 480;	
		GUITexture gui_texture = GameObject.Find(buttonName).guiTexture;
		
		float buttonwidth = gui_texture.pixelInset.width; 
		float buttonheight = gui_texture.pixelInset.height;
		
		
		calcAspectRatio(buttonwidth, buttonheight);
		calcScaledWidth(buttonwidth, pageres, minscreen);
		calcWidthDivisor(minscreen, scaledWidth);
		calcHeightDivisor();
		gui_texture.pixelInset = new Rect(0f, 0f, Screen.width / widthDivisor,Screen.width / heightDivisor);
		
		return gui_texture;
	}
	
	private static float heightDivisor;
	private static float aspectRatio;
	private static float scaledWidth;
	private static float widthDivisor;
	
	public static float buttonwidth;
	public static float  buttonheight;
	public static float pageres;
	public static float minscreen;
	static void calcAspectRatio(float buttonwidth ,float buttonheight) {
		
		aspectRatio = buttonwidth / buttonheight ;
	
	}
	
	static void calcScaledWidth(float buttonwidth,float pageres,float minscreen) {
				
		scaledWidth = buttonwidth*minscreen/ pageres;
	}
	
	static void calcWidthDivisor(float minscreen, float scaledWidth ) {
		widthDivisor = minscreen / scaledWidth ;
	}
			
		
	static void calcHeightDivisor() {
		
		heightDivisor = aspectRatio * widthDivisor;
	}
}
