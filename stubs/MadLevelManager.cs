// Stand-in for the level manager asset (namespace MadLevelManager): own code over the game's level
// configuration, the data file LevelConfiguration.txt shipped in src/. The configuration has no
// extensions.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace MadLevelManager
{
	public class MadLevel
	{
		public enum Type { Level, Other }

		/// <summary>
		/// The arguments, name and group of the current level, set by LoadLevelByName.
		/// </summary>
		public static string arguments = "";
		public static string currentLevelName = "";
		public static string currentGroupName = "";
		static MadLevelConfiguration configuration;

		public static MadLevelConfiguration activeConfiguration {
			get { return configuration ?? (configuration = new MadLevelConfiguration()); }
			set { configuration = value; }
		}

		public static bool hasExtension {
			get { return false; }
		}

		public static bool CanContinue () {
			return false;
		}

		public static void Continue () {
			Debug.LogError("The level configuration has no extensions to continue");
		}

		/// <summary>
		/// Makes the level current and asks the engine to load its scene. An unknown name changes
		/// nothing.
		/// </summary>
		public static void LoadLevelByName (string levelName) {
			var level = activeConfiguration.FindLevelByName(levelName);
			if (level == null) {
				Debug.LogError("No level named " + levelName);
				return;
			}
			currentLevelName = level.name;
			currentGroupName = activeConfiguration.groups.First(g => g.id == level.groupId).name;
			arguments = level.arguments;
			Application.LoadLevel(level.sceneName);
		}

		public static bool HasNextInGroup (Type levelType) {
			return NextInGroup(levelType) != null;
		}

		public static void LoadNextInGroup (Type levelType) {
			var next = NextInGroup(levelType);
			LoadLevelByName(next == null ? null : next.name);
		}

		static MadLevelConfiguration.Level NextInGroup (Type levelType) {
			var current = activeConfiguration.FindLevelByName(currentLevelName);
			return current == null ? null : activeConfiguration.levels
				.Where(l => l.groupId == current.groupId && l.type == levelType && l.order > current.order)
				.OrderBy(l => l.order).FirstOrDefault();
		}
	}

	public class MadLevelConfiguration
	{
		public readonly List<Level> levels = new List<Level>();
		public readonly List<Group> groups = new List<Group>();

		public class Group
		{
			public int id;
			public string name;
		}

		public class Level
		{
			public string name;
			public MadLevel.Type type;
			public int groupId;
			public int order;
			public string sceneName;
			public string arguments;
		}

		/// <summary>
		/// Reads the game's configuration: one level a line, in play order, as name, type, group,
		/// scene and arguments; a line starting with # is a comment.
		/// </summary>
		public MadLevelConfiguration () {
			foreach (var line in File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "LevelConfiguration.txt"))) {
				var f = line.Split((char[])null, System.StringSplitOptions.RemoveEmptyEntries);
				if (f.Length < 4 || f[0].StartsWith("#"))
					continue;
				var group = FindGroupByName(f[2]);
				if (group == null)
					groups.Add(group = new Group { id = groups.Count, name = f[2] });
				levels.Add(new Level {
					name = f[0], type = (MadLevel.Type)System.Enum.Parse(typeof(MadLevel.Type), f[1]), groupId = group.id,
					order = levels.Count, sceneName = f[3], arguments = f.Length > 4 ? f[4] : ""
				});
			}
		}

		public Level FindLevelByName (string levelName) {
			return levels.Find(l => l.name == levelName);
		}

		public Group FindGroupByName (string groupName) {
			return groups.Find(g => g.name == groupName);
		}
	}

	public class MadLevelProfile
	{
		/// <summary>
		/// Completion is kept in PlayerPrefs, where a level select reads it back.
		/// </summary>
		public static void SetCompleted (string levelName, bool completed) {
			PlayerPrefs.SetInt("MadLevelProfile." + levelName + ".completed", completed ? 1 : 0);
		}

		public static bool IsCompleted (string levelName) {
			return PlayerPrefs.GetInt("MadLevelProfile." + levelName + ".completed") == 1;
		}
	}
}
