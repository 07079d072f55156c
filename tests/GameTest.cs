using UnityEngine;
using System;
using System.IO;
using System.Reflection;
using Xunit;

// The game's singletons are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the host's part joins it, with a save folder of the test's own.
/// </summary>
public class GameTest : IDisposable {

	protected string						m_strSaveDir		= Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
	protected GameObject					m_Root;

	protected MouseManager Mice { get { return MouseManager.instance; } }
	protected GameData Data { get { return GameData.GetInstance(); } }

	/// <summary>
	/// The scene of a new run of the program: GameData of the last run is dropped with it.
	/// </summary>
	protected void BuildScene() {
		typeof(GameData).GetField("s_Instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
		m_Root = Program.BuildScene(m_strSaveDir);
	}

	protected void StartGame() {
		BuildScene();
		m_Root.SendMessage("Start");
	}

	protected void Restart() {
		m_Root.SendMessage("OnApplicationQuit");
		StartGame();
	}

	// Sends a message to one component only, where a test needs the order of Start.
	protected static void Send(Component _component, string _strMethod) {
		_component.GetType().GetMethod(_strMethod, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_component, null);
	}

	protected void AddMoney(long _lValue, int _iUnit = 0) {
		Data.Electricity.Add(_lValue, _iUnit);
	}

	protected static BigData Big(long _lValue, int _iUnit = 0) {
		BigData data = new BigData();
		data.Add(_lValue, _iUnit);
		return data;
	}

	protected static string CaptureLog(Action _action) {
		TextWriter old = Console.Out;
		StringWriter writer = new StringWriter();
		Console.SetOut(writer);
		try {
			_action();
		} finally {
			Console.SetOut(old);
		}
		return writer.ToString();
	}

	public void Dispose() {
		if(Directory.Exists(m_strSaveDir)) {
			Directory.Delete(m_strSaveDir, true);
		}
	}
}
