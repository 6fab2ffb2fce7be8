/*
 * A ButtonEscapeBase whose press does nothing, so it can be registered without triggering any
 * click.
 */
using UnityEngine;

public class ButtonEscapeIgnore : ButtonEscapeBase 
{
	public override void PressButton()
	{
		// 何もしない
	}
}
