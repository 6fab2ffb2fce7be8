/*
 * Names a fixed list of message entries by position. Only the first member is given a value, so
 * each later member's number is its zero-based position in the list, from 0 to 223. Because the
 * enum is internal, it can be used only inside its own assembly.
 */
namespace message
{
	internal enum e_exercise
	{
		/// <summary>
		/// Set to 0 explicitly; the 32 members down to SAIHADORE take 0 through 31, so inserting or
		/// removing a member above another renumbers it and every member after it.
		/// </summary>
		DOUBUTUHADORE = 0,
		TABEMONOHADORE,
		RINGOHADORE,
		ITIGOHADORE,
		ORENZIDORE,
		MOMODORE,
		SAKURANBODORE,
		NASHIDORE,
		BANANADORE,
		PAINDORE,
		
		BUDOUDORE,
		MERONDORE,
		SUIKADORE,
		REMONDORE,
		KIUIDORE,
		GUREPUDORE,
		PAPAIADORE,
		USIHADORE,
		UMADORE,
		HITHUJIDORE,
		NEZUMIDORE,
		KIRINDORE,
		ZOUDORE,
		GORIRADORE,
		KOARADORE,
		SARUDORE,
		NEKOHADORE,
		INUHADORE,
		RAIONHADORE,
		TORAHADORE,
		KABAHADORE,
		SAIHADORE,
		
		/// <summary>
		/// _1P1 is 32 and _9M9 is 62. Values follow position, not the digits in the name, so _5P3
		/// is 46 and the _5P2 after it is 47.
		/// </summary>
		_1P1,
		_1P2,
		_1P3,
		_1P4,
		_1P5,
		
		_2P5,
		_2P6,
		_2P7,
		
		_3M1,
		_3M2,
		_3M3,
		
		_3P1,
		
		_4P5,
		
		_4M3,
		
		_5P3,
		
		_5P2,
		
		_5M1,
		
		_6P3,
		
		_6M2,
		
		_6M0,
		
		_7P1,
		
		_7P2,
		
		_7M3,
		
		_7M2,
		
		_8P1,
		
		_8M1,
		
		_8M3,
		
		_9M1,
		_9M3,
		_9M5,
		_9M9,
		
		/// <summary>
		/// The 25 AFTER members here run from A to Y and take 63 through 87.
		/// </summary>
		AL_A_AFTER,
		AL_B_AFTER,
		AL_C_AFTER,
		AL_D_AFTER,
		AL_E_AFTER,
		AL_F_AFTER,
		AL_G_AFTER,
		AL_H_AFTER,
		AL_I_AFTER,
		AL_J_AFTER,
		
		AL_K_AFTER,
		AL_L_AFTER,
		AL_M_AFTER,
		AL_N_AFTER,
		AL_O_AFTER,
		AL_P_AFTER,
		AL_Q_AFTER,
		AL_R_AFTER,
		AL_S_AFTER,
		AL_T_AFTER,
		
		AL_U_AFTER,
		AL_V_AFTER,
		AL_W_AFTER,
		AL_X_AFTER,
		AL_Y_AFTER,
		
		/// <summary>
		/// The BEFORE list starts one letter later than the AFTER list, running B to Z, and takes
		/// 88 through 112; the NO and JP lists below follow the same one-step offset.
		/// </summary>
		AL_B_BEFORE,
		AL_C_BEFORE,
		AL_D_BEFORE,
		AL_E_BEFORE,
		AL_F_BEFORE,
		AL_G_BEFORE,
		AL_H_BEFORE,
		AL_I_BEFORE,
		AL_J_BEFORE,
		
		AL_K_BEFORE,
		AL_L_BEFORE,
		AL_M_BEFORE,
		AL_N_BEFORE,
		AL_O_BEFORE,
		AL_P_BEFORE,
		AL_Q_BEFORE,
		AL_R_BEFORE,
		AL_S_BEFORE,
		AL_T_BEFORE,
		
