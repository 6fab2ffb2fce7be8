using UnityEngine;

/// <summary>
/// ピックル詳細ウィンドウ (Prefabs/stageselect/pickel_detail_window).
/// The window counts as open while its object is active; the close button hides it, so callers
/// keep the instance and Init it again for the next pickel.
/// </summary>
public class PickelDetail : UIBase
{
	void Awake()
	{
		SetButtonListener( "information_subwin_btn_cls", Close );
	}

	/// <summary>
	/// 指定したピックルを表示して開く.
	/// </summary>
	public void Init( UserPickel clsPickel )
	{
		gameObject.SetActive( true );

		SetText( "pickel_detail_name", clsPickel.Name );
		SetText( "pickel_detail_lv", clsPickel.Lv + "/" + clsPickel.LimitLv );
		SetText( "pickel_detail_dig", "" + clsPickel.Dig );
		SetText( "pickel_detail_score_mag", "" + clsPickel.ScoreMag );
		SetSpriteName( "pickel_detail_rarity", clsPickel.getRareSprName_Detail() );
		SetSpriteName( "pickel_detail_attri", clsPickel.getAttriSprName() );

		string[] strSkillNameList = { clsPickel.Skill1_Name, clsPickel.Skill2_Name, clsPickel.Skill3_Name, clsPickel.Skill4_Name };
		string[] strSkillEffectList = { clsPickel.Skill1_Effect, clsPickel.Skill2_Effect, clsPickel.Skill3_Effect, clsPickel.Skill4_Effect };
		for( int i = 0; i < UserPickel.sc_iSkillNumMax; i++ ){
			SetText( "pickel_detail_skill_name" + ( i + 1 ), strSkillNameList[ i ] );
			SetText( "pickel_detail_skill_effect" + ( i + 1 ), strSkillEffectList[ i ] );
		}

		UITexture scrTexture = Get<UITexture>( "pickel_detail_img" );
		if( scrTexture ){
			GameCommon.ChangePickelImage( scrTexture, clsPickel, AssetManager.ePicType.Middle );
		}
	}

	public bool isOpen()
	{
		return gameObject.activeInHierarchy;
	}

	private void Close()
	{
		SystemRoot.SoundManagerScript.SePlay( SoundManager.eSe.BUTTON_CANCEL, 1.0f );
		gameObject.SetActive( false );
	}
}
