using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// the engine's state is static
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// each test starts on an empty scene with nothing saved and builds its objects as the editor would
public class SceneTest
{
	public SceneTest ()
	{
		Engine.Clear ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Application.loadedLevelName = null;
	}

	protected static T Add<T> (string name = "object", string tag = "Untagged") where T : Component, new ()
	{
		GameObject o = new GameObject (name);
		o.tag = tag;
		return o.AddComponent<T> ();
	}

	// a script whose GameObject fields each hold an active object named after the field
	protected static T Script<T> () where T : MonoBehaviour, new ()
	{
		T script = Add<T> (typeof (T).Name);
		foreach (FieldInfo f in typeof (T).GetFields ())
			if (f.FieldType == typeof (GameObject))
				f.SetValue (script, new GameObject (f.Name));
		return script;
	}

	// the level's "LevelEnd" text and canvas of five levels, the complete panel hidden
	protected static GameplayScript Level ()
	{
		Add<Text> ("LevelEnd");
		GameplayScript gameplay = Script<GameplayScript> ();
		gameplay.gameComplete.SetActive (false);
		gameplay.levelCount = 5;
		return gameplay;
	}

	// "Level Complete", controls hidden, 1 s later the panel, and level 2 unlocked
	protected static void AssertCompletes (GameplayScript gameplay)
	{
		Assert.Equal ("Level Complete . . .", GameObject.Find ("LevelEnd").GetComponent<Text> ().text);
		Assert.False (gameplay.gameButtons.activeSelf);
		Engine.Frame (0.9f);
		Assert.False (gameplay.gameComplete.activeSelf);
		Engine.Frame (0.2f);
		Assert.True (gameplay.gameComplete.activeSelf);
		Assert.Equal (2, PlayerPrefs.GetInt ("totalLevels", 1));
	}
}
