/*
 * Centers the main camera over a SizeX by SizeY tile map, at z -10 in front of it, and sets an
 * orthographic size that frames the map.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    [SerializeField] private Camera MainCamera;
    public void SetCamera(int SizeX, int SizeY)
    {
        float AppropriateScale;
        // Example: 100 by 30 gives 50 / 2 = 25 for X, which is below 30, so the size is 25; 40 by
        // 30 gives size 30.
        if (SizeX / 2f <= SizeY)AppropriateScale = (SizeY / 2f) * 2f;
        else AppropriateScale = ((SizeX / 2f) / 2f) * 2f;
        Vector3 AppropriatePosition = new Vector3(SizeX / 2f, SizeY / 2f, -10f);
        MainCamera.transform.position = AppropriatePosition;
        MainCamera.orthographicSize = AppropriateScale;
    }
}
