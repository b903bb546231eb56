/*
 * Stores parameters in a static dictionary, which outlives scene loads, and wraps scene loading by
 * name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager
{
	private static Dictionary<string, object> _parameters = new Dictionary<string, object>();
	/// <summary>
	/// A missing key returns null, so a key stored with a null value looks the same as an absent
	/// key.
	/// </summary>
	public static object GetParameter(string key)
	{
		if (_parameters.ContainsKey(key))
			return _parameters[key];
		else
			return null;
	}
 
	/// <summary>
	/// Adding an existing key overwrites its value rather than throwing.
	/// </summary>
	public static void SetParameter(string key, object value)
	{
		if (_parameters.ContainsKey(key))
			_parameters[key] = value;
		else
			_parameters.Add(key, value);
	}
 
	public static void ClearParameters()
	{
		_parameters.Clear();
	}
 
	public static void LoadLevel(string level)
	{
		SceneManager.LoadScene(level);
	}
	
}
