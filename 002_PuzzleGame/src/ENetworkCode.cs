/// <summary>
/// Result code of an API call: OK on success, else the "code" of the answer's api block
/// (status -1), or JSON_PARSE_ERROR when the answer was not JSON.
/// </summary>
public enum ENetworkCode
{
	/// <summary>
	/// These values must equal the server's codes. Members without an initializer take the previous
	/// value plus one, so inserting a member inside a block shifts every later code in that block.
	/// </summary>
	OK = 0,
	/// <summary>
	/// This alias shares the value 0 with OK, so a switch cannot list both, and ToString on 0 may
	/// give either name.
	/// </summary>
	eErrorId_None = OK,
	JSON_PARSE_ERROR = 1,

	eErrorId_Session_has_Expired = 100,
	/// <summary>
	/// Counts on from 100, so this is 101.
	/// </summary>
	eErrorId_EventTimeOver,

	eErrorId_FriendSearch_Player_not_Found = 200,
	eErrorId_EachOther_FriendRequest,
	eErrorId_Player_Friend_Max,
	eErrorId_Target_Friend_Max,
	eErrorId_Gift_Point_Max,

	eErrorId_FurnitureCreate_Gold_not_Enough = 300,

	eErrorId_GachaID_not_Found = 400,
	eErrorId_GachaLotTableID_not_Found,
	eErrorId_GachaTime_Ended,
	eErrorId_Gacha_Not_Try,
	eErrorId_Gacha_Cost_Type_Unset,
	eErrorId_Gacha_Cost_Type_Wrong,
	eErrorId_Gacha_Type_Wrong,
	eErrorId_Gacha_Ticket_Gacha_Not_Try,
	eErrorId_Gacha_Try_Count_Fill,
	eErrorId_Gacha_Srare_Pickel_Not_Exist,
	eErrorId_Gacha_Reset_Impossibility_Not_BoxGacha,
	eErrorId_Gacha_Reset_Impossibility_Not_BoxGacha_Try,
	/// <summary>
	/// Counts on from 400, so this is 412.
	/// </summary>
	eErrorId_Gacha_Reset_Impossibility_ResetFlg_Off,

	eErrorId_Pickel_Gacha_Consume_Item_not_Enough = 500,
	eErrorId_Pickel_Gacha_Consume_Pickel_Rarity_Mistake,
	eErrorId_Pickel_Gacha_Consume_Pickel_Shortage,
	eErrorId_Pickel_Gacha_Exchange_Type_Mistake,
	eErrorId_Pickel_Gacha_Master_Not_Exist,
	eErrorId_Pickel_Gacha_Player_Pickel_Not_Exist,
	eErrorId_Pickel_Gacha_Schedule_Master_Not_Exist,
	eErrorId_Pickel_Gacha_Schedule_Out_Of_Term,

	eErrorId_Goods_Consume_Item_Not_Enough = 600,
	eErrorId_Goods_Exchange_Limit_Over,
	eErrorId_Goods_Not_Exist,
	eErrorId_Goods_Time_Ended,
	eErrorId_Trade_Info_Not_Exist,
	eErrorId_Trade_Info_Time_Ended,

	eErrorId_Question_Not_Exist = 700,
	eErrorId_Question_detail_Not_Exist,
	eErrorId_Question_Already_All_Answer,
	eErrorId_Question_Already_Answer_Seqid,
	eErrorId_Question_Answer_Seq_id_Error,
	eErrorId_Question_Answer_Empty,
	eErrorId_Question_Note_Empty,
	eErrorId_Question_Choice_Count_Over,
	eErrorId_Question_Choice_Type_Mismatch,

	eErrorId_InheritSetPassword_Not_Exist = 800,
	eErrorId_UserInvite_Code_Not_Exist,
	/// <summary>
	/// Counts on from 800, so this is 802.
	/// </summary>
	eErrorId_UserInvite_Your_Already_Invited,
}
