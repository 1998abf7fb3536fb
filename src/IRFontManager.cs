using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bitmap font from Resources: one texture a character, named fontName_character in the folder.
/// Sizes are in native pixels.
/// </summary>
public class IRFontManager
{
	private string _fontName;
	private string _folder;
	private Dictionary<char, Texture> _glifi = new Dictionary<char, Texture>();

	public IRFontManager(string fontName, string folder)
	{
		_fontName = fontName;
		_folder = folder;
	}

	private Texture getGlifo(char c)
	{
		if(!_glifi.ContainsKey(c))
		{
			_glifi[c] = Resources.Load(IRSetup.RESOURCES_FOLDER + _folder + "/" + _fontName + "_" + c) as Texture;
		}
		return _glifi[c];
	}

	public int getTextWidth(string text)
	{
		int width = 0;
		foreach(char c in text)
		{
			Texture glifo = getGlifo(c);
			width += (glifo!=null)?glifo.width:0;
		}
		return width;
	}

	public int getLineHeight()
	{
		int height = 0;
		foreach(Texture glifo in _glifi.Values)
		{
			if(glifo!=null && glifo.height>height)
			{
				height = glifo.height;
			}
		}
		return height;
	}

	/// <summary>
	/// Draws left to right from position, at the glyph size times the method's ratio times scale;
	/// a scale of 0 means 1.
	/// </summary>
	public void drawText(string text, PointClass position, IRClass.ShowMethod method, float scale)
	{
		float ratio = ((method==IRClass.ShowMethod.Fit)?IRClass.guiRatioFit:IRClass.guiRatioCrop)*((scale==0)?1:scale);
		float x = position.x;
		foreach(char c in text)
		{
			Texture glifo = getGlifo(c);
			if(glifo!=null)
			{
				GUI.DrawTexture(new Rect(x, position.y, glifo.width*ratio, glifo.height*ratio), glifo);
				x += glifo.width*ratio;
			}
		}
	}
}
