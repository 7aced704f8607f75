/// <summary>
/// What a buyer hears back from AdMobControllers.Buy when the store answers.
/// </summary>
public interface InAppPInterface {
	void OnSuccess();
	void OnFail();
	void OnSuccess(string mess);
	void OnFail(string mess);
}
