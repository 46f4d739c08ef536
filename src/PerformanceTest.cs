/*
 * Counts events for each named section, with FPS counted once per update. The counts are copied
 * into performances and reset every second for FPS and every five seconds for the other sections.
 * FindPerformance reads the last copied value.
 */
using UnityEngine;
using System.Collections.Generic;

public class PerformanceTest : KImmortalSingleton<PerformanceTest> {

	public Dictionary<string, int> sections = new Dictionary<string, int>();
	public Dictionary<string, int> performances = new Dictionary<string, int>();
	
	protected override void OnCreate ()
	{
		base.OnCreate ();
		
		// The method name is given as a string and must match its spelling, "Inovke_ClearFPS".
		InvokeRepeating("Inovke_ClearFPS", 0.0f, 1.0f);
		InvokeRepeating("Invoke_ClearPerformances", 0.0f, 5.0f);
	}
	
	protected override void OnUpdate (float deltaTime)
	{
		base.OnUpdate (deltaTime);
		
		NextSection("FPS");
	}
	
	private void Inovke_ClearFPS() {
		performances["FPS"] = FindSection("FPS");
		ClearSection("FPS");
	}
	
	private void Invoke_ClearPerformances() {
		
		List<string> keys = this.keys;
		for (int i = 0; i < keys.Count; ++i) {
			if (keys[i].CompareTo("FPS") != 0) {
				if (performances.ContainsKey(keys[i])) {
					performances[keys[i]] = FindSection(keys[i]);
					ClearSection(keys[i]);
				}
			}
		}
	}
	
	private void ClearSection(string key) {
		if (sections.ContainsKey(key))
			sections[key] = 0;
	}
	
	private int FindSection(string key) {
		int result = 0;
		if (sections.ContainsKey(key))
			result = sections[key];

		return result;
	}
	
	/// <summary>
	/// Creates the section on first use and adds a matching performances entry, so its next
	/// five-second snapshot picks it up.
	/// </summary>
	public void NextSection(string key) {
		if (sections.ContainsKey(key) == false)
			sections.Add(key, 0);
		
		++sections[key];
		
		if (performances.ContainsKey(key) == false)
			performances.Add(key, 0);
	}
	
	/// <summary>
	/// Returns 0 for a key that has never been counted.
	/// </summary>
	public int FindPerformance(string key) {
		int result = 0;
		if (performances.ContainsKey(key))
			result = performances[key];
		
		return result;
	}
	
	/// <summary>
	/// Builds a new list on each read.
	/// </summary>
	public List<string> keys {
		get { return new List<string>(sections.Keys); }
	}
}
