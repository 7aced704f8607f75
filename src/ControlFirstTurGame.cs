/*
 * Shows one tutorial panel while the game is paused. setupXh stops time, disables touch input and
 * slides the panel in. clickClose is accepted only after the slide-in finishes, and it slides the
 * panel out, restores time and touch, moves the tutorial to the next step and destroys this
 * object. The tweens ignore timescale, and Update steps the three Spine skeletons by hand, so the
 * panel animates while time is stopped.
 */
using UnityEngine;

public class ControlFirstTurGame : MonoBehaviour {
    public GameObject caKhung;
    public SkeletonAnimation skMove;
    public SkeletonAnimation skA;
    public SkeletonAnimation skB;
    public HelpSpine helpSpine;
    private float countTimeSke;
    private bool isActive;
    // Use this for initialization
    void Start () {
        helpSpine.setImageSung(InfoSung.strAK47);
        skB.state.SetAnimation(0, "dungdap", false);
    }
	
	// Update is called once per frame
	void Update () {
        // With timeScale 0 the skeletons would not advance, so each one is stepped by a fixed
        // 0.016 seconds per frame.
        if (Time.timeScale == 0) {
            skMove.Update(0.016f);
            skA.Update(0.016f);
            skB.Update(0.016f);
        }
        // Once skB has no animation playing, it waits 1.5 seconds and then plays "dungdap" again.
        // The wait counts fixed 0.016 ticks while paused and real frame time otherwise.
        if (skB.state.ToString().Equals("<none>")) {
            if (Time.timeScale == 0) {
                countTimeSke += 0.016f;
            } else {
                countTimeSke += Time.deltaTime;
            }
            if (countTimeSke >= 1.5f) {

                skB.state.SetAnimation(0, "dungdap", false);
                countTimeSke = 0;
            }
        }
    }

    public void setupXh() {
        Time.timeScale = 0f;
        MainGamePlay.Instance.touchCtr.gameObject.SetActive(false);
        isActive = false;
        // Places the panel 1.5 camera heights above centre (1080 at the default 720), then moves
        // it to y 0 over one second.
        caKhung.transform.localPosition = new Vector3(caKhung.transform.localPosition.x,
                                                      ConfigGameplayer.hCamera * 3 / 2, caKhung.transform.localPosition.z);
        iTween.MoveTo(caKhung, iTween.Hash("y", 0, "time", 1f, "ignoretimescale", true, "islocal", true,
                          "oncompletetarget", this.gameObject, "onComplete", "completeMove", "easeType", iTween.EaseType.easeOutBack));
    }

    void completeMove() {
        if (!isActive) {
            isActive = true;
        }
    }

    void clickClose() {
        if (isActive) {
            isActive = false;
            iTween.MoveTo(caKhung, iTween.Hash("y", ConfigGameplayer.hCamera * 3 / 2, "time", 0.5f,
                              "ignoretimescale", true, "islocal", true, "oncompletetarget", this.gameObject, "onComplete", "completeMoveDestroy",
                              "easeType", iTween.EaseType.easeOutBack));
        }
    }

    void completeMoveDestroy() {
        Time.timeScale = 1f;
        MainGamePlay.Instance.touchCtr.gameObject.SetActive(true);
        ControlTurtoGamePlay.Instance.setupViTriSang(ControlTurtoGamePlay.Instance.idTur + 1);
        Destroy(gameObject);
    }
}
