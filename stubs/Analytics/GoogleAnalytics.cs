// Stand-in for the Google Analytics plug-in: event hits are only recorded, in order, in Client.hits.
using System.Collections.Generic;

public class GoogleAnalytics {
	public static readonly GoogleAnalytics Client = new GoogleAnalytics ();
	public readonly List<(string category, string action, string label, long value)> hits =
		new List<(string category, string action, string label, long value)> ();

	public void SendEventHit (string category, string action, string label, long value) {
		hits.Add ((category, action, label, value));
	}
}
