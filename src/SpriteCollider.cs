/*
 * Stores one callback through SetUp and invokes it when OnClick runs, doing nothing until one is
 * set.
 */
using UnityEngine;

public class SpriteCollider : MonoBehaviour 
{
	private System.Action OnClickHandlerFunc;
	
	public SpriteCollider() {}
	
	public void SetUp(System.Action OnClickFunc)
	{
		OnClickHandlerFunc = OnClickFunc;
	}
	
	private void OnClick()
	{
		if(OnClickHandlerFunc != null) OnClickHandlerFunc();
	}	
}
