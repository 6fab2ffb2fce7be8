namespace QuestionnaireUI
{
	/// <summary>
	/// None is 0 here and in eOptionType, so an unset field reads as None.
	/// </summary>
	public enum eAnswerType
	{
		None,
		Choose,     // 選択
		FreeWord,   // 自由記述
	}

	public enum eOptionType
	{
		None,
		RadioButton,    // 単数選択
		CheckBox,       // 複数選択
	}
}
