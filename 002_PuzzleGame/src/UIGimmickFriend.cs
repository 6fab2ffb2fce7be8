/*
 * Sets up a friend gimmick's face and light sprites for one character chosen from the charas
 * table.
 */
using UnityEngine;

public class UIGimmickFriend : UIBase
{
	private static readonly string charaFaceSpriteNamePrefix = "gimmick_29_chara_";
	private static readonly string lightSpriteNamePrefix = "gimmick_29_light_";
	/// <summary>
	/// CharaNum exposes this count, six, as the range of numbers Init accepts without clamping.
	/// </summary>
	private static readonly string[] charas = new string[]{ "tuffy", "spike", "toodles", "butch", "tyke", "little" };
	
	public static int CharaNum { get { return charas.Length; } }
	
	[SerializeField]
	[ObjectSetAttribute("gimmick_29_chara_face")]
	private UISprite spriteCharaFace;
	[SerializeField]
	[ObjectSetAttribute("gimmick_29_chara_light")]
	private UISprite spriteCharaLight;
	[ObjectSetAttribute("gimmick_29_light")]
	public UISprite spriteLight;
	[ObjectSetAttribute("gimmick_29_chara_face_rotation")]
	public Transform transCharaFace;
	[ObjectSetAttribute("gimmick_29_chara_light_set")]
	public Animator anmChara;

	public void Init (int no)
	{
		// Out-of-range numbers are clamped, e.g. -1 uses the first name and 9 uses the sixth.
		no = Mathf.Clamp(no, 0, charas.Length - 1);
		spriteCharaFace.spriteName = charaFaceSpriteNamePrefix + charas[no];
		spriteCharaLight.spriteName = lightSpriteNamePrefix + charas[no];

		// Vector3.forward sets x and y scale to zero and z to 1, so both sprites start collapsed.
		spriteCharaFace.transform.localScale = Vector3.forward;
		spriteCharaLight.transform.localScale = Vector3.forward;
	}
}
