/*
 * Centers the wrapped scroll list on each child cell whose UILabel text parses to the requested
 * integer; cells without a UILabel are skipped.
 */
using UnityEngine;

public class DramRollData {
	public UIScrollView view;
	public UIWrapContent wrap; 
	public UICenterOnChild center;
	
	public Transform centerTf;
	
	public void SetValue(int iValue)
	{
		UILabel _label = null;
		int _iValue = 0;
		foreach (Transform cell in wrap.transform) 
		{
			_label = cell.GetComponent<UILabel> ();
			if (null == _label)
			{

			}
			else if (int.TryParse (_label.text, out _iValue) && _iValue == iValue)
			{
				center.CenterOn (cell);
			}
		}	
	}	
}
