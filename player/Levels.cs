// The engine's part that the game's scenes would play, which are not written: the four levels that
// the scripts load by name, each built in code with the components and public fields that the
// editor would set. Missing art gets a blank placeholder named after its field.
using System;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Levels
{
	/// <summary>
	/// In this order, so that "test" is level 1.
	/// </summary>
	public static void Register()
	{
		Host.AddLevel("mainmenu", MainMenu);
		Host.AddLevel("test", Street);
		Host.AddLevel("tutorial", Tutorial);
		Host.AddLevel("leaderboard", Leaderboard);
	}

	static void MainMenu()
	{
		Make("menu", 0, 0, 0, typeof(AudioSource), typeof(mainmenuui), typeof(mainMenuAudio));
	}

	/// <summary>
	/// The hobo's home lies between the rival and every pedestrian and bin, so the rival's walks
	/// pass within fight distance of it. The edge marker starts left of the screen.
	/// </summary>
	static void Street()
	{
		Transform edge = Make("edge", -9, 0, 0).transform;
		GameObject view = Make("Main Camera", 0, 0, -6, typeof(Camera), typeof(camera));
		view.GetComponent<camera>().edgeTarget = edge;
		GameObject player = Hobo();
		GameObject rival = Make("enemyhobo", 6, -2, 0, typeof(Animator), typeof(AudioSource), typeof(Collider), typeof(enemyhobo));
		rival.GetComponent<enemyhobo>().hoboTransform = player.transform;
		Pedestrian("pedestrian1", -1, -8);
		Pedestrian("pedestrian2", -8, -1);
		Pedestrian("pedestrian3", -4, -9);
		Make("bin1", -3, -3, 0, typeof(Collider), typeof(TrashBin)).GetComponent<TrashBin>().enemyHoboTransform = rival.transform;
		Make("bin2", -6, -3, 0, typeof(Collider), typeof(TrashBin)).GetComponent<TrashBin>().enemyHoboTransform = rival.transform;
		Make("hotdogstand", 2, -1, 0, typeof(Collider), typeof(hotdogstand));
		Make("streetaudio", 0, 0, 0, typeof(AudioSource), typeof(streetAudio));
		GameObject leaderboard = Make("leaderboard", 0, 0, 0, typeof(Collider), typeof(leaderboardStart), typeof(leaderboardBackButton));
		leaderboard.GetComponent<leaderboardStart>().leaderboardObject = leaderboard;
		leaderboard.GetComponent<leaderboardBackButton>().leaderboard = leaderboard;
		leaderboard.SetActive(false);
		ui overlay = Make("game", 0, 0, 0, typeof(game), typeof(ui)).GetComponent<ui>();
		overlay.camera = view.GetComponent<Camera>();
		overlay.enemyHobo = rival.transform;
		overlay.leaderboardObject = leaderboard;
	}

	static void Tutorial()
	{
		Transform edge = Make("edge", -6, 0, 0).transform;
		Make("Main Camera", 0, 0, -5, typeof(Camera), typeof(tutcamera)).GetComponent<tutcamera>().edgeTarget = edge;
		Hobo();
		Make("walker", -1, -1, 0, typeof(Collider), typeof(pedestrian)).GetComponent<pedestrian>().target = Make("walkertarget", -6, -1, 0).transform;
		Make("back", 7, 3, 0, typeof(Collider), typeof(leaderboardBackButtonMainMenu));
	}

	static void Leaderboard()
	{
		GameObject board = Make("leaderboard", 0, 0, 0, typeof(Collider), typeof(leaderboardStart), typeof(leaderboardBackButtonMainMenu));
		board.GetComponent<leaderboardStart>().leaderboardObject = board;
	}

	static GameObject Hobo()
	{
		return Make("hobo", 0, -2, 0, typeof(Animator), typeof(AudioSource), typeof(Renderer), typeof(hobo));
	}

	/// <summary>
	/// A pedestrian on the pavement walking between fromX and its target marker at toX.
	/// </summary>
	static void Pedestrian(string name, float fromX, float toX)
	{
		GameObject walker = Make(name, fromX, -1, 0, typeof(Animator), typeof(AudioSource), typeof(Collider), typeof(pedestriannew));
		walker.GetComponent<pedestriannew>().target = Make(name + "target", toX, -1, 0).transform;
	}

	static GameObject Make(string name, float x, float y, float z, params Type[] types)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, z);
		foreach (Type type in types)
		{
			Component component = made.AddComponent(type);
			foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				if (field.GetValue(component) == null && (field.FieldType == typeof(Texture2D) || field.FieldType == typeof(Font) || field.FieldType == typeof(AudioClip)))
				{
					Object placeholder = (Object)Activator.CreateInstance(field.FieldType);
					placeholder.name = field.Name;
					field.SetValue(component, placeholder);
				}
			}
		}
		return made;
	}
}
