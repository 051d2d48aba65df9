/*
 * Draws an arrow as a stretched bar plus an arrowhead, sized to a length clamped between minWidth
 * and maxWidth.
 */
using UnityEngine;

public class ResultsArrow : MonoBehaviour {

	public Transform mainBlock;
	public Transform arrowBlock;
	public float mainWidth;
	public float arrowWidth;
	public float minWidth;
	public float maxWidth;
	public float start;
	
	public void SetLength(float length)
	{
		length = Mathf.Clamp(length, minWidth, maxWidth);

		// The bar's width is the length minus the arrowhead: length 5, arrowWidth 1, mainWidth 2
		// gives arrowScale 2, so s.x is 4.
		float arrowScale = (length - arrowWidth) / mainWidth;
		Vector3 s = mainBlock.localScale;
		s.x = mainWidth * arrowScale;
		mainBlock.localScale = s;
		
		mainBlock.SetLocalPositionX(start);
		arrowBlock.SetLocalPositionX(start + s.x);
	}

	public void SetProgress(float progress)
	{
		// Progress 0 gives minWidth and 1 gives maxWidth; other values are clamped inside
		// SetLength.
		SetLength(minWidth + (maxWidth - minWidth) * progress);
	}

	public void SetActive(bool active)
	{
		gameObject.SetActive(active);
	}
}
