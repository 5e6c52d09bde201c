/*
 * Draws three labelled buttons on each GUI pass, but ignores their results, so clicks do nothing.
 */
using UnityEngine;

public class Entry : MonoBehaviour
{
    private void OnGUI()
    {
        GUI.Button( new Rect(150f, 100f, 500f, 100f), "AnalyticsEntry" );
        GUI.Button( new Rect(150f, 300f, 500f, 100f), "Push" );
        GUI.Button( new Rect(150f, 500f, 500f, 100f), "Social" );
    }
}
