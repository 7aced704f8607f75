/*
 * Static gameplay bounds and camera sizes. The derived fields are computed once from cameraZoom's
 * starting value, so with zoom 1 the camera is 1280 by 720, and changing cameraZoom later does not
 * update them.
 */
using UnityEngine;
public class ConfigGameplayer {
    public static float cameraZoom = 1f;
    public static float wCamera = 1280 * (2f - cameraZoom);
    public static float hCamera = 720 * (2f - cameraZoom);
    public static float endMoveBot = 130f;
    public static float endMoveTop = 380f;
    public static float endMoveRight = 7840f;
    public static float endMoveLeft = 0f;
    public static float haflHeightAttack = 20f;

    public static float xMaxCamera = 6560f * cameraZoom;
    public static float yMaxCamera = 380f * cameraZoom;
    public static float xMinCamera = 0f;
    public static float yMinCamera = 10f * cameraZoom;
}
