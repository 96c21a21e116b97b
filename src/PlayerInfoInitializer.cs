/*
 * At application start, creates, initializes and registers four player-data objects with
 * RootScript, then registers a web service helper, a JSON int-to-long importer and log callbacks,
 * and sets process-wide HTTP connection settings.
 */
using GameKernel;
using LitJson;
using System;
using System.Net;
using UnityEngine;

/// <summary>
/// 초기화 인터페이스
/// </summary>
[AppInitializerAttribute]
public class PlayerInfoInitializer : RootScript.IAppInitializer
{
	public void InitializeApplication()
	{
		//--------------------------------------------------------------------------------------------
		Player_Info player_info = new Player_Info();
		player_info.Initialize();
		// Initialize runs before Register, so the registered instance is already set up.
		RootScript.Register<Player_Info>(player_info);
		//--------------------------------------------------------------------------------------------
		RecruitHero_Info recruitHero_info = new RecruitHero_Info();
		recruitHero_info.Initialize();
		RootScript.Register<RecruitHero_Info>(recruitHero_info);
		//--------------------------------------------------------------------------------------------
		Reward_Info reward_info = new Reward_Info();
		reward_info.Initialize();
		RootScript.Register<Reward_Info>(reward_info);
		//--------------------------------------------------------------------------------------------
		BuyHero_Info buyHero_info = new BuyHero_Info();
		buyHero_info.Initialize();
		RootScript.Register<BuyHero_Info>(buyHero_info);
		//--------------------------------------------------------------------------------------------
		//--------------------------------------------------------------------------------------------
		
		RootScript.RegisterWebServiceHelper(new HodWebServiceHelper());

		// Lets LitJson fill long fields from JSON numbers it reads as int.
		JsonMapper.RegisterImporter<int, long>(delegate(int input)
		{
			return Convert.ToInt64(input);
		});

		Application.RegisterLogCallback(new Application.LogCallback(LogHandler.handleLog));
		// Log messages from other threads reach the same handler.
		Application.RegisterLogCallbackThreaded(new Application.LogCallback(LogHandler.handleLog));

		// Request bodies are sent without waiting for a 100-Continue reply.
		ServicePointManager.Expect100Continue = false;
		ServicePointManager.UseNagleAlgorithm = true;
		ServicePointManager.DefaultConnectionLimit = 20;
		// Idle connections close after 100000 ms, that is 100 seconds.
		ServicePointManager.MaxServicePointIdleTime = 100000;
		Environment.SetEnvironmentVariable("MONO_REFLECTION_SERIALIZER", "yes");
	}
}
