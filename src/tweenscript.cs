/*
 * Plays the first tween of the 'tweenbutton' control's tween group on hover and the second on
 * leave. The hovered flag keeps either tween from replaying until the other has run.
 */
using UnityEngine;

public class tweenscript : MonoBehaviour {

	bool hovered;
	public void OnClick(dfControl control,dfMouseEventArgs mouseEvent)
	{
		Debug.Log("Click");
	}
	public void OnMouseHover(dfControl control,dfMouseEventArgs mouseEvent)
	{
		if(control.name=="tweenbutton" && !hovered)
		{
			control.GetComponent<dfTweenGroup>().Tweens[0].Play();
			hovered=true;
		}
	}
	public void OnMouseLeave(dfControl control,dfMouseEventArgs mouseEvent)
	{
		if(control.name=="tweenbutton" && hovered)
		{
			control.GetComponent<dfTweenGroup>().Tweens[1].Play();
			hovered=false;
		}
	}
}
