/*
 * Six integer settings, each zero until assigned; no value range is enforced here.
 */
using UnityEngine;

public class CAPIData_Config
{
	public int bgm = 0;
	public int se = 0;
	public int payment = 0;
	public int push_stamina = 0;
	public int push_info = 0;
	public int homeicon = 0;
};
