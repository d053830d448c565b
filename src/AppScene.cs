using UnityEngine;

/// <summary>
/// One Scene per AppConst.SceneName*; each member is named exactly as its scene.
/// </summary>
public class AppScene {

	public enum Scene {
		Title,
		Omikuji,
		FusumaList,
		Room,
		Book,
		Help,
		HowToPlay,
		Settings,
		Complete,
		DesignCheckCommonUI,
	}

	public static Scene CurrentScene = Scene.Title;

	public static Scene FromName( string sceneName ) {
		return (Scene)System.Enum.Parse( typeof(Scene), sceneName );
	} // end FromName
}
