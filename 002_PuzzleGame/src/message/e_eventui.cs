/// <summary>
/// EventUI用メッセージに使用するID
/// </summary>
namespace message
{
	/// <summary>
	/// The event screen text ids count from zero in this order, and the event message data must
	/// follow the same order.
	/// </summary>
	public enum e_eventui
	{
		MAINBUTTON_START = 0,			//「バトル開始」
		MAINBUTTON_RULE,				//「ルール」
		MAINBUTTON_GACHA,				//「ガチャ」
		
		MAINBUTTON_VIEW_STAGEEVENT,		//「期間限定宿屋に飛ぶ」
		MAINBUTTON_VIEW_RANKING,		//「ランキングを飛ぶ」
		MAINBUTTON_VIEW_GIFT,			//「交換アイテムを飛ぶ」
		MAINBUTTON_GO_FURNITURE,		//「家具作成に飛ぶ」
		MAINBUTTON_GO_FRIENDROOM,		//「フレンド家訪問に飛ぶ」
		
		TEXT_PERIOD,					//「開催期間」
		TEXT_SENDGIFT,
		WEBVIEW_TITLE,					//「ガチャ」web画面のタイトル
		
		MAINBUTTON_COLLABO,				//「コラボ」
		WEBVIEW_C_TITLE,				//「コラボ」web画面のタイトル
		TEXT_NEXTREWARD,				//「次の報酬」
		
		
		/// <summary>
		/// The two blank lines above add no numbering gap, so EVENT_END is one more than
		/// TEXT_NEXTREWARD.
		/// </summary>
		EVENT_END,						//「イベント期間が終了しています」
		EVENT_REST,						//「次回のイベント開催をお待ちください」
		
		TEXT_MYPOINT,					//「あなたのポイント」
		TEXT_NEXTREWARD_ACHIEVE,		//「次の報酬（獲得ポイント）」
		MAINBUTTON_RANKING,				//「ランキング」
		TAB_TOP,						//「全体ランキング」
		TAB_MINE,						//「自分の順位」
		TAB_FRIEND,						//「フレンド順位」
		BUTTON_GOFRIENDROOM,			//「フレンド部屋へ」
		
		TEXT_MYRANK,					//「自分の現在の順位」
		TEXT_RANKUNIT,					//「位」
		
		TAB_REWARD_ACHIEVE,				//「獲得ポイント」
		TAB_REWARD_RANK,				//「獲得ランク」
		SWITCHBUTTON_POINT,				//「獲得ポイント」
		SWITCHBUTTON_HIGHSCORE,			//「最高得点」
		
		TAB_REWARD_FRIENDSUM,			//「フレンド合計」
		/// <summary>
		/// The comments on TAB_REWARD_FRIENDSUM and TAB_FRIENDSUM show the same text, yet the two
		/// members have separate values. Each one reads its own data entry.
		/// </summary>
		TAB_FRIENDSUM,					//「フレンド合計」
		
		TEXT_HIGHSCORE_MINE,			//「自分の最高得点」
		TEXT_HIGHSCORE_SUM,				//「フレンド合計得点」
		
		TEXT_MAIN_RANKINGPOINT,			//「ランキングポイント」
		TEXT_MAIN_RANKINGHIGHSCORE,		//「最高得点」
		TEXT_POINTREWARDLIST,			//「▼獲得ポイントランキング報酬一覧▼」
		TEXT_HIGHSCOREREWARDLIST,		//「▼最高得点ランキング報酬一覧▼」
		TEXT_REWARD_PREPARE,			//「用意中」

		//コラボ系
		TAB_GROUP,						//「グループ内ランキング」
		TEXT_TEAMPOINT_SUM,				//「集団得点」
		TEXT_CONTRIBUTE_RANKING,		//「貢献度ランキング」
		SWITCHBUTTON_CONTRIBUTE,		//「貢献度」
		TAB_REWARD_TEAMSUM,				//「集団得点」
		TAB_REWARD_CONTRIBUTE,			//「貢献度」
		TAB_REWARD_HIGHSCORE,			//「最高得点」
		MAINBUTTON_GACHA2,				// 「ガチャ」
		/// <summary>
		/// Members ending in 0 and 1 come in pairs, most likely text placed before and after an
		/// inserted value such as a team name or a rank.
		/// </summary>
		COMPANY_RANKING_TEAM_DECIDED0,
		COMPANY_RANKING_TEAM_DECIDED1,	//「の所属となりました！」
		COMPANY_RANKING_TEAM_NUM_THIS_TIME,	// 「今回の集団メンバー」
		COMPANY_RANKING_TEAM_STATE,			// 「集団得点の全ユーザー合計」
		COMPANY_RANKING_HIGHSCORE_RANKING,	// 「個人最高得点をみんなで合算したランキング」
		COMPANY_RANKING_MY_POINT_IN_TEAM,	// 「集団得点に対するあなたの貢献度」
		COMPANY_RANKING_MIDDLE_REWARD,		// 「中間報酬（現順位）」
		COMPANY_RANKING_END_TIME,			// 「終了までの時間」
		COMPANY_RANKING_WINNER,
		COMPANY_RANKING_REWARD_THRESHOLD,	// 「報酬条件」
		COMPANY_RANKING_TEAM_REWARD0,		// 「集団得点報酬」
		COMPANY_RANKING_TEAM_REWARD1,
		COMPANY_RANKING_CONTRIBURTE_RANK_REWARD0,
		COMPANY_RANKING_CONTRIBURTE_RANK_REWARD1,
		COMPANY_RANKING_HIGHSCORE_RANK_REWARD0,
		COMPANY_RANKING_HIGHSCORE_RANK_REWARD1,
		COMPANY_RANKING_REWARD_MYPOINT,				// 現在の報酬には、本イベント中のポイントが加算されます。
		COMPANY_RANKING_NOPLAY,
		EVENT_TUFFY_HELP,
		SEND_GIFT_RANKING_TEXT,		 // 送信ランキング情報獲得のテキスト
		REWARD_LIST_TEXT,		 	 // 報酬一覧の情報獲得のテキスト
		SEND_GIFT_RANK_TEXT,		 // 送信ランキング情報獲得の部分テキスト
		RECEIVE_GIFT_RANK_TEXT,		 // 受信ランキング情報獲得の部分テキスト
		TEAM_RANKING_REWARD_THRESHOLD, //報酬条件
		RECV_GIFT_RANKING_TEXT,		 // 受信ランキング情報獲得の部分テキスト
		POINTEXCHANGE_TOTALPOINT,	// 所持ポイント
		POINTEXCHANGE_GOTOSHOP,
		POINTEXCHANGE_EXCHANGE,
		POINTEXCHANGE_EXCHANGED,	// 交換済み
		/// <summary>
		/// This is the last member, so new event messages go after it and earlier values stay
		/// unchanged.
		/// </summary>
		POINTEXCHANGE_ITEM_NOTFOUND,
	};
};
