// The host's part, as Unity and the phone play it: lays the app's data onto the stand-in SD card,
// loads a scene holding GameStart, runs its Awake and Start and a few frames, and prints what
// happened.
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

class Program
{
	static void Main()
	{
		// The app's data goes two folders below this root, while getSDPath answers with the root
		// itself; File.Copy overwrites existing files but leaves extra ones from earlier runs in
		// place.
		string sd = Path.Combine(Path.GetTempPath(), "game-example-sdcard");
		string appDir = Path.Combine(sd, "bridenor", "lwts");
		CopyDir(Path.Combine(AppContext.BaseDirectory, "data"), appDir);
		// Registered before the scene is activated, so calls made during the scene's startup
		// already get this answer.
		AndroidDevice.Answer("com.ixlefen.autoupdate.AutoUpdate", "getSDPath", sd);
		Application.RegisterLogCallback((condition, stack, type) => Console.WriteLine("log [" + type + "] " + condition));

		var scene = new GameObject("Scene");
		// Kept inactive while components and fields are set, so GameStart's Awake does not run
		// before its font and material fields are filled.
		scene.SetActive(false);
		var font = new GameObject("pr_ui-font").AddComponent<UIFont>();
		var material = new Material { mainTexture = new Texture2D(512, 512) };
		var gameStartObject = new GameObject("GameStart");
		gameStartObject.transform.parent = scene.transform;
		var gameStart = gameStartObject.AddComponent<GameStart>();
		SetField(gameStart, "m_UIFont", font);
		SetField(gameStart, "m_FontMaterial", material);

		scene.SetActive(true);
		Host.Step(3);

		// A reference comparison: true only if startup gave the font this very material.
		Console.WriteLine("UI font: " + GlobalValue.s_UIFont.name + ", dynamic font material set: " + (font.material == material));
		foreach (JavaCall call in AndroidDevice.Calls)
		{
			Console.WriteLine("java: " + call.Class + "." + call.Method + "(" + string.Join(", ", call.Args) + ")");
		}
		string logDir = GlobalValue.s_LogDir;
		foreach (string file in new[] { "DebugLog_1.txt", "DebugLog.txt" })
		{
			// Joined by plain concatenation, so the log directory must already end with a
			// separator.
			string path = logDir + file;
			Console.WriteLine(file + (File.Exists(path) ? ":\n" + File.ReadAllText(path) : ": none"));
		}
	}

	static void SetField(object target, string name, object value)
	{
		// The name must match a private instance field exactly; otherwise GetField yields null and
		// this line throws.
		target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}

	static void CopyDir(string from, string to)
	{
		foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
		{
			// Keeps the subfolder layout: data/a/b.bytes becomes appDir/a/b.bytes, with its folder
			// created first.
			string dest = Path.Combine(to, Path.GetRelativePath(from, file));
			Directory.CreateDirectory(Path.GetDirectoryName(dest));
			File.Copy(file, dest, true);
		}
	}
}
