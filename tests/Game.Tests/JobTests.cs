// One short test a job (issue 12): each goes through the game's own classes as the program joins them.
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("game")]
public class JobTests
{
	// 1 start: the host's first scene wakes SystemRoot, whose SceneManager asks for the startup
	// scene, fades and runs it; the cockpit is hidden there.
	[Fact]
	public void Start_FirstSceneRunsStartup()
	{
		Play.Start(startup: true);
		Assert.True(Play.Until(() => define.eScenes.Startup.Equals(Play.Current)));
		Assert.True(Play.Until(() => !Play.Scenes.isFade()));
		Assert.False(Play.Scenes.CockpitManager.IsActive);
		Assert.Same(SystemRoot.Network_Ctrl_, GameObject.Find("Network").GetComponent<Network_Ctrl>());
	}

	// 3 title and account: a player is created and logged in again; its data transfer password
	// moves it to another device.
	[Fact]
	public void Account_CreateLoginAndTransfer()
	{
		int id = Play.NewPlayer();
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.InheritGetPassword()));
		string password = UserInfo.InheritPassword;
		Assert.False(string.IsNullOrEmpty(password));

		PlayerPrefs.DeleteKey("uuid");
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStartLogin()));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.InheritSetPassword(password)));
		Assert.Equal(ENetworkCode.OK, Play.Call(c => c.UserStartLogin()));
		Assert.Equal(id, UserInfo.Id);
	}
}
