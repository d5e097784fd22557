/*
 * Helpers shared by all test classes: open and close the bank through its real controller and
 * buttons, build prefabs on the fly and capture console output. Tests run one at a time because
 * they share static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The example's scene, shared by all tests as the game shares its statics.
public static class Play
{
	public static BankPanel OpenBank()
	{
		Scene.Load();
		// MainRoom is forced so ShowBank takes the plain path. The frame run lets the panel appear
		// before it is looked up.
		Application.loadedLevelName = "MainRoom";
		Singleton<BankController>.GetSingleton().ShowBank();
		Host.RunFrame();
		return U.FindObjectsOfType<BankPanel>()[0];
	}

	public static void Close(BankPanel panel)
	{
		panel.closeButton.Press();
		Host.RunFrame();
	}

	public static T Make<T>(string prefab, Func<GameObject> builder) where T : Component
	{
		Host.AddPrefab(prefab, builder);
		// The builder is registered under the prefab name, loaded back through Resources and
		// instantiated, so the component comes from a fresh copy.
		return ((GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab))).GetComponent<T>();
	}

	public static string Logged(Action action)
	{
		// Console output goes to a StringWriter and is restored in finally, even if the action
		// throws.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}
}
