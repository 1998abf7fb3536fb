/*
 * Scales and places GUI elements authored for a native resolution onto the actual screen. init
 * runs lazily on first use. It picks the HD or SD native size and resources folder, then derives
 * two uniform scales. Crop is the larger screen/native ratio, so scaled content covers the screen
 * and may overflow one axis. Fit is the smaller ratio, so content fits inside. The position
 * helpers scale an object size by the chosen factor and return a screen Rect anchored to a corner
 * or the centre, with an optional offset given in percent of the native size.
 */
using UnityEngine;

public static class IRClass 
{
	public enum ShowMethod
	{
		Crop,
		Fit
	};
	
	private static bool IRInited=false;
	private static SizeClass _screenSize;
	private static float _guiRatioCrop=1.0f;
	private static float _guiRatioFit=1.0f;
	private static Matrix4x4 _guiMatrixCrop;
	private static Matrix4x4 _guiMatrixFit;
	
	// Inizializza le masterizzioni
	public static void init()
	{
		// One-time setup: later calls return at once, so every value below reflects the screen
		// size seen on the first call.
		if(IRInited)
			return;
		
		//Se >= HD setta le risoluzioni per HD
		IRSetup.NATIVE_SIZE=(Screen.width >= IRSetup.NATIVE_SIZE_HD.width 
				|| Screen.height >= IRSetup.NATIVE_SIZE_HD.height)?
				IRSetup.NATIVE_SIZE_HD:IRSetup.NATIVE_SIZE_SD;	
		IRSetup.RESOURCES_FOLDER=(Screen.width >= IRSetup.NATIVE_SIZE_HD.width 
				|| Screen.height >= IRSetup.NATIVE_SIZE_HD.height)?
				IRSetup.HD_RESOURCES_FOLDER:IRSetup.SD_RESOURCES_FOLDER;
		// A screen counts as HD when either dimension reaches the HD native one, so a screen wider
		// but shorter than HD still uses the HD size.
		IRSetup.IS_HD=(Screen.width >= IRSetup.NATIVE_SIZE_HD.width 
				|| Screen.height >= IRSetup.NATIVE_SIZE_HD.height);
		
		
		// Calcola variabili interne per master IR
		_screenSize=new SizeClass(UtilityClass.castf(Screen.width), UtilityClass.castf(Screen.height));	
		// Example: native 1024x768 on a 2048x1152 screen gives horzRatio 2 and vertRatio 1.5, so
		// Crop is 2 and Fit is 1.5.
		float horzRatio=_screenSize.width/IRSetup.NATIVE_SIZE.width;
		float vertRatio=_screenSize.height/IRSetup.NATIVE_SIZE.height;

		_guiRatioCrop=Mathf.Max(horzRatio,vertRatio);
		_guiRatioFit=Mathf.Min(horzRatio,vertRatio);

		// Scale-only matrices: x and y are scaled by the ratio, z stays at 1, with no translation
		// or rotation.
		_guiMatrixCrop=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(_guiRatioCrop,_guiRatioCrop,1));
		_guiMatrixFit=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(_guiRatioFit,_guiRatioFit,1));
		
		IRInited=true;
	}
	
	public static Matrix4x4 guiMatrixCrop{
		get{return _guiMatrixCrop;}
	}
	
	public static Matrix4x4 guiMatrixFit{
		get{return _guiMatrixFit;}
	}
	
	public static SizeClass screenSize{
		get{return _screenSize;}	
	}
	
	public static float guiRatioCrop{
		get{return _guiRatioCrop;}	
	}
	
	public static float guiRatioFit{
		get{return _guiRatioFit;}	
	}
	
	/// <summary>
	/// Shared setup for most position helpers. It makes sure init has run, picks the ratio for the
	/// method, replaces a missing offset with (0,0) and scales the object size. The container is
	/// the full screen size.
	/// </summary>
	private static IRPositionVariables initPositionVariables(SizeClass objSize, ShowMethod method, PointClass percOffset=null)
	{
		if(!IRInited)
			init();
		
		float ratio=_guiRatioCrop;
		if(method==ShowMethod.Fit)
			ratio=_guiRatioFit;
		
		if(percOffset==null)
			percOffset=new PointClass(0,0);
		
		float ow=objSize.width*ratio;
		float oh=objSize.height*ratio;
		
		return new IRPositionVariables(ratio, percOffset, new SizeClass(ow,oh), _screenSize);
	}
	
	
	/* Horizontal Center */
	// Vertical Center
	
	public static Rect positionCenter(SizeClass obj, ShowMethod method, PointClass percOffset=null)
	{	
		return positionCenterInternal(obj,method,percOffset);
	}
	/// <summary>
	/// The extension overloads read the texture's pixel width and height as the object size.
	/// </summary>
	public static Rect positionCenter(this Texture2D obj, ShowMethod method, PointClass percOffset=null)
	{	
		return positionCenterInternal(new SizeClass(obj.width,obj.height),method,percOffset);
	}
	public static Rect positionCenter(this Texture obj, ShowMethod method, PointClass percOffset=null)
	{	
		return positionCenterInternal(new SizeClass(obj.width,obj.height),method,percOffset);
	}
	
	private static Rect positionCenterInternal(SizeClass objSize, ShowMethod method, PointClass percOffset=null)
	{
		IRPositionVariables v=initPositionVariables(objSize, method, percOffset);	
		
		// Centres the scaled object, then shifts it by the offset, which is a percent of native
		// size converted to screen pixels by the ratio. Example with ratio 2, native width 1024,
		// screen width 2048, object width 100 and offset x 10: (2048-200)*0.5 + 10*1024*0.01*2 =
		// 924 + 204.8 = 1128.8.
		return new Rect(((v.container.width-v.obj.width)*0.5f)+
			v.percOffset.x*IRSetup.NATIVE_SIZE.width*0.01f*v.ratio,
			((v.container.height-v.obj.height)*0.5f)+
			v.percOffset.y*IRSetup.NATIVE_SIZE.height*0.01f*v.ratio,
			v.obj.width,v.obj.height);
	}

	
	 
	/* Top */
	
	// Right
	public static Rect positionTopRight(this Texture2D obj, ShowMethod method, PointClass percOffset=null)
	{	
		return positionTopRightInternal(new SizeClass(obj.width,obj.height),method,percOffset);
	}
	public static Rect positionTopRight(this Texture obj, ShowMethod method, PointClass percOffset=null)
	{	
		return positionTopRightInternal(new SizeClass(obj.width,obj.height),method,percOffset);
	}
	
	private static Rect positionTopRightInternal(SizeClass objSize, ShowMethod method, PointClass percOffset=null)
	{
		if(!IRInited)
			init();
		
		float ratio=_guiRatioCrop;
		if(method==ShowMethod.Fit)
			ratio=_guiRatioFit;
		
		if(percOffset==null)
			percOffset=new PointClass(0,0);
		
		float ow=objSize.width*ratio;
		float oh=objSize.height*ratio;
		
		// The right edge sits on the screen edge; a positive x offset moves the rect left, and a
		// positive y offset moves it down from the top.
		return new Rect(_screenSize.width-ow- 
			percOffset.x*IRSetup.NATIVE_SIZE.width*0.01f*ratio,
			percOffset.y*IRSetup.NATIVE_SIZE.height*0.01f*ratio,
			ow,oh);
	}
	
	//Left
	public static Rect positionTopLeft(SizeClass obj, ShowMethod method, PointClass percOffset=null)
	{
		return positionTopLeftInternal(obj,method,percOffset);	
	}
	public static Rect positionTopLeft(this Texture2D obj, ShowMethod method, PointClass percOffset=null)
	{
		return positionTopLeftInternal(new SizeClass(obj.width,obj.height),method,percOffset);	
	}
	public static Rect positionTopLeft(this Texture obj, ShowMethod method, PointClass percOffset=null)
	{
		return positionTopLeftInternal(new SizeClass(obj.width,obj.height),method,percOffset);	
	}
	
	private static Rect positionTopLeftInternal(SizeClass objSize, ShowMethod method, PointClass percOffset=null)
	{
		if(!IRInited)
			init();
		
		float ratio=_guiRatioCrop;
		if(method==ShowMethod.Fit)
			ratio=_guiRatioFit;
		
		if(percOffset==null)
			percOffset=new PointClass(0,0);
		
		// A null size yields a zero-sized rect, so this helper can also return just the offset
		// position.
		float ow=objSize!=null?objSize.width*ratio:0;
		float oh=objSize!=null?objSize.height*ratio:0;
		
		// Offsets are measured from the top-left screen corner, growing right and down.
		return new Rect(percOffset.x*IRSetup.NATIVE_SIZE.width*0.01f*ratio,
			percOffset.y*IRSetup.NATIVE_SIZE.height*0.01f*ratio,
			ow,oh);
	}
	
	/* Bottom */
	
	// Left
	public static Rect positionBottomLeft(SizeClass obj, ShowMethod method, PointClass percOffset=null)
	{
		return positionBottomLeftInternal(obj,method,percOffset);
	}
	public static Rect positionBottomLeft(this Texture2D obj, ShowMethod method, PointClass percOffset=null)
	{
		return positionBottomLeftInternal(new SizeClass(obj.width,obj.height),method,percOffset);
	}
	public static Rect positionBottomLeft(this Texture obj, ShowMethod method, PointClass percOffset=null)
	{
		return positionBottomLeftInternal(new SizeClass(obj.width,obj.height),method,percOffset);
	}
	
	private static Rect positionBottomLeftInternal(SizeClass objSize, ShowMethod method, PointClass percOffset=null)
	{
		IRPositionVariables v=initPositionVariables(objSize,method,percOffset);
		
		// y puts the bottom edge on the screen bottom, and a positive y offset lifts it up; x is
		// measured from the left.
		return new Rect(v.percOffset.x*IRSetup.NATIVE_SIZE.width*0.01f*v.ratio,
			v.container.height-v.obj.height- 
			v.percOffset.y*IRSetup.NATIVE_SIZE.height*0.01f*v.ratio,
			v.obj.width,v.obj.height);	
	}
	
	// Right
	public static Rect positionBottomRight(SizeClass obj, ShowMethod method, PointClass percOffset=null)
	{
		return positionBottomRightInternal(obj,method,percOffset);
	}
	public static Rect positionBottomRight(this Texture2D obj, ShowMethod method, PointClass percOffset=null)
	{
		return positionBottomRightInternal(new SizeClass(obj.width,obj.height),method,percOffset);
	}
	public static Rect positionBottomRight(this Texture obj, ShowMethod method, PointClass percOffset=null)
	{
		return positionBottomRightInternal(new SizeClass(obj.width,obj.height),method,percOffset);
	}
	
	private static Rect positionBottomRightInternal(SizeClass objSize, ShowMethod method, PointClass percOffset=null)
	{
		IRPositionVariables v=initPositionVariables(objSize,method,percOffset);
		
		// Anchored to the bottom-right corner; positive offsets move the rect left and up, toward
		// the screen centre.
		return new Rect(v.container.width-v.obj.width-
			v.percOffset.x*IRSetup.NATIVE_SIZE.width*0.01f*v.ratio,
			v.container.height-v.obj.height-
			v.percOffset.y*IRSetup.NATIVE_SIZE.height*0.01f*v.ratio,
			v.obj.width,v.obj.height);	
	}
	
}





/// <summary>
/// Value holder returned by initPositionVariables: the chosen ratio, the offset in percent, the
/// scaled object size and the screen size used as container.
/// </summary>
internal class IRPositionVariables
{
	public float ratio;
	public PointClass percOffset;
	public SizeClass obj;
	public SizeClass container;
	
	public IRPositionVariables(float r, PointClass offset, SizeClass o, SizeClass c)
	{
		ratio=r;
		percOffset=offset;
		obj=o;
		container=c;
	}
}
