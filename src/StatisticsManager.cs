using UnityEngine;

/// <summary>
/// Reports game events; with no analytics service here, each event goes to the log.
/// </summary>
public class StatisticsManager {

	private static StatisticsManager instance;

	public static StatisticsManager GetInstance(){
		if (instance == null){
			instance = new StatisticsManager();
		}
		return instance;
	}

	public void Report(string eventName){
		Debug.Log("Statistics: " + eventName);
	}
}
