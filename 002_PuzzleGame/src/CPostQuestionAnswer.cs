/*
 * Extends CPostUser with a question block and an answer block whose Add appends one option per
 * call.
 */
using UnityEngine;
using System.Collections.Generic;

public class CPostQuestionAnswer : CPostUser {

	[System.Serializable]
	public class CPostQuestion {
		public int question_id;	// アンケートID
		public int seq_id;		// seq_id
		public int answer_type; // 回答頻度?
	};
	public CPostQuestion question = new CPostQuestion();

	[System.Serializable]
	public class CPostAnswer {
		[System.Serializable]
		public class QuestionOption
		{
			public int choice_id;		// 項目ID
			public string note;			// 自由回答
			public int choices_type; 	// 項目選択数
		}
		
		public List<QuestionOption> list = new List<QuestionOption> ();

		public void Add(int choice_id, string note, int choices_type)
		{
			// Every call appends, even for a repeated choice_id; note may be null and is stored as
			// given.
			list.Add(new QuestionOption { choice_id = choice_id, note = note, choices_type = choices_type});
		}
	};
	public  CPostAnswer answer = new CPostAnswer();

};
