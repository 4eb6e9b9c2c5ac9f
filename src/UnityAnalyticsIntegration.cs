/*
 * Renames itself, survives scene loads, and starts the Unity Analytics SDK with projectId in
 * Start.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration : MonoBehaviour {

    public string  projectId = "YOUR_UNITY_ANALYTICS_PROJECT_ID";
	
	void Awake()
	{
        gameObject.name = "UnityAnalytics_moje";
        DontDestroyOnLoad(gameObject);
	}
	
    // Use this for initialization
    void Start ()
    {
        UnityAnalytics.StartSDK (projectId);
    }
}