		AL_U_BEFORE,
		AL_V_BEFORE,
		AL_W_BEFORE,
		AL_X_BEFORE,
		AL_Y_BEFORE,
		AL_Z_BEFORE,
		
		NO_0_AFTER,
		NO_1_AFTER,
		NO_2_AFTER,
		NO_3_AFTER,
		NO_4_AFTER,
		NO_5_AFTER,
		NO_6_AFTER,
		NO_7_AFTER,
		NO_8_AFTER,
		
		NO_1_BEFORE,
		NO_2_BEFORE,
		NO_3_BEFORE,
		NO_4_BEFORE,
		NO_5_BEFORE,
		NO_6_BEFORE,
		NO_7_BEFORE,
		NO_8_BEFORE,
		NO_9_BEFORE,
		
		JP_A_AFTER,
		JP_I_AFTER,
		JP_U_AFTER,
		JP_E_AFTER,
		JP_O_AFTER,
		JP_KA_AFTER,
		JP_KI_AFTER,
		JP_KU_AFTER,
		JP_KE_AFTER,
		JP_KO_AFTER,
		JP_SA_AFTER,
		JP_SI_AFTER,
		JP_SU_AFTER,
		JP_SE_AFTER,
		JP_SO_AFTER,
		JP_TA_AFTER,
		JP_TI_AFTER,
		JP_TU_AFTER,
		JP_TE_AFTER,
		JP_TO_AFTER,
		JP_NA_AFTER,
		JP_NI_AFTER,
		JP_NU_AFTER,
		JP_NE_AFTER,
		JP_NO_AFTER,
		JP_HA_AFTER,
		JP_HI_AFTER,
		JP_HU_AFTER,
		JP_HE_AFTER,
		JP_HO_AFTER,
		JP_MA_AFTER,
		JP_MI_AFTER,
		JP_MU_AFTER,
		JP_ME_AFTER,
		JP_MO_AFTER,
		JP_YA_AFTER,
		JP_YU_AFTER,
		JP_YO_AFTER,
		JP_RA_AFTER,
		JP_RI_AFTER,
		JP_RU_AFTER,
		JP_RE_AFTER,
		JP_RO_AFTER,
		JP_WA_AFTER,
		JP_WU_AFTER,
		
		JP_I_BEFORE,
		JP_U_BEFORE,
		JP_E_BEFORE,
		JP_O_BEFORE,
		JP_KA_BEFORE,
		JP_KI_BEFORE,
		JP_KU_BEFORE,
		JP_KE_BEFORE,
		JP_KO_BEFORE,
		JP_SA_BEFORE,
		JP_SI_BEFORE,
		JP_SU_BEFORE,
		JP_SE_BEFORE,
		JP_SO_BEFORE,
		JP_TA_BEFORE,
		JP_TI_BEFORE,
		JP_TU_BEFORE,
		JP_TE_BEFORE,
		JP_TO_BEFORE,
		JP_NA_BEFORE,
		JP_NI_BEFORE,
		JP_NU_BEFORE,
		JP_NE_BEFORE,
		JP_NO_BEFORE,
		JP_HA_BEFORE,
		JP_HI_BEFORE,
		JP_HU_BEFORE,
		JP_HE_BEFORE,
		JP_HO_BEFORE,
		JP_MA_BEFORE,
		JP_MI_BEFORE,
		JP_MU_BEFORE,
		JP_ME_BEFORE,
		JP_MO_BEFORE,
		JP_YA_BEFORE,	
		JP_YU_BEFORE,
		JP_YO_BEFORE,
		JP_RA_BEFORE,
		JP_RI_BEFORE,
		JP_RU_BEFORE,
		JP_RE_BEFORE,
		JP_RO_BEFORE,
		JP_WA_BEFORE,
		JP_WU_BEFORE,
		JP_NN_BEFORE,
		
		/// <summary>
		/// The last three members take 221, 222 and 223.
		/// </summary>
		SUZIDORE,
		EIGODORE,
		NIHONGODORE	
	};
};
