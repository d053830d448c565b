// The help menu and its two screens: how to play and the sound settings.
using UnityEngine;

public static partial class Scenes
{
	static void BuildHelp()
	{
		GameObject help = Root("Help");
		help.AddComponent<HelpSceneGUI>();
		Button("BtnHowToPlay", help.transform, "btn_howtoplay", 0, 150);
		Button("BtnSettings", help.transform, "btn_settings", 0, 0);
		Button("BtnFanPage", help.transform, "btn_fanpage", 0, -150);
	}

	static void BuildHowToPlay()
	{
		GameObject howTo = Root("HowToPlay");
		HowToPlaySceneGUI gui = howTo.AddComponent<HowToPlaySceneGUI>();
		gui.timeFade = 0.3f;
		gui.waitFade = 0.5f;
		Transform step = Obj("Step", Button("HowToWindow", howTo.transform, "howto_window").transform).transform;
		for (int i = 1; i <= HowToPlaySceneGUI.MaxStep; i++)
		{
			Sprite("ImageStep" + i, step, "howto_" + i);
			Button("BtnStep" + i, howTo.transform, "btn_step" + i, -250 + i * 70, -380);
		}
		Button("BtnClose", howTo.transform, "btn_close", 250, 380);
	}

	static void BuildSettings()
	{
		GameObject settings = Root("Settings");
		settings.AddComponent<SettingsSceneGUI>();
		Transform config = Obj("Config", settings.transform).transform;
		Button("BtnConfigSE", config, "btn_config_on", 100, 50);
		Button("BtnConfigBGM", config, "btn_config_on", 100, -50);
		Button("BtnClose", settings.transform, "btn_close", 250, 380);
	}
}
