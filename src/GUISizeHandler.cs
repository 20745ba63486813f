using UnityEngine;

//THIS SCRIPT IS USED TO RESIZE A GUITEXTURE RELATIVE SCREEN SIZE TO THE GUITEXTURE FILE SIZE IE 1024X512 NOT TO BE CONFUSED WITH THE CANVAS GAMEOBJECT SCALING

public class GUISizeHandler : MonoBehaviour 
{

	private GUITexture _guiTexture;			//CUSTOM TEXTURE- USE FOR THIS SCRIPT


	//WEB PLAYER PROPERTIES
	private float buildTexPageWidth= 1280;			//THE DEFALT WIDTH OF THE PAGE
	private float buildTexPageHeight= 800;			//THE DEFALT HEIGHT OF THE PAGE
	
	private float screenWidth= 1280;				//RESOLUTION WIDTH APP IS BEING BUILT FOR
	private float screenHeight= 800;				//RESOLUTION HEIGHT APP IS BEING BUILT FOR

	/// <summary>
	/// UIBTN-tagged buttons keep their aspect; other textures with a set inset scale each axis on
	/// its own; a zero inset is sized from the image file.
	/// </summary>
	void Awake () 
	{
		//THIS GETS THE GUITEXTURE COMPONENT OF THE
		_guiTexture= GetComponent<GUITexture> ();
		
		//SCALES CONTAINING TEXTURE
	

		if(_guiTexture != null && this.gameObject.tag != "UIBTN" && _guiTexture.pixelInset.width!= 0)
			GuiTextureSizer(_guiTexture.pixelInset.width, _guiTexture.pixelInset.height);
		else if(_guiTexture != null && this.gameObject.tag == "UIBTN")
			GuiBTNSizer(_guiTexture.pixelInset.width, _guiTexture.pixelInset.height);
		else if(_guiTexture!= null && _guiTexture.pixelInset.width== 0 && _guiTexture.pixelInset.height==0)
			resizeTexture();

	}
	
	
	/// <summary>
	/// Maps an inset laid out for 1280x800 to the screen: 640x400 on 1920x1080 becomes 960x540.
	/// </summary>
	void GuiTextureSizer(float textureWidth, float textureHeight)
	{
		//FINDS THE PIXEL INSET BASED OFF THE RESOLUTION
		_guiTexture.pixelInset = new Rect(0, 0, (Screen.width* (textureWidth/buildTexPageWidth) ), (Screen.height* (textureHeight/buildTexPageHeight) ) );
	}
	
	/// <summary>
	/// Height also scales by screen width, so a square stays square: 128x128 at 1920 wide becomes
	/// 192x192.
	/// </summary>
	void GuiBTNSizer(float textureWidth, float textureHeight)
	{
		//FINDS THE PIXEL INSET BASED OFF THE RESOLUTION
		_guiTexture.pixelInset = new Rect(0, 0, (Screen.width* (textureWidth/buildTexPageWidth) ), (Screen.width* (textureHeight/buildTexPageWidth) ) ); 		
	}
	
	void resizeTexture()
	{
		// The image's pixels count as sized for 1280x800: a 256-wide image on a 2560-wide screen
		// gets 512.
		_guiTexture.pixelInset = new Rect(0, 0, ( (_guiTexture.texture.width/ screenWidth) * Screen.width ), ((_guiTexture.texture.height/ screenHeight) * Screen.height ) );	

	}
	

}
