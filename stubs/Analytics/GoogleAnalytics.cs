// Stand-in for the Google Analytics plug-in: event hits are taken and go nowhere.

public class GoogleAnalytics {
	public static readonly GoogleAnalytics Client = new GoogleAnalytics ();
	public void SendEventHit (string category, string action, string label, long value) { }
}
