/*
 * Moves the attached camera each frame: it first jumps to the fixed point VectorTarget, then, if a
 * Transform Target is set, overrides that with the target's position snapped to the pixel grid.
 * The ChangeTarget overloads choose between following an object and holding a fixed map location,
 * by setting Target or by clearing it so the fixed point takes over.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public static CameraFollow instance;
    public Transform Target;
    public Camera gameCamera;

    public float pixelToUnits = 40f;



    public Vector3 VectorTarget;


    void Start()
    {

        gameCamera = this.GetComponent<Camera>();

    }

    void Update()
    {

        //snap the camera to by the ENTIRE(weird) DISTANCE
        gameCamera.transform.position = ChangeZ(VectorTarget, -10);

        if (Target != null)
        {
            //rounds camera position to nearest pixel
            float targetX = Target.transform.position.x;
            float targetY = Target.transform.position.y;
            float camX = RoundToNearestPixel(targetX);
            float camY = RoundToNearestPixel(targetY);
            Vector3 camPos = new Vector3(camX, camY, -10f);
            gameCamera.transform.position = camPos;
        }
    }

    public void ChangeTarget(Party _party)
    {
        Target = _party.transform;
    }
    public void ChangeTarget(GameObject _party)
    {
        Target = _party.transform;
    }
    public void ChangeTarget(Location _location)
    {
        VectorTarget = _location.LocationVector;
        Target = null;
    }
    public void ChangeTarget(Unit _unit)
    {
        if (_unit.isInParty)
        {
            Target = Lists.PlayerPartyList[0].transform;
        }
        // A unit with both flags ends on the garrison branch, since it runs last and clears
        // Target; with neither flag nothing changes.
        if (_unit.isInGarrison)
        {
            VectorTarget = Lists.PlayerBaseList[0].LocationVector;
            Target = null;
        }
    }

    public float RoundToNearestPixel(float unityUnits)
    {
        // With pixelToUnits 40, 3.013 units becomes 120.52 pixels, rounds to 121 and returns
        // 3.025.
        float valueInPixels = unityUnits * pixelToUnits;
        valueInPixels = Mathf.Round(valueInPixels);
        float roundedUnityUnits = valueInPixels * (1 / pixelToUnits);
        return roundedUnityUnits;
    }
    public static Vector3 ChangeZ(Vector3 v, float z)
    {

        return new Vector3(v.x, v.y, z);
    }
}
