/*
 * Scrolls the texture of one material on this renderer every physics step by Time.time times
 * AnimationSpeed. It scrolls along v when front is set, negated by backward, and otherwise along
 * u, negated by ToLeft.
 */
using UnityEngine;

public class ArrowPanelAnimation : MonoBehaviour {
	
	public bool ToLeft;
	public bool StartAnimation = true;
	public float AnimationSpeed=1;
	//---------------------------//
	public bool backward;
	public bool front;
	//---------------------------//
	public float offset;
	public int indexValue;
	
	
	// Update is called once per frame
	void FixedUpdate () {
		
		
		// For example, a speed of 0.5 at 8 s gives an offset of 4, or -4 when flipped.
		offset=Time.time * AnimationSpeed;
		
		
		//this part for dashhh
		
		
		
		if (front)
		{
			
			
			if (backward)
			{
				
				offset=offset * -1;
			}
			
			
			
			renderer.materials[indexValue].mainTextureOffset =new Vector2(renderer.materials[indexValue].mainTextureOffset.x, offset);
			
			
			if(offset>=10 || offset<=-10){
				offset=0;
			}
			
			
			
		}
		else
		{
			
			
			
			
			if(ToLeft){
				
				offset= offset* -1;
				
			}
			
			
			renderer.materials[indexValue].mainTextureOffset =new Vector2(offset, renderer.materials[indexValue].mainTextureOffset.y);
			
			
			
			if(offset>=10 || offset<=-10){
				offset=0;
			}
			
		}
		
		
		/////
	}
}
