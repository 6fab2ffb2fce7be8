//*************************************************************
// おしらせシーン (自室から追加で開かれる)
//*************************************************************

//*************************************************************
// コントロールクラス
//*************************************************************
public class SceneInformation : ManageObject
{
	private bool end_;

	public SceneInformation(){}

	//------------------------------
	// 更新 : タップで自室へ戻る
	//------------------------------
	public override void update()
	{
		if( end_ || SystemRoot.SceneManagerScript.isFade() || !InputManager.isTouch() ) return;
		SystemRoot.SceneManagerScript.sendMessage( SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration );
		end_ = true;
	}
}
