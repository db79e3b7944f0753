/*
 * Draws one progress bar per theme, with a width equal to the completed share of 4 levels; a
 * 200-pixel bar with 3 levels done shows 150 pixels.
 */
using UnityEngine;

public class MissionSelectionBars : MonoBehaviour {
	
	public GUITexture bar1;
	public GUITexture bar2;
	public GUITexture bar3;
	float width1;
	float width2;
	float width3;
	
	void Start()
	{
		
		width1 = bar1.pixelInset.width;
		width2 = bar2.pixelInset.width;
		width3 = bar3.pixelInset.width;
		
		SetWidths();
	}
	
	/// <summary>
	/// OnEnable runs before Start on the first enable, so the widths are set here only after Start
	/// has saved the full widths.
	/// </summary>
	void OnEnable()
	{
		if(width1 != 0)
		SetWidths();
		
	}
	
	void SetWidths()
	{
	
		// Caps the shared completed counts at 4 for every reader, not just for drawing.
		if(StaticVariables.theme1CompletedLevels > 4)
		{
			StaticVariables.theme1CompletedLevels = 4;
		}
		
		if(StaticVariables.theme2CompletedLevels > 4)
		{
			StaticVariables.theme2CompletedLevels = 4;
		}
		
		if(StaticVariables.theme3CompletedLevels > 4)
		{
			StaticVariables.theme3CompletedLevels = 4;
		}
		
		
		
		Rect pixel = bar1.pixelInset;	
		pixel.width = (width1/4) * StaticVariables.theme1CompletedLevels;
		bar1.pixelInset = pixel;
		
		pixel = bar2.pixelInset;
		pixel.width = (width2/4) * StaticVariables.theme2CompletedLevels;
		bar2.pixelInset = pixel;
		
		
		pixel = bar3.pixelInset;
		pixel.width = (width3/4) * StaticVariables.theme3CompletedLevels;
		bar3.pixelInset = pixel;
		
	}
	
}
