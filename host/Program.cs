/*
 * Drives the game from the console. A background thread queues each typed line, and the main loop
 * runs one engine frame per pass. Before each frame it either counts down a pending wait or
 * handles at most one queued command. The loop paces itself with a stopwatch, so frame n ends no
 * earlier than n frame times after start. It stops on Engine.Quit, or once input has ended and the
 * queue is empty. Exceptions from a frame or a command are printed and the loop goes on.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// The host's part of the engine: loads scene 0, runs frames in real time and takes one typed
// command a frame.
public static class Program
{
	public const string PrefsFile = "playerprefs.txt";

	public static void Main()
	{
		// The reader thread adds lines while the main loop takes them, so the queue has to be a
		// thread-safe collection.
		var lines = new BlockingCollection<string>();
		new Thread(() =>
		{
			string line;
			while((line = Console.ReadLine()) != null) lines.Add(line);
			// Marking the queue complete at end of input lets the main loop see IsCompleted and
			// stop once every queued line is taken.
			lines.CompleteAdding();
		}) { IsBackground = true }.Start();

		PlayerPrefs.Open(PrefsFile);
		Scenes.Register();
		Engine.LoadScene(0);
		var clock = Stopwatch.StartNew();
		long frames = 0;
		while(!Engine.Quit)
		{
			// While a wait is pending, frames still run but no command is taken.
			if(waitFrames > 0) waitFrames--;
			else if(lines.TryTake(out string line)) Command(line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			else if(lines.IsCompleted) break;
			try
			{
				Engine.Frame();
			}
			catch(Exception e)
			{
				Console.WriteLine("Exception: " + e);
			}
			// Example: with a frame time of 0.02, frame 50 is due at 1000 ms; if 980 ms have
			// passed, the loop sleeps 20 ms, and when behind it runs the next frame at once.
			long ahead = (long)(++frames * 1000 * Engine.FrameTime) - clock.ElapsedMilliseconds;
			if(ahead > 0) Thread.Sleep((int)ahead);
		}
	}

	static int waitFrames;

	static void Command(string[] words)
	{
		if(words.Length == 0) return;
		Console.WriteLine("> " + string.Join(" ", words));
		try
		{
			switch(words[0])
			{
			case "click":
				// A missing second or third word throws an index exception, which the catch below
				// prints.
				GameObject target = GameObject.Find(words[1]);
				if(target == null) Console.WriteLine("no shown object " + words[1]);
				else target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
				break;
			case "key":
				// Every key command presses Escape; the word after key is not read.
				Engine.Press(KeyCode.Escape);
				break;
			case "dialog":
				MobileNativeDialog.Current?.Answer(words[1] == "yes" ? AndroidDialogResult.YES : AndroidDialogResult.NO);
				break;
			case "wait":
				// For example, wait 1.5 at a 0.02 frame time gives 75 frames; the invariant
				// culture keeps the dot as the decimal point.
				waitFrames = (int)Math.Round(double.Parse(words[1], System.Globalization.CultureInfo.InvariantCulture) / Engine.FrameTime);
				break;
			case "screen":
				Screen();
				break;
			case "quit":
				Engine.Quit = true;
				break;
			default:
				Console.WriteLine("commands: click <object> <method> [argument], key escape, dialog yes|no, wait <seconds>, screen, quit");
				break;
			}
		}
		catch(Exception e)
		{
			Console.WriteLine("Exception: " + e.Message);
		}
	}

	static void Screen()
	{
		Dev1Framework framework = Dev1Framework.Instance;
		Console.WriteLine("game state " + framework.gameState + ", ui " + DRADAFEN_UIManager.Instance.uiState + ", score " + framework.GameScore + ", high score " + framework.HighScore + ", time scale " + Time.timeScale);
		if(MobileNativeDialog.Current != null) Console.WriteLine("dialog open: yes / no");
		foreach(Component c in Object.FindObjectsOfType(typeof(Component)).Cast<Component>())
		{
			// Only labels, UI texts and UITextures with a texture give text; for any other
			// component shown is null and it is skipped.
			string shown = c is UILabel label ? label.text : c is Text text ? text.text : (c as UITexture)?.mainTexture?.name;
			if(shown != null) Console.WriteLine("  " + c.transform.parent?.name + "/" + c.name + ": " + shown);
		}
	}
}
