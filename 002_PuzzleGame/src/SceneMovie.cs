/*
 * Plays a movie with sound muted. initialize takes the CriMovie component from the MovieObject
 * child. update then calls Prepare, waits for IsReady, fades in and starts playback. A touch or
 * the end of the movie changes scene to Decoration or Information when that was the previous
 * scene, otherwise to Title. release destroys the CRIWARE root object and unmutes sound.
 */
using UnityEngine;


public class SceneMovie : ManageObject
{
    private enum eObject
    {
        MOVIE_OBJECT,
    }
    private enum ePhase
    {
        SystemWait,
        Ready,
        Play,
        Wait,
    }
    
    private CriMovie moviePlayer_;

	private ePhase				phase_;
	private string[]			objectNameList	= { "MovieObject",
	};
    
    
    //! 初期化
	public override void initialize()
	{
		setChildObjectList(objectNameList);
		
		// Sound is unmuted only in release, so it stays off for the whole life of this scene.
		SystemRoot.SoundManagerScript.Mute(true);
		
		moviePlayer_ = getChildObject((int)eObject.MOVIE_OBJECT).GetComponent<CriMovie>();

		SystemRoot.SetLoadingObjectActive(false);
	}
	
	//! 更新
	public override void update()
	{
        // phase_ is not set in initialize, so it starts at SystemWait, the enum's zero value.
        switch (phase_)
        {
            case ePhase.SystemWait:
                moviePlayer_.Prepare();
                phase_ = ePhase.Ready;
                break;
            case ePhase.Ready:
                if (!moviePlayer_.IsReady())
                {
                    break;
                }
                bool isDecorationState = ((int)sendMessage(SceneManager.eSendMessage.GetPrevious) == (int)define.eScenes.Decoration);
                // The fade colour follows the previous scene: white when coming from Decoration,
                // black for any other scene.
                FadeScreen.eType type = isDecorationState ? FadeScreen.eType.WHITE : FadeScreen.eType.BLACK;
                SystemRoot.SceneManagerScript.FadeIn(type);
                moviePlayer_.Play();
                phase_ = ePhase.Wait;
                break;
            case ePhase.Wait:
                if (InputManager.isTouch() || moviePlayer_.IsEnd())
                {
                    // While the debug display switch is on, neither a touch nor the movie's end
                    // leaves the scene, and the check repeats every frame.
                    if (!SystemRoot.SceneManagerScript.DebugObject.disp_sw_)
                    {

                        if ((int)sendMessage(SceneManager.eSendMessage.GetPrevious) == (int)define.eScenes.Decoration)
                        {
                            SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Decoration);
                        }
                        else if ((int)sendMessage(SceneManager.eSendMessage.GetPrevious) == (int)define.eScenes.Information)
                        {
                            SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Information);
                        }
                        else
                        {
                            SystemRoot.SceneManagerScript.sendMessage(SceneManager.eSendMessage.ChangeScene, define.eScenes.Title);
                        }
                        requestEnd();
                    }
                }
                break;
        }

	}
	
	//! シーンの終了判定
	public override bool isEnd()
	{
		return base.isEnd();
	}

    //! 解放
    public override void release()
    {
        base.release();
        removeCRI();

		SystemRoot.SoundManagerScript.Mute(false);
    }
    private void removeCRI()
    {
        GameObject rootObject = GameObject.Find("CRIWARE");
        if (rootObject)
        {
            // Destroy is deferred to the end of the frame, so renaming first stops a later
            // GameObject.Find("CRIWARE") in the same frame from returning the object being
            // removed.
            rootObject.name = "xxx";
            GameObject.Destroy(rootObject);
        }

    }
}
